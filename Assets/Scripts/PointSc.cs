using UnityEngine;

public class PointSc : MonoBehaviour
{
    public GameObject Character;
    public Animator CharacteAnim;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            // Disabling this zone's collider keeps the Victory trigger from firing again on later
            // entries.
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            CharacteAnim.SetTrigger("Victory");
        }
    }
}

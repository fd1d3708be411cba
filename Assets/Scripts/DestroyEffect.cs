/*
 * Destroys this component's game object on the frame X, Z or C is pressed, polling ControlFreak2
 * input each frame.
 */
using UnityEngine;

[System.Serializable]
public class DestroyEffect : MonoBehaviour
{
    public DestroyEffect() { }
    public virtual void Update()
    {
        // Any one of the three keys is enough.
        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.X) ||
            ControlFreak2.CF2Input.GetKeyDown(KeyCode.Z) ||
            ControlFreak2.CF2Input.GetKeyDown(KeyCode.C))
            Destroy(gameObject);
    }
    public virtual void Main() { }
}

/*
 * Switches the character's animator between push-up, crawl, swim and rope-climb states, and
 * changes its running speed, depending on which tagged trigger volume it enters, stays in or
 * leaves. Update stores the vertical input axis in MoveState each frame, and the trigger handlers
 * read it to choose between a still pose and a moving animation. Entering a crawl or pool zone
 * hides the jump button. Leaving one shows the button again and restores the running speed, at
 * once for pools and after a delay through SpeedHigh for crawl zones.
 */
using UnityEngine;
using Invector.vCharacterController;
using ControlFreak2;

public class ActionControll : MonoBehaviour
{
    public GameObject Character;
    public Animator CharactorAnim;
    public GameObject jumpBtn;
    public int MoveState;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Animator set in the Inspector with the one on Character, so Character must
        // be assigned.
        CharactorAnim = Character.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The int cast truncates toward zero, so only full stick deflection gives 1 or -1; an axis
        // of 0.8 becomes 0 and counts as standing still.
        MoveState = (int)ControlFreak2.CF2Input.GetAxis("Vertical");
    }


    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "PushUps")
        {
            CharactorAnim.SetBool("PushUps", true);
        }
        if (col.tag == "Crawl")
        {
            jumpBtn.SetActive(false);
            Debug.Log("CrawlPos");
            CharactorAnim.SetBool("CrawlPos", true);
        }
        // Swim pose is set on entry only if the player is pushing fully forward; otherwise
        // OnTriggerStay sets it on the following physics steps.
        if (col.tag == "Pool" && MoveState == 1)
        {
            jumpBtn.SetActive(false);
            Debug.Log("SwimPose");
            CharactorAnim.SetBool("SwimPose", true);
        }
        if (col.tag == "ClimbUp")
        {
            // One-time upward nudge scaled by frame time; at 60 fps it moves about 0.025 units.
            Character.transform.localPosition += new Vector3(0, (1.5f * Time.deltaTime), 0);
            CharactorAnim.SetBool("RopeClimb", true);
        }
    }


    private void OnTriggerStay(Collider col)
    {
        if (col.tag == "ClimbUp")
        {
             // RopeClimb is set true here and on entry, and nothing in this script sets it back to
             // false.
             CharactorAnim.SetBool("RopeClimb", true);
        }


        if (col.tag == "Crawl" && MoveState == 1)
        {
            Character.GetComponent<vThirdPersonController>().freeSpeed.runningSpeed = 0.5f;
            CharactorAnim.SetBool("CrawlPos", false);
            CharactorAnim.SetBool("CrawlMove", true);
            Debug.Log("CrawlMove");
        }
        else if (col.tag == "Crawl" && MoveState == -1)
        {
            Character.GetComponent<vThirdPersonController>().freeSpeed.runningSpeed = 0.5f;
            CharactorAnim.SetBool("CrawlPos", false);
            CharactorAnim.SetBool("CrawlMove", true);
            Debug.Log("CrawlMove");
        }
        else if (col.tag == "Crawl" && MoveState == 0)
        {
            // A still crawl restores the pose but leaves the running speed at the 0.5 set while
            // moving.
            CharactorAnim.SetBool("CrawlPos", true);
            CharactorAnim.SetBool("CrawlMove", false);
            Debug.Log("Crawl Pose");
        }

        if (col.tag == "Pool" && MoveState == 1)
        {
            Character.GetComponent<vThirdPersonController>().freeSpeed.runningSpeed = 0.7f;
            CharactorAnim.SetBool("SwimPose", false);
            CharactorAnim.SetBool("Swimming", true);
            Debug.Log("Smimming");
        }
        else if (col.tag == "Pool" && MoveState == -1)
        {
            Character.GetComponent<vThirdPersonController>().freeSpeed.runningSpeed = 0.7f;
            CharactorAnim.SetBool("SwimPose", false);
            CharactorAnim.SetBool("Swimming", true);
            Debug.Log("Swimming");
        }
        else if (col.tag == "Pool" && MoveState == 0)
        {
            CharactorAnim.SetBool("SwimPose", true);
            CharactorAnim.SetBool("Swimming", false);
            Debug.Log("Swim Pose");
        }

    }

    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Crawl")
        {
            jumpBtn.SetActive(true);
            // Invoke finds SpeedHigh by its string name, so renaming that method stops the speed
            // from being restored.
            Invoke("SpeedHigh", 1.5f);
            CharactorAnim.SetBool("CrawlPos", false);
            CharactorAnim.SetBool("CrawlMove", false);
            Debug.Log("CrawlExit");
        }

        if (col.tag == "Pool")
        {
            jumpBtn.SetActive(true);
            // Pools restore full speed at once, while crawl zones wait 1.5 seconds.
            Character.GetComponent<vThirdPersonController>().freeSpeed.runningSpeed = 3f;
            CharactorAnim.SetBool("SwimPose", false);
            CharactorAnim.SetBool("Swimming", false);
            Debug.Log("CrawlExit");
        }

    }

    void SpeedHigh()
    {
        Character.GetComponent<vThirdPersonController>().freeSpeed.runningSpeed = 3f;
    }
}

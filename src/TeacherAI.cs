using System.Collections;
using UnityEngine;

/// <summary>
/// Reacts to chalk hits. A hit while not looking around lowers temper: it starts a look-around, or
/// sends the teacher out at zero. A hit while looking around starts a chase that ends the game.
/// </summary>
public class TeacherAI : MonoBehaviour
{
    public GameObject mainModel;
    public GameObject targetStudent;
    public GameObject moveTo;
    bool lookingAround;
    bool foundStudent;

    public float walkSpeed = 4f;
    public float runSpeed = 8f;
    public int temper = 3;
    public bool inClass = true;

    private QuestManager manager;
    private bool acceptCollision = true;                                                // ignores collision while teacher is looking around

    void Start()
    {
        manager = UnityEngine.Object.FindObjectOfType<QuestManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (foundStudent)
        {
            // Runs only while farther than 5 units. At 5 or closer it stops and the game ends.
            if (Vector3.Distance(transform.position, targetStudent.transform.position) > 5)                                                     // if grater then 5 run towrds player
            {
                // The target keeps the teacher's own height, so the turn stays on the ground plane
                // without tilting.
                transform.LookAt(new Vector3(targetStudent.transform.position.x, transform.position.y, targetStudent.transform.position.z)); // face towards Player on X-->Z-plane
                // MoveTowards never overshoots. For example, runSpeed 8 at 60 fps moves about 0.13
                // units per frame.
                transform.position = Vector3.MoveTowards(transform.position, targetStudent.transform.position, runSpeed * Time.deltaTime);   // Run

                mainModel.GetComponent<Animator>().SetBool("run", true);                                                                          // Trigger run animation
            }
            else
            {
                OnApproachStudent();                                                                                                                // else approach player
            }
        }
    }

    //=========== Loosing Temper ================

    void OnLookAround()                                                                                                 // look around adventity
    {
        StartCoroutine(looking());
    }

    void RunTowardsStudent()                                                                                            // player detected by teacher, run towards player
    {
        manager.canvas.gameObject.SetActive(false);                                                                     // Deactivate questmanager Panel
        foundStudent = true;
        mainModel.GetComponent<Animator>().Play("idle");                                                                // play idle animation to reset animator state 
        transform.LookAt(new Vector3(targetStudent.transform.position.x, transform.position.y, targetStudent.transform.position.z)); // face towards Player on X-->Z-plane
        mainModel.GetComponent<Animator>().SetBool("run", true);                                                        // Trigger run animation
    }

    void OnApproachStudent()                                                                                            // Approachd Player within 5 units
    {
        // Cleared first so Update stops calling this, and GameOver runs once per chase.
        foundStudent = false;                                                                                           // set foundstudent to false; 
        mainModel.GetComponent<Animator>().SetBool("run", false);                                                       // Stop run animation
        mainModel.GetComponent<Animator>().Play("Angry");
        manager.GameOver();                                                                                             // Trigger game over
    }

    IEnumerator looking()                                                                                               // look around coroutine
    {
        lookingAround = true;
        // The tag stays "Watcher" for the whole 8 seconds: 1 s warning, 5 s looking, then 2 s
        // cooldown.
        gameObject.tag = "Watcher";                                                                                     // Change tag for controls
        manager.hudEventHandler.controlsA.waitText.gameObject.SetActive(true);                                         // Warn user to avoid detection
        manager.GetComponent<SoundContainer>().PlayTeacherHitSound();

        // lookingAround is already true here, so a hit during this first second also starts the
        // chase.
        yield return new WaitForSeconds(1);                                                                             // wait for 1 seconds

        mainModel.GetComponent<Animator>().Play("LookAround");                                                          // Trigger lookAround animation
        yield return new WaitForSeconds(5);                                                                             // wait for 5 seconds
        
        // For the next 2 seconds every hit is ignored, so late chalk neither lowers temper nor
        // starts a chase.
        acceptCollision = false;                                                                                        // set accPetCollision to false; 
        // Skipped after the student is spotted, so idle does not override the run animation.
        if (!foundStudent) mainModel.GetComponent<Animator>().Play("idle");                                             // Trigger idle animation
        lookingAround = false;

        yield return new WaitForSeconds(2);                                                                             // cooldown for ignore collision

        manager.hudEventHandler.controlsA.waitText.gameObject.SetActive(false);                                        // Remove Warning - Avoid detection
        gameObject.tag = "Teacher";                                                                                     // Reset tag for controls
        acceptCollision = true;                                                                                         // allow collision after cooldown ended
    }

    //============= Achivement =================

    void OnLoseTemper()
    {
        // With inClass false, a zero temper changes nothing here, and further hits keep lowering
        // temper and calling this again.
        if (inClass)
        {
            mainModel.GetComponent<Animator>().SetBool("walk", true);                                                   // Trigger walk animation
            transform.LookAt(moveTo.transform.position);                                                                
            // The 4-second delay lets the walk play before the students cheer and the quest is
            // notified.
            Invoke("StudentReactionOnLeave", 4);                                                                        // Student reaction on teacher leaving the classroom
            manager.canvas.gameObject.SetActive(false);                                                                 // Deactivate questmanager Panel

        }
    }

    void StudentReactionOnLeave()                                                                                       // Student cheers on teacher leaving
    {
        targetStudent.GetComponent<ThrowAtC>().model.GetComponent<Animator>().Play("celebrate");                        // trigger celebration
        // Reports whatever tag the teacher has at this moment.
        manager.targetGoal(gameObject.tag);                                                                             // =======>>>> to QUESTMANAGER <------------
    }

    void OnTriggerEnter(Collider other)
    {
        // Covers the 2-second cooldown at the end of a look-around.
        if (!acceptCollision) return;
        if (other.gameObject.tag == "TriggerObject")                                                                    // Chalk enter trigger
        {
            if (!lookingAround)                                                                                         // teacher if not looking around
            {
                // With the default of 3, the first two hits start look-arounds and the third sends
                // the teacher out.
                temper--;                                                                                               // lower temper
                if (temper <= 0)
                {
                    OnLoseTemper();                                                                                     // node ->loosingTemper-----------
                }
                else
                {
                    OnLookAround();                                                                                     // else onLookaround;
                }
            }
            else
            {
                RunTowardsStudent();                                                                                    // hit while looking around -> run towards player
            }

            // Retagged so the same chalk cannot count again on a later trigger entry.
            other.gameObject.tag = "Nothing";
        }

    }
}

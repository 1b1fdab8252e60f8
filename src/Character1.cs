/*
 * Drives one enemy on the fixed-step loop and swaps it for a ragdoll when its health runs out.
 * FixedUpdate picks behaviour from the shared level number: levels 2 and 3 both run the
 * distance-banded chase in Level2, level 5 runs the stand-and-shoot Level5, and otherwise the
 * enemy idles. Bullet lowers health and sets isAttack on objects tagged Enemy; at zero health the
 * death branch counts the enemy off and may raise the level's support flag.
 */
using UnityEngine;

public class Character1 : MonoBehaviour
{
    public bool isDead, isAttack;
    public string idle;
    public string walk;
    public string run;
    public string punch;
    public string cross_punch;
    public string kick;
    public string jump;
    public string shoot;
    /// <summary>
    /// One set per enemy, so one enemy's makeTrue rearms only its own one-shot clips.
    /// </summary>
    public bool isIdle, isWalk, isRun, isPunch, isCross_punch, isKick, isJump, isShoot;
    public static float TIME;
    public Transform player;
    float distance;
    public int health;
    public GameObject ragdoll;
    public GameObject Gun;

    void Start()
    {
        GetComponent<Animation>().PlayQueued(idle, QueueMode.PlayNow);
        TIME = 50f;
        health = 100;
        // Starts true and is cleared after the swap, so the ragdoll is spawned once.
        isDead = true;
        makeTrue();
        if (GameScene.LevelNumber == 5)
        {
            Gun.gameObject.SetActive(true);
        }

    }

    void FixedUpdate()
    {
        // Each behaviour branch needs health above 0, so a killed enemy reaches the ragdoll
        // branch; a living one idles once the player's health is 1 or less.
        if (GameScene.LevelNumber == 2 && health > 0 && GameManager.health > 1)
        {
            Debug.Log("2");
            Level2();
        }
        else if (GameScene.LevelNumber == 3 && health > 0 && GameManager.health > 1)
        {
            Debug.Log("3");
            Level2();
        }
        else if (GameScene.LevelNumber == 5 && health > 0 && GameManager.health > 1)
        {
            Debug.Log("5");
            Level5();
        }
        else if (health <= 0 && isDead)
        {
            ReplaceWithRagdoll();
            isDead = false;
        }
        else
        {
            GetComponent<Animation>().Play(idle, PlayMode.StopAll);
        }

    }

    void LookAtTarget()
    {
        Vector3 lookatTarget = player.position - transform.position;
        // Zeroing y limits the turn to yaw. Slerp covers Time.deltaTime * 2 of the remaining angle
        // per call, 0.04 with a 0.02 s step.
        lookatTarget.y = 0;
        Quaternion newRotation = Quaternion.LookRotation(lookatTarget);
        transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * 2.0f);
    }

    void makeTrue()
    {
        isWalk = true;
        isRun = true;
        isPunch = true;
        isCross_punch = true;
        isKick = true;
        isJump = true;
        isShoot = true;
        isAttack = true;
        isIdle = true;
    }

    void ReplaceWithRagdoll()
    {
        GameObject newRagdoll = Instantiate(ragdoll, transform.position, transform.rotation);
        // EnemyLeft is shared, so the flag is set by whichever enemy brings it to zero or below.
        GameManager.EnemyLeft--;
        if (GameManager.EnemyLeft <= 0)
        {
            if (GameScene.LevelNumber == 2)
            {
                GameScene.M2Support = true;
                Debug.Log("M2Support True");
            }
            if (GameScene.LevelNumber == 3)
            {
                GameScene.M3Support = true;
                Debug.Log("M3Support True");
            }
            if (GameScene.LevelNumber == 5)
            {
                GameScene.M5Support = true;
                Debug.Log("M5Support True");
            }
        }
        Destroy(gameObject, 0);
        Destroy(newRagdoll, 15f);
    }

    void Level2()
    {
        distance = Vector3.Distance(player.position, this.transform.position);
        // Bands: over 50 idle, 15 to 51 run at 3 units/s, 1.5 to 16 walk at 1 unit/s, 0.1 to 1.6
        // attack. At 15.5 both the run and walk blocks execute, moving 4 units/s that step.
        if (distance > 50)
        {
            // On first entry to a band makeTrue rearms every flag, the clip restarts with PlayNow
            // and this flag is cleared, so later steps only queue the clip.
            if (isIdle)
            {
                makeTrue();
                GetComponent<Animation>().PlayQueued(idle, QueueMode.PlayNow);
                isIdle = false;
            }

            LookAtTarget();
            GetComponent<Animation>().PlayQueued(idle, QueueMode.CompleteOthers);

        }
        if (distance > 15 && distance < 51)
        {
            if (isRun)
            {
                makeTrue();
                GetComponent<Animation>().PlayQueued(run, QueueMode.PlayNow);
                isRun = false;
            }

            LookAtTarget();
            GetComponent<Animation>().PlayQueued(run, QueueMode.CompleteOthers);
            transform.Translate(Vector3.forward * Time.deltaTime * 3.0f);
        }
        if (distance > 1.5 && distance < 16)
        {
            if (isWalk)
            {
                makeTrue();
                GetComponent<Animation>().PlayQueued(walk, QueueMode.PlayNow);
                isWalk = false;
            }

            LookAtTarget();
            GetComponent<Animation>().PlayQueued(walk, QueueMode.CompleteOthers);
            transform.Translate(Vector3.forward * Time.deltaTime);

        }

        if (distance > 0.1f && distance < 1.6f)
        {
            // Bullet also sets isAttack on a hit, which restarts the punch on the next step here.
            if (isAttack)
            {
                makeTrue();
                GetComponent<Animation>().PlayQueued(punch, QueueMode.PlayNow);
                isAttack = false;
            }

            LookAtTarget();
            GetComponent<Animation>().PlayQueued(cross_punch, QueueMode.CompleteOthers);
            GetComponent<Animation>().PlayQueued(kick, QueueMode.CompleteOthers);

        }
    }

    void Level5()
    {
        distance = Vector3.Distance(player.position, this.transform.position);
        if (distance > 75)
        {
            if (isIdle)
            {
                makeTrue();
                GetComponent<Animation>().PlayQueued(idle, QueueMode.PlayNow);
                isIdle = false;
            }

            LookAtTarget();
            GetComponent<Animation>().PlayQueued(idle, QueueMode.CompleteOthers);

        }

        // Below 76 the enemy stays in place, turning toward the player while shoot repeats;
        // between 75 and 76 the idle block runs first.
        if (distance < 76)
        {
            if (isShoot)
            {
                makeTrue();
                GetComponent<Animation>().PlayQueued(shoot, QueueMode.PlayNow);
                isShoot = false;
            }

            LookAtTarget();
            GetComponent<Animation>().PlayQueued(shoot, QueueMode.CompleteOthers);
        }
    }

}

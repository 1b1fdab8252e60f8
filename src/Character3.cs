/*
 * Controls one enemy per fixed step and replaces it with a ragdoll once its health is gone.
 * FixedUpdate reads the shared level number: levels 2 and 3 run the distance-banded chase in
 * Level2, level 5 runs Level5, where the enemy stands and shoots, and any other case idles. Bullet
 * reduces health and sets isAttack on objects tagged Enemy2; at zero health the death branch
 * lowers the shared enemy count and may set the level's support flag.
 */
using UnityEngine;

public class Character3 : MonoBehaviour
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
    /// One set per enemy, so another Character3's makeTrue leaves this one's clips alone.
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
        // True until the ragdoll swap clears it, so the swap happens only once.
        isDead = true;
        makeTrue();
        if (GameScene.LevelNumber == 5)
        {
            Gun.gameObject.SetActive(true);
        }
    }

    void FixedUpdate()
    {
        // All behaviour branches require health above 0, so a dead enemy falls to the ragdoll
        // branch; while the player's health is 1 or less a living enemy idles.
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
        // With y zeroed only yaw changes. Slerp moves Time.deltaTime * 2 of the way each call,
        // 0.04 at a 0.02 s step.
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
        // Shared count: the enemy whose death takes it to zero or below sets the current level's
        // flag.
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
        // Over 50 idle, 15 to 51 run at 3 units/s, 1.5 to 16 walk at 1 unit/s, 0.1 to 1.6 attack.
        // The bands overlap, so at 50.5 the idle and run blocks both execute.
        if (distance > 50)
        {
            // makeTrue rearms all flags, PlayNow restarts the band's clip, and clearing this flag
            // leaves later steps in the band to queue the clip only.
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
            // A Bullet hit sets isAttack, so the punch restarts on the next step within range.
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

        // Under 76 the enemy keeps its position and faces the player while shoot queues; between
        // 75 and 76 the idle block also runs.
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

/*
 * Drives a bystander NPC that walks until the player hits it, then chases and fights the player,
 * and turns into a ragdoll worth 50 cash once its health is gone. PlayerHitBox sets isAttack1 and
 * lowers health. Each frame, Update reads those values and GameManager.health to pick a branch,
 * and Attack chooses a clip and a movement from the distance to the player.
 */
using UnityEngine;

public class People : MonoBehaviour
{

	public bool isIdle;

	public bool isWalk;

	public bool isRun;

	public bool isPunch;

	public bool isCross_punch;

	public bool isKick;

	public bool isJump;

	public bool isShoot;

	public string idle, walk, run, punch, cross_punch, kick, jump, shoot;

	public Transform player;

	float distance;

	public GameObject ragdoll;

	[HideInInspector]
	public int health;
	[HideInInspector]
	public bool isDead;
	[HideInInspector]
	public bool isAttack;
	[HideInInspector]
	public bool isAttack1;

	void Start () {
		GetComponent<Animation>().PlayQueued(walk, QueueMode.PlayNow);
		health = 100;
		// isDead stays true until the death has been handled; Update clears it after spawning the
		// ragdoll, so the cash reward is paid once.
		isDead = true;
		makeTrue ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isAttack1 && health > 0 && GameManager.health > 1) {

			GetComponent<Animation>().PlayQueued(walk, QueueMode.CompleteOthers);
		} else if (isAttack1 && health > 0 && GameManager.health > 1) {
				
		Attack();
				
		} else if (health <= 0 && isDead) {
			ReplaceWithRagdoll ();
			isDead = false;
			PlayerPrefs.SetInt ("CASH", PlayerPrefs.GetInt ("CASH") + 50);
						GameManager.isReward = true;
		} else {
			GetComponent<Animation>().Play(idle, PlayMode.StopAll);
		}


	}

	/// <summary>
	/// Zeroing y keeps the turn about the vertical axis only; a Slerp factor of deltaTime*2 (about
	/// 0.033 at 60 fps) spreads the turn over several frames.
	/// </summary>
	void LookAtTarget()
	{
		Vector3 lookpos = player.position - transform.position;
		lookpos.y = 0;
		Quaternion rotation = Quaternion.LookRotation(lookpos);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
	}

	/// <summary>
	/// Re-arms every band flag; a band in Attack clears only its own flag, so on entering a band
	/// its clip restarts at once with PlayNow a single time.
	/// </summary>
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
		Destroy(gameObject, 0);
		Destroy(newRagdoll, 15);
	}

	/// <summary>
	/// Beyond 50 units the NPC turns and idles, from 15 to 51 it runs at 3 units per second, from
	/// 1.5 to 16 it walks at 1 unit per second, and under 1.6 it punches, then queues a cross punch
	/// and a kick.
	/// </summary>
	void Attack()
	{
		distance  = Vector3.Distance(player.position, transform.position); 

		if (distance > 50f) {
			if (isIdle) {
				makeTrue ();
				
				GetComponent<Animation>().PlayQueued(idle, QueueMode.PlayNow);
				isIdle = false;
			}
			LookAtTarget();

			GetComponent<Animation>().PlayQueued(idle, QueueMode.CompleteOthers);
		}
		
		
		if (distance > 15f && distance < 51f) {
			if (isRun) {
				makeTrue();
				GetComponent<Animation>().PlayQueued(run, QueueMode.PlayNow);
				isRun = false;
			}

			LookAtTarget();
			GetComponent<Animation>().PlayQueued(run, QueueMode.CompleteOthers);
			transform.Translate(Vector3.forward * Time.deltaTime * 3);

		}

		if (distance > 1.5 && distance < 16f) {
			if (isWalk) {
				makeTrue();
				GetComponent<Animation>().PlayQueued(walk, QueueMode.PlayNow);
				isWalk = false;
				}
			LookAtTarget();
			GetComponent<Animation>().PlayQueued(walk, QueueMode.CompleteOthers);
			transform.Translate(Vector3.forward * Time.deltaTime);
			
		}

		

	
		if (distance > 0.1f && distance < 1.6f) {
			if(isAttack)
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

}

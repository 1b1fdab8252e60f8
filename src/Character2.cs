/*
 * Drives an enemy that, on each physics step, checks the level number and both health values, then
 * uses its distance to the player to choose an animation and movement. In levels 2 and 3 the enemy
 * idles, runs, walks or punches and kicks depending on the distance band it falls in. In level 5
 * it idles or shoots. When entering a band, its clip restarts once with PlayNow, guarded by a flag
 * that makeTrue re-arms, and the clip is then queued behind the current one. At zero health the
 * enemy is swapped for a ragdoll and decrements the shared EnemyLeft counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class Character2 : MonoBehaviour {

	public bool isDead;
	public bool isAttack;
	public string idle;
	public string walk;
	public string run;
	public string punch;
	public string cross_punch;
	public string kick;
	public string jump;
	public string shoot;
	public bool isIdle;
	public bool isWalk;
	public bool isRun;
	public bool isPunch;
	public bool isCross_punch;
	public bool isKick;
	public bool isJump;
	public bool isShoot;
	public static float TIME;
	public Transform player;
	private float distance;
	public int health;
	public GameObject ragdoll;
	public GameObject Gun;

	void Start () {
		GetComponent<Animation>().PlayQueued(idle,QueueMode.PlayNow);
		TIME = 50f;
		health = 100;
		// Here isDead being true means the ragdoll swap has not happened yet, and FixedUpdate
		// clears it after the swap.
		isDead = true;

		makeTrue ();
		if (GameScene.LevelNumber == 5) {
			Gun.gameObject.SetActive (true); // enemy gun
		}
	}
	
	 void FixedUpdate()
		{
		// The branches are tested in order, so if GameManager.health is 1 or less while this enemy
		// is alive, every branch fails and the else branch plays idle.
		if (GameScene.LevelNumber == 2 && health > 0 && GameManager.health > 1) {
			Debug.Log ("2");
			Level2 ();
		}

		else if (GameScene.LevelNumber == 3 && health > 0 && GameManager.health > 1) {
			Debug.Log ("3");
			Level2 ();
		}

		else if (GameScene.LevelNumber == 5 && health > 0 && GameManager.health > 1) {
			Debug.Log ("5");
			Level5 ();
		} 

		else if (health <= 0 && isDead == true) {
			ReplaceWithRagdoll ();
			isDead = false;
		} else {
			GetComponent<Animation>().Play (idle, PlayMode.StopAll);
		}

	}

	void LookAtTarget(){
		Vector3 lookPos = player.position - transform.position;
		// Zeroing y keeps the enemy turning only around its vertical axis.
		lookPos.y = 0;
		Quaternion rotation = Quaternion.LookRotation(lookPos);
		// The enemy turns a fraction of the way on each step, so its facing closes in on the
		// player over several frames.
		transform.rotation = Quaternion.Slerp(transform.rotation,rotation, Time.deltaTime * 2f);
	}

	/// <summary>
	/// Re-arms every one-shot flag so that the next branch entered restarts its clip with PlayNow.
	/// </summary>
	void makeTrue(){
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

	void ReplaceWithRagdoll(){
		var newRagdoll = Instantiate(ragdoll,this.transform.position, this.transform.rotation);

		GameManager.EnemyLeft -= 1;
		// Only the kill that brings the counter to zero or below sets the support flag for the
		// current level.
		if (GameManager.EnemyLeft <= 0) {
			if (GameScene.LevelNumber == 2) {
				GameScene.M2Support = true;
				Debug.Log ("M2Support True");
			}
			if (GameScene.LevelNumber == 3) {
				GameScene.M3Support = true;
				Debug.Log ("M3Support True");
			}
			if (GameScene.LevelNumber == 5) {
				GameScene.M5Support = true;
				Debug.Log ("M5Support True");
			}
		}
		// The ragdoll outlives this enemy and is removed after 15 seconds.
		Destroy (this.gameObject, 0f);
		Destroy(newRagdoll, 15);
	}
	
	void Level2(){ 
		
		distance = Vector3.Distance (player.position, transform.position);
		
		if (distance > 50) {
			if (isIdle) {
				makeTrue ();
				GetComponent<Animation>().PlayQueued (idle, QueueMode.PlayNow);
				isIdle = false;
			}
			LookAtTarget ();
			GetComponent<Animation>().PlayQueued (idle, QueueMode.CompleteOthers);
		}

		// The bands overlap at their edges: at a distance of 15.5, both the run block and the walk
		// block execute, so the enemy moves at 3 plus 1 units per second.
		if (distance > 15 && distance < 51) {
			if (isRun) {
				makeTrue ();
				GetComponent<Animation>().PlayQueued (run, QueueMode.PlayNow);
				isRun = false;
			}
			LookAtTarget ();
			GetComponent<Animation>().PlayQueued (run, QueueMode.CompleteOthers);
			transform.Translate (Vector3.forward * Time.deltaTime * 3);
		}
		
		if (distance > 1.5 && distance < 16) {
			if (isWalk) {
				makeTrue ();
				GetComponent<Animation>().PlayQueued (walk, QueueMode.PlayNow);
				isWalk = false;
			}
			LookAtTarget ();
			GetComponent<Animation>().PlayQueued (walk, QueueMode.CompleteOthers);
			transform.Translate (Vector3.forward * Time.deltaTime);
		}

		// The punch clip starts once on entry, and after that cross_punch and kick are queued on
		// every step.
		if (distance > 0.1f && distance < 1.6f) {
			if (isAttack) {
				makeTrue();
				GetComponent<Animation>().PlayQueued (punch, QueueMode.PlayNow);
				isAttack = false;
			}
			LookAtTarget ();
			GetComponent<Animation>().PlayQueued (cross_punch, QueueMode.CompleteOthers);
			GetComponent<Animation>().PlayQueued (kick, QueueMode.CompleteOthers);
		}
		
	}


	void Level5(){ 

		distance = Vector3.Distance (player.position, transform.position);

		if (distance > 75) {
			if (isIdle) {
				makeTrue();
				GetComponent<Animation>().PlayQueued (idle, QueueMode.PlayNow);
				isIdle = false;
			}
			LookAtTarget ();
			GetComponent<Animation>().PlayQueued (idle, QueueMode.CompleteOthers);
		}

		// Any distance under 76 shoots, so at 75.5 both the idle block and the shoot block run.
		if (distance < 76) {
			if (isShoot) {
				makeTrue ();
				GetComponent<Animation>().PlayQueued (shoot, QueueMode.PlayNow);
				isShoot = false;
			}
			LookAtTarget ();
			GetComponent<Animation>().PlayQueued (shoot, QueueMode.CompleteOthers);
		}
		
	}

}

/*
 * Applies the player's melee hits. When this box touches an object tagged as one of three enemy
 * types or as a bystander, it plays a sound and a head-hit clip, marks the target as attacked and
 * subtracts Damage from its health. For a bystander it also disables BezierMover and sets
 * isAttack1, which puts People into Attack.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]

public class PlayerHitBox : MonoBehaviour
{
	/// <summary>
	/// Cooldown timer that Update lowers by elapsed seconds. A hit counts only below 9.5 (0.5 s
	/// after the last hit or after Start), or below 9.8 for bystanders (0.2 s), and each hit resets
	/// it to 10.
	/// </summary>
	public float TIME;
	public int Damage;

	public AudioSource kick;
	public AudioSource punch;
	void Start ()
	{
		TIME = 10;
	}
	void Update ()
	{
		TIME -= Time.deltaTime;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Enemy") && TIME<9.5f)
		{
		 	punch.Play();
			print (other.gameObject.name);
			other.GetComponent <Animation>().PlayQueued("head_hit", QueueMode.PlayNow);
			
			other.gameObject.GetComponent<Character1>().isAttack=true;
			other.GetComponent <Character1>().health -= Damage;
			TIME=10;
		}

		if (other.CompareTag("Enemy1") && TIME<9.5f)
		{
			kick.Play();
			print (other.gameObject.name);
			other.GetComponent <Animation>().PlayQueued("head_hit", QueueMode.PlayNow);
			
			other.gameObject.GetComponent<Character2>().isAttack=true;
			other.GetComponent <Character2>().health -= Damage;
			TIME=10;
		}

		if (other.CompareTag("Enemy2") && TIME<9.5f)
		{
			punch.Play();
			print (other.gameObject.name);
			other.GetComponent <Animation>().PlayQueued("head_hit", QueueMode.PlayNow);
			
			other.gameObject.GetComponent<Character3>().isAttack=true;
			other.GetComponent <Character3>().health -= Damage;
			TIME=10;
		}


		if (other.CompareTag("PUBLIC") && TIME<9.8f)
		{
			kick.Play();
			other.GetComponent <Animation>().PlayQueued("head_hit", QueueMode.PlayNow);
			other.GetComponent <BezierMover>().enabled = false;
			other.gameObject.GetComponent<People>().isAttack1=true;
			other.GetComponent <People>().health -= Damage;
			TIME=10;
		}
	}

	


}

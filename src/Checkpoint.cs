using System;
using UnityEngine;

public class Checkpoint : MonoBehaviour 
{
	public Action CheckpointActivated;
	private bool passed;

	// Use this for initialization
	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
	
	}

	private void OnTriggerEnter(Collider other)
	{
		// Each ring counts once, and only for the helicopter.
		if (GameScene.LevelNumber == 4 && other.CompareTag("HelliCopter") && !passed)
		{
			passed = true;
			GameManager.ringsLeft--;
			Debug.Log(GameManager.ringsLeft);
			if(GameManager.ringsLeft <= 0 )
			{
				GameScene.M4Support = true;
				Debug.Log("M4Support True");
			}
		}
		// Calling an Action with no subscribers throws, hence the null check.
		if (CheckpointActivated != null)
		{
			CheckpointActivated();
		}
	}
}

using System;
using UnityEngine;

public class Checkpoint : MonoBehaviour 
{
	public Action CheckpointActivated;

	// Use this for initialization
	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
	
	}

	private void OnTriggerEnter()
	{
		if (GameScene.LevelNumber == 4)
		{
			GameManager.ringsLeft--;
			Debug.Log(GameManager.ringsLeft);
			// Repeat passes drive the count below zero, and <= still unlocks.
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

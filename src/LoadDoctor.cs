/*
 * When anything enters this trigger, the Level1V2 scene is loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadDoctor : MonoBehaviour
{
	public void OnTriggerEnter()
	{
		Application.LoadLevel("Level1V2");
		Debug.Log("SHIT!");
	}

	public void Main()
	{
	}
}

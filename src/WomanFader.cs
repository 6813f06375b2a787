/*
 * Records Time.time in StartTime whenever a new scene is loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class WomanFader : MonoBehaviour
{
	private float StartTime;

	public void OnLevelWasLoaded()
	{
		StartTime = Time.time;
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}

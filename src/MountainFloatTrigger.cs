/*
 * Entering this trigger plays the MountainFloat animation on WomanGlow1, then destroys this
 * trigger object.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class MountainFloatTrigger : MonoBehaviour
{
	public void OnTriggerEnter()
	{
		GameObject.Find("WomanGlow1").animation.Play("MountainFloat");
		UnityEngine.Object.Destroy(gameObject);
	}

	public void Main()
	{
	}
}

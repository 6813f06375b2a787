/*
 * Entering this trigger plays Fly1 and the WomanVO clip on WomanGlow1 and destroys this trigger;
 * Destroy waits for the frame's end, so the audio call still runs.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class WomanColliderOne : MonoBehaviour
{
	public AudioClip WomanVO;

	public void OnTriggerEnter()
	{
		GameObject.Find("WomanGlow1").animation.Play("Fly1");
		UnityEngine.Object.Destroy(gameObject);
		GameObject.Find("WomanGlow1").audio.PlayOneShot(WomanVO);
	}

	public void Main()
	{
	}
}

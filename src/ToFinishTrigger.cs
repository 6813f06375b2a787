/*
 * Entering this trigger plays ToFinish on WomanGlow1, destroys WomanGlow1 six seconds later, and
 * destroys this trigger at once.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class ToFinishTrigger : MonoBehaviour
{
	public void OnTriggerEnter()
	{
		GameObject.Find("WomanGlow1").animation.Play("ToFinish");
		UnityEngine.Object.Destroy(GameObject.Find("WomanGlow1"), (float)6);
		UnityEngine.Object.Destroy(gameObject);
	}

	public void Main()
	{
	}
}

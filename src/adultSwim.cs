/*
 * Moves whatever collider enters this trigger to the startPosition transform's position.
 */
using System;
using UnityEngine;

[Serializable]
public class adultSwim : MonoBehaviour
{
	public Transform startPosition;

	public void OnTriggerEnter(Collider theCollider)
	{
		theCollider.transform.position = startPosition.position;
	}

	public void Main()
	{
	}
}

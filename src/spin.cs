/*
 * Turns this object about its Y axis at spinSpeed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class spin : MonoBehaviour
{
	public int spinSpeed;

	public spin()
	{
		spinSpeed = 10;
	}

	public void Update()
	{
		transform.Rotate(0, Time.deltaTime * spinSpeed, 0);
	}

	public void Main()
	{
	}
}

/*
 * Hides the mouse cursor once, when this component first starts.
 */
using System;
using UnityEngine;

[Serializable]
public class RemoveCursor : MonoBehaviour
{
	public void Start()
	{
		Screen.showCursor = false;
	}

	public void Main()
	{
	}
}

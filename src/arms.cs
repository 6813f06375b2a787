/*
 * Plays the point animation whenever the primary mouse button is released.
 */
using UnityEngine;

public class arms : MonoBehaviour {
	public void Update () {
		if(Input.GetMouseButtonUp(0)){animation.Play("point");}
	}
}

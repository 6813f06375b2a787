/*
 * Plays the ending clip through StoryVO, waits for the clip's full length, then enables the
 * AnimatorText on Credits.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class StartCredits : MonoBehaviour
{
	public AudioClip ending;

	public bool EndingLine;

	public StartCredits()
	{
		// Starting true makes the first Update launch the coroutine.
		EndingLine = true;
	}

	public void Update()
	{
		if (EndingLine)
		{
			// Cleared first so later frames don't start it again.
			EndingLine = false;
			StartCoroutine(playBeginning());
		}
	}

	public IEnumerator playBeginning()
	{
		GameObject.Find("StoryVO").audio.PlayOneShot(ending);
		yield return new WaitForSeconds(ending.length);
		// AnimatorText has to exist on Credits.
		GameObject.Find("Credits").GetComponent<AnimatorText>().enabled = true;
	}

	public void Main()
	{
	}
}

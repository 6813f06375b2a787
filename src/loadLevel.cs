/*
 * Entering this trigger enables the FadeOutTexture on fadeOut with fadeLength as its duration,
 * then loads levelToLoad after that many seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class loadLevel : MonoBehaviour
{
	public string levelToLoad;

	public float fadeLength;

	public IEnumerator OnTriggerEnter()
	{
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().enabled = true;
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().FadeTime = fadeLength;
		// Setting fading restarts the fade from clear.
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().fading = true;
		// Waiting the same fadeLength lets the fade finish before the scene changes.
		yield return new WaitForSeconds(fadeLength);
		Application.LoadLevel(levelToLoad);
	}

	public void Main()
	{
	}
}

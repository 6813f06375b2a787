using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class loadLevel : MonoBehaviour
{
	public string levelToLoad;

	public float fadeLength;

	/// <summary>
	/// Runs as a coroutine so the scene change waits until the fade has had fadeLength seconds.
	/// </summary>
	public IEnumerator OnTriggerEnter()
	{
		RuntimeServices.SetProperty(GameObject.Find("fadeOut").GetComponent("FadeOutTexture"), "enabled", true);
		RuntimeServices.SetProperty(GameObject.Find("fadeOut").GetComponent("FadeOutTexture"), "FadeTime", fadeLength);
		// FadeOutTexture is reached by name at run time, so renaming its members breaks this
		// silently.
		RuntimeServices.SetProperty(GameObject.Find("fadeOut").GetComponent("FadeOutTexture"), "fading", true);
		yield return new WaitForSeconds(fadeLength);
		// levelToLoad must name a scene that is in the build.
		Application.LoadLevel(levelToLoad);
	}

	public void Main()
	{
	}
}

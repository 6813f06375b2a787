/*
 * Runs the office scene's sequence. An opening line plays first, and the stereo, painting and
 * phone can then be clicked in any order. Each click plays a line while sPlaying blocks other
 * clicks. The phone plays its clip from the phone object, switches off PhoneLight's light and
 * audio source, and then plays the player's reply. Update watches LFactors, and after the third
 * completed item it starts ContinueGame, which fades the screen and loads Stage3.
 */
using UnityEngine;
using System.Collections;

public class OfficeFinishConditions : MonoBehaviour
{
	private int LFactors = 0;
	public AudioClip opener;
	public AudioClip VO1;
	public AudioClip VO2;
	public AudioClip VO3;
	public AudioClip VO4;
	/// <summary>
	/// Maximum raycast distance for clickable objects, in world units.
	/// </summary>
	private int rayDis = 5;

	private bool beginningLine = true;
	private bool FMessage = true;
	private bool NMessage = true;
	private bool LMessage = true;

	private bool sPlaying = false;

	public float fadeLength;

	public void Update () {

	var ray = Camera.main.ScreenPointToRay(Input.mousePosition); //create a point on 3D space relative to the current cursor location
	RaycastHit hit;
 	
	if(beginningLine && !sPlaying)
	{
		sPlaying = true;
		StartCoroutine(playBeginning());
	}
	
	// && binds tighter than ||, so a label hides while any line plays or after its item is done.
	if(sPlaying == true && FMessage == true || !FMessage)
	{
		GameObject.Find("InteractLabel1").GetComponent<MeshRenderer>().enabled = false;
	}
	else if(!sPlaying && FMessage == true)
	{
		GameObject.Find("InteractLabel1").GetComponent<MeshRenderer>().enabled = true;
	}
	
	if(sPlaying == true && NMessage == true || !NMessage)
	{
		GameObject.Find("InteractLabel2").GetComponent<MeshRenderer>().enabled = false;
		// Label 4 shows and hides together with label 2, both following the painting's NMessage
		// flag.
		GameObject.Find("InteractLabel4").GetComponent<MeshRenderer>().enabled = false;
	}
	else if(!sPlaying && NMessage == true)
	{
		GameObject.Find("InteractLabel2").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("InteractLabel4").GetComponent<MeshRenderer>().enabled = true;
	}
	
	if(sPlaying == true && LMessage == true || !LMessage)
	{
		GameObject.Find("InteractLabel3").GetComponent<MeshRenderer>().enabled = false;
	}
	else if(!sPlaying && LMessage == true)
	{
		// No count gates the phone label, so it appears as soon as nothing is playing.
		GameObject.Find("InteractLabel3").GetComponent<MeshRenderer>().enabled = true;
	}

	// On the release frame, setting sPlaying makes the later checks fail, so one click starts at
	// most one item.
	if(Physics.Raycast(ray, out hit, rayDis) && hit.collider.gameObject.tag == "stereo" && Input.GetMouseButtonUp(0) && FMessage == true && !sPlaying)
	{
		sPlaying = true;
		StartCoroutine(CollectItem1());
	}
	
	if(Physics.Raycast(ray, out hit, rayDis) && hit.collider.gameObject.tag == "painting" && Input.GetMouseButtonUp(0) && NMessage == true && !sPlaying)
	{
		sPlaying = true;
		StartCoroutine(CollectItem2());
	}
	
	if(Physics.Raycast(ray, out hit, rayDis) && hit.collider.gameObject.tag == "phone" && Input.GetMouseButtonUp(0) && LMessage == true && !sPlaying)
	{
		sPlaying = true;
		StartCoroutine(CollectItem3());
	}
	
	// Resetting the counter lets this fire once; otherwise every later frame would start another
	// ContinueGame.
	if(LFactors >= 3)
	{
		LFactors = 0;
		StartCoroutine(ContinueGame());
	}
	}



	public IEnumerator playBeginning()
	{
		yield return null;
		beginningLine = false;
		GameObject.Find("First Person Controller").audio.PlayOneShot(opener);
		yield return new WaitForSeconds(opener.length);
		sPlaying = false;
	}


	public IEnumerator CollectItem1()
	{	
		yield return null;
		Debug.Log("clipboard collected");
		GameObject.Find("First Person Controller").audio.PlayOneShot(VO1);
		FMessage = false;
		yield return new WaitForSeconds(VO1.length);
		sPlaying = false;
		LFactors++;
	}

	public IEnumerator CollectItem2()
	{	
		yield return null;
		Debug.Log("monitor collected");
		GameObject.Find("First Person Controller").audio.PlayOneShot(VO2);
		NMessage = false;
		yield return new WaitForSeconds(VO2.length);
		sPlaying = false;
		LFactors++;
	}

	public IEnumerator CollectItem3()
	{	
		yield return null;
		Debug.Log("phone collected");
		// This clip plays through the phone object's audio source instead of the player's.
		GameObject.Find("phone").GetComponent<AudioSource>().audio.PlayOneShot(VO3);
		GameObject.Find("PhoneLight").GetComponent<Light>().enabled = false;
		GameObject.Find("PhoneLight").GetComponent<AudioSource>().enabled = false;
		LMessage = false;
		// sPlaying stays set through both clips, so no other item can start until the reply ends.
		yield return new WaitForSeconds(VO3.length);
		GameObject.Find("First Person Controller").audio.PlayOneShot(VO4);
		yield return new WaitForSeconds(VO4.length);
		sPlaying = false;
		// The third increment makes Update's LFactors check pass on a later frame.
		LFactors++;
	}

	/// <summary>
	/// Enables FadeOutTexture on fadeOut and sets its duration, and setting fading makes its next
	/// Update reset StartTime so the fade begins now.
	/// </summary>
	public void turnOnFade ()
	{
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().enabled = true;
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().FadeTime = fadeLength;
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().fading = true;
	}

	/// <summary>
	/// Waits one frame, starts the fade, then waits fadeLength so Stage3 loads as the overlay
	/// reaches full alpha.
	/// </summary>
	public IEnumerator ContinueGame ()
	{
		yield return null;
		turnOnFade();
		yield return new WaitForSeconds(fadeLength);
		Application.LoadLevel("Stage3");
	}
}

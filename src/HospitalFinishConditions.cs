/*
 * Runs the hospital scene's sequence. An opening voice line plays first, and the clipboard and
 * wall monitor can then be clicked in either order to play their lines. Once both have finished,
 * clicking the patient plays a final line, starts the full-screen fade and loads the canyon level.
 * sPlaying acts as a lock so only one line plays at a time, and each coroutine releases it when
 * its clip ends. The three message flags record which interactions remain, and LFactors counts the
 * finished ones.
 */
using UnityEngine;
using System.Collections;

public class HospitalFinishConditions : MonoBehaviour
{
	private int LFactors = 0;
	public AudioClip opener;
	public AudioClip VO1;
	public AudioClip VO2;
	public AudioClip VO3;
	/// <summary>
	/// Maximum raycast distance, so clicks only count on objects within 5 units.
	/// </summary>
	private int rayDis = 5;
	private GameObject currentInt;

	private bool beginningLine = true;
	private bool FMessage = true;
	private bool NMessage = true;
	private bool LMessage = true;

	private bool sPlaying = false;

	/// <summary>
	/// Used both as the overlay's FadeTime and as the wait before loading, so the level loads just
	/// as the fade completes.
	/// </summary>
	public float fadeLength;

	private bool interaction = false;

	public void Update () {

	var ray = Camera.main.ScreenPointToRay(Input.mousePosition); //create a point on 3D space relative to the current cursor location
	RaycastHit hit;
 	
	if(beginningLine && !sPlaying)
	{
		sPlaying = true;
		StartCoroutine(playBeginning());
	}
	
	// && binds tighter than ||, so the label hides while any line plays or once its item is done;
	// it shows only when idle with the item pending.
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
	}
	else if(!sPlaying && NMessage == true)
	{
		GameObject.Find("InteractLabel2").GetComponent<MeshRenderer>().enabled = true;
	}
	
	if(sPlaying == true && LMessage == true || !LMessage)
	{
		GameObject.Find("InteractLabel3").GetComponent<MeshRenderer>().enabled = false;
	}
	else if(!sPlaying && LMessage == true && LFactors == 2)
	{
		// The patient label also waits for LFactors == 2, meaning both earlier lines have ended.
		GameObject.Find("InteractLabel3").GetComponent<MeshRenderer>().enabled = true;
	}

	// GetMouseButtonUp is true only on the release frame, and setting sPlaying here makes the
	// later checks fail in the same frame, so one click starts one coroutine.
	if(Physics.Raycast(ray, out hit, rayDis) && hit.collider.gameObject.tag == "clipboard" && Input.GetMouseButtonUp(0) && FMessage == true && !sPlaying)
	{
		sPlaying = true;
		StartCoroutine(CollectItem1());
	}
	
	if(Physics.Raycast(ray, out hit, rayDis) && hit.collider.gameObject.tag == "wallmonitor" && Input.GetMouseButtonUp(0) && NMessage == true && !sPlaying)
	{
		sPlaying = true;
		StartCoroutine(CollectItem2());
	}
	
	if(Physics.Raycast(ray, out hit, rayDis) && hit.collider.gameObject.tag == "patient" && Input.GetMouseButtonUp(0) && LMessage == true && !sPlaying && LFactors == 2)
	{
		sPlaying = true;
		StartCoroutine(CollectItem3());
	}
	}



	public IEnumerator playBeginning()
	{
		// Defers the work to the next frame.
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
		// Counted only after the clip ends, so the patient stays locked until both lines finish.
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
		Debug.Log("patient collected");
		GameObject.Find("First Person Controller").audio.PlayOneShot(VO3);
		LMessage = false;
		yield return new WaitForSeconds(VO3.length);
		sPlaying = false;
		LFactors++;
		turnOnFade();
		yield return new WaitForSeconds(fadeLength);
		Application.LoadLevel("canyon");
	}

	/// <summary>
	/// Enables FadeOutTexture on fadeOut and sets its duration, and setting fading makes its next
	/// Update stamp StartTime, so the fade starts from now.
	/// </summary>
	public void turnOnFade ()
	{
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().enabled = true;
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().FadeTime = fadeLength;
		GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().fading = true;
	}
}

/*
 * Pulses the attached light, and the blinking flag lets Update keep only one flash coroutine
 * running at a time.
 */
using UnityEngine;
using System.Collections;

public class Blink : MonoBehaviour
{
	public float speed = 5.0f;
	public float lightInt = 0.8f;

	private float StartTime;
	private bool blinking = false;

	public void Start()
	{
		StartTime = Time.time;
	}

	public void Update ()
	{
		if(!blinking){StartCoroutine(flash());}
	}

	public IEnumerator flash()
	{
		while(true)
		{
			blinking = true;
			// Lerp clamps t to 1 when speed is 5, giving 0 here.
			light.intensity = Mathf.Lerp(lightInt, 0, speed);
			yield return new WaitForSeconds(speed);
			light.intensity = Mathf.Lerp(0, lightInt, speed);
			yield return new WaitForSeconds(speed);
			blinking = false;
			yield break;
		}
	}
}

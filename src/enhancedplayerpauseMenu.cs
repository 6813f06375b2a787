/*
 * Pause menu for the player using FPSWalkerEnhancedPlayer. Releasing Escape disables mouse look
 * and walking and shows the menu. OnGUI draws a skinned box at a screen-fraction position while
 * showMenu is true. Resume re-enables control through mouseOn. Each scene button runs OpenLevel,
 * which restores control, hides the cursor and loads the scene after a short pause. Quit beeps and
 * exits the application.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class enhancedplayerpauseMenu : MonoBehaviour
{
	public AudioClip beep;

	public GUISkin menuSkin;

	public float areaWidth;

	public float areaHeight;

	public float GUIPositionX;

	public float GUIPositionY;

	private bool showMenu;

	public enhancedplayerpauseMenu()
	{
		GUIPositionX = 0.5f;
		GUIPositionY = 0.5f;
		showMenu = false;
	}

	public void Update()
	{
		// Only opens the menu; pressing Escape again leaves it showing.
		if (Input.GetKeyUp("escape"))
		{
			mouseOff();
			showMenu = true;
			Screen.showCursor = true;
		}
	}

	/// <summary>
	/// Each lookup is by name, so both objects must carry these components.
	/// </summary>
	public void mouseOff()
	{
		((Behaviour)GameObject.Find("FirstPersonController").GetComponent("MouseLook")).enabled = false;
		((Behaviour)GameObject.Find("FirstPersonController").GetComponent("FPSWalkerEnhancedPlayer")).enabled = false;
		((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = false;
	}

	/// <summary>
	/// Undoes mouseOff exactly; any component added there must be added here too.
	/// </summary>
	public void mouseOn()
	{
		((Behaviour)GameObject.Find("FirstPersonController").GetComponent("MouseLook")).enabled = true;
		((Behaviour)GameObject.Find("FirstPersonController").GetComponent("FPSWalkerEnhancedPlayer")).enabled = true;
		((Behaviour)GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = true;
	}

	public void OnGUI()
	{
		if (showMenu)
		{
			GUI.skin = menuSkin;
			// For example, at height 1080 with 0.5 and areaHeight 300, y is 540 - 150 = 390.
			float x = (float)Screen.width * GUIPositionX - areaWidth * 0.5f;
			float y = (float)Screen.height * GUIPositionY - areaHeight * 0.5f;
			GUILayout.BeginArea(new Rect(x, y, areaWidth, areaHeight));
			GUILayout.Box("Pause Menu");
			if (GUILayout.Button("Resume Game"))
			{
				audio.PlayOneShot(beep);
				showMenu = false;
				Screen.showCursor = false;
				mouseOn();
			}
			if (GUILayout.Button("Patient 1"))
			{
				StartCoroutine(OpenLevel("LevelOne"));
				Debug.Log("Loaded Level");
			}
			if (GUILayout.Button("Doctor 1"))
			{
				StartCoroutine(OpenLevel("HospitalRoom"));
				Debug.Log("Loaded Level");
			}
			if (GUILayout.Button("Patient 2"))
			{
				StartCoroutine(OpenLevel("canyon"));
				Debug.Log("Loaded Level");
			}
			if (GUILayout.Button("Doctor 2"))
			{
				StartCoroutine(OpenLevel("docOffice"));
				Debug.Log("Loaded Level");
			}
			if (GUILayout.Button("Patient 3"))
			{
				StartCoroutine(OpenLevel("Stage3"));
				Debug.Log("Loaded Level");
			}
			if (GUILayout.Button("Quit"))
			{
				audio.PlayOneShot(beep);
				Application.Quit();
				Debug.Log("Quit Works");
			}
			GUILayout.EndArea();
		}
	}

	public IEnumerator OpenLevel(string level)
	{
		audio.PlayOneShot(beep);
		// Control and cursor state are reset before the wait, so the next scene starts unpaused.
		mouseOn();
		showMenu = false;
		Screen.showCursor = false;
		yield return new WaitForSeconds(0.35f);
		Application.LoadLevel(level);
	}

	public void Main()
	{
	}
}

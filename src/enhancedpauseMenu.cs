/// <summary>
/// A pause menu for a scene whose player object is FirstPersonController with an FPSWalkerEnhanced
/// component. Releasing escape in Update shows the menu and cursor and disables looking and
/// walking. OnGUI then draws Resume, five level buttons and Quit. Resume reverses the pause
/// directly. Each level button starts OpenLevel, which restores the controls and hides the menu,
/// then waits briefly before loading the named scene.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class enhancedpauseMenu : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioClip beep;

    public UnityEngine.GUISkin menuSkin;

    public float areaWidth;
    public float areaHeight;

    /// <summary>
    /// Fractions of screen width and height where the menu is centred; 0.5 puts it in the middle.
    /// </summary>
    public float GUIPositionX;
    public float GUIPositionY;
    private bool showMenu;

    public enhancedpauseMenu() {
        GUIPositionX = 0.5f;
        GUIPositionY = 0.5f;
        showMenu = false;
    }

    public void Update() {
        // Escape only opens the menu. Pressing it again while paused repeats the same disabling
        // and does not resume.
        if (UnityEngine.Input.GetKeyUp("escape")) {
            mouseOff();
            showMenu = true;
            UnityEngine.Screen.showCursor = true;
        }
    }

    /// <summary>
    /// Throws a NullReferenceException if either named object or any named component is missing.
    /// </summary>
    public void mouseOff() {
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("FirstPersonController").GetComponent("MouseLook")).enabled = false;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("FirstPersonController").GetComponent("FPSWalkerEnhanced")).enabled = false;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = false;
    }

    public void mouseOn() {
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("FirstPersonController").GetComponent("MouseLook")).enabled = true;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("FirstPersonController").GetComponent("FPSWalkerEnhanced")).enabled = true;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = true;
    }

    public void OnGUI() {
        if (showMenu) {
            UnityEngine.GUI.skin = menuSkin;
            // With GUIPositionX 0.5, a screen width of 800 and areaWidth 300, x = 400 - 150 = 250.
            float areaXMiddle = UnityEngine.Screen.width * GUIPositionX - areaWidth * 0.5f;
            float areaYMiddle = UnityEngine.Screen.height * GUIPositionY - areaHeight * 0.5f;

            UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(areaXMiddle, areaYMiddle, areaWidth, areaHeight));

            UnityEngine.GUILayout.Box("Pause Menu");

            if (UnityEngine.GUILayout.Button("Resume Game")) {
                audio.PlayOneShot(beep);
                showMenu = false;
                UnityEngine.Screen.showCursor = false;
                mouseOn();
            }

            if (UnityEngine.GUILayout.Button("Patient 1")) {
                // The log is written at once, before the coroutine's delay has passed and before
                // the scene loads.
                StartCoroutine_Auto(OpenLevel("LevelOne"));
                UnityEngine.Debug.Log("Loaded Level");
            }

            if (UnityEngine.GUILayout.Button("Doctor 1")) {
                StartCoroutine_Auto(OpenLevel("HospitalRoom"));
                UnityEngine.Debug.Log("Loaded Level");
            }

            if (UnityEngine.GUILayout.Button("Patient 2")) {
                StartCoroutine_Auto(OpenLevel("canyon"));
                UnityEngine.Debug.Log("Loaded Level");
            }

            if (UnityEngine.GUILayout.Button("Doctor 2")) {
                StartCoroutine_Auto(OpenLevel("docOffice"));
                UnityEngine.Debug.Log("Loaded Level");
            }

            if (UnityEngine.GUILayout.Button("Patient 3")) {
                StartCoroutine_Auto(OpenLevel("Stage3"));
                UnityEngine.Debug.Log("Loaded Level");
            }

            if (UnityEngine.GUILayout.Button("Quit")) {
                audio.PlayOneShot(beep);
                // Application.Quit does nothing in the editor, so there the log line is the only
                // visible result.
                UnityEngine.Application.Quit();
                UnityEngine.Debug.Log("Quit Works");
            }

            UnityEngine.GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Plays the beep, restores controls, hides the menu and cursor at once, then waits 0.35
    /// seconds before LoadLevel replaces the scene.
    /// </summary>
    public System.Collections.IEnumerator OpenLevel(string level) {
        audio.PlayOneShot(beep);
        mouseOn();
        showMenu = false;
        UnityEngine.Screen.showCursor = false;
        yield return new UnityEngine.WaitForSeconds(0.35f);
        UnityEngine.Application.LoadLevel(level);
        yield return null;
    }

    public void Main() {
    }
}

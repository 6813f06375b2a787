/// <summary>
/// Runs a stereo menu. Each frame a ray from the mouse position through the main camera looks for
/// an object tagged stereo within 5 units. Releasing the left mouse button on that object sets
/// stereoMenu, shows the cursor and disables looking and walking through mouseOff. Releasing space
/// while still pointing at it reverses all three through mouseOn. OnGUI reads stereoMenu to draw a
/// centred box of three track buttons, which play clips on the Stereo object's audio source.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class StereoMenu : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioClip beep;

    public UnityEngine.AudioClip song1;
    public UnityEngine.AudioClip song2;
    public UnityEngine.AudioClip song3;

    public UnityEngine.GUISkin menuSkin;

    public float areaWidth;
    public float areaHeight;
    public bool stereoMenu;

    public StereoMenu() {
        stereoMenu = false;
    }

    /// <summary>
    /// Throws a NullReferenceException if either named object or any named component is missing
    /// from the scene.
    /// </summary>
    public void mouseOff() {
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("First Person Controller").GetComponent("MouseLook")).enabled = false;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("First Person Controller").GetComponent("FPSWalker")).enabled = false;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = false;
    }

    public void mouseOn() {
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("First Person Controller").GetComponent("MouseLook")).enabled = true;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("First Person Controller").GetComponent("FPSWalker")).enabled = true;
        ((UnityEngine.Behaviour)UnityEngine.GameObject.Find("Main Camera").GetComponent("MouseLook")).enabled = true;
    }

    public void Update() {
        UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
        int rayDis = 5;
        if (UnityEngine.Physics.Raycast(ray, out hit, (float)rayDis)) {
            if (hit.collider.gameObject.tag == "stereo" && UnityEngine.Input.GetMouseButtonUp(0)) {
                stereoMenu = true;
                UnityEngine.Screen.showCursor = true;
                mouseOff();
            }
            // Space closes the menu only while the ray still hits the stereo; anywhere else the
            // key does nothing here.
            if (hit.collider.gameObject.tag == "stereo" && UnityEngine.Input.GetKeyUp("space")) {
                stereoMenu = false;
                UnityEngine.Screen.showCursor = false;
                mouseOn();
            }
        }
    }

    public void OnGUI() {
        // Stereo is looked up on every GUI call, even while the menu is hidden, so that object
        // must exist whenever this script runs.
        UnityEngine.GameObject stereo = UnityEngine.GameObject.Find("Stereo");
        UnityEngine.AudioSource stereoSource = (UnityEngine.AudioSource)stereo.GetComponent(typeof(UnityEngine.AudioSource));

        if (stereoMenu) {
            UnityEngine.GUI.skin = menuSkin;
            // Screen centre minus half the area: on a 1024-wide screen with areaWidth 200, x is
            // 512 - 100 = 412.
            float areaXMiddle = UnityEngine.Screen.width * 0.5f - areaWidth * 0.5f;
            float areaYMiddle = UnityEngine.Screen.height * 0.5f - areaHeight * 0.5f;

            UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(areaXMiddle, areaYMiddle, areaWidth, areaHeight));

            UnityEngine.GUILayout.Box("Stereo Menu");

            // Each track button calls Stop before PlayOneShot, which cuts off the current sound.
            // Track 1 leaves the menu open, while Tracks 2 and 3 also clear stereoMenu.
            if (UnityEngine.GUILayout.Button("Track 1")) {
                ((UnityEngine.Component)stereoSource).audio.Stop();
                ((UnityEngine.Component)stereoSource).audio.PlayOneShot(song1);
            }

            if (UnityEngine.GUILayout.Button("Track 2")) {
                ((UnityEngine.Component)stereoSource).audio.Stop();
                ((UnityEngine.Component)stereoSource).audio.PlayOneShot(song2);
                stereoMenu = false;
            }

            if (UnityEngine.GUILayout.Button("Track 3")) {
                ((UnityEngine.Component)stereoSource).audio.Stop();
                ((UnityEngine.Component)stereoSource).audio.PlayOneShot(song3);
                stereoMenu = false;
            }

            UnityEngine.GUILayout.Label("Spacebar to exit");

            UnityEngine.GUILayout.EndArea();
        }
    }

    public void Main() {
    }
}

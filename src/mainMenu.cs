/// <summary>
/// Draws the title screen: a fixed area holding Play Game, Instructions and Quit buttons, the title
/// texture, and the key-layout image after Instructions is clicked. Play Game runs OpenLevel, which
/// plays the beep and waits for its full length before loading LevelOne.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class mainMenu : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioClip beep;

    public UnityEngine.GUISkin menuSkin;

    public float areaWidth;
    public float areaHeight;

    public UnityEngine.Texture2D titleText;
    public UnityEngine.Texture2D KeyLayout;
    private bool showInst;

    public mainMenu() {
        showInst = false;
    }

    public void OnGUI() {
        UnityEngine.GUI.skin = menuSkin;
        float areaXMiddle = UnityEngine.Screen.width * 0.5f - areaWidth * 0.5f;
        float areaYMiddle = UnityEngine.Screen.height * 0.75f - areaHeight * 0.5f;

        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(250, 270, areaWidth, areaHeight));

        if (UnityEngine.GUILayout.Button("Play Game"))
            StartCoroutine_Auto(OpenLevel("LevelOne"));

        // Nothing in this script sets showInst back to false, so the key layout stays on screen
        // once it is shown.
        if (UnityEngine.GUILayout.Button("Instructions") && !showInst)
            showInst = true;

        if (UnityEngine.GUILayout.Button("Quit")) {
            audio.PlayOneShot(beep);
            UnityEngine.Application.Quit();
            UnityEngine.Debug.Log("Quit Works");
        }

        UnityEngine.GUILayout.EndArea();

        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
        // Drawn after the buttons, so the title lies over them where they overlap, scaled to fit a
        // 742 by 1180 box at (50, 50).
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(50, 50, 742, 1180), titleText, UnityEngine.ScaleMode.ScaleToFit);
        UnityEngine.GUILayout.EndArea();

        if (showInst) {
            UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
            // Centres the 742 by 328 image: on a 1280 by 720 screen it starts at (640 - 371, 360 -
            // 164) = (269, 196).
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 742 * 0.5f,
                UnityEngine.Screen.height * 0.5f - 328 * 0.5f, 742, 328), KeyLayout);
            UnityEngine.GUILayout.EndArea();
        }
    }

    public System.Collections.IEnumerator OpenLevel(string level) {
        audio.PlayOneShot(beep);
        yield return new UnityEngine.WaitForSeconds(beep.length);
        UnityEngine.Application.LoadLevel(level);
        yield return null;
    }

    public void Main() {
    }
}

/// <summary>
/// Shows a story image through the storyReadings object's GUITexture. Start hides the image. In
/// each Update, a left-click release on an object tagged storyObjectTag within rayDis units along
/// the camera ray sets the texture to infoTexture, sizes it and shows it. Releasing space hides it
/// again.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class showGui : UnityEngine.MonoBehaviour {
    public string storyObjectTag;
    public UnityEngine.Texture2D infoTexture;
    public UnityEngine.AudioClip beep;

    public int rayDis;

    public showGui() {
        rayDis = 5;
    }

    public void Start() {
        UnityEngine.GameObject.Find("storyReadings").GetComponent<UnityEngine.GUITexture>().enabled = false;
    }

    public void Update() {
        UnityEngine.GameObject storyReadings = UnityEngine.GameObject.Find("storyReadings");
        UnityEngine.GUITexture gtStory = (UnityEngine.GUITexture)storyReadings.GetComponent(typeof(UnityEngine.GUITexture));

        int texWidth = ((UnityEngine.Texture)infoTexture).width;
        int texHeight = ((UnityEngine.Texture)infoTexture).height;
        // Multiplying the screen size by 0 leaves only minus half the texture size, so a 512 by
        // 256 image gets the inset (-256, -128), centring it on the GUITexture's own position.
        float areaXMiddle = UnityEngine.Screen.width * 0 - texWidth * 0.5f;
        float areaYMiddle = UnityEngine.Screen.height * 0 - texHeight * 0.5f;

        UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);

        if (UnityEngine.Physics.Raycast(ray, out hit, (float)rayDis) &&
            hit.collider.gameObject.tag == storyObjectTag &&
            UnityEngine.Input.GetMouseButtonUp(0)) {
            UnityEngine.Debug.Log("working");
            gtStory.pixelInset = new UnityEngine.Rect(areaXMiddle, areaYMiddle, (float)texWidth, (float)texHeight);
            gtStory.texture = infoTexture;
            ((UnityEngine.Behaviour)gtStory).enabled = true;
        }

        // Space hides the image wherever the player is looking.
        if (gtStory.enabled && UnityEngine.Input.GetKeyUp("space"))
            ((UnityEngine.Behaviour)gtStory).enabled = false;
    }

    public void Main() {
    }
}

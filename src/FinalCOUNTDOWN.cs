/// <summary>
/// When something enters this trigger, starts the fadeOut object's FadeOutTexture fade, waits for
/// the fade to finish, then loads the scene "Darkness 3.5".
/// </summary>
[System.Serializable]
public class FinalCOUNTDOWN : UnityEngine.MonoBehaviour {
    public float fadeLength;

    public FinalCOUNTDOWN() {
        // In seconds, used both as the fade time and as the wait before the scene loads.
        fadeLength = 3;
    }

    public System.Collections.IEnumerator OnTriggerEnter() {
        UnityEngine.GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().enabled = true;
        UnityEngine.GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().fading = true;
        UnityEngine.GameObject.Find("fadeOut").GetComponent<FadeOutTexture>().FadeTime = fadeLength;
        yield return new UnityEngine.WaitForSeconds(fadeLength);
        UnityEngine.Application.LoadLevel("Darkness 3.5");
        yield return null;
    }

    public void Main() {
    }
}

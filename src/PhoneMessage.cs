/// <summary>
/// Each frame casts a 5-unit ray along this object's forward axis. Releasing the left mouse button
/// while the ray hits an object tagged phone plays voicemail on that object, then turns off the
/// PhoneLight object's light and audio source.
/// </summary>
[System.Serializable]
public class PhoneMessage : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Cleared after the first playback, so the voicemail plays only once.
    /// </summary>
    private bool message;
    private float messageTimer;
    private UnityEngine.GameObject currentInt;
    public UnityEngine.AudioClip voicemail;

    public PhoneMessage() {
        message = true;
        messageTimer = 0f;
    }

    public void Update() {
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
        if (UnityEngine.Physics.Raycast(transform.position, transform.forward, out hit, 5)
            && hit.collider.gameObject.tag == "phone"
            && message && UnityEngine.Input.GetMouseButtonUp(0)) {
            currentInt = hit.collider.gameObject;
            currentInt.audio.PlayOneShot(voicemail);
            message = false;
            UnityEngine.GameObject.Find("PhoneLight").GetComponent<UnityEngine.Light>().enabled = false;
            UnityEngine.GameObject.Find("PhoneLight").GetComponent<UnityEngine.AudioSource>().enabled = false;
        }
    }

    public void Main() {
    }
}

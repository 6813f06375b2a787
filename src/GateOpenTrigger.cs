/// <summary>
/// On trigger entry, plays WomanGlow1's OffTheMnt animation and WomanVO clip, deactivates
/// GateClosed, moves GateOpen to a fixed position, then destroys its own game object.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class GateOpenTrigger : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioClip WomanVO;

    public GateOpenTrigger() {
    }

    public void OnTriggerEnter() {
        UnityEngine.GameObject.Find("WomanGlow1").animation.Play("OffTheMnt");
        UnityEngine.GameObject.Find("GateClosed").active = false;
        UnityEngine.GameObject.Find("GateOpen").transform.position = new UnityEngine.Vector3(1386.943f, 963.3985f, 701.0768f);
        UnityEngine.GameObject.Find("WomanGlow1").audio.PlayOneShot(WomanVO);
        UnityEngine.Object.Destroy(gameObject);
    }

    public void Main() {
    }
}

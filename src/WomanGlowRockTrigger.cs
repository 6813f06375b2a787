/// <summary>
/// On trigger entry, plays WomanGlow1's rockFloat animation and then destroys this trigger's own
/// game object.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class WomanGlowRockTrigger : UnityEngine.MonoBehaviour {
    public WomanGlowRockTrigger() {
    }

    public void OnTriggerEnter() {
        UnityEngine.GameObject.Find("WomanGlow1").animation.Play("rockFloat");
        UnityEngine.Object.Destroy(gameObject);
    }

    public void Main() {
    }
}

/// <summary>
/// Whenever any collider enters this trigger, moves the FirstPersonController object to the fixed
/// point (1506, 508, 1050).
/// </summary>
[System.Serializable]
public class FinalJumpReload : UnityEngine.MonoBehaviour {
    public FinalJumpReload() {
    }

    public void OnTriggerEnter() {
        UnityEngine.GameObject controller = UnityEngine.GameObject.Find("FirstPersonController");
        controller.transform.position = new UnityEngine.Vector3(1506, 508, 1050);
    }

    public void Main() {
    }
}

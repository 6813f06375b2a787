/// <summary>
/// On trigger entry, puts the FirstPersonController object at x 1110 and y 450 but keeps its
/// current z coordinate.
/// </summary>
[System.Serializable]
public class LavaReload : UnityEngine.MonoBehaviour {
    public LavaReload() {
    }

    public void OnTriggerEnter() {
        UnityEngine.GameObject controller = UnityEngine.GameObject.Find("FirstPersonController");
        UnityEngine.Transform player = (UnityEngine.Transform)controller.GetComponent(typeof(UnityEngine.Transform));
        controller.transform.position = new UnityEngine.Vector3(1110, 450, player.position.z);
    }

    public void Main() {
    }
}

/// <summary>
/// Turns this object rotationAmount degrees about y every frame, so its speed follows the frame
/// rate.
/// </summary>
[System.Serializable]
public class RotateObject : UnityEngine.MonoBehaviour {
    public float rotationAmount;

    public RotateObject() {
        rotationAmount = 5f;
    }

    public void Update() {
        transform.Rotate(new UnityEngine.Vector3(0, rotationAmount, 0));
    }

    public void Main() {
    }
}

/// <summary>
/// Spins this object about its y axis at 7 degrees per second.
/// </summary>
[System.Serializable]
public class RotateBirds : UnityEngine.MonoBehaviour {
    public RotateBirds() {
    }

    public void Update() {
        transform.Rotate(0, 7 * UnityEngine.Time.deltaTime, 0);
    }

    public void Main() {
    }
}

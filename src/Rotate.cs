/// <summary>
/// Spins this object about its y axis at 50 degrees per second.
/// </summary>
[System.Serializable]
public class Rotate : UnityEngine.MonoBehaviour {
    public Rotate() {
    }

    public void Update() {
        transform.Rotate(0, 50 * UnityEngine.Time.deltaTime, 0);
    }

    public void Main() {
    }
}

[System.Serializable]
public class Rotate : UnityEngine.MonoBehaviour {
    public Rotate() {
    }

    /// <summary>
    /// Turns 50 degrees per second about Y, independent of frame rate.
    /// </summary>
    public void Update() {
        ((UnityEngine.Component)this).transform.Rotate((float)0, 50 * UnityEngine.Time.deltaTime, (float)0);
    }

    public void Main() {
    }
}

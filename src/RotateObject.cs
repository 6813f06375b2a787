[System.Serializable]
public class RotateObject : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Degrees turned about Y each frame; not scaled by deltaTime, so the spin rate follows frame
    /// rate.
    /// </summary>
    public float rotationAmount;

    public RotateObject() {
        rotationAmount = 5f;
    }

    public void Update() {
        ((UnityEngine.Component)this).transform.Rotate(new UnityEngine.Vector3((float)0, rotationAmount, (float)0));
    }

    public void Main() {
    }
}

/// <summary>
/// Each frame casts a 5-unit ray from the mouse position through the main camera. The first
/// left-click release on an object tagged voObjectTag plays VO on this object's audio source. After
/// that, message stays false and further clicks do nothing.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.AudioSource))]
public class playVO : UnityEngine.MonoBehaviour {
    public string voObjectTag;
    public UnityEngine.AudioClip VO;

    private int rayDis;
    private bool message;

    public playVO() {
        rayDis = 5;
        message = true;
    }

    public void Update() {
        UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);

        if (UnityEngine.Physics.Raycast(ray, out hit, (float)rayDis) &&
            (hit.collider.gameObject.tag == voObjectTag
            && UnityEngine.Input.GetMouseButtonUp(0) && message)) {
            UnityEngine.Debug.Log("working");
            audio.PlayOneShot(VO);
            message = false;
        }
    }

    public void Main() {
    }
}

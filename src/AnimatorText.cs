/*
 * Moves the object's height from startPosition to endPosition over 1/speed seconds after Start,
 * keeping x and z unchanged.
 */
using UnityEngine;

public class AnimatorText : MonoBehaviour
{
	public float startPosition = -1f;
	public float endPosition = 0.5f;
	public float speed = 1f;

	private float StartTime;

	public void Start()
	{
		StartTime = Time.time;
	}

	public void Update()
	{
		// Lerp clamps t, so y then holds endPosition.
		float height = Mathf.Lerp(startPosition, endPosition, (Time.time - StartTime) * speed);
		Vector3 position = transform.position;
		position.y = height;
		transform.position = position;
	}
}

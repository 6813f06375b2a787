/*
 * Scrolls the material's main and bump textures from elapsed time.
 */
using System;
using UnityEngine;

[Serializable]
public class UVScroller : MonoBehaviour
{
	public float scrollSpeed;

	public UVScroller()
	{
		scrollSpeed = 0.1f;
	}

	public void Update()
	{
		// At 20 s and speed 0.1, offset is 2: bump x is about -0.29, main x is 0.2, and both y
		// values are 2.
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_BumpMap", new Vector2(offset / -7f, offset));
		renderer.material.SetTextureOffset("_MainTex", new Vector2(offset / 10f, offset));
	}

	public void Main()
	{
	}
}

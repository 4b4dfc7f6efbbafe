using UnityEngine;

public class StorytimeCamera : MonoBehaviour
{
	private const float InverseAspect16x9 = 9f / 16f;     // 0.5625
	private const float InverseAspect4x3 = 3f / 4f;       // 0.75
	private const float HeightInPixelsFor16x9 = 1080f;   // Fitting to 16:9 needs to match height of Full HD screen.
	private const float HeightInPixelsFor4x3 = 1536;     // Fitting to 4:3 needs to match height of the iPad.
	private const float PixelsPerUnit = 100f;

	private Camera m_Camera;

	private void Start()
	{
		// Adjust orthographic camera size to always fill the screen.
		m_Camera = GetComponent<Camera>();
		if (m_Camera != null)
		{
			float invAspect = 1f / m_Camera.aspect;
			// t is 0 at 16:9 and 1 at 4:3; it is not clamped, so wider or taller screens
			// extrapolate past those heights.
			float t = (invAspect - InverseAspect16x9) / (InverseAspect4x3 - InverseAspect16x9);
			float heightPixels = Mathf.Lerp(
				HeightInPixelsFor16x9,
				HeightInPixelsFor4x3,
				t);
			// Orthographic size is half the view height in units; at 16:9 this gives 0.5 * 1080 /
			// 100 = 5.4.
			m_Camera.orthographicSize = 0.5f * heightPixels / PixelsPerUnit;
		}
	}
}

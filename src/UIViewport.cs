using UnityEngine;

/// <summary>
/// Helper script used to update the orthographic size of the rendering camera.
/// Sample usage: place it above a panel with left-bottom and top-right anchors.
/// Depending on how you set them up, the camera will always show that one panel.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rect in 0..1 screen fractions. Screen y grows upward, so the bottom edge
			// comes from br. With tl (100,500), br (300,100) on 800x600 the rect is x 0.125, y
			// 0.167, w 0.25, h 0.667.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// The orthographic size shrinks in step with the rect height, so the view keeps the
			// scale that fullSize gives on the full screen.
			float size = fullSize * rect.height;
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}

/*
 * Each LateUpdate, fits this camera's viewport to the on-screen rectangle between two anchor
 * transforms as seen by a source camera. The camera is disabled while the top-left anchor is
 * inactive.
 */
using UnityEngine; 

/// <summary>
/// Orthographic Camera Attach Script
/// </summary>
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if(sourceCamera == null) { sourceCamera = Camera.main; }
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				// Source camera screen point for the anchor points
				Vector3 sp0 = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 sp1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Convert to normalized coordinates
				Rect r = new Rect(sp0.x / Screen.width, sp1.y / Screen.height, (sp1.x - sp0.x) / Screen.width, (sp0.y - sp1.y) / Screen.height);
				// Example: on a 1000x800 screen with anchors at screen points (100,600) and
				// (500,200), the rect is x 0.1, y 0.25, width 0.4, height 0.5. A fullSize of 1
				// then gives an orthographic size of 0.5.
				float s = fullSize * r.height;

				if (r != mCam.rect) mCam.rect = r;
				if (mCam.orthographicSize != s) mCam.orthographicSize = s;
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}
	}
}

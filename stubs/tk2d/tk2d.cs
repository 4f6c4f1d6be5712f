// Stand-in for 2D Toolkit (tk2d): camera settings, text meshes, sprites, animators and sprite collections.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public tk2dCameraSettings CameraSettings
	{
		get { return new tk2dCameraSettings { camera = GetComponent<Camera>() }; }
	}
}

// Writes through to the Camera on the tk2dCamera's object.
public class tk2dCameraSettings
{
	internal Camera camera;

	public float orthographicSize
	{
		get { return camera.orthographicSize; }
		set { camera.orthographicSize = value; }
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;
	public int SortingOrder;

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public int CurrentFrame { get; private set; }

	public void SetFrame(int frame)
	{
		CurrentFrame = frame;
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// The free touch-look camera; CameraManager only holds it.
/// </summary>
public class TouchLookCam : MonoBehaviour
{
}

/*
 * Keeps the camera on the player's horizontal position each frame, holding height at 0 and depth
 * at -10.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    [SerializeField]
    Transform _player;
    Vector3 CameraPosition;

    private void Update()
    {
        CameraPosition = _player.transform.position;
        CameraPosition.z = -10;
        CameraPosition.y = 0;
        transform.position = CameraPosition;
    }
}

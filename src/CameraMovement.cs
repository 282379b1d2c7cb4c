/*
 * Follows the player found by tag, with z fixed at -10. Each axis is copied only while the player
 * is inside fixed bounds, so the camera stops at the map edges.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    // Find the player object by tag

    [SerializeField]
    private GameObject playerPosition;
    void Update()
    {
        if (playerPosition == null)
        {
            playerPosition = GameObject.FindGameObjectWithTag("Player");
        }

        // The axes are checked separately. At player x 30 the camera keeps its x but still follows
        // y.
        if(playerPosition.transform.position.x <= 26.5f && playerPosition.transform.position.x >= -26.0f)
        {
            transform.position = new Vector3(playerPosition.transform.position.x, transform.position.y, -10);
        }
        if (playerPosition.transform.position.y <= 22.5f && playerPosition.transform.position.y >= -22.5)
        {
            transform.position = new Vector3(transform.position.x, playerPosition.transform.position.y, -10);
        }
    }
}

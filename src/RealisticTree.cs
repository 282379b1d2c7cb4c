using UnityEngine;
using UnityEngine.Rendering;

public class RealisticTree : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Player player = FindFirstObjectByType<Player>(); // find the player script reference in hierarchy view

            SortingGroup playerSortingGroup = player.GetComponent<SortingGroup>();
            // While the player is inside the tree's trigger, its sorting group moves to the
            // Background layer so the player is drawn behind the tree.
            playerSortingGroup.sortingLayerName = "Background";
            playerSortingGroup.sortingOrder = 9; // order changes to above collider (10), so make it below collider (9)       
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Player player = FindFirstObjectByType<Player>();
            SortingGroup playerSortingGroup = player.GetComponent<SortingGroup>();
            // Leaving the trigger puts the player back to the Default layer at order 0.
            playerSortingGroup.sortingLayerName = "Default";
            playerSortingGroup.sortingOrder = 0;
        }
    }


}

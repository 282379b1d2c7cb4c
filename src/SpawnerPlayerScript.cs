/*
 * In Start, spawns one randomly chosen player prefab at this object's position; with an empty list
 * it logs an error and playerSpawned stays false.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnerPlayerScript : MonoBehaviour
{
    public List<GameObject> playerPrefabs;
    public bool playerSpawned;
    // Start is called before the first frame update
    void Start()
    {
        if (playerPrefabs.Count > 0)
        {
            int randomIndex = Random.Range(0, playerPrefabs.Count);
            Instantiate(playerPrefabs[randomIndex], transform.position, Quaternion.identity);
            playerSpawned = true;
        }
        else
        {
            Debug.LogError("No player prefabs assigned to the list.");
        }
    }
 
    
}

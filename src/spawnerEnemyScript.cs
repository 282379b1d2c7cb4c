/*
 * Each Spawn call creates one enemyPrefabs instance at the spawner's position with no rotation.
 */
using UnityEngine;

public class spawnerEnemyScript : MonoBehaviour
{
    [SerializeField]
    private GameObject enemyPrefabs;
    [SerializeField]
    private float numberSpawn;

    public void Spawn()
    {
        Instantiate(enemyPrefabs, transform.position, Quaternion.identity);
    }

}

using UnityEngine;

public class spawnerEnemyScript : MonoBehaviour
{
    [SerializeField]
    private GameObject enemyPrefabs;
    [SerializeField]
    private float numberSpawn;

    public void Spawn()
    {
        Vector3 currentpos = transform.position;
        Quaternion quad = Quaternion.identity;
        // Each call spawns one enemy at the spawner's position with no rotation.
        Instantiate(enemyPrefabs, currentpos, quad);
    }

}

/*
 * Caches the first Enemy- and Player-tagged objects and the player's Collider2D in static fields
 * in Start; both tags must exist in the scene, or the dereferences throw.
 */
using UnityEngine;

public class ScoreSystem : MonoBehaviour
{
    /// <summary>
    /// These fields are static, so every instance and other classes share the last values assigned.
    /// </summary>
    public static GameObject Enemy; 
    public static GameObject Player;
    public static Collider2D playerHitBox;

    public static float playerScore;
    // Timer for scene
    public static float playerTime;

    // Variables to calculate score
    private float totalDamage;
    private int hitsReceived;
    private int hitsFired;

    void Start()
    {
        Enemy = GameObject.FindWithTag("Enemy");
        Player = GameObject.FindWithTag("Player");
        Vector3 enemyCenter = Enemy.GetComponentInChildren<Transform>().position;
        playerHitBox = Player.GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

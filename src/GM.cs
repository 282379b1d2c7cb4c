using UnityEngine;

public class GM : MonoBehaviour
{

    public GameObject bossPrefab;
    private GameObject nextLvlButton;
    private Boss boss;

    [SerializeField]
    private EnemyGrade enemyGrade;

    private bool bossSpawned;
    public int enemyKilled;

    private void Awake()
    {
        nextLvlButton = GameObject.FindWithTag("Finish");
        // FindWithTag only finds active objects, so the button must be found before it is hidden
        // here.
        nextLvlButton.SetActive(false);


    }

    // Start is called before the first frame update
    void Start()
    {
        bossSpawned = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (bossSpawned)
        {
            // The boss is looked up again every frame while bossSpawned is true, which requires an
            // object tagged Boss to exist.
            boss = GameObject.FindWithTag("Boss").GetComponent<Boss>();
        }

        if (!bossSpawned) // used for stop the Null Error, which cause by updating per frame while no boss exists atm
        {
            return;
        }

        if (boss.currentHealth <= 0 && boss.gameObject != null)
        {
            nextLvlButton.SetActive(true);
            Destroy(boss.gameObject);
            bossSpawned = false;
            // A time scale of zero freezes deltaTime-driven motion until something resets it.
            Time.timeScale = 0;
        }
    }

    public GameObject spawnBoss()
    {
        // The boss is a clone of the live player object, so it copies the player's current setup.
        bossPrefab = GameObject.FindWithTag("Player");
        GameObject boss = Instantiate(bossPrefab, transform.position, Quaternion.identity);

        PlayerMovement pm = boss.GetComponent<PlayerMovement>();
        PlayerHand ph = boss.GetComponent<PlayerHand>();
        Rigidbody2D rigidbody = boss.GetComponent<Rigidbody2D>();
        GameObject playerHand = boss.transform.GetChild(1).gameObject;
        Player player = boss.GetComponent<Player>(); 

        if (rigidbody != null)
        {
            // A kinematic body is not moved by physics forces, so only the Boss script moves it.
            rigidbody.bodyType = RigidbodyType2D.Kinematic;
        }

        if (ph != null)
        {
            Destroy(ph);
        }

        if (pm != null)
        {
            Destroy(pm);
        }

        if (playerHand != null)
        {
            Destroy(playerHand);
        }

        if (player != null)
        {
            // Removing the player scripts stops the clone from reading input, subscribing to
            // experience, or acting as a second Player.
            Destroy(player);
        }

        EnableBossHealthBar();

        boss.AddComponent<Boss>(); // add boss stats
        boss.AddComponent<BossState>(); // add stats of boss
        boss.AddComponent<BossHand>(); // add boss rotation hand
        boss.AddComponent<GetBossStatsToPushToSlider>(); // add boss health bar
        boss.tag = "Boss"; // add a tag to let us easy to delete the boss

        // This tag makes Player's trigger handler treat the clone's weapon as a boss attack. As a
        // trigger, it reports overlaps instead of blocking movement.
        boss.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.tag = "BossAttack"; // set the tag so we can count the dmg
        boss.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<BoxCollider2D>().isTrigger = true;


        bossSpawned = true;
        return boss;
    }

    private void EnableBossHealthBar()
    {
        GameObject BossHealthBar = GameObject.FindGameObjectWithTag("BossHealthBar");
        // The first three children of the bar object are switched on.
        BossHealthBar.transform.GetChild(0).gameObject.SetActive(true);
        BossHealthBar.transform.GetChild(1).gameObject.SetActive(true);
        BossHealthBar.transform.GetChild(2).gameObject.SetActive(true);
    }


}

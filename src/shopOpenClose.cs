using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop trigger: with no enemy or boss left, entering stops the player and walks them to thePoint;
/// leaving sends the next wave, or the boss once every spawner has run.
/// </summary>
public class shopOpenClose : MonoBehaviour
{
    [SerializeField]
    private GameObject shopUI;
    [SerializeField]
    private GameObject gm;
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private GameObject thePoint;
    public List<GameObject> enemySpawners = new List<GameObject>();
    private float savedSpeed;
    private bool toGetThePoint;
    private bool shopOpened;
    // Start is called before the first frame update
    void Start()
    {
        shopUI = GameObject.Find("UI_Shop");
    }

    // Update is called once per frame
    void Update()
    {
        //Open the shop, then player get into the point
        if (toGetThePoint) {
            // Moves 5 units per second regardless of frame rate; 0.05 is the arrival tolerance.
            player.transform.position = Vector2.MoveTowards(player.transform.position, thePoint.transform.position, 5f * Time.deltaTime);
            if (Vector2.Distance(player.transform.position, thePoint.transform.position) <= 0.05f)
            {
                toGetThePoint = false;
            }
        }
        
        
    }

    private void OnTriggerEnter2D(Collider2D other) {
        // Looked up on every entry, replacing the inspector value.
        player = GameObject.FindGameObjectWithTag("Player");
        if(other.CompareTag("Player")){
            if(EnemyCleared()){
                toGetThePoint = true;
                ShopOpen();
                shopOpened = true;
            }else{
                // Child 1 is the message box shown while enemies remain.
                shopUI.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other){
        if(other.CompareTag("Player")){
            // Waves advance only if the shop actually opened on this visit.
            if(shopOpened){
                //Enemy grade check
                if(gm.GetComponent<EnemyGrade>().currentGradePhase < enemySpawners.Count){
                    // if the number of group is less than current spawn level.
                    //Spawn the next level.
                    enemySpawners[gm.GetComponent<EnemyGrade>().currentGradePhase].GetComponent<spawnerEnemyScript>().Spawn();

                    //Spawn previous level. Still a debug for lag
                    try{
                        // At phase 0 this index is -1; the exception is caught, so only one
                        // spawner runs.
                        enemySpawners[gm.GetComponent<EnemyGrade>().currentGradePhase-1].GetComponent<spawnerEnemyScript>().Spawn();    
                    }catch(System.Exception e){
                        Debug.LogException(e,this);
                    }
                    
                    //Grade up
                    gm.GetComponent<EnemyGrade>().currentGradePhase+=1;
                }else if(gm.GetComponent<EnemyGrade>().currentGradePhase >= enemySpawners.Count){
                    //If boss
                    gm.GetComponent<GM>().spawnBoss();
                    // With 4 spawners, phase drops to 2, so the next exits spawn 2 and 1, then 3
                    // and 2, then the boss again; with fewer than 2 it drops to 0.
                    gm.GetComponent<EnemyGrade>().currentGradePhase = Mathf.Max(enemySpawners.Count - 2, 0);
                }
            }
            shopOpened = false;
            shopUI.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    void EnemyGradeUp(){
       
    }

    void ShopOpen(){
        //  Shop Open if player is in the area
        shopUI.transform.GetChild(0).gameObject.SetActive(true);
        shopUI.transform.GetChild(2).gameObject.SetActive(true);
        // ShopClose restores this saved value; closing with no prior open would set speed to 0.
        savedSpeed = player.GetComponent<PlayerMovement>().speed;
        player.GetComponent<PlayerMovement>().speed = 0f;
    }

    //Is assigned in the button under the shop
    public void ShopClose(){
        player.GetComponent<PlayerMovement>().speed = savedSpeed;
        shopUI.transform.GetChild(0).gameObject.SetActive(false);
        shopUI.transform.GetChild(2).gameObject.SetActive(false);
        toGetThePoint = false;
    }

    private bool EnemyCleared(){
        var boss = GameObject.FindGameObjectWithTag("Boss");
        // True only when no active object tagged Enemy or Boss exists.
        if(GameObject.FindGameObjectWithTag("Enemy") == null && boss == null){
            return true;
        }
        return false;
    }
}

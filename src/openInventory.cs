using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class openInventory : MonoBehaviour
{
    [SerializeField]
    private GameObject InventoryObj;
    [SerializeField]
    private GameObject StatisticObj;

    [SerializeField]
    private GameObject HP;
    [SerializeField]
    private GameObject ATK;
    [SerializeField]
    private GameObject DEF;
    [SerializeField]
    private GameObject SPD;
    BagScript bagScript;
    StatScript statScript;

    Player player;
    // Start is called before the first frame update
    void Start()
    {
        // Accesss the script attach to child object
        bagScript = InventoryObj.transform.GetChild(0).GetComponent<BagScript>();
        statScript = StatisticObj.GetComponent<StatScript>();
        player = FindFirstObjectByType<Player>();
        // Get the unique value from unique character
        SPD.GetComponent<TextMeshProUGUI>().text = FindFirstObjectByType<PlayerMovement>().speed.ToString();
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Tab)){
            // Close the other inventory
            if(statScript.canvasGroup.alpha == 1){
                statScript.canvasGroup.alpha = 0;
                statScript.canvasGroup.blocksRaycasts = false;
            }
            bagScript.OpenClose();
        }
        if(Input.GetKeyDown(KeyCode.Escape)){
            //Close the other inventory
            if(bagScript.canvasGroup.alpha == 1){
                bagScript.canvasGroup.alpha = 0;
                bagScript.canvasGroup.blocksRaycasts = false;
            }
            // Stats refresh before every toggle, on close as well as open.
            PushStats();
            statScript.OpenClose();
        }
    }
    /// <summary>
    /// Copies current health, attack and defence into the stats texts; health reads as "current /
    /// max".
    /// </summary>
    public void PushStats(){
        //Pull from player
        HP.GetComponent<TextMeshProUGUI>().text = player.currentHealth.ToString()+ " / " + player.maxHealth.ToString();
        ATK.GetComponent<TextMeshProUGUI>().text = player.attack.ToString() ;
        DEF.GetComponent<TextMeshProUGUI>().text = player.defence.ToString();
    }
}

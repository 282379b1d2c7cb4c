/*
 * Aims the player's weapon hand at the mouse each frame and switches between the sword slot (child
 * 0) and the bow slot (child 1) with keys 1 and 2. It also swaps in picked-up weapons of a higher
 * grade. Slot references come from the hand's children in Start, so the hand needs both children,
 * each holding one weapon with an ItemGrade. Switching is locked while the sword slot's
 * SwordCoroutine reports HandUnswitchable during a sword cooldown.
 */
using UnityEngine;

public class PlayerHand : MonoBehaviour
{
    private bool enableRotateHand = true;

    private float PlayerAttack;

     [HeaderAttribute("Player hand")]
    [SerializeField]
    private GameObject hand;

    private GameObject swordSlot;
    private GameObject bowSlot;

    [SerializeField]
    private Player Player;

    private void RotateHand() {
        float angle = Utility.AngleTowardsMouse(hand.transform.position);

        // Example: with the mouse directly right of the hand, Utility returns 0, so the hand is
        // set to -180 degrees about z.
        angle -= 180;

        hand.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
    }

    private void SwitchHand(){
        if(!hand.transform.GetChild(0).GetComponent<SwordCoroutine>().HandUnswitchable){
            if(Input.GetKeyDown("1")){
            swordSlot.SetActive(true);
            bowSlot.SetActive(false);
            }
            if(Input.GetKeyDown("2")){
                swordSlot.SetActive(false);
                bowSlot.SetActive(true);
            }
        }
        
    }

    private bool CompareGrade(GameObject item,int n){
        // Compares against the grade of the weapon now held in slot n; an equal grade does not
        // count as better, so that pickup is destroyed.
        if(item.GetComponent<ItemGrade>().grade > hand.transform.GetChild(n).GetChild(0).gameObject.GetComponent<ItemGrade>().grade){
            return true;
        }
        return false;
    }

    void Start()
    {
        Player = GetComponent<Player>();
        PlayerAttack = Player.attack;

        swordSlot = hand.transform.GetChild(0).gameObject;
        bowSlot = hand.transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if(enableRotateHand){   
            RotateHand();
        }
        SwitchHand();
        
    }
    
    private void OnTriggerEnter2D(Collider2D item){
        if(item.gameObject.CompareTag("itemBow")){
            if(CompareGrade(item.gameObject,1)){
                Destroy(bowSlot.transform.GetChild(0).gameObject);

                enableRotateHand = false;
                // The hand's rotation is zeroed before parenting, so the fixed world offset below
                // places the weapon in the hand's unrotated frame; RotateHand resumes aiming on
                // the next Update.
                hand.transform.rotation = Quaternion.identity;
                item.gameObject.transform.SetParent(bowSlot.transform);
                item.gameObject.transform.position = new Vector2(hand.transform.position.x-1.01f,hand.transform.position.y - 0.02f);
                enableRotateHand = true;

                // Only bows get an attack component enabled on pickup.
                item.gameObject.GetComponent<PlayerAttackBow>().enabled = true;
                Debug.Log("Bow picked up");
            }else{
                Destroy(item.gameObject);
            }
        }else if(item.gameObject.CompareTag("itemSword")){
            if(CompareGrade(item.gameObject,0)){
                Destroy(swordSlot.transform.GetChild(0).gameObject);

                enableRotateHand = false;
                
                hand.transform.rotation = Quaternion.identity;
                item.gameObject.transform.SetParent(swordSlot.transform);
                item.gameObject.transform.position = new Vector2(hand.transform.position.x-1.5f,hand.transform.position.y - 0.02f);

                enableRotateHand = true;
                Debug.Log("Sword picked up");
            }else{
                Destroy(item.gameObject);
            }
        }
    }
}

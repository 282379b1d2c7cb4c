/*
 * Sells a weapon: the price is parsed from a text label, and canBuy deducts gems from the first
 * PlayerCollector when there are enough. SpawnWeapon then places the weapon prefab, or flashes a
 * warning.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopDrop : MonoBehaviour
{
    public GameObject weaponSpawner;
    [SerializeField]
    private GameObject priceText;
    [SerializeField]
    private GameObject messageBox;
    public void SpawnWeapon(){
        if(canBuy()){
            Debug.Log("Can buy");
            Instantiate(weaponSpawner,new Vector3(-28f,-0.75f,-3.5f),weaponSpawner.transform.rotation);
        }else{
            StartCoroutine(GemWarning());
        }
    }

    /// <summary>
    /// Calling this spends gems on success: for example, 10 gems at price 7 leaves 3, while 5 gems
    /// returns false and changes nothing. int.Parse throws if the label is not an integer.
    /// </summary>
    public bool canBuy(){
        int price = int.Parse(priceText.GetComponent<TextMeshProUGUI>().text);
        if(FindFirstObjectByType<PlayerCollector>().gemCount >= price){
                var playerCollector = FindFirstObjectByType<PlayerCollector>();
                playerCollector.gemCount -= price;
                playerCollector.UpdateGem();
                return true;
        }
        return false;
    }

    public IEnumerator GemWarning(){
        messageBox.GetComponent<UnityEngine.UI.Text>().text = "Not enough gems!";
        messageBox.transform.parent.gameObject.SetActive(true);
        Debug.LogWarning("Help me");
        // The warning box is shown for a quarter second, then hidden with its text reset.
        yield return new WaitForSeconds(0.25f);
        Debug.LogWarning("I'm a robot");
        messageBox.GetComponent<UnityEngine.UI.Text>().text = "MUST DEFEAT ALL ENEMIES BEFORE OPENING THE SHOP";
        messageBox.transform.parent.gameObject.SetActive(false);
        Debug.LogWarning("I'm not a robot");   
    }
}

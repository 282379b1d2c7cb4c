/*
 * Removes a shop entry after a successful purchase: canBuy deducts the gems, then the parent's
 * second child is shown and this object is destroyed at once.
 */
using UnityEngine;

public class DeleteShop : MonoBehaviour
{
    [SerializeField]
    private GameObject parent;
    
    [SerializeField]
    private ShopDrop shopDrop;
    // Start is called before the first frame update
    void Start()
    {
        shopDrop = GetComponent<ShopDrop>();
    }
    
    public void RemoveUI(){
        if(shopDrop.canBuy()){
            parent.transform.GetChild(1).gameObject.SetActive(true);
            DestroyImmediate(gameObject);
        }
    }
}

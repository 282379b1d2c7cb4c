/*
 * Forwards the button press to shopOpenClose.ShopClose on the assigned shop object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCloseButton : MonoBehaviour
{
    [SerializeField]
    private GameObject shopCircle;
    public void ShopClose(){
        shopCircle.GetComponent<shopOpenClose>().ShopClose();
    } 
}

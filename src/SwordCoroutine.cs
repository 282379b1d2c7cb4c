/*
 * Hides the sword (the first child) for a given number of seconds and sets HandUnswitchable
 * meanwhile, which PlayerHand checks to block weapon switching.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwordCoroutine : MonoBehaviour
{
    public bool HandUnswitchable = false;
    public void StartSwordCooldown(float second){
        StartCoroutine(SwordCooldown(second));
    }

    IEnumerator SwordCooldown(float second){
        GameObject sword = transform.GetChild(0).gameObject;
        HandUnswitchable = true;
        sword.SetActive(false);
        
        yield return new WaitForSeconds(second);

        HandUnswitchable = false;

        sword.SetActive(true);
        
    }
}

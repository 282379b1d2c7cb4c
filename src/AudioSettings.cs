/*
 * Volume controls for a pop-out menu. PopOut shows or hides the menu. Full, Half and Off set the
 * AudioSource on gm to a volume of 1, 0.5 or 0, and move the stick marker onto an object found by
 * tag.
 */
using UnityEngine;

public class AudioSettings : MonoBehaviour
{
    [SerializeField] GameObject stick, gm;
    [SerializeField] GameObject popOutMenu;
    public void PopOut(){
        // Flips the menu's active state, so calling this twice returns the menu to how it started.
        if(popOutMenu.active)
        {
            popOutMenu.SetActive(false);
        }
        else
        {
            popOutMenu.SetActive(true);
        }
    }
    public void Full(){
        // The marker is looked up by tag on every call, so each of the FullVolume, HalfVolume and
        // OffVolume tags must exist in the scene.
        stick.transform.position = GameObject.FindWithTag("FullVolume").transform.position;
        gm.GetComponent<AudioSource>().volume = 1;
    }
    public void Half(){
        stick.transform.position = GameObject.FindWithTag("HalfVolume").transform.position;
        gm.GetComponent<AudioSource>().volume = 0.5f;
    }
    public void Off(){
        stick.transform.position = GameObject.FindWithTag("OffVolume").transform.position;
        gm.GetComponent<AudioSource>().volume = 0;
    }
}

/*
 * Loads the scene one step earlier in the build order than the active scene. From build index 2 it
 * loads index 1; from index 0 the index would be -1.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class intructionplay : MonoBehaviour
{
    public void StartGame(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex-1);
    }
}

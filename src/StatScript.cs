using UnityEngine;

public class StatScript : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    // Start is called before the first frame update
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Alpha and raycast blocking flip separately; they must start matched to stay in step.
    /// </summary>
    public void OpenClose(){
        // If alpha is greater than 0(visible)
        canvasGroup.alpha = canvasGroup.alpha > 0 ? 0 : 1;
        // If alpha is greater than 0, then click is enable and vice versa.
        canvasGroup.blocksRaycasts = canvasGroup.blocksRaycasts ? false : true;
    }
}

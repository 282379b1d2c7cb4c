/*
 * Finds and caches the scene's UIManager on first access. UpdateStackSize hides a clickable's icon
 * by making it fully transparent when its count is zero.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    private static UIManager instance;
    public static UIManager MyInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindFirstObjectByType<UIManager>();
            }
            return instance;
        }
    }

    public void UpdateStackSize(IClickable clickable)
    {
        if (clickable.MyCount == 0)
        {
            clickable.MyIcon.color = new Color(0, 0, 0, 0);
        }
    }
}

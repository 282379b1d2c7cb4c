using UnityEngine.UI;

public interface IClickable
{
    Image MyIcon
    {
        get;
    }

    int MyCount
    {
        get;
    }
}

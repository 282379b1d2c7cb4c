using UnityEngine;

public class ItemGrade : MonoBehaviour
{
    /// <summary>
    /// A grade value stored per item.
    /// </summary>
    public int grade;
}

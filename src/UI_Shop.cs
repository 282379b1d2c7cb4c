/*
 * Declares an empty component class with no fields or behaviour.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;

public class UI_Shop : MonoBehaviour
{
}

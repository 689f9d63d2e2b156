/*
 * Holds the name, description and price Text fields for one shop entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopList : MonoBehaviour
{
    public Text textName;
    public Text textDesc;
    public Text textPrice;
}

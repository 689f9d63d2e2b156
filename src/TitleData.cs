/*
 * Holds title, data and effect Text references for one UI entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleData : MonoBehaviour
{
    public Text textTitle;
    public Text textData;
    public Text textEffect;
}

/*
 * Holds an entry's title, data, button and ruby texts plus a progress image.
 */
using UnityEngine;
using UnityEngine.UI;


public class objAchievemnetItem : MonoBehaviour
{
    public Text textTitle;
    public Text textData;
    public Text textButton;
    public Text textRuby;
    public Image imgProgress;
}

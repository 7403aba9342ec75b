/*
 * Writes the player's level, diamonds and gold into three child Text objects, reading the saved
 * values on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetail : MonoBehaviour
{
    public void UpdateUI()
    {
        PlayerDataManager data = PlayerDataManager.GetInstance();
        transform.Find("LevelText").GetComponent<Text>().text = data.GetPlayerLevel().ToString();
        transform.Find("DiamondText").GetComponent<Text>().text = data.Diamonds.ToString();
        transform.Find("GoldText").GetComponent<Text>().text = data.Gold.ToString();
    }
}

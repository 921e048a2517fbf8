/*
 * Turns the player dropdowns' zero-based indices into party size and level in Global and raises
 * updatePlayers so Output recalculates on its next Update.
 */
using UnityEngine;
using TMPro;
using Assets;

public class PlayerInfo : MonoBehaviour
{
    public static int count;

    public TMP_Dropdown playerCountDD;
    public TMP_Dropdown playerLvlDD;

    public void updateCount(int count) 
    {
        Global.playerCount = count + 1; 
        Global.updatePlayers = true; 
    }

    public void updateLevel(int lvl) 
    {
        Global.updatePlayers = true; 
        Global.playerLvl = lvl + 1;
    }
}

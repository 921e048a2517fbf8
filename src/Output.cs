/*
 * Turns the shared totals into the encounter readout and handles encounter files. Awake builds the
 * eight encounter slots and the monster list from MonsterDB.xml, and Update reacts to the Global
 * flags: player changes recompute the party's difficulty thresholds, any change recomputes the XP
 * multiplier and adjusted XP, and CalcOutput then compares that XP with the thresholds.
 * SaveEncounter and LoadEn write and restore Global.encounter, pushing a loaded one back into the
 * player and monster panels.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Assets;

public class Output : MonoBehaviour
{
    int totalOutXP = 0;
    int pEasy = 0;
    int pMed = 0;
    int pHard = 0;
    int pDeadly = 0;

    /// <summary>
    /// Per-player XP thresholds: rows are Easy to Deadly, columns are character levels 1 to 20.
    /// </summary>
    private int[,] xpGraph = new int[ , ] { 
        /*            1  2  3  4   5   6   7  8  9  10 11  12  13  14  15  16  17  18  19  20*/
        /*Easy     */{25,50,75,125,250,300,350,450,550,600,800,1000,1100,1250,1400,1600,2000,2100,2400,2800},
        /*Medium   */{50,100,150,250,500,600,750,900,1100,1200,1600,2000,2200,2500,2800,3200,3900,4200,4900,5700},
        /*Hard     */{75,150,225,375,750,900,1100,1400,1600,1900,2400,3000,3400,3800,4300,4800,5900,6300,7300,8500},
        /*Deadly   */{100,200,400,500,1100,1400,1700,2100,2400,2800,3600,4500,5100,5700,6400,7200,8800,9500,10900,12700}
    };
    /* GUI updates */
    public TMP_Text easy;
    public TMP_Text med;
    public TMP_Text hard;
    public TMP_Text deadly;

    public TMP_Text EXp;
    public TMP_Text Multi;
    public TMP_Text TotExp;


    public TMP_Text ER;

    public TMP_Text CR;

    /* Load/Save */
    public TMP_InputField fileName;
    void Awake()
    {
        // Eight slots, one per MonsterController, whose index comes from its name.
        for (int i = 0; i < 8; i++)
        {
            Global.encounter.enList.Add(new MonsterDB());

        }
        Debug.Log(Application.dataPath + "/../MonsterDB.xml");
        // Read from one folder above the data folder, the path SaveMonster writes to.
        Global.monList = Global.loadMons(Application.dataPath + "/../MonsterDB.xml");

        Global.dropdownOptions = new List<TMP_Dropdown.OptionData>();
        foreach (var item in Global.monList)
        {
            Global.dropdownOptions.Add(new TMP_Dropdown.OptionData(item.nameStr));
        }

        Debug.Log("Loaded");
    }

    // Update is called once per frame
    void Update()
    {

        if (Global.updateMonster)
        {
            calcMonster();
            Global.updateMonster = false;
            CalcOutput();
        }
        if (Global.updatePlayers)
        {
            // Thresholds come first, and the multiplier is recomputed too since it depends on
            // player count.
            CalcPlayers();
            calcMonster();
            Global.updatePlayers = false;
            CalcOutput();
        }
    }

    public void calcMonster()
    {
        #region calc xp mult
        float xpMult = 0;
        // Multiplier by total monster count: 1 gives 1, 2 gives 1.5, 3-6 give 2, 7-10 give 2.5,
        // 11-14 give 3, 15 or more give 4, and 0 leaves it 0.
        switch (Global.totalCount)
        {
            case 1: xpMult = 1; break;
            case 2: xpMult = 1.5f; break;
            default:
                switch (Global.totalCount)
                {
                    case (>= 3 and <= 6): xpMult = 2; break;
                    default:
                        switch (Global.totalCount)
                        {
                            case (>= 7 and <= 10): xpMult = 2.5f; break;
                            default:
                                switch (Global.totalCount)
                                {
                                    case (>= 11 and <= 14): xpMult = 3; break;
                                    default:
                                        if (Global.totalCount >= 15) { xpMult = 4; }
                                        break;
                                }break;
                        }break;
                }break;
        }
        #endregion

        // More than five players lowers it by 0.5, so 2 becomes 1.5 and 4 becomes 3.5, then 3.
        if (Global.playerCount > 5) { xpMult -= 0.5f; if (xpMult == 3.5) { xpMult = 3; } }
        // Fewer than three players raises it; 3 becomes 3.5 and is then set to 4, 4 becomes 4.5 and
        // is then set to 5. With no monsters 0 becomes 0.5.
        if (Global.playerCount < 3) { xpMult += 0.5f; if (xpMult == 3.5) { xpMult = 4; } else if (xpMult == 4.5) { xpMult = 5; } }


        // Example: 300 xp from four monsters is 2 × 300 = 600; with six players 1.5 × 300 = 450.
        // The cast drops fractions.
        totalOutXP = (int)(xpMult * Global.totalXP);
        EXp.text = string.Format("{0} xp", totalOutXP);
        Multi.text = xpMult.ToString();
        TotExp.text = string.Format("{0} xp", Global.totalXP);

        CR.text = string.Format("{0}", Global.totalCR);
    }

    public void CalcPlayers()
    {
        Global.encounter.lvl = Global.playerLvl;
        Global.encounter.pCount = Global.playerCount;
        // Level indexes the column as playerLvl - 1, so it must be 1 to 20. Example: four level-3
        // players give 300, 600, 900 and 1600.
        pEasy = Global.playerCount * xpGraph[0, Global.playerLvl - 1];
        pMed = Global.playerCount * xpGraph[1, Global.playerLvl - 1];
        pHard = Global.playerCount * xpGraph[2, Global.playerLvl - 1];
        pDeadly = Global.playerCount * xpGraph[3, Global.playerLvl - 1];
        easy.text = string.Format("{0} xp", pEasy);
        med.text = string.Format("{0} xp", pMed);
        hard.text = string.Format("{0} xp", pHard);
        deadly.text = string.Format("{0} xp", pDeadly);

    }

    public void CalcOutput()
    {
        // Only the Medium, Hard and Deadly thresholds are compared; for the party above, 600
        // adjusted xp is not below 600, so it reads Medium.
        if (totalOutXP < pMed) { ER.text = "Easy"; }
        else if (totalOutXP < pHard) { ER.text = "Medium"; }
        else if (totalOutXP < pDeadly) { ER.text = "Hard"; }
        else { ER.text = "Deadly"; }
    }

    public void SaveEncounter()
    {
        if (string.IsNullOrEmpty(fileName.text)) { return; }
        Global.save(Global.encounter, Application.dataPath + "/../" + fileName.text); 
    }

    public void LoadEn()
    {
        // With no file name the current encounter is still pushed back into the panels.
        if (!string.IsNullOrEmpty(fileName.text)) { Global.loadEncounter(Application.dataPath + "/../" + fileName.text); }
        PlayerInfo playerInfo = (GameObject.Find("Player info").GetComponent(typeof(PlayerInfo)) as PlayerInfo);
        // Dropdowns are zero-based, and PlayerInfo adds one back.
        playerInfo.playerCountDD.value = Global.encounter.pCount - 1;
        playerInfo.playerLvlDD.value = Global.encounter.lvl - 1;

        playerInfo.updateCount(Global.encounter.pCount - 1);
        playerInfo.updateLevel(Global.encounter.lvl - 1);

        int monsterNumber = 1;
        foreach (var en in Global.encounter.enList)
        {
            // Expects a Monster Info child named MonsterN for each slot, in list order.
            MonsterController monster =  (GameObject.Find("Monster Info/Monster" + monsterNumber.ToString()).GetComponent(typeof(MonsterController)) as MonsterController);
            monster.loadInMon(en);
            monsterNumber++;
        }
        
    }
}

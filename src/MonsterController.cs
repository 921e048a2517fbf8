/*
 * Drives one monster row of the encounter panel. Every edit ends in count_changed, which moves the
 * row's change since its last call into the Global totals, flags Output to redraw and, unless hold
 * is set, copies the row into its slot of Global.encounter.enList. Rows are filled from the
 * monster database by name selection, written back to it by SaveMonster, and restored from a
 * loaded encounter by loadInMon.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using Assets;

public class MonsterController : MonoBehaviour
{
    public double cr = 0;
    private double crOld;
    public int xp = 0;
    private int count = 0;

    private int xpOld = 0;
    private int countOld = 0;

    private int outXp;
    private double outCr;

    public string monName;
    public string note;

    public int index;
    private bool include = true;

    public bool hold = false;

    public TMP_Dropdown countDD;
    public TMP_Dropdown crDD;
    public TMP_InputField noteIF;
    public TMP_InputField monNameIF;
    public TMP_InputField xpIF;
    public TMP_Dropdown MonDropdown;
    // Start is called before the first frame update
    void Start()
    {
        include = true;
        // The name's last character picks the slot: Monster3 uses enList[2], one of the eight
        // Output.Awake creates.
        index = int.Parse(this.name.Substring(this.name.Length - 1)) - 1;
        MonDropdown.options = Global.dropdownOptions;
    }

    public void FilterDropdown(string input)
    {
        // Case-insensitive substring match, so empty input lists every option; the typed text also
        // becomes the row's name.
        MonDropdown.options = Global.dropdownOptions.FindAll(option => option.text.ToLowerInvariant().Contains(input.ToLowerInvariant()));
        name_Change(input);
    }

    public void show()
    {
        MonDropdown.Show();
    }
    public void selection(int value)
    {
        monNameIF.text = MonDropdown.options[value].text;
        MonsterDB monster = Global.monList.FirstOrDefault(o => o.nameStr == monNameIF.text);
        loadInMon(monster);
    }

    public void checkInclude(bool input)
    {
        include = input;
        // Excluding a row zeroes only its CR share; its XP and count still enter the totals.
        count_changed(countOld);
    }

    public void CR_Changed(int inCR)
    {
        // Maps dropdown slot to rating: slots 0, 1 and 2 give 0.25, 0.5 and 0.75, and slot n from
        // 3 on gives n-2, so slot 5 is CR 3.
        if (crDD.value == 0) { cr = 0.25; }
        else if (crDD.value == 1) { cr = 0.5; }
        else if (crDD.value == 2) { cr = 0.75; }
        else { cr = crDD.value - 2; }

        count_changed(countOld);
    }

    public void XP_Changed(string inXP)
    {
        // Text that is not an integer, including an empty field, counts as 0 XP.
        int.TryParse(inXP, out xp);

        count_changed(countOld);
    }

    public void count_changed(int inCount)
    {
        if(cr == 0) { cr = 0.25; }
        count = inCount;
        // Example: count 2 at 50 xp gives 100; if the last call gave 50, totalXP rises by 50.
        outXp = count * xp;
        outCr = count * cr * (include ? 1 : 0);

        Global.totalXP += outXp - xpOld;
        Global.totalCount += count - countOld;
        Global.totalCR += outCr - crOld;

        crOld = outCr;
        xpOld = outXp;
        countOld = count;

        Global.updateMonster = true;

        // loadInMon sets hold while it assigns fields, so the slot is not written until its final
        // call.
        if (hold == false)
        {
            Global.encounter.enList[index].xp = xp;
            Global.encounter.enList[index].noteStr = note;
            Global.encounter.enList[index].nameStr = monName;
            Global.encounter.enList[index].cr = cr;
            Global.encounter.enList[index].count = count;
        }
    }

    public void name_Change(string inStr)
    {
        monName = inStr;
        count_changed(countOld);
    }

    public void note_Change(string inStr)
    {
        note = inStr;
        count_changed(countOld);
    }

    public void SaveMonster()
    {
        MonsterDB m = new MonsterDB();
        // Stores only name, XP and CR; count is 0 and the note a single space.
        m.MonsterDBSetup(xp, cr, monName);

        // The break matters: removing from a list inside foreach would throw on the next step.
        foreach (var monster in Global.monList)
        {
            if(monster.nameStr == m.nameStr)
            {
                Global.monList.Remove(monster);
                break;
            }
        }
        Global.monList.Add(m);
        if (!Global.dropdownOptions.Exists(o => o.text == monName))
        {
            Global.dropdownOptions.Add(new TMP_Dropdown.OptionData(monName));
        }
        FilterDropdown(monName);
        Global.save(Global.monList, Application.dataPath + "/../MonsterDB.xml");
    }

    public void loadInMon(MonsterDB mon)
    {
        hold = true;
        monName = mon.nameStr;
        xp = mon.xp;
        cr = mon.cr;
        note = mon.noteStr;
        countDD.value = mon.count;

        // An untouched row's rating of 0 counts as 0.25, so it takes slot 0 too.
        if (mon.cr == 0.25 || mon.cr == 0) { crDD.value = 0; }
        else if (mon.cr == 0.5) { crDD.value = 1; }
        else if(mon.cr == 0.75) { crDD.value = 2; }
        else { crDD.value = (int)mon.cr + 2;}

        monNameIF.text = mon.nameStr;
        xpIF.text = mon.xp.ToString();
        noteIF.text = mon.noteStr;
        hold = false;
        count_changed(mon.count);
    }

}

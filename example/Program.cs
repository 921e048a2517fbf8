// Plays the engine's part: builds the scene's objects as the scripts name them, runs Awake, Start and
// one frame, then turns each line of standard input into the UI event the scene would fire, runs one
// frame and prints the screen. Run it in src/, the project folder, where MonsterDB.xml is.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

Output output = new GameObject("Output").AddComponent<Output>();
output.easy = new TMP_Text();
output.med = new TMP_Text();
output.hard = new TMP_Text();
output.deadly = new TMP_Text();
output.EXp = new TMP_Text();
output.Multi = new TMP_Text();
output.TotExp = new TMP_Text();
output.ER = new TMP_Text();
output.CR = new TMP_Text();
output.fileName = new TMP_InputField();

PlayerInfo player = new GameObject("Player info").AddComponent<PlayerInfo>();
player.playerCountDD = new TMP_Dropdown();
player.playerLvlDD = new TMP_Dropdown();

GameObject monsterInfo = new GameObject("Monster Info");
List<MonsterController> rows = new List<MonsterController>();
for (int i = 1; i <= 8; i++)
{
    MonsterController row = new GameObject("Monster" + i, monsterInfo).AddComponent<MonsterController>();
    row.countDD = new TMP_Dropdown();
    row.crDD = new TMP_Dropdown();
    row.noteIF = new TMP_InputField();
    row.monNameIF = new TMP_InputField();
    row.xpIF = new TMP_InputField();
    row.MonDropdown = new TMP_Dropdown();
    rows.Add(row);
}

output.gameObject.SendMessage("Awake");
rows.ForEach(row => row.gameObject.SendMessage("Start"));
output.gameObject.SendMessage("Update");
PrintScreen();

string line;
while ((line = Console.ReadLine()) != null)
{
    // A command, a number (a row R from 1 to 8, or N) and the rest of the line as text.
    string[] words = line.Split(' ', 3);
    int number = words.Length > 1 && int.TryParse(words[1], out int n) ? n : 0;
    string text = words.Length > 2 ? words[2] : "";
    try
    {
        MonsterController row = number >= 1 && number <= 8 ? rows[number - 1] : null;
        switch (words[0])
        {
            case "players": player.playerCountDD.value = number - 1; player.updateCount(number - 1); break;
            case "level": player.playerLvlDD.value = number - 1; player.updateLevel(number - 1); break;
            case "name": row.monNameIF.text = text; row.name_Change(text); break;
            case "xp": row.xpIF.text = text; row.XP_Changed(text); break;
            case "note": row.noteIF.text = text; row.note_Change(text); break;
            case "cr": row.crDD.value = int.Parse(text); row.CR_Changed(row.crDD.value); break;
            case "count": row.countDD.value = int.Parse(text); row.count_changed(row.countDD.value); break;
            case "include": row.checkInclude(bool.Parse(text)); break;
            case "filter": row.monNameIF.text = text; row.FilterDropdown(text); break;
            case "show": row.show(); break;
            case "select": row.MonDropdown.value = int.Parse(text); row.selection(row.MonDropdown.value); break;
            case "savemonster": row.SaveMonster(); break;
            case "file": output.fileName.text = line.Length > 5 ? line.Substring(5) : ""; break;
            case "save": output.SaveEncounter(); break;
            case "load": output.LoadEn(); break;
            default: throw new ArgumentException("Unknown line: " + line);
        }
        output.gameObject.SendMessage("Update");
    }
    catch (Exception e)
    {
        // The engine logs what a handler throws and goes on.
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
    PrintScreen();
}

void PrintScreen()
{
    Console.WriteLine($"Thresholds: easy {output.easy.text}, medium {output.med.text}, hard {output.hard.text}, deadly {output.deadly.text}");
    Console.WriteLine($"Total {output.TotExp.text}, multiplier {output.Multi.text}, adjusted {output.EXp.text}, CR {output.CR.text}: {output.ER.text}");
    for (int i = 0; i < rows.Count; i++)
    {
        MonsterController row = rows[i];
        if (!string.IsNullOrEmpty(row.monNameIF.text))
        {
            Console.WriteLine($"Monster{i + 1}: {row.monNameIF.text}, {row.xpIF.text} xp, CR slot {row.crDD.value}, count {row.countDD.value}, note {row.noteIF.text}");
        }
    }
}

/*
 * Serializable record of party level, party size and the monster rows saved to encounter files.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Encounter
{
    public int lvl = 0;
    public int pCount = 0;

    public List<MonsterDB> enList = new List<MonsterDB>();
}

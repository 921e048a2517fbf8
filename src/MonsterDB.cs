/*
 * Plain monster record serialized through its public fields; MonsterDBSetup fills them, defaulting
 * count to 0 and the note to a single space.
 */
using UnityEngine;

public class MonsterDB
{
    public string nameStr;
    public string noteStr;
    public int xp;
    public int count;
    public double cr;

    public void MonsterDBSetup(int xpI, double crI, string nameI, int countI = 0, string noteI = " ")
    {
        nameStr = nameI;
        xp = xpI;
        cr = crI;
        count = countI;
        noteStr = noteI;
    }
}

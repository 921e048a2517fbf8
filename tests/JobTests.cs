/*
 * Each test runs the example as its own process, feeding command lines on standard input and
 * checking the last printed screen, plus any files left in the test's folder. A fresh folder per
 * test holds its own copy of the monster library, while the encounter test reuses one folder
 * across two runs so the second can load what the first saved.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// One test a job, through the example as a user would drive it.
/// </summary>
public class JobTests
{
    [Fact]
    public void PartySizeAndLevelGiveTheThresholds()
    {
        // "players 4" picks dropdown index 3, since the example subtracts one from each party
        // number.
        string output = Example.Run(Example.NewFolder(), "players 4", "level 3");
        Assert.Contains("easy 300 xp, medium 600 xp, hard 900 xp, deadly 1600 xp", Example.LastScreen(output));
    }

    [Fact]
    public void MonsterRowsGiveTheTotalsAndRating()
    {
        // Row one gives 50 × 2 and row two 80 × 1, so the total is 180, and the multiplier of 2
        // makes 360.
        string output = Example.Run(Example.NewFolder(), "players 4", "xp 1 50", "cr 1 0", "count 1 2", "xp 2 80", "cr 2 1", "count 2 1");
        Assert.Contains("Total 180 xp, multiplier 2, adjusted 360 xp, CR 1: Hard", Example.LastScreen(output));
    }

    [Fact]
    public void LeftOutRowLeavesTheCrTotalAndStaysInTheXpTotal()
    {
        // Two 50 xp monsters make 100, and 1.5 times that is 150; the CR stays 0 because the only
        // row is left out.
        string output = Example.Run(Example.NewFolder(), "players 4", "xp 1 50", "cr 1 3", "count 1 2", "include 1 false");
        Assert.Contains("Total 100 xp, multiplier 1.5, adjusted 150 xp, CR 0:", Example.LastScreen(output));
    }

    [Fact]
    public void FilterThenSelectLoadsTheLibraryMonster()
    {
        string output = Example.Run(Example.NewFolder(), "filter 1 OG", "show 1", "select 1 0");
        // The filter is case-insensitive and keeps only the matching options.
        Assert.Contains("\nOgre\n", output);
        Assert.Contains("Monster1: Ogre, 450 xp, CR slot 4, count 0", Example.LastScreen(output));
    }

    [Fact]
    public void SavedMonsterIsWrittenToTheLibraryAndOffered()
    {
        string folder = Example.NewFolder();
        // "show 2" lists the options of another row, so this checks that the saved monster is
        // offered beyond the row that saved it.
        string output = Example.Run(folder, "name 1 Wolf", "xp 1 30", "savemonster 1", "xp 1 40", "savemonster 1", "show 2");
        // Saving again under the same name replaces the entry and its option.
        Assert.Contains("Goblin, Orc, Ogre, Wolf\n", output);
        string library = File.ReadAllText(Path.Combine(folder, "MonsterDB.xml"));
        Assert.Single(Regex.Matches(library, "<nameStr>Wolf</nameStr>"));
        Assert.Contains("<xp>40</xp>", library);
    }

    [Fact]
    public void SavedEncounterLoadsInANewRun()
    {
        string folder = Example.NewFolder();
        Example.Run(folder, "players 4", "level 3", "name 1 Goblin", "xp 1 50", "count 1 2", "note 1 boss", "file enc.xml", "save");

        // A bare "file" sets an empty name, and the two-file check below shows that saving under
        // it wrote nothing.
        string output = Example.Run(folder, "file", "save", "file enc.xml", "load", "name 2 Orc");
        Assert.DoesNotContain("Exception", output);
        Assert.Equal(2, Directory.GetFiles(folder).Length);
        string screen = Example.LastScreen(output);
        Assert.Contains("easy 300 xp, medium 600 xp, hard 900 xp, deadly 1600 xp", screen);
        Assert.Contains("Total 100 xp, multiplier 1.5, adjusted 150 xp, CR 0.5: Easy", screen);
        Assert.Contains("Monster1: Goblin, 50 xp, CR slot 0, count 2, note boss", screen);
        // A row the file left untouched, rating 0, takes the 1/4 slot.
        Assert.Contains("Monster2: Orc, 0 xp, CR slot 0,", screen);
    }
}

using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The multiplier, threshold and rating rules that the jobs rest on, read off the screen after each line.
/// </summary>
public class RuleTests
{
    static string[] Each(string output, string pattern)
    {
        return Regex.Matches(output, pattern).Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void MultiplierFollowsTheCountBandsAndThePartySize()
    {
        string output = Example.Run(Example.NewFolder(), "players 3", "xp 1 75",
            "count 1 1", "count 1 2", "count 1 3", "count 1 7", "count 1 11", "count 1 15",
            "players 6", "count 1 2",
            "players 2", "count 1 11", "count 1 15", "count 1 1");
        // The first three screens are the start, the party and the XP with no monsters yet.
        Assert.Equal(new[] { "1", "1.5", "2", "2.5", "3", "4", "3", "1", "2", "4", "5", "1.5" }, Each(output, "multiplier ([^,]+),").Skip(3));
        // Adjusted XP truncates: 1.5 times 75 xp.
        Assert.Contains("adjusted 112 xp", Example.LastScreen(output));
    }

    [Fact]
    public void RatingReadsEachLabelFromItsLevelSevenThreshold()
    {
        string output = Example.Run(Example.NewFolder(), "players 4", "level 7", "count 1 1",
            "xp 1 2999", "xp 1 3000", "xp 1 4400", "xp 1 6800");
        Assert.Contains("easy 1400 xp, medium 3000 xp, hard 4400 xp, deadly 6800 xp", Example.LastScreen(output));
        Assert.Equal(new[] { "Easy", "Medium", "Hard", "Deadly" }, Each(output, "CR [^:]*: (\\w+)").Skip(4));
    }
}

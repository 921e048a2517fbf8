using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Global holds static state, so each run of the example is a process of its own, in a folder that
/// holds a copy of src/MonsterDB.xml.
/// </summary>
static class Example
{
    public static string NewFolder()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.Copy(Path.Combine(AppContext.BaseDirectory, "MonsterDB.xml"), Path.Combine(folder, "MonsterDB.xml"));
        return folder;
    }

    /// <summary>
    /// Writes the lines to the example and returns all that it printed.
    /// </summary>
    public static string Run(string folder, params string[] lines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }

    public static string LastScreen(string output)
    {
        return output.Substring(output.LastIndexOf("Thresholds:"));
    }
}

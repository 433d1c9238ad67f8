/*
 * Checks that each of the About window's three links hands its target to a program named explorer.
 * A shell script with that name is placed in a new temporary folder, and that folder is put first
 * on PATH. The links are clicked, and the arguments the script appended to a file are read back.
 * PATH is restored and the folder deleted afterwards, even on failure.
 */
using System.Diagnostics;

namespace LormeVel.Tests;

public class AboutTests
{
    [Fact]
    public void EachLinkHandsItsTargetToExplorer() => UiThread.Run(async () =>
    {
        string folder = Path.Combine(Path.GetTempPath(), "lormevel-explorer-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string targets = Path.Combine(folder, "targets.txt");
        string explorer = Path.Combine(folder, "explorer");
        // The script appends all its arguments as one line to targets.txt, so three clicks should
        // give three lines. chmod makes it runnable on Unix.
        File.WriteAllText(explorer, $"#!/bin/sh\necho \"$*\" >> '{targets}'\n");
        Process.Start("chmod", $"+x \"{explorer}\"")!.WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH")!;
        Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
        try
        {
            using About about = new About();
            about.Show();
            foreach (string name in new[] { "linkLabel1", "linkLabel2", "linkLabel3" })
            {
                LinkLabel link = about.Field<LinkLabel>(name);
                link.Call("OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            }

            Stopwatch waited = Stopwatch.StartNew();
            // The started processes run on their own, so the file is polled every 50 ms for up to
            // 10 seconds until it holds three lines.
            while ((!File.Exists(targets) || File.ReadAllLines(targets).Length < 3) && waited.Elapsed < TimeSpan.FromSeconds(10))
            {
                await Task.Delay(50);
            }

            string[] expected = { "https://www.vendor.example", "mailto:info@vendor.example", "https://icons8.com/icon/17131/info-popup" };
            // Both sides are sorted because the three scripts can finish in any order.
            Assert.Equal(expected.OrderBy(target => target), File.ReadAllLines(targets).OrderBy(target => target));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(folder, true);
        }
    });
}

/*
 * Calls Stat's static members directly, with no scene loaded. It covers the save file round trip,
 * clamping and recovery, the ambient colour cycle, and level name suffixes. Every check reads
 * shared static state, which is why test parallelism is off.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StatTests : Play
{
    [Fact]
    public void SaveFileIsMadeLoadedClampedAndDeleted()
    {
        // A new temp folder makes Start create a save whose UniUnlocked is 1.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Stat.Start();
        Assert.Equal(1, Saved.UniUnlocked);

        Stat.HighScore = 321;
        Stat.mute = true;
        Stat.FileUpdate();
        Stat.HighScore = 0;
        Stat.mute = false;
        Stat.Start();
        Assert.Equal((321, true), (Stat.HighScore, Stat.mute));

        // On load UniUnlocked is clamped into 1 to 5: 9 becomes 5 and -2 becomes 1.
        foreach ((int saved, int loaded) in new[] { (9, 5), (-2, 1) })
        {
            File.WriteAllText(SaveFile, "{\"UniUnlocked\":" + saved + "}");
            Stat.Start();
            Assert.Equal(loaded, Stat.PCData.UniUnlocked);
        }

        // An unreadable file resets the high score and mute and rewrites a default save.
        File.WriteAllText(SaveFile, "not a save");
        Stat.Start();
        Assert.Equal((0, false, 1), (Stat.HighScore, Stat.mute, Saved.UniUnlocked));

        Stat.DeleteGame();
        Assert.False(File.Exists(SaveFile));
    }

    [Fact]
    public void AmbientShiftsYellowCyanMagentaAndEndsAtBlack()
    {
        RenderSettings.ambientLight = Color.grey;
        Stat.DoShifting(0);
        List<Color> reached = new List<Color>();
        // Records the colour at each phase change and stops after four changes or 1000 updates;
        // the fourth colour is yellow again, so the cycle wraps.
        for (int frame = 0; frame < 1000 && reached.Count < 4; frame++)
        {
            int phase = Stat.AmbientShiftPhase;
            Stat.Update();
            if (Stat.AmbientShiftPhase != phase) reached.Add(RenderSettings.ambientLight);
        }
        Assert.Equal(new[] { Color.yellow, Color.cyan, Color.magenta, Color.yellow }, reached);

        Stat.DoShifting(6);
        for (int frame = 0; frame < 120; frame++) Stat.Update();
        Assert.Equal((Color.black, -1), (RenderSettings.ambientLight, Stat.AmbientShiftPhase));
    }

    [Fact]
    public void LevelNamesTakeTheirSuffix()
    {
        Stat.CurrentLevelSelected = 16;
        Stat.AssignLvlName();
        Assert.Equal("16n", Stat.CurrentLevelNameSelected);
        Stat.CurrentLevelSelected = 1000;
        Stat.AssignLvlName();
        Assert.Equal("1000s", Stat.CurrentLevelNameSelected);
    }
}

/*
 * Drives the scenes built by Scenes end to end. Each test loads the game or starts a run through
 * Play's helpers. It then feeds the scene Program.Command lines, key presses, touches and waits,
 * and asserts on the camera script (Cam), Stat, the saved data (Saved) and scene objects. Times
 * are written as frames over 60, such as 2f / 60 for two frames of the stub's 1/60 step. Positions
 * are checked to two decimals, or within ranges where a jump or a placement can vary them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : Play
{
    [Fact]
    public void SoundToggleIsSavedAndTheNextGameStartsMuted()
    {
        Load(1);
        Program.Command("cam togglesound");
        Assert.Equal((Cam.soundoff, 0f, true), (Cam.soundimg.sprite, Cam.audi.volume, Stat.mute));
        Program.Command("cam togglesound");
        Assert.Equal((Cam.soundon, 1f, false), (Cam.soundimg.sprite, Cam.audi.volume, Stat.mute));
        Program.Command("cam togglesound");
        // runagain reloads the game scene. Two frames let the load asked in the first take effect
        // at its end and the new scene start, which must read the mute saved by the third toggle.
        Program.Command("cam runagain");
        Wait(2f / 60);
        Assert.Equal((Cam.soundoff, 0f, true, true), (Cam.soundimg.sprite, Cam.audi.volume, Stat.mute, Saved.iwantmute));
    }

    [Fact]
    public void CreditsAndInstructionsToggle()
    {
        Load(1);
        Cam.ToggleCredits();
        Assert.Equal((true, false), (Cam.CreditsPanel.activeSelf, Cam.insbtn.activeSelf));
        Cam.ToggleCredits();
        Assert.Equal((false, true), (Cam.CreditsPanel.activeSelf, Cam.insbtn.activeSelf));
        Cam.ToggleIns();
        Assert.Equal((true, false), (Cam.insPanel.activeSelf, Cam.crbtn.activeSelf));
        Cam.ToggleIns();
        Assert.Equal((false, true), (Cam.insPanel.activeSelf, Cam.crbtn.activeSelf));
    }

    [Fact]
    public void PickingAUnicornSetsItsLook()
    {
        Load(1);
        // Lookups per unicorn n from 1 to 5: sky[n-1] is the sky index and particles[n-1] the
        // particle set. Unicorn 3 therefore expects sky 2 and particles 1, and only unicorn 5
        // turns the sun off.
        int[] sky = { 3, 4, 2, 1, 0 }, particles = { 0, 0, 1, 1, 2 };
        for (int n = 1; n <= 5; n++)
        {
            // Picking hides the pick panel, so it is shown again before each pick.
            Cam.PickPanel.SetActive(true);
            Program.Command("cam PickUni " + n);
            Assert.Equal((particles[n - 1], Cam.Unitex[n - 1], Cam.Sky[sky[n - 1]], Cam.Skys[sky[n - 1]], n != 5, false),
                (Cam.CurrentPSx, Cam.Unimat.GetTexture("_MainTex"), RenderSettings.skybox, Cam.SkyImg.sprite, Cam.sun.activeSelf, Cam.PickPanel.activeSelf));
            if (n == 4) Assert.Equal((0.5f, -0.375f), (Cam.mcliff1.mainTextureOffset.y, Cam.mground1.mainTextureOffset.y));
        }
        // An index of 0 falls back to the first unicorn's texture, the same as 1.
        Program.Command("cam PickUni 0");
        Assert.Same(Cam.Unitex[0], Cam.Unimat.GetTexture("_MainTex"));
    }

    [Fact]
    public void StartingARunPlaysTheGameMusicAndShowsTheScore()
    {
        Load(1);
        Program.Command("cam startgame");
        Assert.Equal((1, Cam.GameMusic, true, "AlRun03"), (Stat.Scene, Cam.audi.clip, Cam.audi.isPlaying, Cam.GetCurrAnim()));
        Assert.Equal((false, false, false, true), (Cam.startbtn.activeSelf, Cam.crbtn.activeSelf, Cam.soundbtn.activeSelf, Cam.scoretext.gameObject.activeSelf));
    }

    [Fact]
    public void RunningSpeedsUpAtEachMilestone()
    {
        Run();
        Hover();
        float x = Cam.transform.position.x;
        // At the starting speed the camera moves 20 in a second. The score is the truncated x
        // minus the starting 10, so x 30.4 shows 20.
        Wait(1);
        Assert.Equal(x + 20, Cam.transform.position.x, 2);
        Assert.Equal(((int)Cam.transform.position.x - 10).ToString(), Cam.scoretext.text);

        Material score = Cam.rrrr.MyScore.GetComponent<Renderer>().material;
        // Each row gives the x where a step starts, the speed per second after it, the gravity it
        // sets and the rainbow index it shows (-1 for none). At 375 the step is 30/60 = 0.5 a
        // frame with gravity -11; at 1000 the rainbow score offset becomes 0.125 × 1.
        foreach ((int at, float speed, float gravity, int rainbow) in new[] { (375, 30, -11, -1), (500, 35, -11, 0), (600, 40, -12, -1),
            (700, 45, -13, -1), (800, 50, -14, -1), (1000, 55, -15, 1), (1500, 60, -16, 2), (2000, 65, -16, 3), (2500, 70, -17, 4),
            (3000, 75, -18, 5), (3500, 80, -19, 6), (4000, 85, -20, 7) })
        {
            // Starting 0.1 short of the mark makes the first frame cross it, so the second frame's
            // step is measured at the new speed.
            Cam.transform.position = new Vector3(at - 0.1f, 5, -20);
            Engine.Frame();
            x = Cam.transform.position.x;
            Engine.Frame();
            Assert.Equal(speed / 60, Cam.transform.position.x - x, 2);
            Assert.Equal(gravity, Physics.gravity.y);
            if (at == 375) Assert.Equal(4, Cam.HorseA.GetInteger("runspeed"));
            // Reaching 3000 unlocks the second unicorn both in the live data and in the save.
            if (at == 3000) Assert.Equal((2, 2), (Stat.PCData.UniUnlocked, Saved.UniUnlocked));
            if (rainbow < 0) continue;
            Assert.Equal((true, 0.125f * rainbow), (Cam.rrrr.gameObject.activeSelf, score.GetTextureOffset("_MainTex").x));
            // The rainbow and its score child are hidden again within 1.5 s.
            Wait(1.5f);
            Assert.Equal((false, false), (Cam.rrrr.gameObject.activeSelf, Cam.rrrr.MyScore.activeSelf));
        }
    }

    /// <summary>
    /// Active tiles of the running lane (z 0), left to right; the false argument leaves out
    /// inactive pooled tiles.
    /// </summary>
    static TileDataScript[] Lane0 => Object.FindObjectsOfType<TileDataScript>(false).Where(t => t.transform.position.z == 0).OrderBy(t => t.transform.position.x).ToArray();

    [Fact]
    public void TerrainIsPlacedAheadWithObstaclesAndReused()
    {
        Run();
        Hover();
        // ObstacleOdds is raised to 100 before the lane fills ahead. The check below expects an
        // obstacle standing at the height of a lane-0 tile.
        Cam.ObstacleOdds = 100;
        TileDataScript first = Lane0[0];
        Wait(4);
        TileDataScript[] lane = Lane0;
        Assert.True(Cam.NFJump[0].x >= Cam.transform.position.x + 50);
        Assert.All(lane, t => Assert.InRange(t.transform.position.y, Cam.MinTileY[0], Cam.MaxTileY[0]));
        // Neighbouring tiles are either joined, 40 apart (one tile's length), or split by a jump.
        // With a jump their starts are 65 to 70 apart, a gap of 25 to 30.
        Assert.All(lane.Zip(lane.Skip(1)), p => Assert.True(p.Second.transform.position.x - p.First.transform.position.x is 40 or (>= 65 and <= 70)));
        Assert.Contains(Object.FindObjectsOfType<Collider>(false), c => c.name == "Obs" && lane.Any(t => t.transform.position.y == c.transform.position.y));
        // The first tile is recycled once the camera is 100 to 102 past it, on tick 4. It later
        // comes back ahead of the camera as a reused tile.
        Until(() => !first.gameObject.activeSelf);
        Assert.Equal(4, Cam.GetTick());
        Assert.InRange(Cam.transform.position.x - 100 - first.transform.position.x, 0, 2);
        Until(() => first.gameObject.activeSelf);
        Assert.True(first.transform.position.x > Cam.transform.position.x);
    }

    [Fact]
    public void AnEmptyPoolGivesEmptyGOAndGenerateTileInstantiates()
    {
        Run();
        Hover();
        StringWriter log = new StringWriter();
        TextWriter output = Console.Out;
        Console.SetOut(log);
        // A destructor point of 1e6 keeps every tile alive, so the pools run dry. The game then
        // logs "needs more pleb" and hands out EmptyGO, which ends up placed past x 100.
        Stat.tiledestructorpoint = 1e6f;
        Until(() => Cam.EmptyGO.transform.position.x > 0);
        Stat.tiledestructorpoint = 100;
        Console.SetOut(output);
        Assert.Contains("needs more pleb", log.ToString());
        Assert.True(Cam.EmptyGO.transform.position.x > 100);

        while (Cam.NFJump[2].x >= Cam.transform.position.x + 50) Engine.Frame();
        // Lane 2's next jump point is now within 50 ahead of the camera. With the pools empty,
        // GenerateTile(2) instantiates a clone at the lane's z of 60.
        Cam.GenerateTile(2);
        Assert.Single(Object.FindObjectsOfType<TileDataScript>(false), t => t.name.EndsWith("(Clone)") && t.transform.position.z == 60);
    }

    [Fact]
    public void JumpRisesForAtMostItsTimeThenLandsAndRuns()
    {
        Run();
        // Holding UpArrow turns gravity off and rises about 3 in the first second. By 1.5 s
        // gravity is back and the horse is about 4 up, so the rise lasts between 1 and 1.5 s.
        float y = Horse.position.y;
        Key(KeyCode.UpArrow, true);
        Assert.Equal(("AlJump01", false), (Cam.GetCurrAnim(), Cam.Hors.useGravity));
        Wait(1);
        Assert.InRange(Horse.position.y, y + 2.9f, y + 3.1f);
        Wait(0.5f);
        Assert.True(Cam.Hors.useGravity);
        Assert.InRange(Horse.position.y, y + 3.9f, y + 4.1f);
        Key(KeyCode.UpArrow, false);
        // A second press while airborne, with kjump set by command, gives AlJump03. Releasing and
        // waiting 1.5 s lands the horse back on its run in scene 1.
        Key(KeyCode.UpArrow, true);
        Program.Command("cam kjump true");
        Wait(0.1f);
        Assert.Equal("AlJump03", Cam.GetCurrAnim());
        Key(KeyCode.UpArrow, false, 1.5f);
        Assert.Equal(("AlRun03", true, 1), (Cam.GetCurrAnim(), Stat.grounded, Stat.Scene));

        // PressBtn 0 starts a jump as the up key does.
        Program.Command("cam PressBtn 0");
        Wait(0.1f);
        Assert.Equal("AlJump01", Cam.GetCurrAnim());
    }

    [Fact]
    public void DashBlowsUpAnObstacleAndRunsOn()
    {
        Run();
        // The dash plays PSx[3] and turns gravity off, so the height stays at y while the obstacle
        // 10 ahead is blown up and the explosion is placed 3 past it.
        GameObject obstacle = Obstacle(10);
        float y = Horse.position.y;
        Key(KeyCode.RightArrow, true);
        Assert.Equal(("AlRun05", true, false), (Cam.GetCurrAnim(), Cam.PSx[3].isPlaying, Cam.Hors.useGravity));
        Wait(1);
        Assert.False(obstacle.activeSelf);
        Assert.Equal(obstacle.transform.position.x + 3, Cam.Hors.GetComponent<PCScript>().exh.transform.position.x);
        Assert.Equal((y, 1), (Horse.position.y, Stat.Scene));
        // By 1.5 s the dash is over: its key flag clears, gravity returns and the particles stop.
        Wait(0.5f);
        Assert.Equal((false, true, false), (Stat.KeyP[1], Cam.Hors.useGravity, Cam.PSx[3].isPlaying));
        Key(KeyCode.RightArrow, false, 1);
        Assert.Equal(("AlRun03", 1), (Cam.GetCurrAnim(), Stat.Scene));
    }

    [Fact]
    public void DeathByObstacleSideOrFall()
    {
        Run();
        // An obstacle 5 ahead kills within half a second. The death sound replaces the music, the
        // blackener shows the high score and ad button, and a first death's score becomes the high
        // score.
        Obstacle(5);
        Wait(0.5f);
        Assert.Equal((2, true, false, true, true, true), (Stat.Scene, Cam.DeathAS.isPlaying, Cam.audi.isPlaying,
            Cam.blackener.activeSelf, Cam.hiscoretext.activeSelf, Cam.adbtn.activeSelf));
        Assert.Equal(Stat.Score, Stat.HighScore);
        Assert.True(Stat.HighScore > 0);

        // Muted, a second run dies against a platform put 4 ahead and 1 above the horse. The death
        // sound stays off and no high-score text shows.
        Program.Command("cam togglesound");
        Program.Command("cam runagain");
        Wait(2f / 60);
        Program.Command("cam startgame");
        TileDataScript platform = Object.FindObjectsOfType<TileDataScript>(true).First(t => !t.gameObject.activeSelf);
        platform.gameObject.SetActive(true);
        platform.transform.position = Horse.position + new Vector3(4, 1, 0);
        Wait(0.5f);
        Assert.Equal((2, false, false), (Stat.Scene, Cam.DeathAS.isPlaying, Cam.hiscoretext.activeSelf));

        // With the runway gone, the horse still counts as running after 1 s and dies by 1.5 s,
        // having fallen below -8.
        Run();
        GameObject.Find("runway").SetActive(false);
        Wait(1);
        Assert.Equal(1, Stat.Scene);
        Wait(0.5f);
        Assert.True(Horse.position.y < -8);
        Assert.Equal(2, Stat.Scene);
    }

    [Fact]
    public void AdContinuesTheRunOnceOrLoadsTheGameAgain()
    {
        Run();
        Obstacle(3);
        Wait(0.2f);
        // After a death, watchad sets Stat.Scene 3, puts the horse at y 5 with 2 s of
        // invulnerability and shows the continue button. A touch then resumes the run with music.
        Program.Command("cam watchad");
        Assert.Equal((3, 5f, 2f, true, false), (Stat.Scene, Horse.position.y, Stat.invultime, Cam.contbtn.activeSelf, Cam.adbtn.activeInHierarchy));
        Program.Command("touch");
        Assert.Equal((1, true, false), (Stat.Scene, Cam.audi.isPlaying, Cam.contbtn.activeSelf));
        // Past the 2 s of invulnerability a second obstacle kills again. The ad button no longer
        // shows, so an ad continues a run only once.
        Wait(2.1f);
        Obstacle(3);
        Wait(0.2f);
        Assert.Equal((2, false), (Stat.Scene, Cam.adbtn.activeSelf));

        // A skipped or failed ad reloads the game scene instead: after two frames there is a new
        // CameraScript, build index 1 and Stat.Scene 0.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            CameraScript dead = Cam;
            Advertisement.result = result;
            Program.Command("cam watchad");
            Wait(2f / 60);
            Assert.NotSame(dead, Cam);
            Assert.Equal((1, 0), (Scene, Stat.Scene));
        }
    }

    [Fact]
    public void InterstitialShowsOneReloadInFiveAfterThirtySeconds()
    {
        StringWriter log = new StringWriter();
        TextWriter output = Console.Out;
        Console.SetOut(log);
        // Below 30 s of real time, two loads show no interstitial. At 31 s, twenty reloads must
        // show between 1 and 10, a range around the four that one in five would give.
        Time.realtimeSinceStartup = 0;
        Load(1);
        Load(1);
        Assert.DoesNotContain("defaultZone", log.ToString());
        Time.realtimeSinceStartup = 31;
        for (int i = 0; i < 20; i++)
        {
            Engine.Load(1);
            Engine.Frame();
        }
        Console.SetOut(output);
        Assert.InRange(log.ToString().Split("Advertisement: showing defaultZone").Length - 1, 1, 10);
    }

    [Fact]
    public void RunAgainSavesAndBuildsTheGameAgain()
    {
        Run();
        // Removing the runway makes the horse fall and die within 2 s; runagain then saves the
        // high score and rebuilds the scene.
        GameObject.Find("runway").SetActive(false);
        Wait(2);
        CameraScript dead = Cam;
        Program.Command("cam runagain");
        Wait(2f / 60);
        Assert.NotSame(dead, Cam);
        Assert.Equal((0, Stat.HighScore), (Stat.Scene, Saved.hiscore));
        Assert.True(Stat.HighScore > 0);
    }

    [Fact]
    public void ExitOrEscapeOutsideARunSavesAndQuits()
    {
        Load(1);
        Program.Command("cam togglesound");
        // exitgame outside a run saves the mute toggle before asking to quit.
        Program.Command("cam exitgame");
        Assert.Equal((true, true), (Application.quitRequested, Saved.iwantmute));

        Run();
        // Escape held during a run does not quit; once the fall has ended the run, releasing it
        // quits.
        Key(KeyCode.Escape, true);
        Assert.False(Application.quitRequested);
        GameObject.Find("runway").SetActive(false);
        Wait(2);
        Key(KeyCode.Escape, false);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SceneBillboardEnvironmentDecorAndPause()
    {
        Load(1);
        Transform billboard = GameObject.Find("billboard").transform;
        // The billboard holds still for nine frames and turns to 52.125 degrees on the tenth.
        Wait(9f / 60);
        Assert.Equal(0, billboard.localEulerAngles.y);
        Engine.Frame();
        Assert.Equal(52.125f, billboard.localEulerAngles.y, 2);

        // With the camera at 260 the environment moves to x 200, and ten frames later the
        // billboard's script is disabled.
        Cam.transform.position = new Vector3(260, 5, -20);
        Engine.Frame();
        Assert.Equal(200, GameObject.Find("env").transform.position.x);
        Wait(10f / 60);
        Assert.False(billboard.GetComponent<BBScript>().enabled);

        Vector3 scale = GameObject.Find("decor").transform.localScale;
        Assert.All(new[] { scale.x, scale.y, scale.z }, s => Assert.InRange(s, 0.9f, 1.11f));

        // The pause message stops the music.
        Program.Command("cam OnApplicationPause true");
        Assert.False(Cam.audi.isPlaying);
    }

    [Fact]
    public void FadePanelFadesInAndOutInAboutASecond()
    {
        Load(1);
        Image image = GameObject.Find("fadepanel").GetComponent<Image>();
        // FadeOut jumps to alpha 1 and falls to about 0.5 at half a second, then turns the panel
        // off by 1.1 s.
        Program.Command("fadepanel FadeOut");
        Assert.Equal(1, image.color.a);
        Wait(0.5f);
        Assert.InRange(image.color.a, 0.4f, 0.6f);
        Wait(0.6f);
        Assert.False(image.gameObject.activeSelf);

        image.gameObject.SetActive(true);
        // FadeIn never lowers alpha and stays below 1 for 55 frames, then reaches 1 within six
        // more.
        Program.Command("fadepanel FadeIn");
        for (int frame = 0; frame < 55; frame++)
        {
            float a = image.color.a;
            Engine.Frame();
            Assert.InRange(image.color.a, a, 1);
            Assert.True(image.color.a < 1);
        }
        Wait(0.1f);
        Assert.Equal(1, image.color.a);
    }

    [Fact]
    public void AfterTheFirstSpeedStepAJumpLandsOnRunSpeedFour()
    {
        Run();
        // Huge invulnerability keeps obstacles from ending the run. The runway moved to 340 spans
        // x 340 to 408, so there is ground under the horse as it crosses 375.
        Stat.invultime = 1e6f;
        GameObject.Find("runway").transform.position = new Vector3(340, 0, 0);
        Cam.transform.position = new Vector3(374.9f, 5, -20);
        Wait(0.2f);
        Assert.Equal("AlRun04", Cam.GetCurrAnim());
        // A jump held 0.3 s, then 0.5 s after release, lands back on AlRun04 rather than the
        // starting AlRun03.
        Key(KeyCode.UpArrow, true, 0.3f);
        Key(KeyCode.UpArrow, false, 0.5f);
        Assert.Equal("AlRun04", Cam.GetCurrAnim());
    }
}

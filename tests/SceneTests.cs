/*
 * Runs the logo (0), loader (2) and game (1) scenes frame by frame through Play's helpers. It
 * checks which build index is active, the camera field of view for each screen size, which unicorn
 * buttons are enabled, and where tiles sit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : Play
{
    [Fact]
    public void LogoShowsTheLoadingBarThenTheGameLoads()
    {
        Load(0);
        DonLogoScript logo = GameObject.Find("logo").GetComponent<DonLogoScript>();
        // After 48 frames the lamp's intensity is expected to equal this same 0.3 scale.
        GameObject.Find("lampholder").transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        Wait(0.8f);
        Assert.Equal(0.3f, GameObject.Find("lamp").GetComponent<Light>().intensity);
        Assert.False(logo.loadingbar.activeSelf);
        while (!logo.loadingbar.activeSelf) Engine.Frame();
        Assert.Equal(0, Scene);
        Wait(0.1f);
        Assert.Equal(1, Scene);

        Load(0);
        Program.Command("touch");
        Assert.True(GameObject.Find("loadingbar").activeSelf);
    }

    [Fact]
    public void LoaderLoadsTheGameAfterHalfASecond()
    {
        Load(2);
        // After 27 frames the loader must still be active; after 6 more (33 in all) it must have
        // switched, which brackets the 30-frame half second.
        Wait(0.45f);
        Assert.Equal(2, Scene);
        Wait(0.1f);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void GameSceneFitsTheScreenUnlocksUnicornsAndPlacesTiles()
    {
        foreach ((int width, int height, float fov) in new[] { (1920, 1080, 55.25f), (1024, 768, 74f), (1080, 1920, 86f) })
        {
            (Screen.width, Screen.height) = (width, height);
            Load(1);
            Assert.Equal(fov, Cam.MyCam.fieldOfView, 3);
        }
        (Screen.width, Screen.height) = (1920, 1080);

        Button[] unicorns() => new[] { Cam.HB1, Cam.HB2, Cam.HB3, Cam.HB4, Cam.HB5, Cam.HBR };
        Assert.Equal(new[] { true, false, false, false, false, false }, unicorns().Select(b => b.interactable));
        Stat.PCData.UniUnlocked = 5;
        Stat.FileUpdate();
        Load(1, newSave: false);
        Assert.All(unicorns(), b => Assert.True(b.interactable));

        TileDataScript[] tiles = Object.FindObjectsOfType<TileDataScript>(true);
        // The search includes inactive tiles, yet only the active ones are checked for z positions
        // 0, 30 and 60.
        Assert.Equal(10, tiles.Count(t => t.name.StartsWith("PFull")));
        Assert.Equal(5, tiles.Count(t => t.name.StartsWith("F2Mid")));
        Assert.Equal(new[] { 0f, 30f, 60f }, tiles.Where(t => t.gameObject.activeSelf).Select(t => t.transform.position.z).Distinct().OrderBy(z => z));
    }
}

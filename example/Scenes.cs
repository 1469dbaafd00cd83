// The game's scenes as Unity would load them, built from the real classes of src/ with the fields that their
// jobs read wired. Art, sound and meshes are blank placeholders; the values are the scene's own.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Indexed by build index: 0 is Logo, 1 is Game and 2 is Loader, matching Build and Program's
    /// argument. SceneManager.LoadScene by name looks the name up here to get that index.
    /// </summary>
    public static readonly string[] Names = { "Logo", "Game", "Loader" };

    /// <summary>
    /// The three ifs are independent, so any index other than 0, 1 or 2 builds an empty scene. The
    /// loader scene is only a SceneLoadScript on an object named loader.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0) Logo();
        if (index == 1) Game();
        if (index == 2) new GameObject("loader").AddComponent<SceneLoadScript>();
    }

    /// <summary>
    /// Parents the object first and then sets its own active flag. A child made with active false
    /// therefore stays off even under an active parent.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Calls make once for each index from 0 to count-1, so a lambda that uses the index gives each
    /// element its own object. A lambda that ignores it and returns one object fills every slot
    /// with that same reference.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToArray();

    /// <summary>
    /// The stub's box is axis-aligned and spans position + center ± size/2. For example, center
    /// (0,1,0) with size (1,2,1) at the origin covers y 0 to 2.
    /// </summary>
    static Collider Box(GameObject go, Vector3 center, Vector3 size)
    {
        Collider box = go.AddComponent<Collider>();
        box.center = center;
        box.size = size;
        return box;
    }

    /// <summary>
    /// The lamp is the only child of a holder scaled to 0.8. DonLogoScript gets its Animator, the
    /// pbar fill image and the loading bar that holds pbar on the canvas.
    /// </summary>
    static void Logo()
    {
        GameObject logo = new GameObject("logo");
        GameObject bar = Child("loadingbar", new GameObject("canvas"));
        GameObject lampholder = new GameObject("lampholder");
        lampholder.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        GameObject lamp = Child("lamp", lampholder);
        lamp.AddComponent<Light>();
        lamp.AddComponent<DonLogoLampScript>();
        DonLogoScript script = logo.AddComponent<DonLogoScript>();
        script.LogoAn = logo.AddComponent<Animator>();
        script.pbar = Child("pbar", bar).AddComponent<Image>();
        script.loadingbar = bar;
    }

    /// <summary>A tile prefab: 40 long along x from its position, its top at its position's height.</summary>
    static GameObject Tile(string name)
    {
        GameObject tile = Engine.Prefab(new GameObject(name));
        // For a tile at (100, 2, 0) the box spans x 100 to 140, y -2 to 2 and z -4 to 4, so it can
        // be stood on at y 2. myoffset is minus that length of 40 along x.
        Box(tile, new Vector3(20, -2, 0), new Vector3(40, 4, 8));
        tile.AddComponent<TileDataScript>().myoffset = new Vector3(-40, 0, 0);
        tile.AddComponent<TileDestructorScript>();
        return tile;
    }

    /// <summary>
    /// The box stands 2 high from the position and is 1 wide. Each obstacle starts inactive; the
    /// stub physics reads only active colliders, so an obstacle is neither hit nor raycast until
    /// something turns it on.
    /// </summary>
    static GameObject Obstacle(int i)
    {
        GameObject obs = new GameObject("Obs");
        Box(obs, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        obs.AddComponent<TileDestructorScript>();
        obs.SetActive(false);
        return obs;
    }

    static void Game()
    {
        // The camera at (10, 5, -20) carries the CameraScript, and the horse, rainbow and particle
        // systems are built as its children.
        GameObject camera = new GameObject("cam");
        camera.transform.position = new Vector3(10, 5, -20);
        CameraScript cam = camera.AddComponent<CameraScript>();
        cam.MyCam = camera.AddComponent<Camera>();
        cam.audi = camera.AddComponent<AudioSource>();
        cam.DeathAS = Child("deathsound", camera).AddComponent<AudioSource>();
        cam.MenuMusic = new AudioClip { name = "menu" };
        cam.GameMusic = new AudioClip { name = "game" };
        // Menu music is assigned and playing as soon as the scene exists; the tests expect
        // startgame to switch audi to GameMusic.
        cam.audi.clip = cam.MenuMusic;
        cam.audi.Play();

        cam.mcliff1 = new Material { name = "cliff1" };
        cam.mcliff2 = new Material { name = "cliff2" };
        cam.mcliff3 = new Material { name = "cliff3" };
        cam.mcliff4 = new Material { name = "cliff4" };
        cam.mground1 = new Material { name = "ground1" };
        cam.mground2 = new Material { name = "ground2" };
        cam.Unimat = new Material { name = "unicorn" };
        // Five of each, one per pickable unicorn. The skies are named from 0 and the unicorn
        // textures from 1, so Unitex[0] is unicorn1.
        cam.Sky = Many(5, i => new Material { name = "sky" + i });
        cam.Skys = Many(5, i => new Sprite { name = "sky" + i });
        cam.Unitex = Many(5, i => new Texture { name = "unicorn" + (i + 1) });
        cam.soundon = new Sprite { name = "soundon" };
        cam.soundoff = new Sprite { name = "soundoff" };

        GameObject canvas = new GameObject("canvas");
        cam.startbtn = Child("startbtn", canvas);
        cam.crbtn = Child("crbtn", canvas);
        cam.insbtn = Child("insbtn", canvas);
        cam.soundbtn = Child("soundbtn", canvas);
        cam.soundimg = cam.soundbtn.AddComponent<Image>();
        cam.soundimg.sprite = cam.soundon;
        cam.CreditsPanel = Child("CreditsPanel", canvas, false);
        cam.insPanel = Child("insPanel", canvas, false);
        cam.PickPanel = Child("PickPanel", canvas);
        // Five buttons hb1 to hb5 plus hbr, all on the pick panel and all built non-interactable.
        Button[] unicorns = Many(6, i => Child(i < 5 ? "hb" + (i + 1) : "hbr", cam.PickPanel).AddComponent<Button>());
        foreach (Button b in unicorns) b.interactable = false;
        (cam.HB1, cam.HB2, cam.HB3, cam.HB4, cam.HB5, cam.HBR) = (unicorns[0], unicorns[1], unicorns[2], unicorns[3], unicorns[4], unicorns[5]);
        // The score, blackener and continue button start hidden. hiscoretext and adbtn are
        // inactive children of the inactive blackener, so showing them needs the blackener on as
        // well as their own flag.
        cam.scoretext = Child("score", canvas, false).AddComponent<Text>();
        cam.scoretext.text = "0";
        cam.blackener = Child("blackener", canvas, false);
        cam.hiscoretext = Child("hiscoretext", cam.blackener, false);
        cam.adbtn = Child("adbtn", cam.blackener, false);
        cam.contbtn = Child("contbtn", canvas, false);
        GameObject panel = Child("fadepanel", canvas);
        // The fade panel is active but fully transparent; FadePanelScript works on this image's
        // alpha.
        panel.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        panel.AddComponent<FadePanelScript>();
        cam.debb = new GameObject("debug").AddComponent<Text>();
        cam.SkyImg = new GameObject("sky").AddComponent<Image>();
        cam.sun = new GameObject("sun");
        cam.rprobe = new GameObject("probe").AddComponent<ReflectionProbe>();

        // The horse runs with the camera; its pivot stands 0.1 above the ground it lands on.
        GameObject horse = Child("horse", camera);
        horse.transform.position = new Vector3(10, 1, 0);
        cam.Hors = horse.AddComponent<Rigidbody>();
        // The box bottom sits 0.1 below the pivot, at 0.9 at the start. The horse therefore drops
        // 0.9 onto the runway top at y 0 and ends with its pivot at 0.1.
        Box(horse, new Vector3(0, 0.9f, 0), new Vector3(2, 2, 1));
        cam.HorseA = horse.AddComponent<Animator>();
        PCScript pc = horse.AddComponent<PCScript>();
        horse.AddComponent<HorseGroundScript>();
        pc.exh = new GameObject("explosion");
        pc.exh.AddComponent<SpriteRenderer>();
        pc.exp = pc.exh.AddComponent<Animator>();
        // Six particle systems ride on the horse; the tests expect PSx[3] for the dash and
        // CurrentPSx to choose among 0 to 2.
        cam.PSx = Many(6, i => Child("particles" + i, horse).AddComponent<ParticleSystem>());

        // The rainbow starts inactive; its score child's Renderer material offset is what the
        // speed test reads.
        GameObject rainbow = Child("rainbow", camera, false);
        cam.rrrr = rainbow.AddComponent<RainbowScript>();
        cam.rrrr.MyScore = Child("rainbowscore", rainbow);
        cam.rrrr.MyScore.AddComponent<Renderer>();

        // The running lane 0 starts on a runway; lanes 1 and 2 are the forests behind; lane 3 is off.
        GameObject runway = new GameObject("runway");
        // The runway box spans x -10 to 58 with its top at y 0, so NFJump[0] at x 58 is its far
        // end.
        runway.transform.position = new Vector3(-10, 0, 0);
        Box(runway, new Vector3(34, -2, 0), new Vector3(68, 4, 8));
        // Each of these arrays has four entries, one per lane. For lane 0, placed tiles must stay
        // between y -3 and 0, as the terrain test checks against MinTileY and MaxTileY.
        cam.TileLvlActive = new[] { true, true, true, false };
        cam.NFJump = new[] { new Vector3(58, 0, 0), new Vector3(-20, 0, 30), new Vector3(-20, 5, 60), new Vector3(-20, 0, 90) };
        cam.NFTileID = new[] { 0, 1, 2, 6 };
        cam.MinTileY = new[] { -3, -3, 0, 0 };
        cam.MaxTileY = new[] { 0, 3, 8, 0 };
        cam.NFTileType = new[] { -1, -1, -1, -1 };
        cam.MaxJump = new Vector3(30, 2, 0);
        cam.EmptyGO = new GameObject("EmptyGO");
        (cam.PStart, cam.PEnd, cam.F1Start, cam.F1End, cam.F2Start, cam.F2End) = (Tile("PStart"), Tile("PEnd"), Tile("F1Start"), Tile("F1End"), Tile("F2Start"), Tile("F2End"));
        // Each named tile is one prefab, and the Many calls below repeat that one reference;
        // PRise, for example, holds seven references to a single object. The obstacle pools call
        // Obstacle for each slot, which gives 5, 3, 5 and 2 distinct inactive objects.
        GameObject full = Tile("PFull"), rise = Tile("PRise"), desc = Tile("PDesc"), mid = Tile("PMid"), f1full = Tile("F1Full"), f1mid = Tile("F1Mid"), f2full = Tile("F2Full"), f2mid = Tile("F2Mid");
        (cam.PFull, cam.PRise, cam.PDesc, cam.PMid) = (Many(3, _ => full), Many(7, _ => rise), Many(7, _ => desc), Many(3, _ => mid));
        (cam.F1Full, cam.F1Mid, cam.F2Full, cam.F2Mid) = (Many(3, _ => f1full), Many(4, _ => f1mid), Many(4, _ => f2full), Many(6, _ => f2mid));
        (cam.ObsFence, cam.ObsRock, cam.ObsObj, cam.ObsWood) = (Many(5, Obstacle), Many(3, Obstacle), Many(5, Obstacle), Many(2, Obstacle));

        GameObject billboard = new GameObject("billboard");
        // BBScript gets the camera as c and the environment repeater gets it as dom. The tests
        // expect env to move to x 200 with the camera at 260.
        billboard.transform.position = new Vector3(100, 0, 50);
        billboard.AddComponent<BBScript>().c = camera;
        new GameObject("env").AddComponent<EnvPSRepeaterScript>().dom = camera;
        // sca is set on decor; the tests expect its scale to settle between 0.9 and 1.11 on each
        // axis.
        new GameObject("decor").AddComponent<RandomTransformScript>().sca = true;
    }
}

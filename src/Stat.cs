/*
 * Holds the game's shared state as static fields, saves a small settings record as JSON, and fades
 * the ambient light through colour phases. Stat is not a component, so its Start and Update run
 * only when other code calls them; Start must come first because it builds the save path in
 * fpath[0]. LoadGame fills PCData and copies it into mute and HighScore, and FileUpdate copies
 * those two back before writing.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Marked serializable so JsonUtility can convert it; each score array holds 100 entries.
/// </summary>
[System.Serializable]
public class TAreaSave {
	public int AreaNumber;
	public int[] LevelScore = new int[100];
	public int[] SideLevelScore = new int[100];
}

[System.Serializable]
public class TPCDataSave {
	public int hiscore;
	public bool iwantmute;
	public int UniUnlocked;
}

public static class BinS {
    public static void WriteBin<T>(string filePath, T objectToWrite, bool append = false)
    {
        // The object is written as JSON text; Create mode replaces any existing file, while Append
        // adds after it.
        using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
        using (var writer = new StreamWriter(stream))
        {
            writer.Write(JsonUtility.ToJson(objectToWrite));
        }
    }

    public static T ReadBin<T>(string filePath)
    {
        using (Stream stream = File.Open(filePath, FileMode.Open))
        using (var reader = new StreamReader(stream))
        {
            return JsonUtility.FromJson<T>(reader.ReadToEnd());
        }
    }
}

public static class Stat {	

	public static bool DoWater = true;
	public static int Gold;
	public static string[] fpath = new string[10];
	public static int Currlvl;
	public static int HighScore;
	public static float MinBtnWaitTime = 0.75f;
	public static float MaxJumpTime = 1.35f;
	public static float MaxDashTime = 1.25f;
	public static bool adsstarted = false;
	public static int Score;
	public static bool DieNow = false;

	public static int Scene;
	public static int SubScene;

	public static int WarpRoomCount = 5;
	public static bool[] KeyP = new bool[10];
	
	/// <summary>
	/// RainbowScript multiplies this by 0.125 for the score sprite's horizontal texture offset.
	/// </summary>
	public static int ScoreOffset = 0;
	public static string CurrentLevelNameSelected = "16n";
	public static int CurrentLevelSelected = 16;
	public static int LastUnlockedMainLevel = 15;
	public static int[] LastUnlockedSideLevel = new int[5];

	public static int CurrentMainQuestID = 16;
	public static int[] CurrentSideQuestID = new int[5];
	public static bool DoingMainQuest = true;
	public static int Difflvl;
	public static CameraScript cam;

	public static Vector3 tileoffset = new Vector3(0,0,0); //0
	public static Vector3 PCPos;
	public static Vector3 jumpoffset = new Vector3(-20,0,0);
	
	public static float tiledestructorpoint = 100;
	public static float AudioDis;

	public static int sessionid;
	//these shift specifically to the lerps
	public static int AmbientShiftPhase = -1;
	public static float AmbientShiftSpeed = 0.005f;
	public static float AmbientShiftTime = 0;
	public static int LastShiftPhase = -1;
	public static Color LastUnshiftedColor;

	/// <summary>
	/// PCScript ignores fatal collisions while this is above zero.
	/// </summary>
	public static float invultime = 0;
	public static bool grounded = true;

	public static bool mute = false;
	public static TPCDataSave PCData;
	public static float Ambient;

	/// <summary>
	/// Values below 1000 get an n suffix, others an s: 16 gives 16n, 1002 gives 1002s.
	/// </summary>
	public static void AssignLvlName() {
		if (CurrentLevelSelected<1000) {
			CurrentLevelNameSelected = CurrentLevelSelected + "n";
		} else {
			CurrentLevelNameSelected = CurrentLevelSelected + "s";
		}
	}

	/// <summary>
	/// A phase of -1, the default, stops shifting; speed scales how fast AmbientShiftTime grows, so
	/// speed 1 reaches the target in about one second.
	/// </summary>
	public static void DoShifting(int phase = -1, float speed = 1f) {
		LastUnshiftedColor = RenderSettings.ambientLight;
		AmbientShiftPhase = phase;
		AmbientShiftSpeed = speed;
		AmbientShiftTime = 0.01f;
	}

	public static int NextShiftPhase() {
		AmbientShiftTime = 0.01f;
		LastUnshiftedColor = RenderSettings.ambientLight;
		// Phases 0 to 2 cycle yellow, cyan, magenta and 3 to 5 cycle red, green, blue; 6 to 8 and
		// unknown phases end shifting with -1.
		switch(LastShiftPhase) {
			case -1:
				return 0;
			case 0:
				return 1;
			case 1:
				return 2;
			case 2:
				return 0;
			case 3:
				return 4;
			case 4:
				return 5;
			case 5:
				return 3;
			case 6:
				return -1;
			case 7:
				return -1;
			case 8:
				return -1;
			default:
				return -1;
		}
	}

	/// <summary>
	/// fpath[0] must be set before LoadGame, which reads and writes that path.
	/// </summary>
	public static void Start() {
		Scene = 0;
		SubScene = 0;
		Difflvl = 1;
		Currlvl = 1;
		AudioDis = 2;
		sessionid = 0;
		Ambient = 1f;
		DieNow = false;
		fpath[0] = Application.persistentDataPath  + "/s0.pil";
		LoadGame();
		mute = PCData.iwantmute;
		HighScore = PCData.hiscore;
	}

	public static void Update() {
		if (AmbientShiftPhase>-1) {
			Color newamb = Color.grey;
			// Color.Lerp clamps its factor at 1, so once this reaches 1 the colour equals the
			// target and the phase advances. With speed 0.5 at 50 frames per second it gains 0.01
			// a frame, about 99 frames per colour.
			AmbientShiftTime+= Time.deltaTime*AmbientShiftSpeed;
			switch(AmbientShiftPhase) {
				case 0:
					newamb = Color.Lerp(LastUnshiftedColor, Color.yellow, AmbientShiftTime);
					if (newamb==Color.yellow) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 1:
					newamb = Color.Lerp(LastUnshiftedColor, Color.cyan, AmbientShiftTime);
					if (newamb==Color.cyan) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 2:
					newamb = Color.Lerp(LastUnshiftedColor, Color.magenta, AmbientShiftTime);
					if (newamb==Color.magenta) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 3:
					newamb = Color.Lerp(LastUnshiftedColor, Color.red, AmbientShiftTime);
					if (newamb==Color.red) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 4:
					newamb = Color.Lerp(LastUnshiftedColor, Color.green, AmbientShiftTime);
					if (newamb==Color.green) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 5:
					newamb = Color.Lerp(LastUnshiftedColor, Color.blue, AmbientShiftTime);
					if (newamb==Color.blue) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 6:
					newamb = Color.Lerp(LastUnshiftedColor, Color.black, AmbientShiftTime);
					if (newamb==Color.black) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 7:
					newamb = Color.Lerp(LastUnshiftedColor, Color.grey, AmbientShiftTime);
					if (newamb==Color.grey) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
				case 8:
					newamb = Color.Lerp(LastUnshiftedColor, Color.white, AmbientShiftTime);
					if (newamb==Color.white) {
						LastShiftPhase = AmbientShiftPhase;
						AmbientShiftPhase = NextShiftPhase();
					}
					break;
			}

			RenderSettings.ambientLight = newamb;
		}
	}

	/// <summary>
	/// A missing file leaves default values; a read error is logged and also leaves the fresh
	/// defaults, since PCData is only replaced after a successful read.
	/// </summary>
	static public bool LoadGame() {
		PCData = new TPCDataSave();
		try {
			if (!File.Exists(fpath[0])) {
				Debug.Log("file doesnt exist");
				PCData.hiscore = 0;
				PCData.iwantmute = false;
				
			} else {
				PCData = BinS.ReadBin<TPCDataSave>(fpath[0]);				
			}
		} catch(Exception error) {
			Debug.Log(error);
			
		}
		mute = PCData.iwantmute;
		HighScore = PCData.hiscore;
		// Keeps UniUnlocked within 1 to 5: a stored 0 becomes 1, a 7 becomes 5.
		if (PCData.UniUnlocked<=0) PCData.UniUnlocked = 1;
		if (PCData.UniUnlocked<1) PCData.UniUnlocked = 1;
		if (PCData.UniUnlocked>5) PCData.UniUnlocked = 5;
		// Writing back straight away creates the save file on first run.
		FileUpdate();	
		return true;
	}

	/// <summary>
	/// Removes only the file; PCData, HighScore and mute keep their values in memory.
	/// </summary>
	static public void DeleteGame() {
		if (File.Exists(fpath[0])) File.Delete(fpath[0]);

	}	

	static public void FileUpdate() {
		// mute and HighScore overwrite the record's fields before every write, so changes must go
		// to those statics.
		PCData.iwantmute = mute;
		PCData.hiscore = HighScore;
		BinS.WriteBin<TPCDataSave>(fpath[0], PCData);
	}
}

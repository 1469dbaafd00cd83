using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CameraScript : MonoBehaviour
{

	public Camera MyCam;
	AudioSource asour;
	public GameObject PCHolder;
	public GameObject CamHolder;

	public Material mcliff1;
	public Material mcliff2;
	public Material mcliff3;
	public Material mcliff4;

	public Material mground1;
	public Material mground2;

	public GameObject PStart;
	public GameObject PEnd;

	public GameObject F1Start;
	public GameObject F1End;

	public GameObject F2Start;
	public GameObject F2End;

	public GameObject EmptyGO;

	public Animator HorseA;
	private float DashTimer = 0;

	//UI
	public Sprite soundon;
	public Sprite soundoff;
	public Image soundimg;

	public GameObject startbtn;
	public GameObject crbtn;
	public GameObject insbtn;
	public GameObject soundbtn;

	public GameObject hiscoretext;

	public GameObject CreditsPanel;
	public GameObject insPanel;

	bool JumpFirst = true;
	bool DashFirst = true;

	public Vector3 MaxJump;
	public int CurrentPSx = 0;
	public int gentcunt;

	//Holders
	public GameObject[] PFull = new GameObject[3];
	public GameObject[] PRise = new GameObject[7];
	public GameObject[] PDesc = new GameObject[7];
	public GameObject[] PMid = new GameObject[3];

	public GameObject[] F1Full = new GameObject[3];
	public GameObject[] F1Mid = new GameObject[4];

	public GameObject[] F2Full = new GameObject[4];
	public GameObject[] F2Mid = new GameObject[6];

	GameObject[] _PFull = new GameObject[20];
	GameObject[] _PRise = new GameObject[20];
	GameObject[] _PDesc = new GameObject[20];

	GameObject[] _PStart = new GameObject[20];
	GameObject[] _PEnd = new GameObject[20];
	GameObject[] _PMid = new GameObject[20];

	GameObject[] _F1Full = new GameObject[20];
	GameObject[] _F1Start = new GameObject[20];
	GameObject[] _F1End = new GameObject[20];
	GameObject[] _F1Mid = new GameObject[20];

	GameObject[] _F2Full = new GameObject[20];
	GameObject[] _F2Start = new GameObject[20];
	GameObject[] _F2End = new GameObject[20];
	GameObject[] _F2Mid = new GameObject[20];

	int poolam = 10;
	int secpoolam = 5;

	public GameObject[] ObsFence = new GameObject[5];
	public GameObject[] ObsRock = new GameObject[3];
	public GameObject[] ObsObj = new GameObject[5];
	public GameObject[] ObsWood = new GameObject[2];

	public GameObject[] DecorFence = new GameObject[11];
	public GameObject[] DecorGate = new GameObject[13];

	public int CurrentSpeed = 3;
	public string CurrentAnimType = "A";

	//New Tile Gen System
	public bool[] TileLvlActive = new bool[4]; //Where tile generation can happen
	public Vector3[] NFOffset = new Vector3[4]; //Next Offset
	public Vector3[] NFJump = new Vector3[4]; //Next Jump
	public int[] NFTileType = new int[4]; //TileLevel, Tile Type

	public bool[] NFCanObs = new bool[4]; //Can generate obstacle
	public bool[] NFCanDecor = new bool[4]; //Can generate decor

	public int[] NFTileID = new int[4]; //Essentially TileLevel, 6 is random

	public int[] LvlTileID = new int[4];
	public int[] MaxTileY = new int[4]; //Offset Max Values
	public int[] MinTileY = new int[4];

	public ParticleSystem[] PSx = new ParticleSystem[6];

	//Gameplay Options
	public int ObstacleOdds = 20;

	public Material[] Sky = new Material[5];
	public Sprite[] Skys = new Sprite[5];
	public Texture[] Unitex = new Texture[5];

	public void setmat(int which, int xoff, int yoff)
	{
		switch(which)
		{
		case 0: //Cliff underside
			mcliff1.mainTextureOffset = new Vector2(0, yoff*0.125f);
			break;

		case 1: //Cliff surface
			mcliff2.mainTextureOffset = new Vector2(xoff*0.125f,0);
			mcliff3.mainTextureOffset = new Vector2(xoff*0.125f, 0);
			mcliff4.mainTextureOffset = new Vector2(xoff*0.125f, 0);
			break;

		case 2: //Pale
			mground1.mainTextureOffset = new Vector2(xoff*0.25f,yoff*-0.1875f);
			break;
		case 3: //Dark
			mground2.mainTextureOffset = new Vector2(xoff*0.25f ,yoff*-0.1875f);
			break;

		}
	}

	string adcolonyad = "YOUR_ADCOLONY_APP_ID";
	string adcolonyvideo = "YOUR_ADCOLONY_ZONE_ID";
	string adString = "rewardedVideoZone";
	string IadString = "defaultZone";
	private float myspeed = 20.0f;
	public float WaitForBtn = -1;

	public void PressBtn(int btn){
		Stat.KeyP[btn] = true;
	}
	public void UnPressBtn(int btn){
		Stat.KeyP[btn] = false;
	}

	public void togglesound(){
		if(Stat.mute==true){
			soundimg.sprite = soundon;
			audi.volume = 1f;
		}
		else
		{
			soundimg.sprite = soundoff;
			audi.volume = 0;
		}
		Stat.mute = !Stat.mute;
	}
		
	public void startgame(){
		Stat.Scene = 1;
		audi.clip = GameMusic;
		audi.Play();
		SetCurrAnim("AlRun03",0.2f);
		startbtn.SetActive (false);
		crbtn.SetActive (false);
		scoretext.gameObject.SetActive (true);
		soundbtn.SetActive (false);
	}
	public void ToggleCredits(){
		if(CreditsPanel.activeInHierarchy){
			CreditsPanel.SetActive(false);
			insbtn.SetActive(true);
		}else{
			CreditsPanel.SetActive(true);
			insbtn.SetActive(false);
		}
	}
	public void ToggleIns(){
		if(insPanel.activeInHierarchy){
			insPanel.SetActive(false);
			crbtn.SetActive(true);
		}else{
			insPanel.SetActive(true);
			crbtn.SetActive(false);
		}
	}

	public void PlayPSx(){
	}
	public void StopPSx(){
	}

	public void PutObstacle(Vector3 pos){
		if(Random.Range(0,100)>ObstacleOdds) return;
		pos.x += Random.Range (0, 15);
		switch(Random.Range(1,4)){
		case 0:
			int index = Random.Range (0, 5);
			if (!ObsFence [index].activeInHierarchy) {
				ObsFence [index].SetActive (true);
				ObsFence [index].transform.position = pos;
			}
			break;
		case 1:
			index = Random.Range (0, 3);
			if (!ObsRock [index].activeInHierarchy) {
				ObsRock [index].SetActive (true);
				ObsRock [index].transform.position = pos;
			}
			break;
		case 2:
			index = Random.Range (0, 5);
			if (!ObsObj [index].activeInHierarchy) {
				ObsObj [index].SetActive (true);
				ObsObj [index].transform.position = pos;
			}
			break;
		case 3:
			index = Random.Range (0, 2);
			if (!ObsWood [index].activeInHierarchy) {
				ObsWood [index].SetActive (true);
				ObsWood [index].transform.position = pos;
			}
			break;
		}
	}

	GameObject GimmeTile(int lvltile = 6, int tiletype = 0)
	{
		if(lvltile<0) lvltile = 0;
		if(lvltile>6) lvltile= 6;
		//Determine LvlTile
		switch(lvltile){
		case 0: //Plains only
			lvltile = 0;
			break;
		case 1: //Forest1
			lvltile = 1;
			break;
		case 2: //Forest2
			lvltile = 2;
			break;
		case 3: //Forest1+2
			lvltile = Random.Range (1, 3); //1,2
			break;
		case 4: //No Plains
			lvltile = Random.Range (1, 2); //1
			break;
		case 5: //No forest 1
			lvltile = Random.Range (0, 3); //0,1,2
			if(lvltile==1) lvltile = 0;
			break;
		case 6: //Random
			lvltile = Random.Range (0, 3); 
			break;
		} 

		if(tiletype<0) tiletype = 0;
		if(tiletype>5) tiletype= 5;
		//Determine LvlType
		switch (tiletype) {
		case 0: //Level, Full Block
			switch (lvltile) {
			case 0:
				return PFull [Random.Range (0, 3)];
			case 1:
				return F1Full [Random.Range (0, 3)];
			case 2:
				return F2Full [Random.Range (0, 4)];
			}
			break;
		case 1: //Level Start
			switch (lvltile) {
			case 0:
				return PStart;
			case 1:
				return F1Start;
			case 2:
				return F2Start;
			}
			break;
		case 2: //Level End
			switch (lvltile) {
			case 0:
				return PEnd;
			case 1:
				return F1End;
			case 2:
				return F2End;
			}
			break;
		case 3: //Ascending
			switch (lvltile) {
			case 0:
				return PRise [Random.Range (0, 7)];
			case 1:
				return F1Mid [Random.Range (0, 4)];
			case 2:
				return F2Mid [Random.Range (0, 6)];
			}
			break;
		case 4: //Descending
			switch (lvltile) {
			case 0:
				return PDesc [Random.Range (0, 7)];
			case 1:
				return F1Mid [Random.Range (0, 4)];
			case 2:
				return F2Mid [Random.Range (0, 6)];
			}
			break;
		case 5: //Level Mid
			switch (lvltile) {
			case 0:
				return PMid [Random.Range (0, 3)];
			case 1:
				return F1Mid [Random.Range (0, 4)];
			case 2:
				return F2Mid [Random.Range (0, 6)];
			}
			break;
		}
		return PFull[0];
	}

	GameObject GimmePTile(int lvltile = 6, int tiletype = 0)
	{
		if(lvltile<0) lvltile = 0;
		if(lvltile>6) lvltile= 6;

		switch(lvltile){
		case 0: //Plains only
			lvltile = 0;
			break;
		case 1: //Forest1
			lvltile = 1;
			break;
		case 2: //Forest2
			lvltile = 2;
			break;
		case 3: //Forest1+2
			lvltile = Random.Range (1, 3);
			break;
		case 4: //No Plains
			lvltile = Random.Range (1, 2); //1
			break;
		case 5: //No forest 1
			lvltile = Random.Range (0, 3); //0,1,2
			if(lvltile==1) lvltile = 0;
			break;
		case 6: //Random
			lvltile = Random.Range (0, 3);
			break;
		} 

		if(tiletype<0) tiletype = 0;
		if(tiletype>5) tiletype= 5;

		switch (tiletype) {
		case 0: //Level, Full Block
			switch (lvltile) {
			case 0: //Find PFull
				for (int i = 0; i < poolam; i++) {
					if (_PFull [i] && !_PFull [i].activeInHierarchy) {
						_PFull [i].SetActive (true);
						return _PFull [i];
					} else if(!_PFull [i]){
						Debug.Log("_PFull["+i.ToString()+"] doesn't exist");
					}
				}
				Debug.Log ("PFull needs more pleb");
				return EmptyGO;
			case 1:				
				for (int i = 0; i < poolam; i++) {
					if (!_F1Full [i].activeInHierarchy){
						_F1Full [i].SetActive (true);
						return _F1Full [i];
					}
				}
				Debug.Log ("F1Full needs more pleb");
				return EmptyGO;
			case 2:
				for (int i = 0; i < poolam; i++) {
					if (!_F2Full [i].activeInHierarchy){
						_F2Full [i].SetActive (true);
						return _F2Full [i];
					}
				}
				Debug.Log ("F2Full needs more pleb");
				return EmptyGO;
			}
			break;
		case 1: //Level Start
			switch (lvltile) {
			case 0: //PStart
				for (int i = 0; i < poolam; i++) {
					if (_PStart [i] && !_PStart [i].activeInHierarchy) {
						_PStart [i].SetActive (true);
						return _PStart [i];
					}
				}
				Debug.Log ("PStart needs more pleb");
				return EmptyGO;
			case 1:				
				for (int i = 0; i < poolam; i++) {
					if(!_F1Start [i].activeInHierarchy) {
						_F1Start [i].SetActive (true);
						return _F1Start [i];
					}
				}
				Debug.Log ("F1Start needs more pleb");
				return EmptyGO;
			case 2:
				for (int i = 0; i < poolam; i++) {
					if(!_F2Start [i].activeInHierarchy){
						_F2Start [i].SetActive (true);
						return _F2Start [i];
					}
				}
				Debug.Log ("F2Start needs more pleb");
				return EmptyGO;
			}
			break;
		case 2: //Level End
			switch (lvltile) {
			case 0: //PEnd
				for (int i = 0; i < poolam; i++) {
					if (_PEnd [i] && !_PEnd [i].activeInHierarchy) {
						_PEnd [i].SetActive (true);
						return _PEnd [i];
					}
				}
				Debug.Log ("PEnd needs more pleb");
				return EmptyGO;
			case 1:				
				for (int i = 0; i < poolam; i++) {
					if(!_F1End [i].activeInHierarchy){
						_F1End [i].SetActive (true);
						return _F1End [i];
					}
				}
				Debug.Log ("PEnd needs more pleb");
				return EmptyGO;
			case 2:
				for (int i = 0; i < poolam; i++) {
					if (!_F2End [i].activeInHierarchy){
						_F2End [i].SetActive (true);
						return _F2End [i];
					}
				}
				Debug.Log ("F2End needs more pleb");
				return EmptyGO;
			}
			break;
		case 3: //Ascending
			switch (lvltile) {
			case 0: //PRise
				for (int i = 0; i < secpoolam; i++) {
					if(!_PRise [i].activeInHierarchy){
						_PRise [i].SetActive (true);
						return _PRise [i];
					}
				}
				Debug.Log ("PRise needs more pleb");
				return EmptyGO;
			case 1:				
				for (int i = 0; i < secpoolam; i++) {
					if (!_F1Mid [i].activeInHierarchy){
						_F1Mid [i].SetActive (true);
						return _F1Mid [i];
					}
				}
				Debug.Log ("F1Mid asc needs more pleb");
				return EmptyGO;
			case 2:
				for (int i = 0; i < secpoolam; i++) {
					if (!_F2Mid [i].activeInHierarchy){
						_F2Mid [i].SetActive (true);
						return _F2Mid [i];
					}
				}
				Debug.Log ("F2Mid asc needs more pleb");
				return EmptyGO;
			}
			break;
		case 4: //Descending
			switch (lvltile) {
			case 0: //PDesc
				for (int i = 0; i < secpoolam; i++) {
					if (!_PDesc [i].activeInHierarchy){
						_PDesc [i].SetActive (true);
						return _PDesc [i];
					}
				}
				Debug.Log ("PDesc needs more pleb");
				return EmptyGO;
			case 1:				
				for (int i = 0; i < secpoolam; i++) {
					if (!_F1Mid [i].activeInHierarchy){
						_F1Mid [i].SetActive (true);
						return _F1Mid [i];
					}
				}
				Debug.Log ("F1Mid desc needs more pleb");
				return EmptyGO;
			case 2:
				for (int i = 0; i < secpoolam; i++) {
					if (!_F2Mid [i].activeInHierarchy){
						_F2Mid [i].SetActive (true);
						return _F2Mid [i];
					}
				}
				Debug.Log ("F2Mid desc needs more pleb");
				return EmptyGO;
			}
			break;
		case 5: //Level Mid
			switch (lvltile) {
			case 0: //PMid
				for (int i = 0; i < secpoolam; i++) {
					if(!_PMid [i].activeInHierarchy){
						_PMid [i].SetActive (true);
						return _PMid [i];
					}
				}
				Debug.Log ("PMid needs more pleb");
				return EmptyGO;
			case 1:				
				for (int i = 0; i < secpoolam; i++) {
					if(!_F1Mid [i].activeInHierarchy){
						_F1Mid [i].SetActive (true);
						return _F1Mid [i];
					}
				}
				Debug.Log ("F1Mid needs more pleb");
				return EmptyGO;
			case 2:
				for (int i = 0; i < secpoolam; i++) {
					if(!_F2Mid [i].activeInHierarchy){
						_F2Mid [i].SetActive (true);
						return _F2Mid [i];
					}
				}
				Debug.Log ("F2Mid needs more pleb");
				return EmptyGO;
			}
			break;
		}
		return PFull[0];
	}	
	public void GenerateTile(int a = 0)
	{
		if (a >= 0 && a < 4) {
			if(TileLvlActive[a]==false)return; //If lvl is off then we skip

			GameObject NewTile;
			TileDataScript TileData;

			//Normal spawn
			if (NFJump [a].x < (transform.position.x + 50)) {
				//Randomise tiletype if false
				if (NFTileType[a] == -1) {
					NFTileType[a] = Random.Range (0, 2);
				}

				//Clamp jump first
				if (NFJump [a].y < MinTileY[a])
					NFJump [a].y = MinTileY[a];
				if (NFJump [a].y > MaxTileY[a])
					NFJump [a].y = MaxTileY[a];

				//Move the y axis
				Vector3 newOffSwap = NFOffset[a];
				newOffSwap.y = newOffSwap.z;
				newOffSwap.z = 0;

				NFJump [a]+= newOffSwap;

				switch (NFTileType [a]) {
				case 0: //Level, Full Block
					NewTile = Instantiate (GimmeTile (NFTileID[a],0), NFJump [a], Quaternion.Euler (270, 180, 0)) as GameObject;
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					NFJump [a] += new Vector3 (Random.Range (5, MaxJump.x), Random.Range (-5, MaxJump.y), 0);
					if (NFJump [a].y < MinTileY[a])
						NFJump [a].y = MinTileY[a];
					if (NFJump [a].y > MaxTileY[a])
						NFJump [a].y = MaxTileY[a];
					NFTileType [a] = -1;
					break;

				case 1: //Level Start
					NewTile = Instantiate (GimmeTile (NFTileID[a],1), NFJump [a], Quaternion.Euler (270, 180, 0)) as GameObject;
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY[a])
						NFJump [a].y = MinTileY[a];
					if (NFJump [a].y > MaxTileY[a])
						NFJump [a].y = MaxTileY[a];

					NFTileType [a] = Random.Range (2, 6);

					if (NFTileType [a] == 3 && NFJump [a].y > MaxTileY[a]) {
						NFTileType [a] = 4;
					}
					if(NFTileType [a] == 4 && NFJump [a].y < MinTileY[a]){
						NFTileType [a] = 3;
					}

					break;

				case 2: //Level End
					NewTile = Instantiate (GimmeTile (NFTileID[a],2), NFJump [a], Quaternion.Euler (270, 180, 0)) as GameObject;
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					NFJump [a] += new Vector3 (Random.Range (5, MaxJump.x), Random.Range (-5, MaxJump.y), 0);
					if (NFJump [a].y < MinTileY[a])
						NFJump [a].y = MinTileY[a];
					if (NFJump [a].y > MaxTileY[a])
						NFJump [a].y = MaxTileY[a];

					NFTileType [a] = -1;
					break;
				case 3: //Ascending
					NewTile = Instantiate (GimmeTile (NFTileID[a],3), NFJump [a], Quaternion.Euler (270, 180, 0)) as GameObject;
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY[a])
						NFJump [a].y = MinTileY[a];
					if (NFJump [a].y > MaxTileY[a])
						NFJump [a].y = MaxTileY[a];
					NFTileType [a] = 2;
					break;

				case 4: //Descending
					NewTile = Instantiate (GimmeTile (NFTileID[a],4), NFJump [a], Quaternion.Euler (270, 180, 0)) as GameObject;
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY[a])
						NFJump [a].y = MinTileY[a];
					if (NFJump [a].y > MaxTileY[a])
						NFJump [a].y = MaxTileY[a];
					NFTileType [a] = 2;
					break;

				case 5: //Level Mid
					NewTile = Instantiate (GimmeTile (NFTileID[a],5), NFJump [a], Quaternion.Euler (270, 180, 0)) as GameObject;
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY[a])
						NFJump [a].y = MinTileY[a];
					if (NFJump [a].y > MaxTileY[a])
						NFJump [a].y = MaxTileY[a];
					NFTileType [a] = 2;
					break;
				}
			}			
		}
	}

	public void GeneratePTile(int a = 0)
	{
		if (a >= 0 && a < 4) {
			if(TileLvlActive[a]==false)return; //If lvl is off then we skip

			GameObject NewTile;
			TileDataScript TileData;

			//Normal spawn
			if (NFJump [a].x < (transform.position.x + 50)) {
				//Randomise tiletype if false
				if (NFTileType [a] == -1) {
					NFTileType [a] = Random.Range (0, 2);
				}

				//Clamp jump first
				if (NFJump [a].y < MinTileY [a])
					NFJump [a].y = MinTileY [a];
				if (NFJump [a].y > MaxTileY [a])
					NFJump [a].y = MaxTileY [a];

				//Move the y axis
				Vector3 newOffSwap = NFOffset [a];
				newOffSwap.y = newOffSwap.z;
				newOffSwap.z = 0;
				NFJump [a] += newOffSwap;

				switch (NFTileType [a]) {
				case 0: //Level, Full Block
					NewTile = GimmePTile (NFTileID [a], 0);
					NewTile.transform.position = NFJump [a];
					if(a == 0) PutObstacle (NewTile.transform.position);
					NewTile.transform.rotation = Quaternion.Euler (270, 180, 0);
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					NFJump [a] += new Vector3 (Random.Range (25, MaxJump.x), Random.Range (-5, MaxJump.y), 0);
					if (NFJump [a].y < MinTileY [a])
						NFJump [a].y = MinTileY [a];
					if (NFJump [a].y > MaxTileY [a])
						NFJump [a].y = MaxTileY [a];
					NFTileType [a] = -1;
					break;

				case 1: //Level Start
					NewTile = GimmePTile (NFTileID [a], 1);
					NewTile.transform.position = NFJump [a];
					if(a == 0) PutObstacle (NewTile.transform.position);
					NewTile.transform.rotation = Quaternion.Euler (270, 180, 0);
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY [a])
						NFJump [a].y = MinTileY [a];
					if (NFJump [a].y > MaxTileY [a])
						NFJump [a].y = MaxTileY [a];

					NFTileType [a] = Random.Range (2, 6);

					if (NFTileType [a] == 3 && NFJump [a].y > MaxTileY [a]) {
						NFTileType [a] = 4;
					}
					if (NFTileType [a] == 4 && NFJump [a].y < MinTileY [a]) {
						NFTileType [a] = 3;
					}

					if (a == 2) {
						NFTileType [a] = 5; //Level Mid for F1Mid
					}

					break;

				case 2: //Level End
					NewTile = GimmePTile (NFTileID [a], 2);
					NewTile.transform.position = NFJump [a];
					NewTile.transform.rotation = Quaternion.Euler (270, 180, 0);
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					NFJump [a] += new Vector3 (Random.Range (30, MaxJump.x), Random.Range (-5, MaxJump.y), 0);
					if (NFJump [a].y < MinTileY [a])
						NFJump [a].y = MinTileY [a];
					if (NFJump [a].y > MaxTileY [a])
						NFJump [a].y = MaxTileY [a];

					NFTileType [a] = -1;
					break;
				case 3: //Ascending
					NewTile = GimmePTile (NFTileID [a], 3);
					NewTile.transform.position = NFJump [a];
					NewTile.transform.rotation = Quaternion.Euler (270, 180, 0);
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY [a])
						NFJump [a].y = MinTileY [a];
					if (NFJump [a].y > MaxTileY [a])
						NFJump [a].y = MaxTileY [a];
					NFTileType [a] = 2;
					break;

				case 4: //Descending
					NewTile = GimmePTile (NFTileID [a], 4);
					NewTile.transform.position = NFJump [a];
					NewTile.transform.rotation = Quaternion.Euler (270, 180, 0);
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY [a])
						NFJump [a].y = MinTileY [a];
					if (NFJump [a].y > MaxTileY [a])
						NFJump [a].y = MaxTileY [a];
					NFTileType [a] = 2;
					break;

				case 5: //Level Mid
					NewTile = GimmePTile (NFTileID [a], 5);
					NewTile.transform.position = NFJump [a];
					PutObstacle (NewTile.transform.position);
					NewTile.transform.rotation = Quaternion.Euler (270, 180, 0);
					TileData = NewTile.GetComponent<TileDataScript> ();
					if(TileData){
						NFOffset [a] = TileData.myoffset;
						NFOffset [a].x *= NewTile.transform.localScale.x*-1f;
					}
					if (NFJump [a].y < MinTileY [a])
						NFJump [a].y = MinTileY [a];
					if (NFJump [a].y > MaxTileY [a])
						NFJump [a].y = MaxTileY [a];
					NFTileType [a] = 2;
					break;
				}
			}			
		}
	}

	public void PickUni(int a){
		if(a<1)a = Random.Range (1, Stat.PCData.UniUnlocked+1);
		int skyIndex = 0;
		switch (a) {
		case 1:
			CurrentPSx = 0;
			skyIndex = 3;
			setmat (0, 0, Random.Range (1, 4));
			setmat (2, Random.Range (0, 4), Random.Range (3, 5));
			break;
		case 2:
			CurrentPSx = 0;
			skyIndex = 4;
			setmat (0, 0, Random.Range (5, 9));
			setmat (2, 1, Random.Range (0, 5));
			break;
		case 3:
			CurrentPSx = 1;
			skyIndex = 2;
			setmat (0, 0, Random.Range (6, 9));
			setmat (2, Random.Range (0, 4), 1);
			break;
		case 4:
			CurrentPSx = 1;
			skyIndex = 1;
			setmat (0, 0, 4);
			setmat (2, Random.Range (2, 5), 2);
			break;
		case 5:
			CurrentPSx = 2;
			skyIndex = 0;
			setmat (0, 0, Random.Range (3, 5));
			setmat (2, 2, Random.Range (0, 4));
			break;
		}
		Unimat.SetTexture("_MainTex",Unitex[a-1]);
		RenderSettings.skybox = Sky [skyIndex];
		SkyImg.sprite = Skys [skyIndex];	
		if (skyIndex == 0) {
			sun.SetActive (false);
		} else {
			sun.SetActive (true);
		}
		rprobe.RenderProbe ();
		PickPanel.SetActive (false);
	}

	public ReflectionProbe rprobe;
	public Image SkyImg;
	public Material Unimat;
	public GameObject sun;
	public RainbowScript rrrr;

	public GameObject PickPanel;

	int scrw2;
	private string CurrAnim;

	public Text debb;

	public AudioSource audi;
	public AudioSource DeathAS;

	public AudioClip MenuMusic;
	public AudioClip GameMusic;

	public GameObject blackener;
	public GameObject adbtn;
	bool switchedspeed = false;
	bool offeredonce = false;

	public Text scoretext;

	bool check1000;
	bool check1500;
	bool check2000;
	bool check2500;
	bool check3000;
	bool check3500;
	bool check4000;

	// Use this for initialization
	void Start ()
	{
		if(MyCam){
			float fov = ((float)Screen.height / Screen.width)*100-1;
			if(fov<55)fov=55;
			if(fov>86)fov=86;
			MyCam.fieldOfView = fov; 
		}

		int skyIndex = Random.Range (0, 5);
		RenderSettings.skybox = Sky [skyIndex];
		if (skyIndex == 0) {
			sun.SetActive (false);
		} else {
			sun.SetActive (true);
		}
		rprobe.RenderProbe ();
	
		check1000 = check1500 = check2000 = check2500 = check3000 = check3500 = check4000 = false;

		Stat.KeyP [0] = false;
		Stat.KeyP [1] = false;

		scrw2 = Mathf.RoundToInt (Screen.width / 2);
		Physics.gravity = new Vector3 (0, -9.81f, 0);
		Stat.cam = gameObject.GetComponent<CameraScript> ();
		Stat.Start ();

		switch (Stat.PCData.UniUnlocked) {
		case 1:
			HB1.interactable = true;
			break;
		case 2:
			HB1.interactable = true;
			HB2.interactable = true;
			HBR.interactable = true;
			break;
		case 3:
			HB1.interactable = true;
			HB2.interactable = true;
			HB3.interactable = true;
			HBR.interactable = true;
			break;
		case 4:
			HB1.interactable = true;
			HB2.interactable = true;
			HB3.interactable = true;
			HB4.interactable = true;
			HBR.interactable = true;
			break;
		case 5:
			HB1.interactable = true;
			HB2.interactable = true;
			HB3.interactable = true;
			HB4.interactable = true;
			HB5.interactable = true;
			HBR.interactable = true;
			break;
		}

		if(Stat.mute==true){
			audi.volume =0;
			soundimg.sprite = soundoff;
		}

		setmat (0, 0, Random.Range (0, 8));
		setmat (1, 0, Random.Range (0, 8));
		setmat (2, Random.Range (0, 4), Random.Range (0, 5));
		setmat (3, Random.Range (0, 4), Random.Range (0, 5));

		for (int i = 0; i < poolam; i++) {
			_PFull [i] = Instantiate (GimmeTile (0, 0), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_PFull [i].name = "PFull" + i.ToString ();
			_PFull [i].SetActive (false);
			_PStart [i] = Instantiate (GimmeTile (0, 1), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_PStart [i].name = "PStart" + i.ToString ();
			_PStart [i].SetActive (false);
			_PEnd [i] = Instantiate (GimmeTile (0, 2), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_PEnd [i].name = "PEnd" + i.ToString ();
			_PEnd [i].SetActive (false);

			_F1Full [i] = Instantiate (GimmeTile (1, 0), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_F1Full [i].name = "F1Full" + i.ToString ();
			_F1Full [i].SetActive (false);
			_F1Start [i] = Instantiate (GimmeTile (1, 1), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_F1Start [i].name = "F1Start" + i.ToString ();
			_F1Start [i].SetActive (false);
			_F1End [i] = Instantiate (GimmeTile (1, 2), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_F1End [i].name = "F1End" + i.ToString ();
			_F1End [i].SetActive (false);

			_F2Full [i] = Instantiate (GimmeTile (2, 0), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_F2Full [i].name = "F2Full" + i.ToString ();
			_F2Full [i].SetActive (false);
			_F2Start [i] = Instantiate (GimmeTile (2, 1), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_F2Start [i].name = "F2Start" + i.ToString ();
			_F2Start [i].SetActive (false);
			_F2End [i] = Instantiate (GimmeTile (2, 2), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
			_F2End [i].name = "F2End" + i.ToString ();
			_F2End [i].SetActive (false);


			if (i < secpoolam) {
				_PRise [i] = Instantiate (GimmeTile (0, 3), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
				_PRise [i].name = "PRise" + i.ToString ();
				_PRise [i].SetActive (false);
				_PDesc [i] = Instantiate (GimmeTile (0, 4), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
				_PDesc [i].name = "PDesc" + i.ToString ();
				_PDesc [i].SetActive (false);
				_PMid [i] = Instantiate (GimmeTile (0, 5), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
				_PMid [i].name = "PMid" + i.ToString ();
				_PMid [i].SetActive (false);

				_F1Mid [i] = Instantiate (GimmeTile (1, 5), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
				_F1Mid [i].name = "F1Mid" + i.ToString ();
				_F1Mid [i].SetActive (false);

				_F2Mid [i] = Instantiate (GimmeTile (2, 5), Vector3.zero, Quaternion.Euler (270, 180, 0)) as GameObject;
				_F2Mid [i].name = "F2Mid" + i.ToString ();
				_F2Mid [i].SetActive (false);
			}
		}
		GeneratePTile (0);
		GeneratePTile (1);
		GeneratePTile (2);
		GeneratePTile (3);
		GeneratePTile (0);
		GeneratePTile (1);
		GeneratePTile (2);
		GeneratePTile (3);
		GeneratePTile (0);
		GeneratePTile (1);
		GeneratePTile (2);
		GeneratePTile (3);
		if(Stat.adsstarted==false){
			Stat.adsstarted = true;
		}else{
			//Ad time
			if(Time.realtimeSinceStartup>30){
				if(Random.Range(0,5)==3){
					ShowInterAd();
				}
			}
		}
		RenderSettings.ambientIntensity = Stat.Ambient;

		asour = gameObject.GetComponent<AudioSource> ();

		JumpFirst = true;
		DashFirst = true;
		DashTimer = 0;
	}


	public void exitgame()
	{
		Stat.FileUpdate ();
		#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
		#else
		Application.Quit();
		#endif
	}

	public void watchad()
	{	
		ShowRewardedAd ();
	}

	public void ShowInterAd(){
		if(Advertisement.IsReady(IadString))
			Advertisement.Show(IadString);
	}

	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady (adString)) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show (adString,options);
		}
	}

	private void HandleShowResult(ShowResult result){
		switch(result){
		case ShowResult.Finished:
			Stat.Scene = 3;
			blackener.SetActive (false);
			Hors.gameObject.transform.localEulerAngles = new Vector3 (0, 90, 0);
			SetCurrAnim ("AlJump03",0);
			HorseA.enabled = false;
			Hors.useGravity = false;
			contbtn.SetActive (true);
			Vector3 pos = Hors.gameObject.transform.position;
			pos.y = 5;
			Hors.gameObject.transform.position = pos;
			Stat.DieNow = false;
			Stat.invultime = 2;
			break;
		case ShowResult.Skipped:
			SceneManager.LoadScene (1);
			break;
		case ShowResult.Failed:
			SceneManager.LoadScene (1);
			break;
		}
	}

	public void runagain()
	{	
		Stat.FileUpdate ();
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public string GetCurrAnim(){
		return CurrAnim;
	}

	public void SetCurrAnim(string ToWhat, float fadeTime = 0.1f){
		if (CurrAnim == ToWhat) {
			debb.text = CurrAnim + " n";
			HorseA.Play (CurrAnim, -1, 0);
		} else {
			debb.text = ToWhat;
			CurrAnim = ToWhat;
			HorseA.CrossFade (ToWhat, fadeTime);
		}
	}

	public bool checkground(){
		Vector3 behind = Hors.gameObject.transform.position;
		Vector3 ahead = behind;
		behind.x -= 2.25f;
		ahead.x += 1.75f;
		Stat.grounded = Physics.Raycast (behind, -Vector3.up, 0.75f)||Physics.Raycast(ahead, -Vector3.up, 0.75f);
		if (Stat.grounded) {
			debb.color = new Color (0.5f, 0.5f, 1);
		} else {
			debb.color = new Color (1, 0.5f, 0.5f);
		}
		return Stat.grounded;
	}

	int tick = 0;
	public int GetTick(){
		return tick;
	}

	public float JumpTime = 0;
	public float DashTime = 0;
	public Rigidbody Hors;

	public Button HB1;
	public Button HB2;
	public Button HB3;
	public Button HB4;
	public Button HB5;
	public Button HBR;

	public GameObject contbtn;

	public void kjump(bool on = false){
		if (on && Stat.grounded && GetCurrAnim () != "AlJump01" && !Stat.KeyP [1]) {
			Stat.KeyP [0] = true;
		} else {
			Stat.KeyP [0] = false;
		}
	}
	public void kdash(bool on = false){
		Stat.KeyP [1] = on;
		if (!on) {
			Hors.useGravity = true;
			PSx [CurrentPSx + 3].Stop ();
		} else {
			Stat.KeyP [0] = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		Stat.Update ();
		switch (Stat.Scene) {
		case 0:
			break;
		case 1: //Main Gameplay
			if(Hors.useGravity==Hors.isKinematic){
				Hors.isKinematic = !Hors.useGravity;
			}
			tick++;
			if (tick >= 5) {
				tick = 0;
			}

			if (tick == 1) {
				checkground ();
			}

			transform.position = new Vector3 (transform.position.x + (Time.deltaTime * myspeed), transform.position.y, transform.position.z);

			int score = (int)transform.position.x-10;
			scoretext.text = score.ToString();
			Stat.Score = score;

			if(Input.GetKeyDown(KeyCode.UpArrow) && Stat.grounded && GetCurrAnim() != "AlJump01") Stat.KeyP[0] = true; 
			if (Input.GetKeyUp (KeyCode.UpArrow)) Stat.KeyP [0] = false;
			if (Input.GetKeyDown (KeyCode.RightArrow)) Stat.KeyP [1] = true; 
			if (Input.GetKeyUp (KeyCode.RightArrow)) {
				Stat.KeyP [1] = false;
				Hors.useGravity = true;
				PSx [CurrentPSx + 3].Stop ();
			}
				
			if (tick == 2) {
				if (Stat.grounded&&GetCurrAnim()!="AlRun05"&&!PSx [CurrentPSx].isPlaying) {
					PSx [CurrentPSx].Clear ();
					PSx [CurrentPSx].Play ();
				}
			}
			if (tick == 1) {
				if (!Stat.grounded || GetCurrAnim () == "AlRun05") {
					if (PSx [CurrentPSx].isPlaying) {
						PSx [CurrentPSx].Stop ();
					}
				}
			}
			//air times
			if (tick == 2) {
				if (Stat.grounded && GetCurrAnim () == "AlJump03") {
					SetCurrAnim ("AlRun0" + CurrentSpeed.ToString (), 0.2f);
				}
			}
			if (tick == 4) {
				if (!Stat.grounded && GetCurrAnim () == "AlJump02") {
					SetCurrAnim ("AlJump03", 0.2f);
				}
			}
			if (tick == 3) {
				if (!Stat.grounded) {
					if (GetCurrAnim () == "AlRun03" || GetCurrAnim () == "AlRun04") {
						SetCurrAnim ("AlJump03", 0.19f);
					}
				}
			}

			if (switchedspeed==false) {
				if (transform.position.x > 375) {
					switchedspeed = true;
					CurrentSpeed = 4;
					HorseA.SetInteger ("runspeed", 4);
					myspeed = 30.0f;
					Physics.gravity = new Vector3 (0, -11, 0);
					if (GetCurrAnim () == "AlRun03") {
						SetCurrAnim ("AlRun04", 0.2f);
					}
				}
			}
			if (myspeed == 30) {
				if (transform.position.x > 500) {
					myspeed = 35.0f;
					Physics.gravity = new Vector3 (0, -11, 0);
					Stat.ScoreOffset = 0;
					rrrr.gameObject.SetActive (true);
				}
			}
			if (myspeed == 35) {
				if (transform.position.x > 600) {
					myspeed = 40.0f;
					Physics.gravity = new Vector3 (0, -12, 0);
				}
			}
			if (myspeed == 40) {
				if (transform.position.x > 700) {
					myspeed = 45.0f;
					Physics.gravity = new Vector3 (0, -13, 0);
				}
			}
			if (myspeed == 45) {
				if (transform.position.x > 800) {
					myspeed = 50.0f;
					Physics.gravity = new Vector3 (0, -14, 0);
				}
			}
			if (check1000 == false) {
				if (transform.position.x > 1000) {
					myspeed = 55.0f;
					Physics.gravity = new Vector3 (0, -15, 0);
					check1000 = true;
					Stat.ScoreOffset = 1;
					rrrr.gameObject.SetActive (true);
				}
			}
			if (check1500 == false) {
				if (transform.position.x > 1500) {
					myspeed = 60.0f;
					Physics.gravity = new Vector3 (0, -16, 0);
					check1500 = true;
					Stat.ScoreOffset = 2;
					rrrr.gameObject.SetActive (true);
				}
			}
			if (check2000 == false) {
				if (transform.position.x > 2000) {
					myspeed = 65.0f;
					Physics.gravity = new Vector3 (0, -16, 0);
					check2000 = true;
					Stat.ScoreOffset = 3;
					rrrr.gameObject.SetActive (true);
				}
			}
			if (check2500 == false) {
				if (transform.position.x > 2500) {
					myspeed = 70.0f;
					Physics.gravity = new Vector3 (0, -17, 0);
					check2500 = true;
					Stat.ScoreOffset = 4;
					rrrr.gameObject.SetActive (true);
				}
			}
			if (check3000 == false) {
				if (transform.position.x > 3000) {
					myspeed = 75.0f;
					Physics.gravity = new Vector3 (0, -18, 0);
					check3000 = true;
					Stat.ScoreOffset = 5;
					rrrr.gameObject.SetActive (true);
					if(Stat.PCData.UniUnlocked<5){
						Stat.PCData.UniUnlocked++;
						Stat.FileUpdate ();
					}
				}
			}
			if (check3500 == false) {
				if (transform.position.x > 3500) {
					myspeed = 80.0f;
					Physics.gravity = new Vector3 (0, -19, 0);
					check3500 = true;
					Stat.ScoreOffset = 6;
					rrrr.gameObject.SetActive (true);
				}
			}
			if (check4000 == false) {
				if (transform.position.x > 4000) {
					myspeed = 85.0f;
					Physics.gravity = new Vector3 (0, -20, 0);
					check4000 = true;
					Stat.ScoreOffset = 7;
					rrrr.gameObject.SetActive (true);
				}
			}
			if (Stat.invultime>0) {
				Stat.invultime -= Time.deltaTime;
			}
			ProcessInput ();
			break;
		case 2:
			//Dead
			break;
		case 3:
			//Ad saved
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetMouseButtonUp(1))
			{
				Stat.Scene = 1;
				contbtn.SetActive (false);
				HorseA.enabled = true;
				Hors.useGravity = true;
				audi.UnPause ();
			}
			break;
		}
		GeneratePTile (gentcunt);
		gentcunt++;
		if(gentcunt>1)gentcunt = 0;

		Stat.PCPos = gameObject.transform.position;

		if (Stat.DieNow && Stat.Scene == 1) {
			if (!Stat.mute) {
				DeathAS.Play ();
			}
			if(Stat.Score>Stat.HighScore){
				hiscoretext.SetActive(true);
				Stat.HighScore = Stat.Score;
			}else{
				hiscoretext.SetActive(false);
			}
			audi.Pause ();
			Stat.Scene = 2;

			blackener.SetActive (true);
			if(Advertisement.IsReady(adString)&&!offeredonce){
				adbtn.SetActive (true);
				offeredonce = true;
			}else{
				adbtn.SetActive (false);
			}

		}
		if (Input.GetKey(KeyCode.Escape)){
			if (Stat.Scene != 1) {
				{
					Stat.FileUpdate ();
					#if UNITY_EDITOR
					UnityEditor.EditorApplication.isPlaying = false;
					#else
					Application.Quit();
					#endif
				}
			}
		}
		
	}

	public void ProcessInput ()
	{
		Vector3 pos = Hors.gameObject.transform.position;
		if (!Stat.KeyP [1]) {
			if (Stat.KeyP [0] && WaitForBtn == -1) {
				if (JumpFirst) {
					Stat.grounded = false;
					Hors.useGravity = false;
					JumpFirst = false;
					JumpTime = Time.time;
					SetCurrAnim ("AlJump01", 0.1f);
				}
				pos.y += Time.deltaTime * 3;
				Hors.gameObject.transform.position = pos;

				if (JumpTime + Stat.MaxJumpTime < Time.time) {
					Stat.KeyP [0] = false;
					WaitForBtn = Time.time;
				}
			}  else {
				if (!JumpFirst) {
					JumpFirst = true;
					WaitForBtn = Time.time;
					Hors.useGravity = true;
				} else {
					if (WaitForBtn != -1) {
						if (!Stat.KeyP [1]) {
							SetCurrAnim ("AlJump03", 0.1f);
						}
						WaitForBtn = -1;
					}
				}
			}
		}

		if (Stat.KeyP [1]) {
			if (DashFirst) {
				Hors.useGravity = false;
				DashFirst = false;
				DashTime = Time.time;
				SetCurrAnim ("AlRun05", 0.1f);
				PSx [CurrentPSx + 3].Clear ();
				PSx [CurrentPSx + 3].Play ();
			}

			if(DashTime+Stat.MaxDashTime < Time.time){
				Stat.KeyP [1] = false;
				Hors.useGravity = true;
				PSx [CurrentPSx + 3].Stop ();
				DashFirst = true;
				WaitForBtn = Time.time;
			}
		} else {
			if (!DashFirst) {
				DashFirst = true;
				WaitForBtn = Time.time;
			} else {
				if (WaitForBtn != -1 && WaitForBtn + Stat.MinBtnWaitTime < Time.time) {
					SetCurrAnim ("AlRun0" + CurrentSpeed.ToString (), 0.1f);
					WaitForBtn = -1;
					Hors.useGravity = true;
				}
			}
		}

	}

	void OnApplicationPause(bool pauseStatus) {
		if(asour)
			asour.Stop ();
	}
}

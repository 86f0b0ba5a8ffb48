/*
 * Drives the game's main scene from one MonoBehaviour. Start loads the save through the DataSys
 * component on the same object and falls back to a backup file when the loaded record looks empty.
 * It then rebuilds the home background with the dragon and the creatures that built up while the
 * game was closed, picks home music from the story flag, and resumes whichever mode the save
 * recorded. Many fields are static, so other code reaches the shared save data, result labels and
 * spawned objects through the class rather than an instance. AchievementCheck turns save counters
 * into bits of data.turnPoint, AchievementWindowOpen reads those bits to choose icon sprites, and
 * each numbered AchievementN method opens the detail window for its own number.
 */
using UnityEngine;

[System.Serializable]
public partial class GameMain : MonoBehaviour
{
	public static Typewriter msgType;
	public Typewriter homeTypeIvent;
	public Typewriter msgTypeIvent;
	public UILabel lblGold;
	public UILabel lblTurn;
	public UILabel lblLV;
	public UILabel lblHP;
	public UILabel lblMP;
	public UILabel lblAT;
	public UILabel lblDF;
	public UILabel lblSPEED;
	public UILabel lblLove;
	public UILabel lblLoveName;
	public UILabel lblZokusei;
	public UILabel Lbl_Waza1;
	public UILabel Lbl_WazaDoc1;
	public UILabel Lbl_Waza2;
	public UILabel Lbl_WazaDoc2;
	public UILabel Lbl_Syuzoku;
	public UILabel Lbl_Mon_Lv;
	public UILabel[] Lbl_Save = new UILabel[3];
	public UILabel lblMoguraCnt;
	public UILabel lblMoguraDoc;
	public UILabel lblGetGPS;	
	public UILabel Lbl_SystemMsg;	
	public UILabel Lbl_BattleMsg;
	public UILabel Lbl_BattleSta;
	public UILabel Lbl_MapTitle;
	public UILabel Lbl_MapDoc;
	/// <summary>
	/// Static result labels that Start points at the home labels; being static, one set is shared
	/// by every instance and by all code that writes results through them.
	/// </summary>
	public static UILabel Lbl_Res1;
	public static UILabel Lbl_Res2;
	public static UILabel Lbl_Res3;
	public UILabel Lbl_HomeRes1;
	public UILabel Lbl_HomeRes2;
	public UILabel Lbl_HomeRes3;
	public UILabel Lbl_IventRes1;
	public UILabel Lbl_IventRes2;
	public UILabel Lbl_IventRes3;
	public UILabel Lbl_OperetionMain;
	public UILabel Lbl_OperetionSub;
	public UIPanel panelMain;

	public UILabel[] lblMoguraResultKazu = new UILabel[7];

	public UILabel[] Lbl_MagicName = new UILabel[3];
	public UILabel[] Lbl_MagicDoc = new UILabel[3];
	public UILabel[] Lbl_MagicMp = new UILabel[3];
	public UILabel[] Lbl_zokuseiSlide = new UILabel[5];

	public GameObject objAppEndWindow;
	public GameObject Lbl_ItemGet;
	public GameObject btnShopOK;
	public GameObject btnAllShopOK;

	public GameObject btnMoguraStart;
	public GameObject btnMoguraStart2;
	public GameObject btnMoguraBack;
	public GameObject btnTripBack;
	public GameObject[] btnCom = new GameObject[4];
	public GameObject[] btnMagicCom = new GameObject[4];
	public GameObject[] zokuseiSlide = new GameObject[5];
	public GameObject[] objMap = new GameObject[13];
	public GameObject btlZokuseiIcon;
	public GameObject btlSlide;

	public GameObject objMagicWindow;
	public GameObject objMapWindow;

	public GameObject[] objMainButton = new GameObject[4];

	public GameObject objItemUse;
	public UILabel LblItemUse;

	public GameObject objMogUse;
	public UILabel LblMogUse;

	public GameObject objBtlResult;
	public UISprite icoBtlResult;

	public GameObject objMainInfo;
	public UILabel LblMainInfo;

	public GameObject objDamMoji;
	public GameObject PlayerDamageText;
	public GameObject objwazaName;
	public GameObject objBattleCardBG;

	public GameObject objIventBackBtn;
	public GameObject objIventInfoBtn;
	public GameObject objIventTweetBtn;

	public GameObject objTutorial1;
	public GameObject objTutorial2;
	public GameObject objItemUseWindow;
	public GameObject objItemBuyWindow;

	public GameObject objDataLoadWindow;
	public GameObject objDataLoadmissWindow;
	public GameObject objDataSelectWindow;
	public GameObject objDataSelectWindow2;

	public GameObject objmapIventBarn;

	public Animation anmMap;
	public GameObject objBG;
	public GameObject objRootCamera;
	public GameObject objMsgWindow;
	public static GameObject objResWindow;
	public GameObject objBtlCardProtect;
	public GameObject objBattleCard;
	public GameObject objItemList;
	public GameObject objBaseList;
	public GameObject objHomeResWindow;
	public GameObject objHomeMsgWindow;
	public GameObject objIventResWindow;
	public GameObject objIventMsgWindow;
	public GameObject objOperetionWindow;
	public GameObject objItemCameraBG;
	public GameObject objMoguraCamera;
	public GameObject objMoguraResultWindow;
	public GameObject objShopResultWindow;
	public GameObject objTripCamera;
	public GameObject objHelpWindow;
	public GameObject btnHelpBack;
	public GameObject btnReNamePlayer;
	public GameObject btnReNameDragon;
	public UIInput lblReNamePlayer;
	public UIInput lblReNameDragon;
	public GameObject objProductWindow1;
	public GameObject objProductWindow2;
	public GameObject objReStartWindow;
	public GameObject objBattleEndWindow;
	public GameObject objAchievementWindow;
	public GameObject objAchievementSubWindow;
	public UILabel LblAchievementTitle;
	public UILabel LblAchievementDoc;
	public UISprite[] iconAchievement = new UISprite[32];
	public UISprite iconAchievementMain;
	public GameObject objTweetWindow;
	public GameObject objBattleCamera;
	public Transform posMainObj;
	public Transform posHomePanel;
	public GameObject objMapCamera;
	public GameObject objMapCamera2;
	public GameObject objShopCamera;
	public GameObject objIventCamera;
	public GameObject objEffectCamera;

	//イベント類の変数
	public GameObject objMaskInOut;
	public GameObject objFadeIn;
	public GameObject objWhiteIn;
	public GameObject objNoize;

	public AudioSource envSound;
	public Transform objMyEffectPosition;
	public GameObject objBattleSpeed;

	public UITexture objCharCGHome;
	public UITexture objCharCGIvent;

	public static AudioClip music;
	public static AudioClip SoundEffect;
	public static GameObject eventBG;
	public static GameObject insHomeMsgWindow;
	public static GameObject insDragon;
	public static GameObject insSubDragon;
	public static Animation anmDragon;
	public static GameObject insBG;
	/// <summary>
	/// holeObj and HoleOccupied both hold nine entries, so any index used on them must stay within
	/// 0 to 8.
	/// </summary>
	public static GameObject[] listObj = new GameObject[20];
	public static GameObject[] holeObj = new GameObject[9];
	public static bool[] HoleOccupied = new bool[9];

	public static Transform FrameBackground;
	private Vector3 rotateVector = new Vector3();
	public static string tweetText;

	/// <summary>
	/// Assigned in Start from the DataSys component on this object; as a static it holds null until
	/// that assignment, and every static member here that reads it depends on it.
	/// </summary>
	public static DataSys data;
	public static int systemTextFlg;

	public static float gameTime;
	public static string nowEnvSE;
	public static string nowMusic;
	public static string oldMusic;
	public static string homeMusic;

	public static float cntTime;
	public static bool rockFlg;

	/// <summary>
	/// Start assigns setText the same array as orignalText, so changing an element through either
	/// name changes it for both.
	/// </summary>
	public static string[] orignalText;
	public static string[] setText;

	public Material[] faceIcon;

	public virtual void Start()
	{
		int i = default(int);
		GameObject unk = null;

		// The four main buttons start with their colliders off, so they receive no taps while the
		// rest of Start sets the scene up.
		objMainButton[0].collider.enabled = false;
		objMainButton[1].collider.enabled = false;
		objMainButton[2].collider.enabled = false;
		objMainButton[3].collider.enabled = false;

		//ローカルに保存されているのを読み込む
		data = GetComponent(typeof(DataSys)) as DataSys;
		// DataLoad must run before the check below, which reads hpMax and storyFlg from what it
		// loaded.
		data.DataLoad();

		// A record with both hpMax and storyFlg at zero is treated as damaged, and the backup file
		// under persistentDataPath is read instead. When OtherLoadFile returns true, DataSet is
		// called; otherwise the backup is read again and the zero test repeated, calling DataSet
		// if it still fails and otherwise writing the data back with DataSave and flushing it with
		// PlayerPrefs.Save.
		if(data.hpMax == 0 && data.storyFlg == 0){
			print("数据破损了");
			if(data.OtherLoadFile(Application.persistentDataPath + "/DragonDataBk") == true){
				data.DataSet();
			}else{
				data.OtherLoadFile(Application.persistentDataPath + "/DragonDataBk");
				if(data.hpMax == 0 && data.storyFlg == 0){
					data.DataSet();
				}else{
					data.DataSave();
					PlayerPrefs.Save();
				}
	
			}
		}

		objRootCamera.SetActive(true);

		data.oldstoryFlg = -1;

		iventWait = false;
		mainSceneflg = false;

		//お宝アイテムの表示
		objItemCameraBG.SetActive(true);
		// FindGameObjectsWithTag returns only active objects, so the camera background is switched
		// on just long enough to collect the tagged item entries and switched off again; the shop
		// list below is gathered the same way.
		list = GameObject.FindGameObjectsWithTag("ItemList");
		objItemCameraBG.SetActive(false);

		//商品情報表示
		objShopCamera.SetActive(true);
		shopList = GameObject.FindGameObjectsWithTag("ShopList");
		objShopCamera.SetActive(false);

		// MainMsg is split on semicolons, so each chunk between them becomes one element, and
		// empty chunks are kept as empty strings.
		TextAsset txt = (TextAsset)Instantiate(Resources.Load("Document/MainMsg", typeof(TextAsset)));
		orignalText = txt.text.Split(';');
		setText = orignalText;

		// DragonChange must run before the background is built, because insDragon is reparented
		// under it right after and must already be set.
		DragonChange();
	
		//背景オブジェクト作る
		insBG = (GameObject)Instantiate(objBG);
		FrameBackground = (Transform)insBG.GetComponent(typeof(Transform));
		((Transform)insDragon.GetComponent(typeof(Transform))).parent = FrameBackground;
		anmDragon = (Animation)insDragon.GetComponent(typeof(Animation));

		FrameBackground.parent = posMainObj;
		// Only the second parent assignment lasts, so the background ends up under posHomePanel.
		FrameBackground.parent = posHomePanel;
		
			
		// A time saved under another date format can't be read here; it counts as now, as an
		// empty one does.
		System.DateTime savedTime;
		if(string.IsNullOrEmpty(data.unkTime) || !System.DateTime.TryParse(data.unkTime, out savedTime)){
			data.unkTime = System.DateTime.Now.ToString();
		}
		if(!System.DateTime.TryParse(data.tripTime, out savedTime)){
			data.tripTime = System.DateTime.Now.ToString();
		}

			

	
		System.DateTime time = System.DateTime.Now;
		// Seconds away since unkTime. For example, 3600 s away with unkMakeTime 300 adds 12 to
		// unkCnt. Parse uses the current culture, which is why unkTime was checked above.
		int secondsAway = Mathf.FloorToInt((float)((time) - System.DateTime.Parse(data.unkTime)).TotalSeconds);
		// A clock set back, or no time passed, gives zero or less; raising it to 1 keeps a
		// negative gap from subtracting from unkCnt.
		if(secondsAway <=0){
			secondsAway = 1;
		}

		// Integer division, so unkMakeTime must be nonzero and leftover seconds are dropped: 599 s
		// at 300 adds only 1.
		data.unkCnt = data.unkCnt + ( secondsAway/data.unkMakeTime ) ;

		// After this cap unkCnt is at most 20, however long the game stayed closed.
		if(data.unkCnt > 20){
			data.unkCnt = 20;
		}

		// Gold ones already counted in unkGoldCnt are respawned first, each at a random point with
		// x and z in -1.2 to 1.2; the position passed to Instantiate is replaced right after
		// parenting.
		i = data.unkGoldCnt;
		for( ; i>0 ; i--){
			unk=(GameObject)Instantiate(data.objGoldUnk, new Vector3(0,0,0.5f),Quaternion.identity);
			((Transform)unk.GetComponent(typeof(Transform))).parent = FrameBackground;
			unk.transform.position = new Vector3(Random.Range(-1.2f,1.2f),0,Random.Range(-1.2f,1.2f));
		}

		// The rest of unkCnt becomes new spawns, and when unkGoldCnt already reaches unkCnt this
		// loop does not run.
		i = data.unkCnt - data.unkGoldCnt;
		for( ; i>0 ; i--){
			// Random.Range with ints excludes the upper bound, so 0 to 249 gives a 1 in 250
			// chance; each hit raises unkGoldCnt, which AchievementCheck later reads.
			if(Random.Range(0,250) == 50){//UNKゴールド生成する?
				data.unkGoldCnt ++;//UNKゴールドの生成数を1増やす
				unk=(GameObject)Instantiate(data.objGoldUnk, new Vector3(0,0,0.5f),Quaternion.identity);
				
			}else{
				unk=(GameObject)Instantiate(data.objUnk, new Vector3(0,0,0.5f),Quaternion.identity);
			}

				((Transform)unk.GetComponent(typeof(Transform))).parent = FrameBackground;
				unk.transform.position = new Vector3(Random.Range(-1.2f,1.2f),0,Random.Range(-1.2f,1.2f));				
			
		}

		objIventCamera.SetActive(false);
		objMainInfo.SetActive(false);
		objBattleCamera.SetActive(false);
		
		// These windows are shrunk to 0.001 scale rather than deactivated, so they stay active but
		// show as a dot.
		objHomeResWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		objHomeMsgWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		objIventMsgWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		objIventResWindow.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);

		// At launch, results are routed to the home labels.
		Lbl_Res1 = Lbl_HomeRes1;
		Lbl_Res2 = Lbl_HomeRes2;
		Lbl_Res3 = Lbl_HomeRes3;

		//サウンドを切ってる場合はサウンドを消す
		if(data.volumeFlg == 0){
			// With sound off in the save, btnSoundEffects is called and AudioListener.volume is
			// set to 0, which silences all audio heard through the listener.
			btnSoundEffects();
			AudioListener.volume = 0;
		}

		rockFlg = false;

		//再生する音楽を設定
		if(data.storyFlg >=240 && data.storyFlg <= 260 || data.storyFlg == 580){//噴火イベントと調査団ロボ戦
			// The condition above groups as 240 to 260, or exactly 580, because && binds tighter
			// than ||; storyFlg 250 and 580 both pick this track, while 270 does not.
			homeMusic = "fuan";
		}else if(data.storyFlg == 490 || data.storyFlg == 500){//宇宙出撃前と帰還
			homeMusic = "tamsp13";
		}else if(data.storyFlg>= 330 && data.storyFlg <= 340){//相手が財産もってるの考えて
			homeMusic = "n51_Short";
		}else{//あとはノーマル
			homeMusic = "home01";
		}

		//ここからゲーム再開時の設定
		var resumeMode = data.setMode ; 
		// setMode from the save decides where play resumes: 1 to 5 each start their own coroutine,
		// and any other value, 0 included, runs MaskInOut and StartMain.
		if(resumeMode == 1){
			StartCoroutine(btnAction_Click());
		}else if(resumeMode == 2){
			StartCoroutine(btnMogura_Click());
		}else if(resumeMode == 3){
			StartCoroutine(btnShop_Click());
		}else if(resumeMode == 4){
			StartCoroutine(btnBattle_click());
		}else if(resumeMode == 5){
			StartCoroutine(BiginMap());
		}else{
			MaskInOut();
			StartCoroutine(StartMain());
		}

		// OnApplicationPause is called directly with true, and FadeOut(2) starts only after the
		// resume coroutine has been launched.
		OnApplicationPause(true);
		StartCoroutine(FadeOut(2));
	}

	public int mainMsgCnt;
	public bool mainIventWait;

	public static int subMsgCnt;

	public static bool subIventWait;
	public int messageCount;
	public bool iventWait;

	public static bool mainSceneflg;

	public static bool unkoStopflg;

	public bool storyStopflg;

	public static bool selectStopflg;

	public static bool fadeStopflg;
	public bool fadeMusicflg;


	public GameObject efObj;

	public static float fadeTim;
	public static float fadeTim2;
	public GameObject[] list;
	public GameObject[] shopList;
	public bool msgFlg;

	public float wazaLow;
	public float wazaLowSP;
	public float wazaMid;
	public float wazaMidSP;
	public float wazaHigh;
	public float wazaHighSP;

	public GameObject[] gradeUp;

	/// <summary>
	/// Sets one bit of data.turnPoint for each threshold reached, from 0x2 up to 0x8000000. Bits
	/// are only ORed in and never cleared here, so an achievement stays earned even if the counter
	/// later falls: Gold 6000 sets 0x800 and 0x1000, and both stay set after spending down to 100.
	/// killCnt needs at least ten entries for index 9.
	/// </summary>
	public virtual void AchievementCheck()
	{
		int sealCount = default(int);
		int crystalCount = default(int);
		sealCount = CheakItem(30);
		crystalCount = CheakItem(6);
	
	//アンコウ捧げる
		if(data.unkGoldCnt >= 2){data.turnPoint |= 0x2;}//2匹
		if(data.unkGoldCnt >= 5){data.turnPoint |= 0x4;}//5匹
		if(data.unkGoldCnt >= 10){data.turnPoint |= 0x8;}//10匹
		if(data.unkGoldCnt >= 15){data.turnPoint |= 0x10;}//15匹
		if(data.unkGoldCnt >= 20){data.turnPoint |= 0x20;}//20匹
	//ドラゴンタッチ
		if(data.tapCnt >= 100){data.turnPoint |= 0x40;}//100
		if(data.tapCnt >= 1000){data.turnPoint |= 0x80;}//1000
		if(data.tapCnt >= 15000){data.turnPoint |= 0x100;}//15000
		if(data.tapCnt >= 100000){data.turnPoint |= 0x200;}//100000
		if(data.tapCnt >= 999999){data.turnPoint |= 0x400;}//999999
	//資産
		if(data.Gold >= 1200){data.turnPoint |= 0x800;}//1200
		if(data.Gold >= 5000){data.turnPoint |= 0x1000;}//5000
		if(data.Gold >= 10000){data.turnPoint |= 0x2000;}//10000
		if(data.Gold >= 50000){data.turnPoint |= 0x4000;}//50000
		if(data.Gold >= 99999){data.turnPoint |= 0x8000;}//99999
	//GPS
		if(CheakItem(25) >= 999){data.turnPoint |= 0x10000;}//GPS999
		if(sealCount >= 1){data.turnPoint |= 0x20000;}
		if(sealCount >= 10){data.turnPoint |= 0x40000;}
		if(crystalCount >= 10){data.turnPoint |= 0x80000;}//ゆらぎ10
		if(crystalCount >= 50){data.turnPoint |= 0x100000;}//ゆらぎ50
		if(CheakItem(23) >= 100){data.turnPoint |= 0x200000;}//GPS花×100
		if(CheakItem(24) >= 999){data.turnPoint |= 0x400000;}//GPS鉱石999
		// Set only when each of items 17 to 21 has a nonzero count.
		if(CheakItem(17) != 0 && CheakItem(18) != 0 && CheakItem(19) != 0 && CheakItem(20) != 0 && CheakItem(21) != 0){data.turnPoint |= 0x800000;}//魔王のガチャ全部手に入れる
		if(data.killCnt[1] >= 1000){data.turnPoint |= 0x1000000;}//木コロを1000コ倒す
		if(data.killCnt[2] >= 1000){data.turnPoint |= 0x2000000;}//岩コロを1000コ倒す
		if(data.killCnt[4] >= 500){data.turnPoint |= 0x4000000;}//サボンを500コ倒す
		if(data.killCnt[9] >= 1000){data.turnPoint |= 0x8000000;}
	}



	/// <summary>
	/// Plays the OK sound and disables the TapUnko component on this object. It then refreshes
	/// turnPoint through AchievementCheck before reading it, so the icons match the current
	/// counters.
	/// </summary>
	public virtual void AchievementWindowOpen()
	{
		//効果音操作
		SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
		StartCoroutine(PlayAudioClip(SoundEffect, null, transform.position, 1, false, true));

		((TapUnko)gameObject.GetComponent(typeof(TapUnko))).enabled = false;
		objAchievementWindow.SetActive(true);
		AchievementCheck();
	
		var i = 0; 
		while(i <= 27){
			// Index i tests bit i + 1 and names sprite AcvIcon followed by i + 2: i = 0 checks 0x2
			// and shows AcvIcon2, and i = 4 checks 0x20 and shows AcvIcon6. Mathf.Pow returns a
			// float that is exact for these powers of two before the int cast. When a bit is
			// unset, the icon's sprite is left unchanged, and only icons 0 to 27 are touched.
			if((data.turnPoint & (int)Mathf.Pow(2,(i + 1))) != 0){
				iconAchievement[i].spriteName = "AcvIcon" + (i + 2);
			}
			i += 1;
		}
	}

	/// <summary>
	/// Achievement2 through Achievement31 each pass their own number to AchievementSubWindowOpen,
	/// with one parameterless method for each number.
	/// </summary>
	public virtual void Achievement2()
	{
		AchievementSubWindowOpen(2);
	}

	public virtual void Achievement3()
	{
		AchievementSubWindowOpen(3);
	}

	public virtual void Achievement4()
	{
		AchievementSubWindowOpen(4);
	}

	public virtual void Achievement5()
	{
		AchievementSubWindowOpen(5);
	}

	public virtual void Achievement6()
	{
		AchievementSubWindowOpen(6);
	}

	public virtual void Achievement7()
	{
		AchievementSubWindowOpen(7);
	}

	public virtual void Achievement8()
	{
		AchievementSubWindowOpen(8);
	}

	public virtual void Achievement9()
	{
		AchievementSubWindowOpen(9);
	}

	public virtual void Achievement10()
	{
		AchievementSubWindowOpen(10);
	}

	public virtual void Achievement11()
	{
		AchievementSubWindowOpen(11);
	}

	public virtual void Achievement12()
	{
		AchievementSubWindowOpen(12);
	}

	public virtual void Achievement13()
	{
		AchievementSubWindowOpen(13);
	}

	public virtual void Achievement14()
	{
		AchievementSubWindowOpen(14);
	}

	public virtual void Achievement15()
	{
		AchievementSubWindowOpen(15);
	}

	public virtual void Achievement16()
	{
		AchievementSubWindowOpen(16);
	}

	public virtual void Achievement17()
	{
		AchievementSubWindowOpen(17);
	}

	public virtual void Achievement18()
	{
		AchievementSubWindowOpen(18);
	}

	public virtual void Achievement19()
	{
		AchievementSubWindowOpen(19);
	}

	public virtual void Achievement20()
	{
		AchievementSubWindowOpen(20);
	}

	public virtual void Achievement21()
	{
		AchievementSubWindowOpen(21);
	}

	public virtual void Achievement22()
	{
		AchievementSubWindowOpen(22);
	}

	public virtual void Achievement23()
	{
		AchievementSubWindowOpen(23);
	}

	public virtual void Achievement24()
	{
		AchievementSubWindowOpen(24);
	}

	public virtual void Achievement25()
	{
		AchievementSubWindowOpen(25);
	}

	public virtual void Achievement26()
	{
		AchievementSubWindowOpen(26);
	}

	public virtual void Achievement27()
	{
		AchievementSubWindowOpen(27);
	}

	public virtual void Achievement28()
	{
		AchievementSubWindowOpen(28);
	}
	public virtual void Achievement29()
	{
		AchievementSubWindowOpen(29);
	}
	public virtual void Achievement30()
	{
		AchievementSubWindowOpen(30);
	}
	public virtual void Achievement31()
	{
		AchievementSubWindowOpen(31);
	}


	public static byte rencenCnt;
	public static byte buyItem;
	public static bool debug;
	public int fileNoBk;

public string mainPaht;
	public int loadFileType;
	public int glovalItemNo;
	public bool sortSwitch;
}

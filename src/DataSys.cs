/*
 * Holds one player's save state as a Unity component: story progress, the dragon's stats and
 * battle modifiers, the current opponent's stats, cards, items and counters, plus fixed skill name
 * and description tables. DataSet fills a new-game state. DataSave and DataLoad copy the fields to
 * and from PlayerPrefs under string keys. OtherSaveFile and OtherLoadFile copy the same fields to
 * and from a .dat binary file in one fixed order. Awake passes boss names and item texts through
 * HotFixLanguage, which swaps in replacements from languageDict. The static moguCnt array is
 * shared by every instance and is saved and loaded with the instance fields.
 */
using UnityEngine;
using System.Collections;

using System;
using System.IO;

[System.Serializable]
public class DataSys : MonoBehaviour {
	/// <summary>
	/// Written first by both save paths and overwritten on load with the stored value. A fresh
	/// instance therefore reports 2 only until a load runs.
	/// </summary>
	public int version = 2;

	// セーブファイル番号
	public int fileNo;
	// 最初からプレイしたときのみはじめまして攻撃
	public bool runChack;
	// プログラムモード
	// 01はじめまして　02昔の思い出 03オープニング
	// 10ドラゴンマウンテン　20塔　21牧草地　22洞窟洞窟　23遺跡　24大地の裂け目　25天空の塔
	// 30スピリドームアリーナ　40チャンピオンタワー　90ドラゴンテックス本社
	public int setMode;
	// 具体的なプログラム番号
	public int setNumber;
	// 現在のメッセージカウント
	public int count;
	// いろいろ論理的な回数
	public int unkCnt;
	/// <summary>
	/// Saved and loaded next to unkCnt in both formats. DataSet resets it to 0 while unkCnt starts
	/// at 20.
	/// </summary>
	public int unkGoldCnt;
	/// <summary>
	/// Holds DateTime.Now.ToString() from DataSet, which uses the current culture's date format. It
	/// is stored as plain text, not parsed, in both save formats.
	/// </summary>
	public string tripTime;
	public string unkTime;
	// GOLD数
	public int Gold;
	// そのターンのポイント
	public int turnPoint;
	// 音量flg
	public int volumeFlg;

	// 進んだ文中イベントフラグ
	public int loveFlg;

	/// <summary>
	/// storyFlg and oldstoryFlg both start at 0 in DataSet and are persisted as plain ints.
	/// </summary>
	public int storyFlg;
	public int oldstoryFlg;

	// 主人公名
	public string yourName;

	// ドラゴン名
	public string dragonName;

	//  言わせる言葉
	public string word;

	// 主人公性別
	public int sex;

	// 親密度
	public int love;

	/// <summary>
	/// The dragon's base stats. DataSet gives a new game hp 30/30, mp 50/50, at 5, df 2, speed 3.
	/// </summary>
	public int hp;
	public int hpMax;
	public int mp;
	public int mpMax;
	public int at;
	public int df;
	public int speed;
	public int nowBodyID;
	/// <summary>
	/// Five entries, each zeroed by DataSet. Saved as keys Zokusei0 to Zokusei4 and read back by
	/// index, so the length must stay the same between save and load.
	/// </summary>
	public int[] zokusei = new int[5];
	/// <summary>
	/// Three skill slots. DataSet fills them with 150 and 151, the pair in MagicEquip row 15, and
	/// -1, a value outside every id in MagicEquip.
	/// </summary>
	public int[] equipWaza = new int[3];

	// モグラ叩きカウンター
	public int tapCnt;

	// 対戦用の変数******************
	public int setCom;
	public int setWaza;
	public int addAt;
	public int addHpMax;
	public int addSpeed;
	public int addDf;

	public int atImp;
	public int gardImp;
	public int magicImp;

	public int hpCnt;
	public int burnCnt;
	public int sleepCnt;
	public int stanCnt;
	public int illusionCnt;
	public int jumpCnt;
	public int poisonCnt;

	// とても使う
	public int atRetFlg;

	///////////////////////////////////////////////////
	// mon用の変数******************
	public int mon_ID;
	public string mon_name;
	public int mon_hp;
	public int mon_hpMax;
	public int mon_mp;
	public int mon_mpMax;
	public int mon_at;
	public int mon_df;
	public int mon_speed;
	public int mon_nowBodyID;
	public int mon_Zokusei;

	// ごほうび有無
	public int mon_getItem;
	/// <summary>
	/// Six slots for the opponent, saved as mon_equipWaza0 to mon_equipWaza5.
	/// </summary>
	public int[] mon_equipWaza = new int[6];
	/// <summary>
	/// Twenty counters, zeroed by DataSet. The last one, killCnt[19], also feeds fileNo when
	/// OtherLoadFile reaches end of file before the trailing fileNo value.
	/// </summary>
	public int[] killCnt = new int[20];
	public int mon_setCom;
	public int mon_setWaza;
	public int mon_addAt;
	public int mon_addHpMax;
	public int mon_addSpeed;
	public int mon_addDf;
	public int mon_atImp;
	public int mon_gardImp;
	public int mon_magicImp;

	public int mon_hpCnt;
	public int mon_burnCnt;
	public int mon_sleepCnt;
	public int mon_stanCnt;
	public int mon_illusionCnt;
	public int mon_jumpCnt;
	public int mon_poisonCnt;

	// とても使う
	public int mon_atRetFlg;

	/////////////////////////////////////////////////////////
	// TCG用のカード

	// とても使う
	public int[] card;
	/// <summary>
	/// card and setCard have no initializer, so their sizes come from serialized data. Both save
	/// paths loop over their Length, so each must be assigned before a save or load runs.
	/// </summary>
	public int[] setCard;

	public int cardCnt;
	public int cardAllCnt;
	public int zokuseiSikii;

	/// <summary>
	/// itemListMax sizes item and itemKazu. allItemMax sizes itemName, itemDoc and itemType.
	/// musiMax sizes moguObj and the moguCnt save loops.
	/// </summary>
	public int itemListMax;
	public int allItemMax;
	public int musiMax;
	public int zokuseiMax;

	/// <summary>
	/// Not touched by any method here; only the Inspector or other scripts set it.
	/// </summary>
	public int unkMakeTime;

	/// <summary>
	/// Neither money field is read or written by the methods here.
	/// </summary>
	public int mogPlayMoney;
	public int mogPlayMoney2 = 0;

	/// <summary>
	/// item and itemKazu run in parallel by index up to itemListMax. Save writes the pair as
	/// Item{i} and ItemKazu{i}.
	/// </summary>
	public int[] item;
	public int[] itemKazu;
	public string[] itemName;
	public string[] itemDoc;
	public int[] itemType;

	/// <summary>
	/// Sized to musiMax by the constructor. None of the methods here reads it.
	/// </summary>
	public GameObject[] moguObj;

	/// <summary>
	/// objUnk and objGoldUnk are scene references for the Inspector. This class only stores them.
	/// </summary>
	public GameObject objUnk;
	// モグラ叩きカウンター
	[System.NonSerialized]
	static public int[] moguCnt = new int[7];

	/// <summary>
	/// Not used by any method in this class.
	/// </summary>
	public GameObject objGoldUnk;

	// 正しい名前
	// 主人公
	[HideInInspector]
	public string[] sexName = new string[2] { "我", "我" };

	// 友達
	[HideInInspector]
	public string[] sexYobi = new string[2] {"哥哥", "姐姐" };

	////////////////////////////////////////////////////
	/////////////////////////////////////////////////////

	[HideInInspector]
	public string[][] MagicName =  new string[][]{
		new string[]{"火息","烧伤花火"},            //0,1
		new string[]{"火息","火山鸣动"},      		//10,11
		new string[]{"溶岩喷火","愤怒的咆哮"},      //20,21
		new string[]{"冰冻吐息","溪流的沉眠"},      //30,31
		new string[]{"冰冻吐息","毁灭的螺旋"},      //40,41
		new string[]{"冻结吐息","结界冰墙"},      //50,51
		new string[]{"龙息","瓦解之藤蔓"},    //60,61
		new string[]{"龙息","龙缠"},      //70,71
		new string[]{"龙之巨息","巨龙的咆哮"},    //  80,81
		new string[]{"治愈之风","龙之光"},     //90,91
		new string[]{"肉球拳","神圣吐息"},        //100,101
		new string[]{"原初之光","再生之雾"},      //110,111
		new string[]{"毒牙","烟雾"},        //120,121
		new string[]{"毒牙","龙连击"},    //130,131
		new string[]{"猛毒之雾","进食"},        //140,141
		new string[]{"咬住","尾巴"},        //150,151
		new string[]{"咬住","龙飞翔"},        //160,161
		new string[]{"龙飞翔","龙星群"},        //170,171
		new string[]{"火山鸣动","愤怒的咆哮"}, //180,181
		new string[]{"冰之终结","噩梦的开始"},        //190,191
		new string[]{"超级湿润踢",""} //200,201
	};

	/// <summary>
	/// One row per skill pair, matching MagicName and MagicDoc by row index. Most rows hold r*10
	/// and r*10+1; for example, row 3 is {30,31}.
	/// </summary>
	public int[][] MagicEquip = new int[][]{
		new int[]{0,1},        //0,1
		new int[]{10,11},      //10,11
		new int[]{20,21},      //20,21
		new int[]{30,31},      //30,31
		new int[]{40,41},      //40,41
		new int[]{50,51},      //50,51
		new int[]{60,61},    //60,61
		new int[]{70,71},      //70,71
		new int[]{80,81},    //80,81
		new int[]{90,91},     //90,91
		new int[]{100,101},     //100,101
		new int[]{110,111},     //110,111
		new int[]{120,121},     //120,121
		new int[]{130,131},     //130,131
		new int[]{140,141},     //140,141
		new int[]{150,151},     //150,151
		new int[]{160,161},     //160,161
		new int[]{170,171},    //170,171
		new int[]{11,21},      //180,181
		new int[]{190,191}     //190,191
	};
	
	/// <summary>
	/// Two description strings per row, indexed like MagicName and MagicEquip. It has 20 rows while
	/// MagicName has 21.
	/// </summary>
	public string[][] MagicDoc = new string[][]{
		new string[]{"火属性的攻击","给对方每回合造成伤害"},//0,1
		new string[]{"火属性的攻击","几回合无法攻击"},      //10,11
		new string[]{"造成烧伤的强力攻击","攻击力提升"},    //20,21
		new string[]{"水属性的攻击","使对方睡眠，无法行动"},  //30,31
		new string[]{"水属性的攻击","反弹对方的攻击"},      //40,41
		new string[]{"水属性的攻击","强化防御力"},      //50,51
		new string[]{"木属性的攻击","降低对方的防御力"},    //60,61
		new string[]{"木属性的攻击","有麻痹效果的攻击"},      //70,71
		new string[]{"木属性的攻击","使对方HP减半"},    //80,81
		new string[]{"一定期间少量回复","回复数值异常"},    //90,91
		new string[]{"夺走对方的HP","圣属性的攻击"},      //100,101
		new string[]{"使特定的特殊效果无效","进行大幅度回复"},  //110,111
		new string[]{"进行毒攻击","降低对方命中率"},  //120,121
		new string[]{"进行毒攻击","进行连续攻击"},      //130,131
		new string[]{"进行强大的毒攻击","夺走对方HP"},      //140,141
		new string[]{"不受防御力影响攻击","以回复值进行攻击"},//150,151
		new string[]{"不受防御力影响攻击","下一回合攻击"},    //160,161
		new string[]{"下一回合攻击","以回复值发出强力的一击"},    //170,171
		new string[]{"几回合不能攻击","攻击力提升"},    //180,181
		new string[]{"不受防御力影响攻击","使对方HP减半"}      //190,191
	};
	
	
	///////////////////////////////////////////////////
	public shopParam[] shop = new shopParam[30];

	/// <summary>
	/// boss and clearboss have 20 slots each. Only clearboss's hp, at, df and speed are persisted,
	/// in four keys per slot.
	/// </summary>
	public bossParam[] boss = new bossParam[20];
	public clearbossParam[] clearboss = new clearbossParam[20];

	/// <summary>
	/// Maps a source string to its replacement. HotFixLanguage casts each value to string, so any
	/// non-string value would throw InvalidCastException on lookup.
	/// </summary>
	public Hashtable languageDict=new Hashtable();

	/// <summary>
	/// Field initializers run before this body, and itemListMax, allItemMax and musiMax have none,
	/// so all are 0 here and these arrays start with length 0. Any larger sizes at runtime come
	/// from serialized values that replace these arrays after construction.
	/// </summary>
	public DataSys() {
		item = new int[itemListMax];
		itemKazu = new int[itemListMax];
		itemName = new string[allItemMax];
		itemDoc = new string[allItemMax];
		itemType = new int[allItemMax];
		moguObj = new GameObject[musiMax];
	}
	
	/// <summary>
	/// Returns languageDict[str] when that key exists, otherwise str unchanged. For example, with
	/// an empty dictionary every input comes back as itself. Hashtable.ContainsKey throws on a null
	/// key, so str must not be null.
	/// </summary>
	public virtual string HotFixLanguage(string str)
	{
		string rStr = null;
		rStr = "";
		if (languageDict.ContainsKey(str)) {
			rStr = (string)languageDict[str];
		} else {
			rStr = str;
		}
		return rStr;
	}


	/// <summary>
	/// Runs once when Unity wakes the component. It rewrites boss names, item names and item
	/// descriptions in place, so languageDict must already hold its entries by then for any
	/// replacement to happen.
	/// </summary>
	public virtual void Awake() {
		int i = 0;
		Debug.Log("fix Language Start");
		// なまえ
		for (i = 0; i < boss.Length; i++) {
			boss[i].bossName = HotFixLanguage(boss[i].bossName);
		}		
		for (i = 0; i < itemName.Length; i++) {
			itemName[i] = HotFixLanguage(itemName[i]);
		}		
		for (i = 0; i < itemDoc.Length; i++) {
			itemDoc[i] = HotFixLanguage(itemDoc[i]);
		}
	}

	///////////////////////////
	///データリセット
	///////////////////////////
	public virtual void DataSet() {
		// Resets only the fields assigned below. Battle modifiers, opponent fields, cards,
		// clearboss and moguCnt keep whatever values they already had.
		int i = 0;
		dragonName = "小龙名";
		yourName = "你";
		count = 0;
		setMode = 0;
		setNumber = 0;
		storyFlg = 0;  //最初から始まる
		oldstoryFlg = 0; //昔を見たか
		// A new game starts at loveFlg 1, not 0.
		loveFlg = 1;  //最初は文中イベなし 
		love = 0;	// ダミー
		hp = 30;
		hpMax = 30;
		mp = 50;
		mpMax = 50;
		at = 5;
		df = 2;
		speed = 3;
		zokusei[0] = 0;
		zokusei[1] = 0;
		zokusei[2] = 0;
		zokusei[3] = 0;
		zokusei[4] = 0;
		// The starting body id is 5.
		nowBodyID = 5;
		volumeFlg = 1;
		// The game starts with 20 in unkCnt and 10 Gold.
		unkCnt = 20;
		unkGoldCnt = 0;
		equipWaza[0] = 150;
		equipWaza[1] = 151;
		equipWaza[2] = -1;
		Gold = 10;
		tapCnt = 0;
		tripTime = System.DateTime.Now.ToString ();
		// Clears the first itemListMax entries of both item arrays, so itemListMax must not exceed
		// their lengths.
		for (i = 0; i < itemListMax; i++) {
			item [i] = 0;
			itemKazu [i] = 0;
		}
		for (i = 0; i < killCnt.Length; i++) {
			killCnt [i] = 0;
		}


		
	}

	///////////////////////////
	///セーブ処理
	///////////////////////////
	public virtual void DataSave() {
		// Each field goes under its own PlayerPrefs key, so the order of the calls does not
		// matter; DataLoad can read them back in any order. PlayerPrefs.Save is not called here,
		// so flushing to disk is left to Unity.
		int i = 0;
		string enstr;
		
		PlayerPrefs.SetInt("Version",version);

		PlayerPrefs.SetInt("FileNo",fileNo);
		
		PlayerPrefs.SetInt("Mode",setMode);
		
		PlayerPrefs.SetInt("Number",setNumber);
		
		PlayerPrefs.SetInt("Count",count);

		PlayerPrefs.SetInt("UnkCnt",unkCnt);
		PlayerPrefs.SetInt("UnkGoldCnt",unkGoldCnt);
		PlayerPrefs.SetString("UnkTime",unkTime);
		
		PlayerPrefs.SetString("TripTime",tripTime);

		PlayerPrefs.SetInt("Gold",Gold);
		
		PlayerPrefs.SetInt("TurnPoint",turnPoint);
		
		PlayerPrefs.SetInt("VolumeFlg",volumeFlg);

		PlayerPrefs.SetInt("LoveFlg",loveFlg);
		
		PlayerPrefs.SetInt("StoryFlg",storyFlg);

		PlayerPrefs.SetInt("OldstoryFlg",oldstoryFlg);
		// Names are stored as Base64 of their UTF-16 bytes so that any character survives as plain
		// ASCII text. For example, "hi" becomes bytes 68 00 69 00, which encode to "aABpAA==".
		// Encoding.GetBytes throws on null, so yourName, dragonName, word and mon_name must be set
		// before saving.
		enstr = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(yourName));
		PlayerPrefs.SetString("YourName",enstr);
		enstr = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(dragonName));
		PlayerPrefs.SetString("DragonName",enstr);
		enstr = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(word));
		PlayerPrefs.SetString("Word",enstr);
		PlayerPrefs.SetInt("Love",love);
		
		PlayerPrefs.SetInt("Sex",sex);


		PlayerPrefs.SetInt("Hp",hp);
		
		PlayerPrefs.SetInt("HpMax",hpMax);
		

		PlayerPrefs.SetInt("Mp",mp);
		
		PlayerPrefs.SetInt("MpMax",mpMax);	
		
		PlayerPrefs.SetInt("At",at);

		PlayerPrefs.SetInt("Df",df);

		PlayerPrefs.SetInt("Speed",speed);
		
		// MpMax is written a second time with the same value, so the key ends up unchanged.
		PlayerPrefs.SetInt("MpMax",mpMax);

		PlayerPrefs.SetInt("NowBodyID",nowBodyID);

		PlayerPrefs.SetInt("TapCnt",tapCnt);
		
		PlayerPrefs.SetInt("SetCom",setCom);

		PlayerPrefs.SetInt("SetWaza",setWaza);

		PlayerPrefs.SetInt("AddAt",addAt);
				
		PlayerPrefs.SetInt("AddHpMax",addHpMax);
		
		PlayerPrefs.SetInt("AddSpeed",addSpeed);
		
		PlayerPrefs.SetInt("AddDf",addDf);

		PlayerPrefs.SetInt("AtImp",atImp);
				
		PlayerPrefs.SetInt("GardImp",gardImp);

		PlayerPrefs.SetInt("MagicImp",magicImp);

		PlayerPrefs.SetInt("HpCnt",hpCnt);
				
		PlayerPrefs.SetInt("BurnCnt",burnCnt);
		
		PlayerPrefs.SetInt("SleepCnt",sleepCnt);
		
		PlayerPrefs.SetInt("StanCnt",stanCnt);

		PlayerPrefs.SetInt("IllusionCnt",illusionCnt);
				
		PlayerPrefs.SetInt("JumpCnt",jumpCnt);

		PlayerPrefs.SetInt("PoisonCnt",poisonCnt);

		PlayerPrefs.SetInt("AtRetFlg",atRetFlg);

		enstr = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(mon_name));
		PlayerPrefs.SetInt("mon_ID",mon_ID);
		PlayerPrefs.SetString("mon_name",enstr);
		PlayerPrefs.SetInt("mon_hp",mon_hp);
		PlayerPrefs.SetInt("mon_hpMax",mon_hpMax);
		PlayerPrefs.SetInt("mon_mp",mon_mp);
		PlayerPrefs.SetInt("mon_mpMax",mon_mpMax);
		PlayerPrefs.SetInt("mon_at",mon_at);
		PlayerPrefs.SetInt("mon_df",mon_df);
		PlayerPrefs.SetInt("mon_speed",mon_speed);
		PlayerPrefs.SetInt("mon_getItem",mon_getItem);
		PlayerPrefs.SetInt("mon_nowBodyID",mon_nowBodyID);
		PlayerPrefs.SetInt("mon_Zokusei",mon_Zokusei);

		for (i = 0; i < mon_equipWaza.Length; i++) {
			PlayerPrefs.SetInt("mon_equipWaza"+i,mon_equipWaza[i]);
		}

		// Keys take the form clearboss{i}_hp and so on; for example, slot 3's attack goes to
		// clearboss3_at.
		for (i = 0; i < clearboss.Length; i++) {
			PlayerPrefs.SetInt("clearboss"+i+"_hp",clearboss[i].hp);
			PlayerPrefs.SetInt("clearboss"+i+"_at",clearboss[i].at);
			PlayerPrefs.SetInt("clearboss"+i+"_df",clearboss[i].df);
			PlayerPrefs.SetInt("clearboss"+i+"_speed",clearboss[i].speed);
		}

		PlayerPrefs.SetInt("Mon_SetCom",mon_setCom);
		
		PlayerPrefs.SetInt("Mon_SetWaza",mon_setWaza);
		
		PlayerPrefs.SetInt("Mon_AddAt",mon_addAt);
		
		PlayerPrefs.SetInt("Mon_AddHpMax",mon_addHpMax);
		
		PlayerPrefs.SetInt("Mon_AddSpeed",mon_addSpeed);
		
		PlayerPrefs.SetInt("Mon_AddDf",mon_addDf);

		PlayerPrefs.SetInt("Mon_AtImp",mon_atImp);
		
		PlayerPrefs.SetInt("Mon_GardImp",mon_gardImp);

		PlayerPrefs.SetInt("Mon_MagicImp",mon_magicImp);

		PlayerPrefs.SetInt("Mon_HpCnt",mon_hpCnt);
		
		PlayerPrefs.SetInt("Mon_BurnCnt",mon_burnCnt);
		
		PlayerPrefs.SetInt("Mon_SleepCnt",mon_sleepCnt);
		
		PlayerPrefs.SetInt("Mon_StanCnt",mon_stanCnt);
		
		PlayerPrefs.SetInt("Mon_IllusionCnt",mon_illusionCnt);
		
		PlayerPrefs.SetInt("Mon_JumpCnt",mon_jumpCnt);
		
		PlayerPrefs.SetInt("Mon_PoisonCnt",mon_poisonCnt);

		PlayerPrefs.SetInt("Mon_AtRetFlg",mon_atRetFlg);

		PlayerPrefs.SetInt("cardCnt",cardCnt);
		PlayerPrefs.SetInt("cardAllCnt",cardAllCnt);
		for (i = 0; i < card.Length; i++) {
			PlayerPrefs.SetInt("card"+i,card[i]);
		}
		for (i = 0; i < setCard.Length; i++) {
			PlayerPrefs.SetInt("setCard"+i,setCard[i]);
		}
		
		for (i = 0; i < zokusei.Length; i++) {
			PlayerPrefs.SetInt("Zokusei"+i,zokusei[i]);
		}		
		for (i = 0; i < equipWaza.Length; i++) {
			PlayerPrefs.SetInt("equipWaza"+i,equipWaza[i]);
		}
		for (i = 0; i < itemListMax; i++) {
			PlayerPrefs.SetInt ("Item"+i, item [i]);
			PlayerPrefs.SetInt ("ItemKazu"+i, itemKazu [i]);
		}
		// moguCnt is the static array of length 7, so musiMax above 7 would run past its end here
		// and in both load loops.
		for (i = 0; i < musiMax; i++) {
			PlayerPrefs.SetInt ("MoguCnt"+i, moguCnt [i]);
		}
		for (i = 0; i < killCnt.Length; i++) {
			PlayerPrefs.SetInt ("KillCnt"+i, killCnt [i]);
		}
	}

///
	///データロード処理
	///
	public virtual void DataLoad() {
		int i = 0;
		string enstr;
		
		// PlayerPrefs.GetInt returns 0 for a key that was never written, so loading with no prior
		// DataSave leaves every int field at 0.
		version = PlayerPrefs.GetInt("Version");
		
		fileNo = PlayerPrefs.GetInt("FileNo");
		
		setMode = PlayerPrefs.GetInt("Mode");
		
		setNumber = PlayerPrefs.GetInt("Number");
		
		count = PlayerPrefs.GetInt("Count");
		
		unkCnt = PlayerPrefs.GetInt("UnkCnt");
		unkGoldCnt = PlayerPrefs.GetInt("UnkGoldCnt");
		unkTime = PlayerPrefs.GetString("UnkTime");
		
		tripTime = PlayerPrefs.GetString("TripTime");

		Gold = PlayerPrefs.GetInt("Gold");
		
		turnPoint = PlayerPrefs.GetInt("TurnPoint");
		
		volumeFlg = PlayerPrefs.GetInt("VolumeFlg");
		
		loveFlg = PlayerPrefs.GetInt("LoveFlg");

		storyFlg = PlayerPrefs.GetInt("StoryFlg");
	
		oldstoryFlg = PlayerPrefs.GetInt("OldstoryFlg");

		enstr = PlayerPrefs.GetString("YourName");
		// Reverses the Base64 and UTF-16 encoding from DataSave. Convert.FromBase64String throws
		// FormatException if the stored text is not valid Base64.
		yourName = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(enstr));
		enstr = PlayerPrefs.GetString("DragonName");
		dragonName = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(enstr));
		enstr = PlayerPrefs.GetString("Word");
		word = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(enstr));
		love = PlayerPrefs.GetInt("Love");
		
		sex = PlayerPrefs.GetInt("Sex");
		
		
		hp = PlayerPrefs.GetInt("Hp");
		
		hpMax = PlayerPrefs.GetInt("HpMax");
		
		
		mp = PlayerPrefs.GetInt("Mp");
		
		mpMax = PlayerPrefs.GetInt("MpMax");	
		
		at = PlayerPrefs.GetInt("At");
		
		df = PlayerPrefs.GetInt("Df");
		
		speed = PlayerPrefs.GetInt("Speed");

		// mon_getItem is read here among the player fields. Because each value has its own key,
		// this position does not affect the result.
		mon_getItem = PlayerPrefs.GetInt("mon_getItem");
		
		mpMax = PlayerPrefs.GetInt("MpMax");

		nowBodyID = PlayerPrefs.GetInt("NowBodyID");
		
		tapCnt = PlayerPrefs.GetInt ("TapCnt");
		
		mon_setCom = PlayerPrefs.GetInt("Mon_SetCom");
		
		mon_setWaza = PlayerPrefs.GetInt("Mon_SetWaza");
		
		mon_addAt = PlayerPrefs.GetInt("Mon_AddAt");
		
		mon_addHpMax = PlayerPrefs.GetInt("Mon_AddHpMax");
		
		mon_addSpeed = PlayerPrefs.GetInt("Mon_AddSpeed");
		
		mon_addDf = PlayerPrefs.GetInt("Mon_AddDf");

		mon_atImp = PlayerPrefs.GetInt("Mon_AtImp");
		
		mon_gardImp = PlayerPrefs.GetInt("Mon_GardImp");
		
		mon_magicImp = PlayerPrefs.GetInt("Mon_MagicImp");
		
		mon_hpCnt = PlayerPrefs.GetInt("Mon_HpCnt");
		
		mon_burnCnt = PlayerPrefs.GetInt("Mon_BurnCnt");
		
		mon_sleepCnt = PlayerPrefs.GetInt("Mon_SleepCnt");
		
		mon_stanCnt = PlayerPrefs.GetInt("Mon_StanCnt");
		
		mon_illusionCnt = PlayerPrefs.GetInt("Mon_IllusionCnt");
		
		mon_jumpCnt = PlayerPrefs.GetInt("Mon_JumpCnt");
		
		mon_poisonCnt = PlayerPrefs.GetInt("Mon_PoisonCnt");
		
		mon_atRetFlg = PlayerPrefs.GetInt("Mon_AtRetFlg");

		// Relies on clearboss having the same length and the same non-null slots as when it was
		// saved. Missing keys read back as 0.
		for (i = 0; i < clearboss.Length; i++) {
			clearboss[i].hp = PlayerPrefs.GetInt("clearboss"+i+"_hp");
			clearboss[i].at = PlayerPrefs.GetInt("clearboss"+i+"_at");
			clearboss[i].df = PlayerPrefs.GetInt("clearboss"+i+"_df");
			clearboss[i].speed = PlayerPrefs.GetInt("clearboss"+i+"_speed");
		}

		mon_ID = PlayerPrefs.GetInt("mon_ID");
		enstr = PlayerPrefs.GetString("mon_name");
		mon_name = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(enstr));
		mon_hp = PlayerPrefs.GetInt("mon_hp");
		mon_hpMax = PlayerPrefs.GetInt("mon_hpMax");
		mon_mp = PlayerPrefs.GetInt("mon_mp");
		mon_mpMax = PlayerPrefs.GetInt("mon_mpMax");
		mon_at = PlayerPrefs.GetInt("mon_at");
		mon_df = PlayerPrefs.GetInt("mon_df");
		mon_speed = PlayerPrefs.GetInt("mon_speed");
		mon_nowBodyID = PlayerPrefs.GetInt("mon_nowBodyID");
		mon_Zokusei = PlayerPrefs.GetInt("mon_Zokusei");
		for (i = 0; i < mon_equipWaza.Length; i++) {
			mon_equipWaza[i] = PlayerPrefs.GetInt("mon_equipWaza"+i);
		}
		setCom = PlayerPrefs.GetInt("SetCom");
		
		setWaza = PlayerPrefs.GetInt("SetWaza");
		
		addAt = PlayerPrefs.GetInt("AddAt");
		
		addHpMax = PlayerPrefs.GetInt("AddHpMax");
		
		addSpeed = PlayerPrefs.GetInt("AddSpeed");
		
		addDf = PlayerPrefs.GetInt("AddDf");
		
		atImp = PlayerPrefs.GetInt("AtImp");
		
		gardImp = PlayerPrefs.GetInt("GardImp");
		
		magicImp = PlayerPrefs.GetInt("MagicImp");
		
		hpCnt = PlayerPrefs.GetInt("HpCnt");
		
		burnCnt = PlayerPrefs.GetInt("BurnCnt");
		
		sleepCnt = PlayerPrefs.GetInt("SleepCnt");
		
		stanCnt = PlayerPrefs.GetInt("StanCnt");
		
		illusionCnt = PlayerPrefs.GetInt("IllusionCnt");
		
		jumpCnt = PlayerPrefs.GetInt("JumpCnt");
		
		poisonCnt = PlayerPrefs.GetInt("PoisonCnt");

		atRetFlg = PlayerPrefs.GetInt("AtRetFlg");

		cardCnt = PlayerPrefs.GetInt("cardCnt");
		cardAllCnt = PlayerPrefs.GetInt("cardAllCnt");
		for (i = 0; i < card.Length; i++) {
			card[i] = PlayerPrefs.GetInt("card"+i);
		}


		for (i = 0; i < setCard.Length; i++) {
			setCard[i] = PlayerPrefs.GetInt("setCard"+i);
		}




		for (i = 0; i < zokusei.Length; i++) {
			zokusei[i] = PlayerPrefs.GetInt("Zokusei"+i);
		}		
		for (i = 0; i < equipWaza.Length; i++) {
			equipWaza[i] = PlayerPrefs.GetInt("equipWaza"+i);
		}		
		// Reads exactly itemListMax pairs. A save made with a larger itemListMax leaves its extra
		// keys unread.
		for (i = 0; i < itemListMax; i++) {
			item [i] = PlayerPrefs.GetInt ("Item" + i);
			itemKazu [i] = PlayerPrefs.GetInt ("ItemKazu" + i);
		}
		for (i = 0; i < musiMax; i++) {
			moguCnt [i] = PlayerPrefs.GetInt ("MoguCnt" + i);
		}
		for (i = 0; i < killCnt.Length; i++) {
			killCnt [i] = PlayerPrefs.GetInt ("KillCnt"+i);
		}
	}

	// ここから外部ファイルに
	// 
	// セーブ
	public virtual void OtherSaveFile(string fileName) {
		// Writes a fixed-order binary record with no field tags. OtherLoadFile must read the same
		// types in the same order, so adding, removing or moving any Write here needs the same
		// change there.
		int i = 0;

		// FileMode.Create replaces any existing file of that name. The path is built under
		// Application.persistentDataPath here.
		FileStream fs =  new FileStream(Application.persistentDataPath + "/" + fileName + ".dat", FileMode.Create, FileAccess.Write);
		BinaryWriter bw = new BinaryWriter(fs);
	
	
		bw.Write(version);
		bw.Write(setMode);
		bw.Write(setNumber);
		bw.Write(count);
		bw.Write(unkCnt);
		bw.Write(unkGoldCnt);
		// BinaryWriter.Write(string) stores a length prefix followed by UTF-8 bytes, and it throws
		// on null. So unkTime, tripTime, yourName, dragonName, word and mon_name must all be
		// non-null here.
		bw.Write(unkTime);
		bw.Write(tripTime);
		bw.Write(Gold);
		bw.Write(turnPoint);
		bw.Write(volumeFlg);
		bw.Write(loveFlg);
		bw.Write(storyFlg);
		bw.Write(oldstoryFlg);
		bw.Write(yourName);
		bw.Write(dragonName);
		bw.Write(word);
		bw.Write(love);
		bw.Write(sex);
		bw.Write(hp);
		bw.Write(hpMax);
		bw.Write(mp);
		bw.Write(mpMax);
		bw.Write(at);
		bw.Write(df);
		bw.Write(speed);
		// mpMax appears a second time in the record. OtherLoadFile reads the second copy as well,
		// which keeps the two offsets aligned.
		bw.Write(mpMax);
		bw.Write(nowBodyID);
		bw.Write(tapCnt);
		bw.Write(setCom);
		bw.Write(setWaza);
		bw.Write(addAt);
		bw.Write(addHpMax);
		bw.Write(addSpeed);
		bw.Write(addDf);
		bw.Write(atImp);
		bw.Write(gardImp);
		bw.Write(magicImp);
		bw.Write(hpCnt);
		bw.Write(burnCnt);
		bw.Write(sleepCnt);
		bw.Write(stanCnt);
		bw.Write(illusionCnt);
		bw.Write(jumpCnt);
		bw.Write(poisonCnt);
		bw.Write(atRetFlg);
		bw.Write(mon_ID);
		bw.Write(mon_name);
		bw.Write(mon_hp);
		bw.Write(mon_hpMax);
		bw.Write(mon_mp);
		bw.Write(mon_mpMax);
		bw.Write(mon_at);
		bw.Write(mon_df);
		bw.Write(mon_speed);
		bw.Write(mon_getItem);
		bw.Write(mon_nowBodyID);
		bw.Write(mon_Zokusei);
		for (i = 0; i < mon_equipWaza.Length; i++) {
			bw.Write(mon_equipWaza[i]);
		}

		for (i = 0; i < clearboss.Length; i++) {
			bw.Write(clearboss[i].hp);
			bw.Write(clearboss[i].at);
			bw.Write(clearboss[i].df);
			bw.Write(clearboss[i].speed);
		}

		bw.Write(mon_setCom);	
		bw.Write(mon_setWaza);	
		bw.Write(mon_addAt);	
		bw.Write(mon_addHpMax);	
		bw.Write(mon_addSpeed);	
		bw.Write(mon_addDf);		
		bw.Write(mon_atImp);		
		bw.Write(mon_gardImp);	
		bw.Write(mon_magicImp);	
		bw.Write(mon_hpCnt);		
		bw.Write(mon_burnCnt);	
		bw.Write(mon_sleepCnt);	
		bw.Write(mon_stanCnt);	
		bw.Write(mon_illusionCnt);
		bw.Write(mon_jumpCnt);	
		bw.Write(mon_poisonCnt);	
		bw.Write(mon_atRetFlg);	
		bw.Write(cardCnt);
		bw.Write(cardAllCnt);
		for (i = 0; i < card.Length; i++) {
			bw.Write(card[i]);
		}
		for (i = 0; i < setCard.Length; i++) {
			bw.Write(setCard[i]);
		}
		for (i = 0; i < zokusei.Length; i++) {
			bw.Write(zokusei[i]);
		}		
		for (i = 0; i < equipWaza.Length; i++) {
			bw.Write(equipWaza[i]);
		}		
		for (i = 0; i < itemListMax; i++) {
			bw.Write(item[i]);
			bw.Write(itemKazu[i]);
		}
		for (i = 0; i < musiMax; i++) {
			bw.Write(moguCnt[i]);
		}
		for (i = 0; i < killCnt.Length; i++) {
			bw.Write(killCnt[i]);
		}
		// fileNo is the last value in the record. OtherLoadFile checks for end of stream before
		// reading it.
		bw.Write(fileNo);
		// Closing the FileStream ends the write. The BinaryWriter is not closed separately.
		fs.Close();
	}

	public virtual bool OtherFileDel(string fileName) {
		// Returns true when no fileName.dat exists, and false after deleting it. The path is
		// fileName plus .dat only, with no persistentDataPath prefix added.
		if (File.Exists(fileName + ".dat") == false) {
			return true;
		}
		File.Delete(fileName + ".dat");
		return false;
	}

	public virtual bool FileFind(string fileName) {
		// The result is inverted: it returns false when fileName.dat exists and true when it does
		// not.
		if (File.Exists(fileName + ".dat") == true) {
			return false;
		}
		return true;
	}

	
	/// <summary>
	/// Returns true, leaving every field untouched, when fileName.dat does not exist; otherwise it
	/// reads the record and returns false. The path is fileName plus .dat only, so to reach a file
	/// written by OtherSaveFile the caller passes a name that already includes
	/// Application.persistentDataPath.
	/// </summary>
	public virtual bool OtherLoadFile(string fileName) {
		int i = 0;
		if (File.Exists(fileName + ".dat") == false) {
			return true;
		}
		FileStream fs = new FileStream(fileName + ".dat", FileMode.OpenOrCreate, FileAccess.Read);
		BinaryReader br = new BinaryReader(fs);
		
		
		// Reads in the same order as OtherSaveFile. A file shorter than the expected layout makes
		// ReadInt32 or ReadString throw EndOfStreamException partway through, with some fields
		// already overwritten.
		version = br.ReadInt32();
		
		setMode = br.ReadInt32();
		
		setNumber = br.ReadInt32();
		
		count = br.ReadInt32();

		unkCnt = br.ReadInt32();
		unkGoldCnt = br.ReadInt32();
		unkTime = br.ReadString();
		
		tripTime = br.ReadString();
		
		Gold = br.ReadInt32();
		
		turnPoint = br.ReadInt32();
		
		volumeFlg = br.ReadInt32();
		
		loveFlg = br.ReadInt32();
		
		storyFlg = br.ReadInt32();
		
		oldstoryFlg = br.ReadInt32();
		
		yourName = br.ReadString();
		dragonName = br.ReadString();
		word = br.ReadString();
		love = br.ReadInt32();
		
		sex = br.ReadInt32();
		
		
		hp = br.ReadInt32();
		
		hpMax = br.ReadInt32();
		
		
		mp = br.ReadInt32();
		
		mpMax = br.ReadInt32();	
		
		at = br.ReadInt32();
		
		df = br.ReadInt32();
		
		speed = br.ReadInt32();
		
		mpMax = br.ReadInt32();
		
		nowBodyID = br.ReadInt32();
		
		tapCnt = br.ReadInt32();
		
		setCom = br.ReadInt32();
		
		setWaza = br.ReadInt32();
		
		addAt = br.ReadInt32();
		
		addHpMax = br.ReadInt32();
		
		addSpeed = br.ReadInt32();
		
		addDf = br.ReadInt32();
		
		atImp = br.ReadInt32();
		
		gardImp = br.ReadInt32();
		
		magicImp = br.ReadInt32();
		
		hpCnt = br.ReadInt32();
		
		burnCnt = br.ReadInt32();
		
		sleepCnt = br.ReadInt32();
		
		stanCnt = br.ReadInt32();
		
		illusionCnt = br.ReadInt32();
		
		jumpCnt = br.ReadInt32();
		
		poisonCnt = br.ReadInt32();
		
		atRetFlg = br.ReadInt32();
		
		mon_ID = br.ReadInt32();
		mon_name = br.ReadString();
		mon_hp = br.ReadInt32();
		mon_hpMax = br.ReadInt32();
		mon_mp = br.ReadInt32();
		mon_mpMax = br.ReadInt32();
		mon_at = br.ReadInt32();
		mon_df = br.ReadInt32();
		mon_speed = br.ReadInt32();
		mon_getItem = br.ReadInt32();
		mon_nowBodyID = br.ReadInt32();
		mon_Zokusei = br.ReadInt32();
		for (i = 0; i < mon_equipWaza.Length; i++) {
			mon_equipWaza[i] = br.ReadInt32();
		}

		for (i = 0; i < clearboss.Length; i++) {
			clearboss[i].hp = br.ReadInt32();
			clearboss[i].at = br.ReadInt32();
			clearboss[i].df = br.ReadInt32();
			clearboss[i].speed = br.ReadInt32();
		}

		mon_setCom = br.ReadInt32();	
		mon_setWaza = br.ReadInt32();	
		mon_addAt = br.ReadInt32();	
		mon_addHpMax = br.ReadInt32();	
		mon_addSpeed = br.ReadInt32();	
		mon_addDf = br.ReadInt32();		
		mon_atImp = br.ReadInt32();		
		mon_gardImp = br.ReadInt32();	
		mon_magicImp = br.ReadInt32();	
		mon_hpCnt = br.ReadInt32();		
		mon_burnCnt = br.ReadInt32();	
		mon_sleepCnt = br.ReadInt32();	
		mon_stanCnt = br.ReadInt32();	
		mon_illusionCnt = br.ReadInt32();	
		mon_jumpCnt = br.ReadInt32();	
		mon_poisonCnt = br.ReadInt32();	
		mon_atRetFlg = br.ReadInt32();	

		cardCnt = br.ReadInt32();
		cardAllCnt = br.ReadInt32();
		for (i = 0; i < card.Length; i++) {
			card[i] = br.ReadInt32();
		}
		for (i = 0; i < setCard.Length; i++) {
			setCard[i] = br.ReadInt32();
		}	
		for (i = 0; i < zokusei.Length; i++) {
			zokusei[i] = br.ReadInt32();
		}		
		for (i = 0; i < equipWaza.Length; i++) {
			equipWaza[i] = br.ReadInt32();
		}		
		// The loop bounds itemListMax and musiMax must equal those at save time. Otherwise every
		// later value, including fileNo, is read from the wrong offset.
		for (i = 0; i < itemListMax; i++) {
			item [i] = br.ReadInt32();
			itemKazu [i] = br.ReadInt32();
		}
		for (i = 0; i < musiMax; i++) {
			moguCnt [i] = br.ReadInt32();
		}	
		for (i = 0; i < killCnt.Length; i++) {
			killCnt [i] = br.ReadInt32();
		}	

// Logs the stream length and the current read position, which show whether the trailing fileNo is
// present.
print("文件长:"+br.BaseStream.Length);
print("文件位置99:"+br.BaseStream.Position);
		
		// 無かったときはセーブしたとき。
		
		if ( br.BaseStream.Length <= br.BaseStream.Position) {
			// When the stream is already exhausted, fileNo takes the last kill counter instead;
			// with 20 counters that is killCnt[19].
			fileNo = killCnt[killCnt.Length-1]; // よくない
			fs.Close();
			return false;
		}
		else {
			// When bytes remain, the next four are read as fileNo. Any bytes after them are
			// ignored.
			fileNo = br.ReadInt32();
			fs.Close();
			return false;
		}
	}

		public virtual void Main() {

	}


}

/// <summary>
/// Serializable so that Unity shows and stores these arrays in the Inspector. No method in DataSys
/// reads shop.
/// </summary>
[System.Serializable]
public class shopParam {
	public int[] materialID;
	public int[] materialKazu;
}

/// <summary>
/// One configured boss. Awake passes bossName through HotFixLanguage. The save methods do not
/// persist any field of this class.
/// </summary>
[System.Serializable]
public class bossParam {
	public string bossName;
	public int nowBodyID, zokusei, getitem, hp, mp, at, df, speed;
	public int[] equipWaza;
}

/// <summary>
/// The four stats saved per slot, under keys clearboss{i}_hp, _at, _df and _speed in PlayerPrefs,
/// and as four consecutive ints in the binary file.
/// </summary>
[System.Serializable]
public class clearbossParam {
	public int hp, at, df, speed;
}

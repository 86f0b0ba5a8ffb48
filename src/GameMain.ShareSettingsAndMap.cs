/*
 * Builds a share post from the save data and opens the sharing flow for the platform, toggles
 * global sound, and drives the map screen. btnTwitter stores the finished text in tweetText. Off
 * Android it calls btnTwitter1 at once; on Android it shows a window whose handlers, btnTwitter1
 * or btnTwitter2, read that text, re-enable TapUnko and hide the window. The map entry points use
 * rockFlg as a lock during a 0.41-second mask transition before starting Map_Init. The
 * btnMapN_Click handlers each set data.count and the labels and show the map window. Sound on and
 * off lives in data.volumeFlg, and btnSoundEffects applies it.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public partial class GameMain : MonoBehaviour
{
	/// <summary>
	/// Picks a line of dialogue from the affection value, wraps it with the stats and the dragon's
	/// name, plays the OK sound and opens the share flow for the platform.
	/// </summary>
	public void btnTwitter() {

		string shareText;
		string dragon;
		string player;
		string word;
		string mes;

		// dragon, player and word are spliced into many of the lines below, so data.sex must index
		// inside sexName.
		dragon = data.sexName[data.sex];
		player = data.yourName;
		word = data.word;
		// Groups affection into bands of ten: love 57 gives band 5 and the line "哇！？突然抖动了一下！". Any
		// band not matched from 0 to 99, such as love 1000 or more, falls through to the final
		// else.
		float loveBand = Mathf.Floor(data.love/10);
		if(loveBand == 0)
			{ mes = "请多关照啦～"; }
		else if(loveBand == 1)
			{ mes = "请多多地摸摸"+dragon+"。舒服的时候就会冒出心来哦～"; }
		else if(loveBand == 2)
			{ mes = dragon +"和"+player+"已经成为朋友了！你是我的第一个人类朋友哦！"; }
		else if(loveBand == 3)
			{ mes = "啾～什么是小龙的风诗呀？"; }
		else if(loveBand == 4)
			{ mes = "啾？怎么了？"; }
		else if(loveBand == 5)
			{ mes = "哇！？突然抖动了一下！"; }
		else if(loveBand == 6)
			{ mes = "有没有团子虫～"; }
		else if(loveBand == 7)
			{ mes = "啊，是团子虫。"; }
		else if(loveBand == 8)
			{ mes = "肚子饿了～"; }
		else if(loveBand == 9)
			{ mes = "谢谢你给我虫子吃！"; }
		else if(loveBand == 10)
			{ mes = "啾啾～今天要玩什么～？"; }
		else if(loveBand == 11)
			{ mes = dragon + "今天想吃好多的虫子！"; }
		else if(loveBand == 12)
			{ mes = "啾啾，嘿呀～"; }
		else if(loveBand == 13)
			{ mes = player + "喜欢下雨吗？"; }
		else if(loveBand == 14)
			{ mes = player + "长得什么样呢～？"; }
		else if(loveBand == 15)
			{ mes = "啾！通信器好方便哦！可以见到" + player + "呢～♪"; }
		else if(loveBand == 16)
			{ mes = "生命团子好好吃哦♪还想多吃点～♪"; }
		else if(loveBand == 17)
			{ mes = "通信器是谁做的呢～？好不可思议。"; }
		else if(loveBand == 18)
			{ mes = "在草丛中走，鼻子里就进了虫子～"; }
		else if(loveBand == 19)
			{ mes = "啾啾，今天看到了奇怪的草！"; }
		else if(loveBand == 20)
			{ mes = dragon + "今天要吃好多虫子！"; }
		else if(loveBand == 21)
			{ mes = "谢谢你帮我清理便便♪啾♪"; }
		else if(loveBand == 22)
			{ mes = player + "喜欢热天吗？"+dragon+"喜欢～♪"; }
		else if(loveBand == 23)
			{ mes = dragon + "的尾巴是不是卷卷的？啾？"; }
		else if(loveBand == 24)
			{ mes = dragon + "的眼睛今天也亮晶晶！啾！"; }
		else if(loveBand == 25)
			{ mes = player+"你冷吗？"+dragon+"不喜欢热天。"; }
		else if(loveBand == 26)
			{ mes = dragon + "都不挑食的。小玉姐姐可吃惊了。"; }
		else if(loveBand == 27)
			{ mes = "长寿面其实不是直接吃的，而是要煮着吃的哦。" + player + "你知道吗？"; }
		else if(loveBand == 28)
			{ mes = dragon+"呀，"+dragon+"呀，连石头也吃得下！虽然有点硬，不过还嚼得动♪"; }
		else if(loveBand == 29)
			{ mes = "啾～今天玩什么～？"; }
		else if(loveBand == 30)
			{ mes = player + "！"+player+"！和"+dragon+"玩嘛！"; }
		else if(loveBand == 31)
			{ mes = "啾啾♪人类好有趣。"; }
		else if(loveBand == 32)
			{ mes = player + "来了，我就好安心～"; }
		else if(loveBand == 33)
			{ mes = player + "，最喜欢你了♪"; }
		else if(loveBand == 34)
			{ mes = "啾？有蜗牛。"; }
		else if(loveBand == 35)
			{ mes = "防守仙贝好硬哦～好像比石头更硬呢♪"; }
		else if(loveBand == 36)
			{ mes = "啾～感觉不错♪"; }
		else if(loveBand == 37)
			{ mes = "做梦会梦见什么呢～？希望是" + player + "有出场的梦！"; }
		else if(loveBand == 38)
			{ mes = "啾！啾啾～"; }
		else if(loveBand == 39)
			{ mes = player + "的妈妈是什么样的呢？"; }
		else if(loveBand == 40)
			{ mes = dragon + "的妈妈可吓人了！"; }
		else if(loveBand == 41)
			{ mes = "龙族什么都能吃哦～放马过来！"; }
		else if(loveBand == 42)
			{ mes = "人类为什么要穿衣服呢？好奇怪哦。"; }
		else if(loveBand == 43)
			{ mes = "虚无碎片黑漆漆的～力量好像会被吸走呢？好可怕。"; }
		else if(loveBand == 44)
			{ mes = "啾啾～好开心♪"; }
		else if(loveBand == 45)
			{ mes = player + "平时都在做什么呢？"; }
		else if(loveBand == 46)
			{ mes = "这个通信器好像在地球上叫做风诗呢！"; }
		else if(loveBand == 47)
			{ mes = "衣服刷拉拉的好粗糙～"; }
		else if(loveBand == 48)
			{ mes = "虫子嗡嗡嗡地叫！"; }
		else if(loveBand == 49)
			{ mes = "和" + player + "好像越来越亲近了！"; }
		else if(loveBand == 50)
			{ mes = player + "和" +dragon + "是～好朋友哦♪～"; }
		else if(loveBand == 51)
			{ mes = "啾～"+word+"、"+word+"。我不会忘记的～♪"; }
		else if(loveBand == 52)
			{ mes = "朋友～朋友～"; }
		else if(loveBand == 53)
			{ mes = word+"～是我们的秘密口令哦～"; }
		else if(loveBand == 54)
			{ mes = "力量年糕可以拉得好长好长～！"+dragon+"展开双手都还能拉得更长～♪"; }
		else if(loveBand == 55)
			{ mes = "啾♪啾啾～啾～♪龙族开心的时候都会唱歌～"; }
		else if(loveBand == 56)
			{ mes = "复活之玉好像有很强的力量～所以我是被吓得醒来了吗？"; }
		else if(loveBand == 57)
			{ mes = "明天我想做个更开心的梦。"; }
		else if(loveBand == 58)
			{ mes = "啾～……呼呼～"; }
		else if(loveBand == 59)
			{ mes = "啾！ "+dragon+"最喜欢"+player+"了！"; }
		else if(loveBand == 60)
			{ mes = "害羞的话真的好难以启齿哦。"; }
		else if(loveBand == 61)
			{ mes = "一边摇头晃脑一边走路好开心。啾～"; }
		else if(loveBand == 62)
			{ mes = player + "呀～"; }
		else if(loveBand == 63)
			{ mes = "阿空是"+dragon+"的朋友。可是"+player+"你是"+dragon+"的第一个人类朋友！"; }
		else if(loveBand == 64)
			{ mes = player + "，我希望大家都能认识你，了解你。"; }
		else if(loveBand == 65)
			{ mes = word+ "真是个不错的口令呀！"; }
		else if(loveBand == 66)
			{ mes = "有人类和龙族结合的故事吗？"; }
		else if(loveBand == 67)
			{ mes = dragon +"要是变成人，会是什么样子呢？好在意！"; }
		else if(loveBand == 68)
			{ mes = "我们的口令是"+word+"～呀！"; }
		else if(loveBand == 69)
			{ mes = "人类不吃虫吗～？"; }
		else if(loveBand == 70)
			{ mes = "哎嘿嘿，"+player+"真的好棒哦～！"; }
		else if(loveBand == 71)
			{ mes = "接吻好像是好东西哦！是鱼的名字吗？"; }
		else if(loveBand == 72)
			{ mes = player + "没长尾巴？啾～"; }
		else if(loveBand == 73)
			{ mes = "啾～"+dragon+"住的世界和地球到底有多远呢？"; }
		else if(loveBand == 74)
			{ mes = "希望大家都能获得和平！"; }
		else if(loveBand == 75)
			{ mes = "星之海听起来很美。一定可以潜下去玩！"; }
		else if(loveBand == 76)
			{ mes = "最近心里一团乱～一团乱～"; }
		else if(loveBand == 77)
			{ mes = player + "今天也好努力哦。好厉害！"; }
		else if(loveBand == 78)
			{ mes = dragon + "最近关系暧昧，心跳加速～"; }
		else if(loveBand == 79)
			{ mes = player+"好厉害哦～每天都好帅气哦♪"; }
		else if(loveBand == 80)
			{ mes = "今天我心情特别好～！真想把好心情分享给"+player+"！"; }
		else if(loveBand == 81)
			{ mes = "啾～"+dragon + "好尊敬"+player+"哦！都等不及了！"; }
		else if(loveBand == 82)
			{ mes = "啾～啾啾～好烦恼～好困扰～"; }
		else if(loveBand == 83)
			{ mes = dragon+"的脑袋坏掉了吗～？好奇怪哦～"; }
		else if(loveBand == 84)
			{ mes = dragon+"的脑袋坏掉了，龙医大夫能给我治好吗？啾～"; }
		else if(loveBand == 85)
			{ mes = word+"！哎嘿嘿，这是"+player+"和"+dragon+"的秘密口令！"; }
		else if(loveBand == 86)
			{ mes = "通信器好奇怪哦。我想把各种各样的东西传达给"+ player+"！"; }
		else if(loveBand == 87)
			{ mes = player+"也在用通信器。肯定比"+dragon+"的这个要厉害得多。"; }
		else if(loveBand == 88)
			{ mes = player+"好努力哦。"+dragon+"也得努力。"; }
		else if(loveBand == 89)
			{ mes = "地球是什么样子的？有很多龙族和虫子吗？"; }
		else if(loveBand == 90)
			{ mes = "秘密口令，"+dragon+"想和"+player+"直接面对面说出来……"; }
		else if(loveBand == 91)
			{ mes = player+"，要是为了你，我什么都愿意做，包在我身上！"; }
		else if(loveBand == 92)
			{ mes = "呼、呼。呼……为了"+player+"，我要锻炼身体～"; }
		else if(loveBand == 93)
			{ mes = dragon+"也会长成大龙吗？啾～"; }
		else if(loveBand == 94)
			{ mes = "哎嘿嘿，今天也见到你了，好开心！"; }
		else if(loveBand == 95)
			{ mes = word+"～今天也要一起努力哦！"; }
		else if(loveBand == 96)
			{ mes = dragon+"长大了，要保护"+player+"～"; }
		else if(loveBand == 97)
			{ mes = "我听说龙族的利爪与牙齿是为了守护重要的人。我想用来守护"+player+"！"; }
		else if(loveBand == 98)
			{ mes = dragon+"…想和"+player+"一直在一起！"; }
		else if(loveBand == 99)
			{ mes = word+"！"+dragon+"和"+player+"一直在一起～哎嘿，约好了！"; }
		else
			{ mes = "啾～好开心呀～"; }

		// From story flag 700 on, the post also carries a level taken from the stats stored in
		// clearboss[20], so that array needs at least 21 entries.
		if(data.storyFlg >= 700) {
			// The level is the sum of hp, at, df and speed divided by 15 and rounded up. If those
			// four fields are integers, the division truncates before Ceil runs, so a total of 100
			// gives 6, not 7.
			int level = (int)Mathf.Ceil((data.clearboss[20].hp + data.clearboss[20].at + data.clearboss[20].df + data.clearboss[20].speed) / 15);
			shareText = "友好度"+data.love + "　　舒适的抚摸:"+data.tapCnt+"次！拉基尔Lv:" + level +" \n"+data.dragonName +"「"+mes+"」" + "\n育龙游戏「小龙的风诗」";
		} else {
			shareText = "友好度"+data.love + "　　舒适的抚摸:"+data.tapCnt+"回！\n"+data.dragonName +"「"+mes+"」" + "\n养龙游戏「小龙的风诗」";
		}

		// The clip is loaded from Resources on every press and played through the shared
		// PlayAudioClip coroutine.
		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));
		// Kept in a field because btnTwitter1 or btnTwitter2 may run later, from the share
		// window's buttons, and must still read this text.
		tweetText = shareText;
	//	Twitter 共有ここから
		if( !SystemInfo.operatingSystem.Contains("Android") ) {
			// On systems other than Android the web share page opens at once, with no window.
			btnTwitter1();
		} else {
			// The tap handler is disabled while the window is open so taps don't reach it. Both
			// btnTwitter1 and btnTwitter2 turn it back on.
			objTweetWindow.SetActive(true);
			(gameObject.GetComponent(typeof (TapUnko)) as TapUnko).enabled = false;
		}
	//	Twitter 共有ここまで
	}

	// 共有画面でスクリーンショットを取る場合
	public IEnumerator Capture(string filePath)
	{
		// Reading pixels is only valid once the frame has finished rendering, so the capture waits
		// for the end of the frame first.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		// The texture covers the whole screen as 24-bit RGB with no mipmaps, which is all
		// EncodeToPNG needs.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Copies the screen from its origin into the texture at (0,0), then Apply pushes the
		// pixels into the texture.
		tex.ReadPixels(new Rect(0,0,width,height),0,0);
		tex.Apply();

		// PNG化
		byte[] bytes = tex.EncodeToPNG();
		// The PNG bytes are already held in the array, so the texture is destroyed here to free it
		// before the file write.
		Destroy(tex);

		//保存
		File.WriteAllBytes(filePath, bytes);
	}

	/// <summary>
	/// Opens the web share page with the stored text escaped for the query string, then restores
	/// tapping and hides the window. Hiding it does no harm when btnTwitter calls this directly and
	/// the window was never shown.
	/// </summary>
	public void btnTwitter1() {
		string tweetURI;
		tweetURI = "http://twitter.com/share" + "?url=http://www.studio.example/kazauta/" + "&text="
					+ WWW.EscapeURL(tweetText)
					+ "&lang=jp";
		Application.OpenURL(tweetURI);
		(gameObject.GetComponent(typeof(TapUnko)) as TapUnko).enabled = true;
		objTweetWindow.SetActive(false);
	}

	/// <summary>
	/// Share path chosen from the Android window: Windows and Mac open the web page, and other
	/// systems share through SocialConnector with a screenshot.
	/// </summary>
	public void btnTwitter2() {
		string tweetURI;

		tweetURI = "http://twitter.com/share" + "?url=http://www.studio.example/kazauta/" + "&text="
					+ WWW.EscapeURL(tweetText)
					+ "&lang=jp";
		(gameObject.GetComponent(typeof (TapUnko)) as TapUnko).enabled = true;
		// The window is hidden before the capture coroutine starts, so the frame it reads at end
		// of frame no longer shows the window.
		objTweetWindow.SetActive(false);

		if(SystemInfo.operatingSystem.Contains("Windows") || SystemInfo.operatingSystem.Contains("Mac")) {
			Application.OpenURL(tweetURI);
		} else {
			// The screenshot path and the image path passed to Share on the next line are the
			// same, persistentDataPath plus /graphics.png.
			StartCoroutine(Capture(Application.persistentDataPath+ "/graphics.png") );
			SocialConnector.Share (tweetText, "http://www.studio.example/kazauta/", Application.persistentDataPath+ "/graphics.png" );
		}
	}

	/// <summary>
	/// Ignored while rockFlg holds the lock. Otherwise it flips volumeFlg: 0 becomes 1, and any
	/// value other than 0 becomes 0.
	/// </summary>
	public void btnSettings_Click() {
		if(rockFlg==true) return ;
		data.volumeFlg = (data.volumeFlg ==0) ? 1 : 0;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f, false, true));
		btnSoundEffects();
	}

	/// <summary>
	/// Applies volumeFlg to the global AudioListener, which mutes or restores all audio at once,
	/// and swaps the speaker icon. It looks up the object named "icon-Speaker" by name, so that
	/// object must exist in the scene.
	/// </summary>
	public void btnSoundEffects() {

		UISprite img;
		img = GameObject.Find("icon-Speaker").GetComponent(typeof (UISprite)) as UISprite;
		if(data.volumeFlg != 0){
			img.spriteName = "ShortIcon00";
			AudioListener.volume =1 ;	// 1
		} else {
			img.spriteName = "ShortIcon01";
			AudioListener.volume =0 ;	// 0
		}
	}

	// マップボタン
	//マップ開く
	public IEnumerator BiginMap() {

		// A second tap during the transition ends here, because rockFlg is still set.
		if(rockFlg==true) yield break;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		// The lock stays set through the 0.41-second wait after MaskInOut, so every handler here
		// that checks rockFlg returns early until the wait ends.
		rockFlg=true;
		MaskInOut();
		yield return new WaitForSeconds(.41f);
		rockFlg=false;
		// Map_Init is started, not awaited, so this coroutine ends while the map is still being
		// built.
		StartCoroutine( Map_Init() );
	}

	public IEnumerator Map_Click() {
		if(rockFlg==true) yield break;
		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		// At story flag 371 the map does not open. Instead, system message 50 is shown over the
		// current dialogue.
		if(data.storyFlg == 371) {

			// The dialogue state is saved only while no system text is active. A repeat tap, with
			// systemTextFlg already 10050, does not overwrite the saved originals with the system
			// message.
			if(systemTextFlg == 0) {
				orignalText = setText;
				mainMsgCnt = messageCount;
				mainIventWait = iventWait;
			}

			systemTextFlg = 10050;

			// The count and both wait flags are cleared so Etc_massage starts from the first line
			// and the story is not left waiting.
			messageCount = 0;
			iventWait = false;
			storyStopflg = false;

			Etc_massage(50);

			yield break;
		}
		rockFlg=true;
		MaskInOut();
		yield return new WaitForSeconds(.41f);
		rockFlg=false;
		StartCoroutine( Map_Init() );
	}

	public IEnumerator Map_Init() {

		// The home entry shows first. The panel text is then filled in while the MapInitGenerator
		// coroutine runs to its end.
		Lbl_MapTitle.text = data.dragonName +"との家";
		Lbl_MapDoc.text = data.dragonName  + "の現在の住所。\nしゃおろんといっしょに暮らしてる家。";
		yield return StartCoroutine(new MapInitGenerator(this).GetEnumerator());
	}

	/// <summary>
	/// Each map button sets data.count to its place: 11 for the home here, then 0 to 6 for the
	/// neighbor, port, lighthouse, clinic, library, wind farm and den.
	/// </summary>
	public void btnMap1_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=11;
		Lbl_MapTitle.text = data.dragonName +"和小玉的家";
		Lbl_MapDoc.text = data.dragonName  + "现在的住居。\n因避难来到了小玉家。";
		objMapWindow.SetActive(true);
	}

	public void btnMap2_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=0;
		Lbl_MapTitle.text = "邻居家";
		Lbl_MapDoc.text = "温柔的阿姨\n住着的小小的房子。";
		objMapWindow.SetActive(true);
	}

	public void btnMap3_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=1;
		Lbl_MapTitle.text = "虎麦港";
		Lbl_MapDoc.text = "天那津岛的门户。\n人来人往，十分热闹。";
		objMapWindow.SetActive(true);
	}

	public void btnMap4_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=2;
		Lbl_MapTitle.text = "火炎灯塔";
		Lbl_MapDoc.text = "从前就耸立在岛上的灯塔。\n不良的聚会地。";
		objMapWindow.SetActive(true);
	}

	public void btnMap5_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=3;

		// The place has two texts. Only a flag above 700 shows the later one, so at exactly 700
		// the earlier text stays, unlike the >= 700 test in btnTwitter.
		if (data.storyFlg > 700) {
			Lbl_MapTitle.text = "诊所";
			Lbl_MapDoc.text = "岛上唯一的诊所。\n有个几个月前来此\n上任的医生。";
			objMapWindow.SetActive(true);
		} else {
			Lbl_MapTitle.text = "诊所";
			Lbl_MapDoc.text = "岛上唯一的诊所。\n去年来这里的龙医生\n在这里工作。";
			objMapWindow.SetActive(true);
		}

	}

	public void btnMap6_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=4;

		// Same split as the clinic: story flag above 700 picks the rebuilt-library text.
		if(data.storyFlg > 700) {
			Lbl_MapTitle.text = "图书馆";
			Lbl_MapDoc.text = "最近才复原的新的图书馆。\n装修后开发！";
			objMapWindow.SetActive(true);
		} else {
			Lbl_MapTitle.text = "图书馆";
			Lbl_MapDoc.text = "国立天那津岛图书馆。\n为了保护古书不被海风损坏\n而设立的历史悠久的建筑物。";
			objMapWindow.SetActive(true);
		}

	}

	public void btnMap7_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=5;

		// Story flag above 700 switches the wind farm to its abandoned-ruin text.
		if(data.storyFlg > 700) {
			Lbl_MapTitle.text = "风力发电厂";
			Lbl_MapDoc.text = "曾经的发电所的遗址。\n被丢弃的风车\n空虚地留在原地。";
			objMapWindow.SetActive(true);
		} else {
			Lbl_MapTitle.text = "风力发电厂";
			Lbl_MapDoc.text = "由一手承担岛上电力供给的\n包括性电源电力开发机构运营。\n岛上的电力是在这里产生的。";
			objMapWindow.SetActive(true);
		}

	}

	public void btnMap8_Click() {
		if(rockFlg==true) return ;

		SoundEffect = Resources.Load ("Sound/A_OK",typeof(AudioClip)) as AudioClip;
		StartCoroutine(PlayAudioClip(SoundEffect, null, this.transform.position, 1.0f,false,true));

		data.count=6;
		// Story flag above 700 switches the den text to the new residents.
		if(data.storyFlg > 700) {
			Lbl_MapTitle.text = "可疑的巢穴";
			Lbl_MapDoc.text = "最近有人搬家过来了。\n据说火龙一家住在这里。";
			objMapWindow.SetActive(true);

		} else {
			Lbl_MapTitle.text = "可疑的巢穴";
			Lbl_MapDoc.text = "空地上开的洞。\n有传闻说强盗会出现。";
			objMapWindow.SetActive(true);
		}
	}
}

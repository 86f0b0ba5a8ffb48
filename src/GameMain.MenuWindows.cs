/*
 * Handles the button callbacks of the menu windows: the achievement list and its detail pane, the
 * help window with player and dragon renaming, the save-slot window with its select and load-miss
 * dialogs, and the restart confirmation. Most handlers load a clip from Resources into the shared
 * static GameMain.SoundEffect, start PlayAudioClip as a coroutine, and then change which window
 * GameObjects are active. The TapUnko component on this GameObject is turned off when the help
 * window opens and back on when several of these windows close. Switching slots runs through
 * LoadData, sometimes the data-select or load-miss dialogs, and ends in DataSave, PlayerPrefs.Save
 * and the GameInitialize coroutine. fileNoBk holds the slot being left so that the cancel paths
 * can return to it.
 */
using UnityEngine;

public partial class GameMain : MonoBehaviour
{
    /// <summary>
    /// Fills the achievement detail pane for entry no; the switch handles 2 through 29. Each entry
    /// is unlocked when bit (no - 1) of GameMain.data.turnPoint is set. An unlocked entry shows the
    /// sprite "AcvIcon"+no, its real title, and the description followed by the cleared note. A
    /// locked entry shows the shared AcvIcon1 sprite and the placeholder title, but still shows the
    /// description. Any other no matches no case, so the labels keep the text left by the previous
    /// call, even though the windows below are still swapped.
    /// </summary>
    public virtual void  AchievementSubWindowOpen( int no )
    {
        string doc;
        string _titleless;
        string clearedNote;
        
        // Loading into the static SoundEffect field replaces whatever clip the last handler stored
        // there. Every handler in this file reuses that one field.
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        // The list is hidden while the detail pane is up. AchievementSubWindowCancel reverses
        // these two calls.
        this.objAchievementWindow.SetActive(false);
        this.objAchievementSubWindow.SetActive(true);
        // Placeholder title for any achievement whose bit is not set. Locked entries never show
        // their real title.
        _titleless = "？？？？？";
        // Kept in one local so that every unlocked case appends the same line. The leading \n puts
        // it below the description text.
        clearedNote = "\n[ff5500]- 已攻略 -[-]";
        switch( no )
        {
            case 2:
                // This method only reports the stored bit. The counts written in the description
                // strings are not compared against any game data here.
                doc = "2个金便便同时\n出现在育成界面";
                // Worked example: no = 2 gives Mathf.Pow(2, 1) = 2, so the test reads bit 1. With
                // turnPoint = 6 (bits 1 and 2 set), 6 & 2 = 2, which is non-zero, so this entry
                // shows as unlocked. Powers of two are exact in float, so the int cast gives an
                // exact mask for every case up to 29.
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    // The unlocked icon name is built from the number, so each case from 2 to 29
                    // expects a sprite named AcvIcon followed by that number.
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "双便便";
                    doc +=  clearedNote;
                }
                else
                {
                    // All locked entries share AcvIcon1. No case uses that icon as its unlocked
                    // icon, because the cases start at 2.
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                // The description is written in both branches; only the unlocked branch has added
                // the cleared note.
                this.LblAchievementDoc.text = doc;
                break;
            case 3:
                doc = "5个金便便同时\n出现在育成界面";
                // no = 3 tests mask 4 (bit 2). turnPoint = 6 unlocks this entry as well, while
                // turnPoint = 2 leaves it locked, because 2 & 4 = 0.
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "便便战队";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;;
                break;
            case 4:
                doc = "10个金便便同时\n出现在育成界面";
                // no = 4 tests mask 8 (bit 3).
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "便便英雄";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 5:
                doc = "15个金便便同时\n出现在育成界面";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "便便长者";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 6:
                doc = "20个金便便同时\n出现在育成界面";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "便便生还者";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 7:
                doc = "舒适的抚摸\n100次以上";
                // no = 7 tests mask 64 (bit 6). Cases 7 to 11 each test their own bit, so
                // unlocking a higher count does not unlock the lower ones in this display.
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "按摩店";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 8:
                doc = "舒适的抚摸\n1000次以上";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "抚摸老师";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 9:
                doc = "舒适的抚摸\n15000次以上";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "抚摸大师";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 10:
               
                doc = "舒适的抚摸\n100000次以上";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "抚摸大王";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 11:
                doc = "舒适的抚摸\n999999次以上";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "抚摸大明神";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 12:
                doc = "所持金超过\n1200硬币";
                // no = 12 tests mask 2048 (bit 11).
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "幸运大师";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 13:
                doc = "所持金超过\n5000硬币";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "小富翁";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 14:
                doc = "所持金超过\n10000硬币";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "富翁";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 15:
               
                doc = "所持金超过\n50000硬币";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "大富翁";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 16:
                
                doc = "所持金超过\n99999硬币以上";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "大富豪";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 17:
                doc = "持有抽奖巧克力\n999个";
                // no = 17 tests mask 65536 (bit 16).
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "守财奴";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 18:
                doc = "拉基尔加护印\n持有1个";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "火龙之友";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 19:
                doc = "拉基尔加护印\n持有10个";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "火龙挚友";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 20:
                doc = "万物结晶\n持有超过10个";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "万物之主";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 21:
                doc = "万物结晶\n持有超过50个";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "万物之王";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 22:
                doc = "复活玉\n持有超过100个";
                // no = 22 tests mask 2097152 (bit 21).
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "永动机";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 23:
                doc = "DNA种\n持有超过999个";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "基因突变";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 24:
                doc = "拥有全部属性道具";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "穷尽一切之人";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 25:
                doc = "打倒阿山1000次";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "大哥";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 26:
                doc = "打倒阿焰1000次";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "求道者";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 27:
                doc = "打倒荆棘500次";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "大姐头";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 28:
                doc = "打倒警卫龙1000次";
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "舞者";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            case 29:

                doc = "在连战中获胜到最后";
                // no = 29 tests mask 268435456 (bit 28), the highest bit this method reads. Bit 0
                // and bits 29 to 31 of turnPoint are not consulted by any case here.
                if( (GameMain.data.turnPoint & ((int)(Mathf.Pow(2, (no - 1))))) != 0 )
                {
                    this.iconAchievementMain.spriteName = ("AcvIcon"+no);
                    this.LblAchievementTitle.text = "斗技场王者";
                    doc +=  clearedNote;
                }
                else
                {
                    this.iconAchievementMain.spriteName = "AcvIcon1";
                    this.LblAchievementTitle.text = _titleless;
                }
                
                this.LblAchievementDoc.text = doc;
                break;
            
        }
    }

    /// <summary>
    /// Returns from the detail pane to the achievement list with the cancel sound. This is the
    /// reverse of the window swap in AchievementSubWindowOpen.
    /// </summary>
    public virtual void  AchievementSubWindowCancel()
    {
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        this.objAchievementSubWindow.SetActive(false);
        this.objAchievementWindow.SetActive(true);
    }

    /// <summary>
    /// Closes the achievement list and re-enables the TapUnko component on this GameObject.
    /// </summary>
    public virtual void  AchievementWindowCancel()
    {
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        (this.gameObject.GetComponent(typeof(TapUnko)) as TapUnko).enabled = true;
        this.objAchievementWindow.SetActive(false);
    }

    /// <summary>
    /// Closing help writes back whatever text the two rename labels hold at that moment, so the
    /// names change even if neither change button was pressed. It then re-enables TapUnko.
    /// </summary>
    public virtual void  HelpWindowCancel()
    {
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        // Both names come straight from label text; this method does not check for length or empty
        // text.
        GameMain.data.yourName = this.lblReNamePlayer.text;
        GameMain.data.dragonName = this.lblReNameDragon.text;
        (this.gameObject.GetComponent(typeof(TapUnko)) as TapUnko).enabled = true;
        this.objHelpWindow.SetActive(false);
    }

    /// <summary>
    /// Opens help with TapUnko disabled, then copies the stored names into the rename labels so the
    /// window starts from the current values. HelpWindowCancel later copies them back.
    /// </summary>
    public virtual void  HelpWindowOpen()
    {
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        (this.gameObject.GetComponent(typeof(TapUnko)) as TapUnko).enabled = false;
        this.objHelpWindow.SetActive(true);
        // The labels are filled after SetActive(true), so the window is already active when its
        // text is set.
        this.lblReNamePlayer.text = GameMain.data.yourName;
        this.lblReNameDragon.text = GameMain.data.dragonName;
    }

    /// <summary>
    /// Commits only the player name from its label into GameMain.data. No DataSave or
    /// PlayerPrefs.Save call follows in this handler.
    /// </summary>
    public virtual void  YourNameChange_Click()
    {
        GameMain.data.yourName = this.lblReNamePlayer.text;
        print("通过");
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
    }

    /// <summary>
    /// Same as YourNameChange_Click, but for the dragon name label.
    /// </summary>
    public virtual void  DragonNameChange_Click()
    {
        GameMain.data.dragonName = this.lblReNameDragon.text;
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
    }

    /// <summary>
    /// Replaces the help window with the save-slot window and labels the three slot buttons. The
    /// slot equal to GameMain.data.fileNo is marked as the one in play; the other two are offered
    /// as switch targets.
    /// </summary>
    public virtual void  SaveDataControl_Click()
    {
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        this.objHelpWindow.SetActive(false);
        this.objDataLoadWindow.SetActive(true);
        // Example: fileNo = 1 tags Lbl_Save[1] as in play and gives labels 0 and 2 the switch
        // text. A fileNo outside 0..2 matches no case and leaves the labels as they were. Lbl_Save
        // needs at least three entries.
        switch( GameMain.data.fileNo )
        {
            case 0:
                this.Lbl_Save[0].text = "[ffff00]游戏中[-]";
                this.Lbl_Save[1].text = "切换";
                this.Lbl_Save[2].text = "切换";
                break;
            case 1:
                this.Lbl_Save[0].text = "切换";
                this.Lbl_Save[1].text = "[ffff00]游戏中[-]";
                this.Lbl_Save[2].text = "切换";
                break;
            case 2:
                this.Lbl_Save[0].text = "切换";
                this.Lbl_Save[1].text = "切换";
                this.Lbl_Save[2].text = "[ffff00]游戏中[-]";
                break;
        }
    }

    /// <summary>
    /// Leaves the save-slot window without changing the slot and turns TapUnko back on.
    /// </summary>
    public virtual void  SaveDataControlCancel()
    {
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        this.objDataLoadWindow.SetActive(false);
        (this.gameObject.GetComponent(typeof(TapUnko)) as TapUnko).enabled = true;
    }

    /// <summary>
    /// The three slot buttons differ only in the fixed index each one passes to LoadData.
    /// </summary>
    public virtual void  LoadData0_Click()
    {
        this.LoadData(0);
    }

    public virtual void  LoadData1_Click()
    {
        this.LoadData(1);
    }

    public virtual void  LoadData2_Click()
    {
        this.LoadData(2);
    }
    
    /// <summary>
    /// Stores the folder that LoadData and DataSelectOK search first for DragonData files, ahead of
    /// Application.persistentDataPath, and logs the value.
    /// </summary>
    public virtual void SetCanonicalPath(string path)
    { 
        mainPaht = path;
        print("密码名:" + path);
    }
    
    /// <summary>
    /// Switches to save slot fil. It first writes out the current slot, then changes fileNo and
    /// looks for the new slot's DragonData file in mainPaht and in persistentDataPath. If those two
    /// checks do not send the choice to the data-select window, it tries three sources in turn:
    /// mainPaht, then persistentDataPath, then the Bk copy in persistentDataPath. The first load
    /// that returns false is saved, and the game is reinitialised. If all three return true, the
    /// load-miss window opens instead.
    /// </summary>
    public virtual void  LoadData( int fil )
    {
        bool fileMissing;
        
        // Both writes build their names from the old fileNo. They must run before fileNo is
        // reassigned below; otherwise the current game would be written under the target slot's
        // names.
        GameMain.data.OtherSaveFile("DragonData"+GameMain.data.fileNo);
        GameMain.data.OtherSaveFile("DragonData"+GameMain.data.fileNo+"Bk");
        
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        this.objDataLoadWindow.SetActive(false);
        // fileNoBk keeps the slot being left. DataSelectCancel and DataElaseChancel_Click restore
        // it.
        this.fileNoBk = GameMain.data.fileNo;
        // From here on, every path built below and every later DataSave use the new slot number.
        GameMain.data.fileNo = fil;
        // FileFind is true for a missing file, so a file found in both mainPaht and
        // persistentDataPath opens the data-select window, where the player picks which to load.
        if( !GameMain.data.FileFind(mainPaht + "/DragonData" + GameMain.data.fileNo)
            && !GameMain.data.FileFind(Application.persistentDataPath + "/DragonData" + GameMain.data.fileNo))
        {
            // Nothing is loaded on this path. Loading waits for DataSelect1_Click or
            // DataSelect2_Click, followed by DataSelectOK or DataSelectCancel.
            this.objDataSelectWindow.SetActive(true);
        }
        else
        {
            // A false return is treated as a successful load. The mainPaht copy is tried before
            // the persistentDataPath one.
            fileMissing = GameMain.data.OtherLoadFile(mainPaht + "/DragonData" + GameMain.data.fileNo);
            if( !fileMissing )
            {
                print("覆盖存档DragonData" + GameMain.data.fileNo);
                // Writes the loaded data for the new slot, flushes PlayerPrefs to disk, and
                // restarts game setup through the GameInitialize coroutine. The same three steps
                // end each successful branch below.
                GameMain.data.DataSave();
                PlayerPrefs.Save();
                StartCoroutine(GameInitialize());
            }
            else
            {
                // Second source: the slot file under Application.persistentDataPath.
                fileMissing = GameMain.data.OtherLoadFile(Application.persistentDataPath + "/DragonData" + GameMain.data.fileNo);
                if( !fileMissing )
                {
                    print("覆盖存档DragonData" + GameMain.data.fileNo);
                    GameMain.data.DataSave();
                    PlayerPrefs.Save();
                    StartCoroutine(GameInitialize());
                }
                else
                {
                    print("没有存档。从头开始");
                    // Last fallback: the Bk variant of the slot name in persistentDataPath.
                    fileMissing = GameMain.data.OtherLoadFile(Application.persistentDataPath + "/DragonData" + GameMain.data.fileNo + "Bk");
                    if( fileMissing )
                    {
                        // With no loadable source, this window offers DataElase_Click, which
                        // starts a fresh game, or DataElaseChancel_Click, which returns to
                        // fileNoBk. While the window is up, fileNo holds the new slot.
                        this.objDataLoadmissWindow.SetActive(true);
                    }
                    else
                    {
                        GameMain.data.DataSave();
                        PlayerPrefs.Save();
                        StartCoroutine(GameInitialize());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Confirms the data-select choice. loadFileType 1 loads the mainPaht copy; any other value
    /// loads the persistentDataPath copy. The chosen file is deleted right after the load attempt,
    /// whatever the result, and the other copy is left in place. Only a false load result goes on
    /// to save and reinitialise.
    /// </summary>
    public virtual void  DataSelectOK()
    {
        bool fileMissing;

        // Both select windows are hidden first, so neither stays up whichever branch runs.
        this.objDataSelectWindow.SetActive(false);
        this.objDataSelectWindow2.SetActive(false);
        if( this.loadFileType == 1 )
        {
            fileMissing = GameMain.data.OtherLoadFile(mainPaht + "/DragonData" + GameMain.data.fileNo);
            // With this copy removed, a later LoadData for the same slot finds only the remaining
            // copy and skips the data-select window.
            GameMain.data.OtherFileDel(mainPaht + "/DragonData" + GameMain.data.fileNo);
        }
        else
        {
            fileMissing = GameMain.data.OtherLoadFile(Application.persistentDataPath + "/DragonData" + GameMain.data.fileNo);
            GameMain.data.OtherFileDel(Application.persistentDataPath + "/DragonData" + GameMain.data.fileNo);
        }
        if( !fileMissing )
        {
            print("覆盖存档DragonData" + GameMain.data.fileNo);
            GameMain.data.DataSave();
            PlayerPrefs.Save();
            StartCoroutine(GameInitialize());
        }
    }

    /// <summary>
    /// Abandons the slot switch. fileNo goes back to fileNoBk, and the data is saved and the game
    /// reinitialised. LoadData loaded neither copy before opening the select window.
    /// </summary>
    public virtual void  DataSelectCancel()
    {
        // Only the second window needs hiding, because DataSelect1_Click and DataSelect2_Click
        // already hid the first one.
        this.objDataSelectWindow2.SetActive(false);
        GameMain.data.fileNo = this.fileNoBk;
        GameMain.data.DataSave();
        PlayerPrefs.Save();
        StartCoroutine(GameInitialize());
    }

    /// <summary>
    /// Records that the mainPaht copy was picked and moves to the confirmation window, where
    /// DataSelectOK reads loadFileType.
    /// </summary>
    public virtual void  DataSelect1_Click()
    {
        this.loadFileType = 1;
        this.objDataSelectWindow.SetActive(false);
        this.objDataSelectWindow2.SetActive(true);
    }

    /// <summary>
    /// Same as DataSelect1_Click, but with loadFileType 2, which DataSelectOK maps to the
    /// persistentDataPath copy.
    /// </summary>
    public virtual void  DataSelect2_Click()
    {
        this.loadFileType = 2;
        this.objDataSelectWindow.SetActive(false);
        this.objDataSelectWindow2.SetActive(true);
    }

    /// <summary>
    /// Starts a fresh game from the load-miss window. When the call is made, fileNo in
    /// GameMain.data still holds the slot that LoadData switched to.
    /// </summary>
    public virtual void  DataElase_Click()
    {
        this.objDataLoadmissWindow.SetActive(false);
        // GameReStart_OK returns at once while GameMain.rockFlg is set; in that case, hiding the
        // window is the only effect of this handler.
        this.GameReStart_OK();
    }

    /// <summary>
    /// Gives up on the unloadable slot: fileNo returns to fileNoBk, and the data is saved and the
    /// game reinitialised.
    /// </summary>
    public virtual void  DataElaseChancel_Click()
    {
        GameMain.data.fileNo = this.fileNoBk;
        this.objDataLoadmissWindow.SetActive(false);
        GameMain.data.DataSave();
        PlayerPrefs.Save();
        StartCoroutine(GameInitialize());
    }

    public virtual void  OnGUI()
    {

    }

    public virtual void  Product_Click()
    {
        
    }

    /// <summary>
    /// Replaces the save-slot window with the restart confirmation.
    /// </summary>
    public virtual void  GameReStart_Click()
    {
        this.objDataLoadWindow.SetActive(false);
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_OK", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        this.objReStartWindow.SetActive(true);
    }

    /// <summary>
    /// Declining a restart re-enables TapUnko and closes the confirmation. The save-slot window is
    /// not reopened.
    /// </summary>
    public virtual void  GameReStart_Chancel()
    {
        GameMain.SoundEffect = (AudioClip)Resources.Load("Sound/A_Cancel", typeof(AudioClip));
        StartCoroutine(PlayAudioClip(GameMain.SoundEffect, null, this.transform.position, 1, false, true));
        (this.gameObject.GetComponent(typeof(TapUnko)) as TapUnko).enabled = true;
        this.objReStartWindow.SetActive(false);
    }

    /// <summary>
    /// Starts over with fresh data, unless GameMain.rockFlg is set, in which case nothing at all
    /// happens.
    /// </summary>
    public virtual void  GameReStart_OK()
    {
        if( GameMain.rockFlg )
        {
            return;
        }
        // Only this unnumbered DragonDataBk file is removed here. The numbered slot files in
        // either folder are not touched by this method.
        GameMain.data.OtherFileDel(Application.persistentDataPath + "/DragonDataBk");
        // DeleteAll clears every PlayerPrefs key of the application, not only the game data. It
        // runs before DataSet and DataSave, so the fresh values are what is written afterwards.
        PlayerPrefs.DeleteAll();
      
        GameMain.data.DataSet();
        GameMain.data.DataSave();
        // GameInitialize is started last, so setup runs on the data that DataSet and DataSave just
        // produced.
        StartCoroutine(GameInitialize());
    }

    
}

/*
 * Runs a scripted in-game event as a queue of steps. Subclasses queue System.Action steps with
 * SetScriptAction, and _Update runs them one after another in the same frame until one of them
 * raises a wait flag. Asynchronous work started by a step, such as fades, talk windows, walks,
 * motions, timers, dialogs, map jumps, camera scrolls and zooms, sets its own flag, and the
 * completion callback or coroutine clears it so the queue can go on. When the queue is empty, the
 * script reports its end to EventManager, may start a follow-up script, and removes itself from
 * GameScriptManager. If no other script is active it also gives back input, the camera and game
 * time. The BGM schedule flags are static, so every running script shares them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ScriptBase : BaseBehaviour
{
   /// <summary>
   /// The step queue. _Update always takes the front entry, so steps run in the order they were
   /// added.
   /// </summary>
   private List<System.Action> m_actionList = new List<System.Action>();
   /// <summary>
   /// Name of the script to start through EventManager once this one finishes. An empty string
   /// means none, and _Awake resets it to empty.
   /// </summary>
   private string m_afterScript = string.Empty;
   /// <summary>
   /// Fetched in _Awake and fetched again by WaitResetMapDateProc after every map jump, so steps
   /// queued after a jump use the player object current at that time.
   /// </summary>
   public BlgCharController m_player;
   /// <summary>
   /// The input level this script pushed on InputController, or None when nothing is pushed.
   /// SB_StopControl and SB_RestartControl check it, so repeated calls neither push twice nor pop
   /// twice.
   /// </summary>
   private InputController.Level m_InputLevel;
   /// <summary>
   /// When set, the end of the script skips TalkEventCallback. WaitDropItem also passes it on to
   /// SetActionMode.
   /// </summary>
   public  bool m_isMapJump = false;
   /// <summary>
   /// arg_a through arg_f mirror flag values 16 to 21: SetArg writes both, and LoadArg copies the
   /// flags back in.
   /// </summary>
   public int arg_a = 0;
   public int arg_b = 0;
   public int arg_c = 0;
   public int arg_d = 0;
   public int arg_e = 0;
   public int arg_f = 0;
   /// <summary>
   /// Set by SetArg and LoadArg. _Awake loads from the flags only while it is still false, so
   /// arguments given before Awake are not overwritten.
   /// </summary>
   private bool isSetArg = false;

   /// <summary>
   /// One flag per SB_WaitType. CheckWaitFlag ORs all of them, so the step loop stays paused while
   /// any one is set. Separate flags let, for example, a walk and a fade be pending at the same
   /// time.
   /// </summary>
   private bool m_waitFlag = false;
   private bool m_waitTalk = false;
   private bool m_waitTime = false;
   private bool m_waitFade = false;
   private bool m_waitZoom = false;
   private bool m_waitScroll = false;
   private bool m_waitMap = false;
   private bool m_waitUi = false;
   private bool m_waitWalk = false;
   private bool m_waitMotion = false;
   private bool m_WaitAction = false;

   /// <summary>
   /// Map id remembered by SB_LoadEventMapData, so the parameterless SB_EndEventdMapData can reload
   /// the same map.
   /// </summary>
   private int m_nowMapId = 0;

   /// <summary>
   /// Chosen by SB_CharaCtrl_SLEEP when waking a character. SB_RisingEndCallback reads it to decide
   /// between playing motion 52 and returning to stay.
   /// </summary>
   private bool m_isRisingMotion = false;
   /// <summary>
   /// Set only when SB_CharaCtrl_WARP_OUT raised the motion wait, so SB_WARPOUT_CB clears that wait
   /// only in that case.
   /// </summary>
   private bool m_isWARPStop = false;
   /// <summary>
   /// When set, SB_CharaCtrl_WARP_OUT skips its own effect and sound, and SB_WARPOUT_CB plays
   /// effect 19 and sound 57 when the motion ends.
   /// </summary>
   private bool m_isCoro = false;

   //キャラアクション用
   private BlgCharController m_sender = null;
   /// <summary>
   /// The present fields hold the shared state read by SB_PresentActionProc. Each entry point
   /// overwrites them, so a second present call before the coroutine ends changes what the running
   /// one works on.
   /// </summary>
   private BlgCharController m_receiver = null;

   private BlgSprite m_sendItem = null;
   private BlgSprite m_receiveItem  = null;
   /// <summary>
   /// True makes the present end by adding the item to the player's inventory. False makes the
   /// receiver show an emotion chosen from m_presentEmotion. The coroutine resets it to false when
   /// it finishes.
   /// </summary>
   private bool m_isRecivewPlayer = false;
   /// <summary>
   /// Only SB_PresentActionEx assigns this. The other entry points keep whatever value the last
   /// call left.
   /// </summary>
   private bool m_isPresentEnd = true;

   /// <summary>
   /// True skips the opening hand-over animation and its wait.
   /// </summary>
   private bool m_isPresentContinue = false;
   private int m_presentItemId = 0;
   private int m_presentItemNum = 1;
   private int m_presentEmotion = 0;
   /// <summary>
   /// These three flags are polled by SB_PresentActionProc at each phase and cleared by the
   /// MotionEndCallback_Presen callbacks or by the coroutine itself.
   /// </summary>
   private bool m_presentWaitisStart = false;
   private bool m_presentWaitisAction = false;
   private bool m_presentWaitisEnd = false;

   /// <summary>
   /// Both default to true. SB_PresentAction_byPresent may clear the receive action and
   /// SB_PresentAction_byReciveOnly clears the sender action. The coroutine sets both back to true
   /// at its end.
   /// </summary>
   private bool m_isReciveAction = true;
   private bool m_isSenderAction = true;

   //FadeInOut用
   private bool m_isFadeWhite = false;
   /// <summary>
   /// Default durations in seconds for a normal fade (0.6) and a white flash (0.2).
   /// </summary>
   private static readonly float m_fadeTime = 0.6f;
   private static readonly float m_flashTime = 0.2f;
   /// <summary>
   /// Static, so all script instances share them. SB_SetBgmSchedule with isStop sets
   /// m_isStopBgmSchedule. The fade-out variants turn it into a deferred restart, which
   /// WaitFadeProcess or the map-jump callback in _LoadMapData then carries out.
   /// </summary>
   private static bool m_isStopBgmSchedule = false;
   private static bool m_isPlayBgmSchedule = false;
   private static bool m_isPlayBgmUpDate_toLoadMap = false;

   //カメラコントロール用設定
   private bool m_isEventZoom = false;
   /// <summary>
   /// Zoom captured by the first SB_SetEventCamera of an event zoom and restored by
   /// SB_ResetEventCamera.
   /// </summary>
   private float m_startzoomsize = 0;
   private bool m_isUiHide = false;

   //スクロール用
   private bool m_isScroll = false;
   /// <summary>
   /// Scroll state for SB_updateCamera_Scroll: start and target positions, duration, and an
   /// absolute end time on the Time.fixedTime clock.
   /// </summary>
   private Vector2 m_scrollStartPos = new Vector2();
   private Vector2 m_scrollTargetPos = new Vector2();
   private float m_scrollTime = 0;
   private float m_scrollEndTime = 0;
   //ズーム用
   private bool m_isZoom = false;
   /// <summary>
   /// Zoom state for SB_updateCamera_Zoom, kept in the same way as the scroll fields: start size,
   /// end size, duration and absolute end time.
   /// </summary>
   private float m_zoomStartSize = 0;
   private float m_zoomEndSize = 0;
   private float m_zoomTime = 0;
   private float m_zoomEndTime = 0;

   //入力名前保存用
   private string inputName = string.Empty;

   // ピクチャー表示用
   private Dictionary<int, HUDWndInfoPicture> m_pictureShowContainer = new Dictionary<int, HUDWndInfoPicture>();

   //virtual flag data
   private const int VIRTUAL_FLAGDATA_SYSTEM_OPEN_CREDIT = 33;

   //スタッフロール再生用
   System.Action<int> m_dialogCallback;
   /// <summary>
   /// Separate callback slot for SB_StartDialogWithCancel, so its cancel handling stays apart from
   /// the plain dialog slot.
   /// </summary>
   System.Action<int> m_dialogCallbackWithCancel;
   /// <summary>
   /// Number of options in the last cancelable dialog. It is reported to the callback when the
   /// dialog ends without a decision.
   /// </summary>
   int m_dialogCancelValue = 0;

   //採掘レベル選択用
   int m_nSelectMine = 0;

   //マップスプライト用
   BlgSprite m_fadeItem = null;
   /// <summary>
   /// Parameters for SB_MapItemFadePopProc. The alpha range and time are copied into locals when
   /// the coroutine starts, while m_fadeItem is read directly every frame.
   /// </summary>
   private float m_PopFadetime = 0;
   private float m_fadeStartAlpha = 0;
   private float m_fadeEndtAlpha = 1.0f;
   private bool m_isHide = false;
   private bool m_WaitisFadePop = false;

   /// <summary>
   /// -1 means no shop is open. SB_ShopProc sets a trader value. While it is 0 or more, the end of
   /// the script leaves input, camera and game time to SB_ShopEnd.
   /// </summary>
   protected int m_shopType = -1;

   //window message
   private struct WindowMessageData
   {
      /// <summary>
      /// A null message marks an entry without text. ProcMessageWindow closes the window for it and
      /// sets no main message.
      /// </summary>
      public string m_msg;
      public int m_nCharID;
      public int m_nNametype;
      public float m_nWait;
      public int m_nSe;
      public int m_nBgm;
      public bool m_isBustUp;
      /// <summary>
      /// Each bust-up array holds two slots, index 0 for the left character and 1 for the right.
      /// They are filled through SetBustUp.
      /// </summary>
      public int[] m_nBustUpID;
      public int[] m_nBustUpFace;
      public int[] m_nBustUpMotion;
      public int[] m_nBustUpEffect;

		/// <summary>
		/// The arrays are allocated with length 2, so SetBustUp accepts pos 0 or 1 only. The struct
		/// constructor has to assign every field, which is why the wait, SE and BGM options are
		/// zeroed here.
		/// </summary>
		public WindowMessageData( string _label="", string _msg=null, int _charID=0, int _nametype=0)
		{
         m_nNametype = _nametype;
         m_nCharID = _charID;
			m_msg = _msg;
			m_nWait = 0.0f;
			m_nSe = 0;
			m_nBgm = 0;
         m_isBustUp= false;
         m_nBustUpID = new int[2];
         m_nBustUpFace = new int[2];
         m_nBustUpMotion = new int[2];
         m_nBustUpEffect = new int[2];
		}

		public void SetOption(float _wait, int _se, int _bgum)
		{
			m_nWait = _wait;
			m_nSe = _se;
			m_nBgm = _bgum;
		}
      
      /// <summary>
      /// m_isBustUp can only be turned on here. Once either side passes true, a later call with
      /// false leaves it set. For example, left true followed by right false keeps the flag true.
      /// </summary>
      public void SetBustUp(int pos, int _id,int _fase, int _motion, int _effect, bool isBustUp)
      {
         m_nBustUpID[pos] = _id;
         m_nBustUpFace[pos] = _fase;
         m_nBustUpMotion[pos] = _motion;
         m_nBustUpEffect[pos] = _effect;
         if(! m_isBustUp)
         {
            m_isBustUp = isBustUp;
         }
      }
   }

   /// <summary>
   /// Each value selects one wait flag in SetWaitFlag and ResetWaitFlag. normal, and any value
   /// without a case, falls to the default branch and uses m_waitFlag.
   /// </summary>
   protected enum SB_WaitType
   {
      normal,
      talk,
      time,
      fade,
      zoom,
      scroll,
      ui,
      walk,
      motion,
      act,
      map
   }
   /// <summary>
   /// Filled by SetWindowMessageData and consumed front-first by ProcMessageWindow, which removes
   /// each entry after it has been shown.
   /// </summary>
   private List<WindowMessageData> windowMessageList = new List<WindowMessageData>();

   public ScriptBase()
   {

   }

   //Public
   public void SetArg(int argA = 0, int argB = 0, int argC = 0, int argD = 0, int argE = 0, int argF = 0)
   {
      // Besides setting the fields, the values are stored in flags 16 to 21. A script started
      // later, for example through SetAfterScript, reads them back in its own LoadArg.
      arg_a = argA;
      arg_b = argB;
      arg_c = argC;
      arg_d = argD;
      arg_e = argE;
      arg_f = argF;
      EventManager.GetInstance().SetFlagValue(16, argA);
      EventManager.GetInstance().SetFlagValue(17, argB);
      EventManager.GetInstance().SetFlagValue(18, argC);
      EventManager.GetInstance().SetFlagValue(19, argD);
      EventManager.GetInstance().SetFlagValue(20, argE);
      EventManager.GetInstance().SetFlagValue(21, argF);
      isSetArg = true;
   }

   /// <summary>
   /// Copies flag values 16 to 21 back into arg_a..arg_f. It is the reverse of SetArg.
   /// </summary>
   private void LoadArg()
   {
      arg_a = EventManager.GetInstance().GetFlagValue(16);
      arg_b = EventManager.GetInstance().GetFlagValue(17);
      arg_c = EventManager.GetInstance().GetFlagValue(18);
      arg_d = EventManager.GetInstance().GetFlagValue(19);
      arg_e = EventManager.GetInstance().GetFlagValue(20);
      arg_f = EventManager.GetInstance().GetFlagValue(21);
      isSetArg = true;
   }

   /// <summary>
   /// Only one follow-up script is kept, so a later call replaces the earlier name.
   /// </summary>
   public void SetAfterScript(string scriptname)
   {
      m_afterScript = scriptname;
   }
   void Awake()
   {
   }

   /// <summary>
   /// Before any step runs, this stops event time, takes input away, loads the player character and
   /// halts its walking. The previous follow-up script name is cleared.
   /// </summary>
   protected override void _Awake()
	{
      GameTimeController.GetInstance().SetStopTime(GameTimeController.StopTimeFlag.stopEvent, true);
		SB_StopControl();
      m_player = this.SB_LoadChara(PlayerController.GetInstance().GetCharID());
      m_player.StopWalk();
      m_afterScript = string.Empty;
      // Arguments already set through SetArg are kept. Otherwise the values left in the flags by
      // an earlier script are used.
      if (!isSetArg)
      {
         this.LoadArg();
      }
	}

   /// <summary>
   /// Makes the player put down any held item first, then resets the equip selection to 0 and
   /// clears all player markers.
   /// </summary>
   void Start()
   {
      this.WaitDropItem();
      SaveDataManager.GetInstance().GetSaveData().m_equipData.m_Select = 0;
		PlayerController.GetInstance().ResetAllMarker();
	}

	/// <summary>
	/// Queues a fade-out step. Because the queue is first-in first-out, steps added before this
	/// call run before the fade.
	/// </summary>
	protected override void _Start()
   {
      SetScriptAction(this.FadeOut);
   }

   //Protected
   protected void SetScriptAction(System.Action scriptact, bool isInterrupt = false)
   {
      // Appends to the end of the queue. Nothing here changes the order of steps already queued.
      this.m_actionList.Add(scriptact);
   }
   
   /// <summary>
   /// Drops every remaining step. On the next pass with no wait flag set, _Update takes the
   /// empty-queue path and finishes the script.
   /// </summary>
   protected void EndScript()
   {
      this.m_actionList.Clear();
   }
   
   /// <summary>
   /// Marks one kind of wait as pending. Setting a flag that is already set has no further effect,
   /// because each kind is a single bool.
   /// </summary>
   protected void SetWaitFlag(SB_WaitType waitTyep = SB_WaitType.normal)
   {
      switch (waitTyep)
      {
      case SB_WaitType.talk:
			m_waitTalk = true;
			break;
		case SB_WaitType.time:
			m_waitTime = true;
			break;
      case SB_WaitType.fade:
         m_waitFade = true;
         break;
      case SB_WaitType.zoom:
         m_waitZoom = true;
         break;
      case SB_WaitType.scroll:
         m_waitScroll = true;
         break;
      case SB_WaitType.map:
         m_waitMap = true;
         break;
      case SB_WaitType.ui:
         m_waitUi = true;
         break;
      case SB_WaitType.walk:
         m_waitWalk = true;
         break;
      case SB_WaitType.motion:
         m_waitMotion = true;
         break;
      case SB_WaitType.act:
         m_WaitAction = true;
         break;
      default:
			m_waitFlag = true;
			break;
		}
	}

	/// <summary>
	/// Clears one kind of wait. Other kinds stay set, so the script resumes only when every flag is
	/// false.
	/// </summary>
	protected void ResetWaitFlag(SB_WaitType waitTyep = SB_WaitType.normal)
	{
		switch (waitTyep)
		{
			case SB_WaitType.talk:
				m_waitTalk = false;
				break;
			case SB_WaitType.time:
				m_waitTime = false;
				break;
         case SB_WaitType.fade:
            m_waitFade = false;
            break;
         case SB_WaitType.zoom:
            m_waitZoom = false;
            break;
         case SB_WaitType.scroll:
            m_waitScroll = false;
            break;
         case SB_WaitType.map:
            m_waitMap = false;
            break;
         case SB_WaitType.ui:
            m_waitUi = false;
            break;
         case SB_WaitType.walk:
            m_waitWalk = false;
            break;
         case SB_WaitType.motion:
            m_waitMotion = false;
            break;
         case SB_WaitType.act:
            m_WaitAction = false;
            break;
         default:
				m_waitFlag = false;
				break;
		}
	}

	/// <summary>
	/// True while any of the eleven wait flags is set, which keeps _Update from running more steps.
	/// </summary>
	private bool CheckWaitFlag()
   {
      bool ret = false;
      if (m_waitFlag ||
			 m_waitTalk ||
			 m_waitTime ||
          m_waitFade ||
          m_waitZoom ||
          m_waitScroll ||
          m_waitMap ||
          m_waitUi ||
			 m_waitWalk ||
			 m_waitMotion ||
          m_WaitAction)
      {
		    ret = true;
	   }
      return ret;
   }
   
   /// <summary>
   /// Camera scroll and zoom are advanced every frame before the wait check, so they progress and
   /// can clear their own wait flags while the script is paused.
   /// </summary>
   override protected void _Update()
	{
      this.SB_updateCamera();
		if (CheckWaitFlag())
		{
			return;
		}

      // Steps run back to back within one frame until one raises a wait flag. A step that starts
      // nothing asynchronous lets the next step run in the same frame.
      while (this.CheckWaitFlag() == false)
      {
         if (m_actionList.Count > 0)
         {
            // The step is removed before it runs, so a step that clears the list or queues more
            // steps at the end of it leaves the list consistent.
            System.Action step = m_actionList[0];
            m_actionList.RemoveAt(0);
            step.Invoke();
         }
         else
         {
            // The queue is empty, so the script ends. EventManager is told first, then the
            // subclass hook runs, then any follow-up script is started.
            EventManager.GetInstance().EndEventScript(this.GetType().FullName);
            this.EndEventProcess();

            //再生待ちの場合セットする
            if (m_afterScript.Length > 0)
            {
               // The follow-up is started before this script is removed, so GameScriptManager may
               // already count it as active in the check below.
               EventManager.GetInstance().StartEventScript(m_afterScript);
            }
            // The script looks up its own handle by its runtime class name and removes itself from
            // the active set.
            GameScriptManager.GetInstance().RemoveScript(GameScriptManager.GetInstance().GetGameHandle(this.GetType().FullName));

            //他のスクリプトが残って無ければEndFlagを立てる
            if (GameScriptManager.GetInstance().IsActive() == false)
            {
               // While a shop is open, input, camera and time stay as they are until SB_ShopEnd
               // gives them back.
               if(m_shopType < 0)
               {
                  if(! m_isMapJump)
                  {
                     EventManager.GetInstance().TalkEventCallback();
                  }
                  this.SB_RestartControl();
                  CameraController.GetInstance().SetCameraTargetType(CameraController.CameraTargetType.TgtChar);
                  GameTimeController.GetInstance().ResetStopTime(GameTimeController.StopTimeFlag.stopEvent);
               }
               
               // Control is returned to the player character whether or not a shop is open. After
               // that the event's end flag is raised.
               BlgCharController playerChara = CharManager.GetInstance().Get(PlayerController.GetInstance().GetCharID());
               PlayerController.GetInstance().ExitControll(playerChara);
               EventManager.GetInstance().EndEventScriptFlag();
				
            }
            else
            {
               // Another script is still active, so only this script's input level is released and
               // camera and time stay under event control.
               this.SB_RestartControl();
            }

            // Leaves the loop after the end handling, so it runs once for this frame.
            break;
         }
      }
   }

   /// <summary>
   /// Hook for subclasses. It runs after EventManager has been told the script ended and before the
   /// follow-up script starts.
   /// </summary>
   virtual public void EndEventProcess()
   {
   }

   /// <summary>
   /// If the player holds an item, the act wait blocks the step queue until SetActionMode reports
   /// back through its callback.
   /// </summary>
   void WaitDropItem()
   {
      if (PlayerController.GetInstance().m_hold.IsHoldItem())
      {
			SetWaitFlag(SB_WaitType.act);
			PlayerController.GetInstance().SetActionMode(PlayerController.ActionMode.FarmMode, true, m_isMapJump, (BlgCharController player) => {
				ResetWaitFlag(SB_WaitType.act);
			});
		}
	}

   // ユーザーが操作できないように入力を止める
   private void SB_StopControl()
   {
      // Pushes the MessageWin level only when none is held, so nested calls need only one
      // SB_RestartControl.
      if (this.m_InputLevel == InputController.Level.None)
      {
         this.m_InputLevel = InputController.GetInstance().LevelPush(InputController.Level.MessageWin, false, string.Empty);
      }
   }

   // ユーザーが操作できるように入力を戻す
   private void SB_RestartControl()
   {
      // Pops only the level this script pushed, then marks that nothing is held.
      if (this.m_InputLevel != InputController.Level.None)
      {
         InputController.GetInstance().LevelPop(this.m_InputLevel);
      }
      this.m_InputLevel = InputController.Level.None;
   }

   //コールバック付きMapLoad
   protected void SB_LoadEventMapData(int mapID, System.Action callback = null)
   {
      // Sets flag 5 for the duration of the event map and remembers the id. SB_EndEventdMapData
      // resets flag 5 when it loads the map back.
      this.m_nowMapId = mapID;
      EventManager.GetInstance().SetFlag(5);
      PlayerController.GetInstance().ResetGridMarker();
      PlayerController.GetInstance().UpdateGridMarker();
      _LoadMapData(mapID, 0, callback);
   }

   protected void SB_EndEventdMapData(System.Action callback = null)
   {
      SB_EndEventdMapData(m_nowMapId, callback);
   }

   protected void SB_EndEventdMapData(int mapId, System.Action callback = null)
   {
      EventManager.GetInstance().ResetFlag(5);
      _LoadMapData(mapId, 0, callback);
   }

   /// <summary>
   /// Raises the map wait and asks GameTask for a jump. The jump keeps the player's current
   /// position and faces front. The wait is cleared only in WaitResetMapDateProc, after the jump
   /// callback.
   /// </summary>
   private void _LoadMapData(int mapID, int level, System.Action callback = null)
   {
      this.SetWaitFlag(SB_WaitType.map);
      MapJumpTable jumpParam = new MapJumpTable();
      jumpParam.mapID = mapID;
      jumpParam.position = m_player.GetPos();
      jumpParam.dir = BlgCharController.CharDirection.front;
      // Input is released before the jump and pushed again at the start of WaitResetMapDateProc.
      SB_RestartControl();
      GameTask.GetInstance().MapJump(jumpParam, (GameTask task) => {
         // This runs the BGM schedule restart that SB_FadeOutEvLoadMap deferred until the new map
         // is loaded. The flag is cleared so it runs once.
         if (m_isPlayBgmUpDate_toLoadMap)
         {
            SB_SetBgmSchedule(0, false);
            m_isPlayBgmUpDate_toLoadMap = false;
         }
         WaitResetMapDate(callback);
         return GameTask.GamePhase.None;
      });
   }

   private void WaitResetMapDate(System.Action callback = null)
   {
      this.StartCoroutine(WaitResetMapDateProc(callback));
   }
   
   /// <summary>
   /// Takes input again, waits two frames, fetches the player character anew, runs the caller's
   /// callback, and only then clears the map wait. Steps the callback queues are appended after
   /// those already waiting.
   /// </summary>
   IEnumerator WaitResetMapDateProc(System.Action callback = null)
   {
     SB_StopControl();
      // The loop yields twice. For example, count goes 2 to 1 with one yield and 1 to 0 with
      // another, so the code below runs two frames after the jump callback.
      int count = 2;
      while (count != 0)
      {
         count--;
         yield return null;
      }
      m_player = CharManager.GetInstance().Get(PlayerController.GetInstance().GetCharID());
      if (callback != null)
      {
         callback.Invoke();
      }
      this.ResetWaitFlag(SB_WaitType.map);
   }

   //キャラクター
   public BlgCharController SB_LoadChara(int charID, bool isSetCollision = true)
   {
      // An already spawned character is reused. In that branch only its icon effects are cleared,
      // and the collision and scale settings below are not applied.
      BlgCharController bcc = CharManager.GetInstance().Get(charID);
      if(bcc != null)
      {
          bcc.ResetIconEffect();
          return bcc;
      }

      CharDefine cd = null;
      BlgCharController chara = null;
      //NPCパラメータ用

      NpcParamData npcpd = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(charID);
      // A character with saved NPC parameters is created with its saved definition and clothing.
      // Otherwise the static definition is used with clothing 0.
      if (npcpd != null)
      {
         cd = npcpd.GetCharDefine();
         chara = CharManager.GetInstance().Create(cd, "stand", npcpd.GetCharaCloth());
      }
      else {
         cd = CharDefineManager.GetInstance().GetCharDefine(charID);
         chara = CharManager.GetInstance().Create(cd,"stand",0);
      }

      if(!isSetCollision)
      {
         chara.SetMapCollision(false);
      }

      //ミニタウン時縮小補正
      float scale = GameTask.GetInstance().GetMapDistribute().Value.charScale;
      // The map's character scale is applied to both axes, and only when it differs from 1.
      if (scale != 1.0f)
      {
         chara.SetScale(new UnityEngine.Vector2(scale, scale));
      }

      return chara;
   }


   //着せ替え（イベント時無理くり更新用
   public void SB_SetCharaCloth(int charID, int clotchId, bool isPlayer = false)
   {
      // Only the save data changes here: the player's cloth, or the NPC's cloth when that NPC has
      // saved parameters. A character already on screen is not touched by this method.
      if(isPlayer)
      {
         UserData userData = SaveDataManager.GetInstance().GetSaveData().m_userData;
         userData.SetPlayerCloth(clotchId);
      }
      else
      {
         NpcParamData npcpd = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(charID);
         if (npcpd != null)
         {
            npcpd.SetCharaCloth(clotchId);
         }
      }
   }
   
   //子どもロード
   public BlgCharController SB_LoadChild()
   {
      int kidsID = 0;
      kidsID = EventManager.GetInstance().GetFirstChildID();
      // An id of 0 means no child, and then null is returned instead of a character.
      if (kidsID != 0)
      {
         return SB_LoadChara(kidsID);
      }
      return null;
   }

   public BlgCharController SB_LoadLivestock(uint livestock_uId)
   {
      //家畜ロード
      return AnimalManager.GetInstance().GetAnimal(livestock_uId);
   }

   //キャラ座標指定系で使ってる座標設定で渡す
   public void SB_SetChara(BlgCharController bcc, Vector2 setPos, int dir)
   {
      // Converts a cell position to map space, including the cell-centre offset. dir is cast
      // straight to CharDirection, so it must already be in that enum's units.
      bcc.SetPos(this.SB_CellPos2MapPos(setPos));
      bcc.SetDirection((BlgCharController.CharDirection) dir, false);
   }

   public void SB_SetCharaEventPos(BlgCharController bcc, int eventposId, float addposX = 0, float addposY = 0, int dir = -1, bool isSetAnime = true)
   {
      // Reads an event position row and its set data for the current level. The offsets are added
      // in cell units before conversion. For example, posx 10 with addposX 0.5 places the
      // character at cell 10.5.
      DBaccessor.EVENTCHARAPOSITION? evpd = g_db.EventCharaPosition[eventposId];
      DBaccessor.EVENTCHARAPOSITION_SETDATA? evsd = this._GetSetEvPosData(evpd);

      Vector2 setPos = new Vector2(evsd.Value.posx + addposX, evsd.Value.posy + addposY);
      
      int setdir = dir;

      bcc.SetPos(this.SB_CellPos2MapPos(setPos));

      // A negative dir means the table decides. The table direction goes through
      // SB_ConversionCommonDefDir, and if the table value is negative too, -1 is passed on
      // unchanged.
      if(setdir < 0)
      {
         if(evsd.Value.dir >= 0)
         {
            setdir = SB_ConversionCommonDefDir(evsd.Value.dir);
         }
      }
      bcc.SetDirection((BlgCharController.CharDirection) setdir, false);


      if (isSetAnime)
      {
         // Motion 0 in the table means no motion, and in that case the face is not changed either.
         if (evpd.Value.motion != 0)
         {
            this.SB_CharaCtrl_MOTION(bcc, evpd.Value.motion, false);
            this.SB_CharaCtrl_ChangeFace(bcc, evpd.Value.face);
         }

         // A table isShadow of 0 hides the shadow. No path here turns a shadow back on.
         if (evpd.Value.isShadow == 0)
         {
            bcc.DispShadow(false);
         }
      }

   }
   
   /// <summary>
   /// Fills a map-jump table with the event position instead of moving a character. The position is
   /// truncated to whole cells.
   /// </summary>
   public void SB_SetCharaEventPosEx(MapJumpTable _m_jt, int eventposId)
   {
      DBaccessor.EVENTCHARAPOSITION_SETDATA? evsd = this._GetSetEvPosData(g_db.EventCharaPosition[eventposId]);
      _m_jt.pos = new IVec2((int)evsd.Value.posx, (int)evsd.Value.posy);
      _m_jt.dir = (BlgCharController.CharDirection)SB_ConversionCommonDefDir(evsd.Value.dir);
   }
   

   /// <summary>
   /// Scans cells row by row from the top left. The first cell with a matching event id wins, plus
   /// the offsets, and the character is placed at its centre facing left.
   /// </summary>
   public void SB_SetCharaEventID(BlgCharController bcc, int eventID, int addposX = 0, int addposY = 0)
   {
      IVec2 setPos = null;
      
      //イベントID探索
      IVec2 size = MapManager.GetInstance().GetSize();
      for (int y = 0; y < size.y && (setPos == null); y++)
      {
         for (int x = 0; x < size.x && (setPos == null); x++)
         {
            MapCellData mapCellData = MapManager.GetInstance().GetCell(new IVec2(x, y));
            if (mapCellData != null && 
               mapCellData.m_eventID == eventID)
            {
               setPos = new IVec2(x + addposX, y + addposY);
               // The break ends the inner loop, and the setPos == null condition then ends the
               // outer loop.
               break;
            }
         }
      }
      Vector2 pos = MapRenderer.GetInstance().GetCellCenter(setPos);
      
      bcc.SetPos(pos);
      bcc.SetDirection(BlgCharController.CharDirection.left, false);

   }

   /// <summary>
   /// Chooses the row of setdata. A levelFlag of 0 uses index 0, otherwise the flag's current value
   /// is the index. For example, a levelFlag whose flag holds 2 selects setdata[2].
   /// </summary>
   private DBaccessor.EVENTCHARAPOSITION_SETDATA _GetSetEvPosData(DBaccessor.EVENTCHARAPOSITION? ecp)
   {
      //二次元配列取得
      int level = 0;
      if (ecp.Value.levelFlag != 0)
      {
         level = EventManager.GetInstance().GetFlagValue(ecp.Value.levelFlag);
      }

      return ecp.Value.setdata[level];
   }
   /// <summary>
   /// 指定キャラ非表示切り替え
   /// </summary>
   /// <param name="isHide"></param>
   public void SB_SetHide(BlgCharController bcc, bool isHide, bool isHideShadow = false)
   {
      // Applies hide and shadow independently. Showing a character while isHideShadow is set
      // leaves it visible without a shadow.
      if(isHide)
      {
         bcc.SetHide(true);
      }else
      {
         bcc.SetHide(false);
      }

      if(isHideShadow)
      {
         bcc.DispShadow(false);
      }else
      {
         bcc.DispShadow(true);
      }
   }

   //方向指定修正メソッド
   public int SB_ConversionCommonDefDir(int dir)
   {
      // Maps the table's 0 to 3 direction codes to angles: 0 to 180, 1 to 270, 2 to 0, 3 to 90.
      // Any other value gives 0.
      int setdir = 0;
      switch (dir)
      {
      case 0://Direction.down:
         setdir = 180;
         break;
      case 2://Direction.up:
         setdir = 0;
         break;
      case 3://Direction.left:
         setdir = 90;
         break;
      case 1://Direction.right:                                 
         setdir = 270;
         break;
      }

      return setdir;
   }

   //キャラの好感度を上げるメソッド
   //1000を最大値とする
   public void SB_AddHavorable(int charaID, int point)
   {
      // Raises favorability, capped at 1000. For example, 995 plus 10 becomes 1000. Characters
      // without saved parameters are skipped, and there is no lower bound for negative points.
      NpcParamData npcpd = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(charaID);
      if (npcpd != null)
      {
         npcpd.m_havorable = Mathf.Min(npcpd.m_havorable + point, 1000);
      }
   }

   public void SB_EntryPictureBook_Chara(int charaID, bool isNameDisb = false)
   {
      // A picture book flag of 0 means the character has no entry, so nothing is set.
      int pbFlag = g_db.CharDefine[charaID].picturebook_flag;
      if (pbFlag != 0)
      {
         EventManager.GetInstance().SetFlag(pbFlag);
      }

      // The name-display flag is set without checking for 0.
      if(isNameDisb)
      {
         EventManager.GetInstance().SetFlag(g_db.CharDefine[charaID].nameDisp);
      }
   }

   //吹き出し表示
   protected void SB_SetEmotion(BlgCharController chara, int emmotionId, bool isPlaySe = true)
   {
      DBaccessor.EFFECTEMOTIONDATA emotion = g_db.EffectEmotionData[emmotionId];

      // A looping emotion is attached as a lasting icon effect. A one-shot emotion first clears
      // the current icon effects and then plays.
      if (emotion.isLoop == 1)
      {
         chara.AttachIconEffect(emotion.effectId, true);
      }
      else
      {
         chara.ResetIconEffect();
         chara.SetIconEffect(emotion.effectId);
      }



      // The emotion's sound plays only when it has one and isPlaySe is true.
      if (emotion.sound != 0 &&  isPlaySe)
      {

         this.SB_PlaySe(emotion.sound);
      }
   }

   /// <summary>
   /// ワープエフェクト再生
   /// </summary>
   /// <param name="effecttype"></param>
   /// <param name="isLoop"></param>
   public void SB_SetCharaEffectEx(BlgCharController chara, int effecttype, bool isIcon = true, bool isLoop=false)
   {
      // isLoop takes precedence over isIcon. When neither is set, the effect is played on the
      // character body at front priority.
      if (isLoop)
      {
         chara.AttachIconEffect(effecttype, true);
      }
      else if (isIcon)
      {
         chara.ResetIconEffect();
         chara.SetIconEffect(effecttype);
      }
      else
      {
        chara.SetEffect(effecttype, BlgCharController.EffectPrio.Front);
      }
   }

   /// <summary>
   /// 怒りマークの停止
   /// </summary>
   /// <param name="chara"></param>
   public void SB_ResetCharaEffect(BlgCharController chara)
   {
      chara.ResetIconEffect();
   }

   //エフェクト再生
   public EffectHandle SB_SetMapEffect(float posX, float posY, int effecttype, float offsetZ = -0.5f)
   {
      // Cell coordinates go through SB_CellPos2MapPos, so the effect lands at the cell centre.
      return SB_SetMapEffect(SB_CellPos2MapPos(new Vector2(posX, posY)), effecttype, offsetZ);
   }

   public EffectHandle SB_SetMapEffect(Vector3 targetpos, int effecttype, float offsetZ = -0.5f)
   {
      // The effect is parented to the map renderer's object with a z offset. The default -0.5 is
      // the same one the cell overload uses.
      return EffectManager.GetInstance().SetEffect(targetpos, effecttype, MapRenderer.GetInstance().gameObject, -1, offsetZ);
   }

   public EffectHandle SB_SetEffectFireWork(Vector2 targetpos)
   {
      // Looks up the UI effect camera by object name on each call and plays UI effect 82 there.
      return EffectManager.GetInstance().SetEffectUI(targetpos, 82, GameObject.Find("UIEffectCamera"));
   }

   //キャラ移動制御
   public void SB_CharaCtrl_RUN(BlgCharController chara, Vector2 targetpos, float speed, bool isStop = true)
   {
      // The run-animation threshold is set just below the speed. For example, speed 3 gives a
      // threshold of 2.9. SB_CharaCtrl_WALK uses the speed itself.
      chara.SetRunAnimeThreshold(speed - 0.1f);
      Action<BlgCharController, bool, float> cb = null;
      // With isStop, the walk wait blocks the script until MoveEndCallback. Without it, no
      // callback is passed and the script goes on at once.
      if (isStop)
      {
         this.SetWaitFlag(SB_WaitType.walk);
         cb = MoveEndCallback;
      }
      chara.SetTargetPos(this.SB_CellPos2MapPos(targetpos), speed, cb);
   }

   public void SB_CharaCtrl_WALK(BlgCharController chara, Vector2 targetpos, float speed, bool isStop = true)
   {
      chara.SetRunAnimeThreshold(speed);
      Action<BlgCharController, bool, float> cb = null;
      if (isStop)
      {
         this.SetWaitFlag(SB_WaitType.walk);
         cb = MoveEndCallback;
      }
      chara.SetTargetPos(this.SB_CellPos2MapPos(targetpos), speed, cb);
   }

   /// <summary>
   /// Clears the walk wait whether or not the move was cancelled. Because there is one walk flag,
   /// the first waiting move to finish releases the script even if another waiting move is still
   /// under way.
   /// </summary>
   void MoveEndCallback(BlgCharController charCtrl, bool isCancel, float toDist)
   {
      ResetWaitFlag(SB_WaitType.walk);
   }
   //ならび演出の際に指定キャラを直立させる
   protected void SB_CharaCtrl_STAY(BlgCharController chara, bool isWait = false)
   {
      // Switches to the character's first listed motion and stay status, and clears icon effects.
      int charaAnimeId = chara.GetCharaAnimeId();
      int defaultAnimeId = g_db.CharAnimeData[charaAnimeId].motionId[0];
      chara.SetAnime(defaultAnimeId, -1, false, false);
      chara.SetStatus(BlgCharController.CharStatus.stay, BlgCharController.StayMode.stand);  //停止中に ポーズ番号が保存されるように修正
      chara.ResetIconEffect();
      // With isWait, a 0.1 s timer wait is added so the pose settles before the next step.
      if (isWait)
      {
         SB_WaitTimeEx(0.1f);
      }
   }

   //ならび演出の際にNPCの持ち物を全部のどに押し込む
   protected void SB_CharaCtrl_ResetTool(BlgCharController chara)
   {
      // Removes every tool the character is carrying.
      chara.ClearTool();
   }

   //MapPos処理はここに集約
   private Vector3 SB_CellPos2MapPos(Vector2 cellPos)
   {
      // Adds (32, 32), the same offset SB_CharaCtrl_SLEEP adds after scaling cells by 64, so
      // positions land on cell centres.
      Vector3 mapPos = MapRenderer.GetInstance().CellPos2MapPos(cellPos);
      return mapPos + new Vector3(32f, 32f);
   }

   //回転
   public void SB_CharaCtrl_TURN(BlgCharController charCtrl, float dir, float frame, bool isRight = true, bool isStop = true)
   {
      // A positive frame count rotates over time and, with isStop, waits for TurnEndCallback. A
      // frame count of 0 or less sets the direction at once and never waits.
      if(frame > 0)
      {
         System.Action<BlgCharController> cb = null;
         if(isStop)
         {
            this.SetWaitFlag(SB_WaitType.motion);
            cb = this.TurnEndCallback;
         }
         charCtrl.SetRotation((BlgCharController.CharDirection)dir, frame, cb);
      }else
      {
         charCtrl.SetDirection((BlgCharController.CharDirection)dir, false);
      }
   }

   /// <summary>
   /// Same as the overload above, but faces another character instead of a fixed direction.
   /// </summary>
   public void SB_CharaCtrl_TURN(BlgCharController charCtrl, BlgCharController target, float frame = 0f, bool isStop = true)
   {
      if (frame > 0)
      {
         System.Action<BlgCharController> cb = null;
         if (isStop)
         {
            this.SetWaitFlag(SB_WaitType.motion);
            cb = this.TurnEndCallback;
         }
         charCtrl.SetRotation(target, frame, cb);
      }
      else
      {
         charCtrl.SetDirection(target, false);
      }
   }

   /// <summary>
   /// The turned character is put back into its stay pose before the motion wait is released.
   /// </summary>
   void TurnEndCallback(BlgCharController charCtrl)
   {
      this.SB_CharaCtrl_STAY(charCtrl);
      ResetWaitFlag(SB_WaitType.motion);
   }

   //アクション
   public void SB_CharaCtrl_MOTION(BlgCharController charCtrl, int anime_set_name_id, bool isStop = true)
   {
      // Starts the animation. With isStop, the motion wait stays set until the animation callback
      // fires.
      charCtrl.SetAnime(anime_set_name_id, -1, true, true);
      if (isStop)
      {
         this.SetWaitFlag(SB_WaitType.motion);
         charCtrl.SetAnimeCallback(this.MotionEndCallback);
      }
   }

   //Animation（idx指定）
   public void SB_CharaCtrl_NPC_MOTION(BlgCharController charCtrl, int motionId, bool isStop = true)
   {
      // Picks an entry of the character's motion list by index. Index 0 is the pose
      // SB_CharaCtrl_STAY uses.
      int charaAnimeId = charCtrl.GetCharaAnimeId();
      int defaultAnimeId = g_db.CharAnimeData[charaAnimeId].motionId[motionId];

      SB_CharaCtrl_MOTION(charCtrl, defaultAnimeId, isStop);
   }

   /// <summary>
   /// Clears the motion wait set by SB_CharaCtrl_MOTION.
   /// </summary>
   void MotionEndCallback(BlgCharController charCtrl)
   {
      ResetWaitFlag(SB_WaitType.motion);
   }

   //寝る
   public void SB_CharaCtrl_SLEEP(BlgCharController charCtrl, int anime_set_name_id, int eventposId, bool isSleep = true, bool isRisingMotion = true, int dir = 0)
   {
      //フィールドで寝たらポーズを戻す
      charCtrl.SetDirection((BlgCharController.CharDirection)dir, false);
      // The direction is set before the animation, and the character lerps from its current
      // position to the event position.
      charCtrl.SetAnime(anime_set_name_id, -1, false, false);

      Vector2 nowPos = charCtrl.GetPos();

      DBaccessor.EVENTCHARAPOSITION? evpd = g_db.EventCharaPosition[eventposId];

      DBaccessor.EVENTCHARAPOSITION_SETDATA? evsd = this._GetSetEvPosData(evpd);

      // Event cells are scaled by 64 and offset by 32 to reach the cell centre. For example, cell
      // (3, 4) becomes (224, 288).
      Vector2 setPos = new Vector2(evsd.Value.posx, evsd.Value.posy) * 64f;
      setPos += new Vector2(32f, 32f);

      // Lying down hides the shadow and waits for SB_SleepEndCallback. Getting up waits for
      // SB_RisingEndCallback, which shows the shadow again.
      if (isSleep)
      {
         charCtrl.SetLerpMove(nowPos, setPos, 0.4f, 0f, null, 0, 0.2f);
         charCtrl.DispShadow(false);
         this.SetWaitFlag(SB_WaitType.motion);
         charCtrl.SetAnimeCallback(this.SB_SleepEndCallback);
      }
      else
      {
         charCtrl.SetLerpMove(nowPos, setPos, 1.02f, 0f, null, 0, 0.5f);
         this.SetWaitFlag(SB_WaitType.motion);
         charCtrl.SetAnimeCallback(this.SB_RisingEndCallback);
         this.m_isRisingMotion = isRisingMotion;
      }
   }

   /// <summary>
   /// Animation 50 is set as the final pose before the motion wait is released.
   /// </summary>
   void SB_SleepEndCallback(BlgCharController charCtrl)
   {
      charCtrl.SetAnime(50, -1, false, false);
      ResetWaitFlag(SB_WaitType.motion);
   }

   /// <summary>
   /// The wait is cleared first. When m_isRisingMotion is set, motion 52 raises it again with
   /// isStop, so the script keeps waiting until that motion ends too.
   /// </summary>
   void SB_RisingEndCallback(BlgCharController charCtrl)
   {
	  charCtrl.DispShadow(true);
      ResetWaitFlag(SB_WaitType.motion);

      if (m_isRisingMotion)
      {
         this.SB_CharaCtrl_MOTION(charCtrl, 52, true);
      }
      else
      {
         this.SB_CharaCtrl_STAY(charCtrl);

      }

   }

   //釣り
   public void SB_CharaCtrl_FISHING(BlgCharController charCtrl, int anime_set_name_id)
   {
      // Only animations 39 and 42 wait for their callbacks. 41 and 43 are set and the script moves
      // on.
      charCtrl.SetAnime(anime_set_name_id, -1, false, false);
      switch (anime_set_name_id)
      {
         case 39:
            this.SetWaitFlag(SB_WaitType.motion);
            charCtrl.SetAnimeCallback(this.SB_FishingEndCallback1);
            break;
         case 41:
            //待機モーションにする
            break;
         case 42:
            this.SetWaitFlag(SB_WaitType.motion);
            charCtrl.SetAnimeCallback(this.SB_FishingEndCallback2);
            break;
         case 43:
            //待機へ
            break;
      }
   }

   /// <summary>
   /// After 39 ends, animation 40 is started without a wait.
   /// </summary>
   void SB_FishingEndCallback1(BlgCharController charCtrl)
   {
      ResetWaitFlag(SB_WaitType.motion);
      this.SB_CharaCtrl_MOTION(charCtrl, 40, false);
   }

   /// <summary>
   /// After 42 ends, the character returns to its stay pose.
   /// </summary>
   void SB_FishingEndCallback2(BlgCharController charCtrl)
   {
      ResetWaitFlag(SB_WaitType.motion);
      this.SB_CharaCtrl_STAY(charCtrl);
   }

   //魔女ワープアウト 
   public void SB_CharaCtrl_WARP_CORO(BlgCharController charCtrl, bool isStop = true)
   {
      // Shows the character, plays effect 18 and sound 57 at its position, and then runs motion
      // index 3.
      Vector2 nowpos = charCtrl.GetPos() + new Vector2(0f, 0);
      this.SB_SetHide(charCtrl, false, false);
      this.SB_SetMapEffect(nowpos, 18, -0.5f);
      this.SB_PlaySe(57);
      this.SB_CharaCtrl_NPC_MOTION(charCtrl, 3, isStop);
   }

   public void SB_CharaCtrl_WARP_WIZ(BlgCharController charCtrl, bool isStop = true)
   {
      // Like SB_CharaCtrl_WARP_CORO, but the effect is raised 30 units and uses effect 66 and
      // sound 66 with a deeper z offset.
      Vector2 nowpos = charCtrl.GetPos() + new Vector2(0f, 30f);
      this.SB_SetHide(charCtrl, false, false);
      this.SB_SetMapEffect(nowpos, 66, -2f);
      this.SB_PlaySe(66);
      this.SB_CharaCtrl_NPC_MOTION(charCtrl, 3, isStop);
   }

   //魔女ワープイン
   public void SB_CharaCtrl_WARP_OUT(BlgCharController charCtrl, bool isStop = true, bool isCoro = false)
   {
      // The effect position is 40 units above the character. It is used now, or in SB_WARPOUT_CB
      // when isCoro is set.
      Vector2 nowpos = charCtrl.GetPos() + new Vector2(0f, 40f);

      if (isCoro)
      {
         m_isCoro = true;
      }
      else
      {
         m_isCoro = false;
         this.SB_SetMapEffect(nowpos, 67, -3f);
         this.SB_PlaySe(66);
      }

      // The motion waits only when isStop is set. The callback that follows takes over the
      // end-of-motion handling.
      this.SB_CharaCtrl_NPC_MOTION(charCtrl, 4, isStop);
      charCtrl.SetAnimeCallback(this.SB_WARPOUT_CB);
      // m_isWARPStop records that this call raised the motion wait, so SB_WARPOUT_CB knows it has
      // to clear it.
      if (isStop)
      {
         m_isWARPStop = true;
         this.SetWaitFlag(SB_WaitType.motion);
      }
   }

   /// <summary>
   /// At the end of the warp motion, the deferred effect plays if requested, the character and its
   /// shadow are hidden, and the motion wait is released if it was raised.
   /// </summary>
   private void SB_WARPOUT_CB(BlgCharController charCtrl)
   {
      if (m_isCoro)
      {
         Vector2 nowpos = charCtrl.GetPos() + new Vector2(0f, 40f);
         this.SB_SetMapEffect(nowpos, 19, -1f);
         this.SB_PlaySe(57);
         m_isCoro = false;
      }
      this.SB_SetHide(charCtrl, true, true);

      if (m_isWARPStop)
      {
         m_isWARPStop = false;
         ResetWaitFlag(SB_WaitType.motion);

      }
      // A one-second timer wait is added even when isStop was false, so the script always pauses
      // after the warp.
      this.WaitTime_01();
   }

   //表情だけを切り替える
   public void SB_CharaCtrl_ChangeFace(BlgCharController charCtrl, int face_id)
   {
      charCtrl.ChangeFace(face_id);
   }

   /// <summary>
   /// Stores every present parameter in fields and raises the act wait. SB_PresentActionProc clears
   /// it when the whole hand-over is done.
   /// </summary>
   protected void SB_PresentActionEx(BlgCharController sender, BlgCharController receiver, int itamId, int num, bool isRecivePlayer = true, int reciverEmotion = 24, bool isEnd = true, bool isContinue = false)
   {
      this.SetWaitFlag(SB_WaitType.act);
      m_sender = sender;
      m_receiver = receiver;
      m_isRecivewPlayer = isRecivePlayer;
      m_isPresentEnd = isEnd;
      m_isPresentContinue = isContinue;
      m_presentItemId = itamId;
      m_presentItemNum = num;
      m_presentEmotion = reciverEmotion;
      this.StartCoroutine("SB_PresentActionProc");

   }

   //アプローチ選択時
   protected void SB_PresentAction_byPresent(BlgCharController sender, BlgCharController receiver, int itamId, int reciverEmotion = 24, bool isAction = true)
   {
      // Only the sender, receiver, item and emotion are set here. The item count,
      // receive-by-player and end settings keep their last values.
      this.SetWaitFlag(SB_WaitType.act);
      m_sender = sender;
      m_receiver = receiver;
      m_presentItemId = itamId;
      m_presentEmotion = reciverEmotion;
      //プレイヤー贈呈の場合は強制的にレセプトだけにする
      if (!receiver.GetCharDef().isPresentAction || (!isAction))
      {
         // When the receiver's definition has no present action, or isAction is false, the
         // receiver takes no part: it neither animates nor shows the growing item.
         m_isReciveAction = false;
      }
      this.StartCoroutine("SB_PresentActionProc");
   }

   //[演出用] レセプトアクションのみ（もらう演出のみ
   protected void SB_PresentAction_byReciveOnly(BlgCharController sender, BlgCharController receiver, int itamId, int num, int reciverEmotion = 24)
   {
      // The player receives the item and only the receiver animates. The sender's item sprite is
      // created but shrunk to 0.
      this.SetWaitFlag(SB_WaitType.act);
      m_sender = sender;
      m_receiver = receiver;
      m_presentItemId = itamId;
      m_presentItemNum = num;
      m_presentEmotion = reciverEmotion;
      m_isRecivewPlayer = true;
      m_isSenderAction = false;
      this.StartCoroutine("SB_PresentActionProc");
   }

   /// <summary>
   /// The hand-over runs in phases: start animation, attach the item to the sender, shrink it while
   /// the receiver's copy grows over 0.6 s, give the item or show an emotion, detach, then the end
   /// animation. Each phase polls a flag or waits for a fixed time.
   /// </summary>
   IEnumerator SB_PresentActionProc()
   {
      //アニメ再生

      //アクション
      if (!m_isPresentContinue)
      {
         // The wait ends when MotionEndCallback_PresenStart fires on whichever character played
         // animation 63.
         m_presentWaitisStart = true;

         if (m_isSenderAction)
         {
            m_sender.SetAnime(63, -1, false, false);
            if (m_isReciveAction)
            {
               m_receiver.SetAnime(63, -1, false, false);
            }
            m_sender.SetAnimeCallback(this.MotionEndCallback_PresenStart);
         }
         else
         {
            m_receiver.SetAnime(63, -1, false, false);
            m_receiver.SetAnimeCallback(this.MotionEndCallback_PresenStart);
         }
      }
      else
      {
         // In continue mode the start animation is skipped, so the loop below exits at once.
         m_presentWaitisStart = false;
      }

      while (m_presentWaitisStart)
      {
         yield return null;
      }

      //ぶらさげアイテム
      m_sendItem = this.SB_CharaCtrl_AttachItem(m_sender, m_presentItemId, 0.5f);

      // The sender does not act, so its item is hidden by scale 0 and only the receiver's item
      // becomes visible.
      if (!m_isSenderAction)
      {
         m_sendItem.SetScale(0);
      }
      //アタッチ待ち
      yield return new WaitForSeconds(0.5f);


      //プレゼント移動
      {

         // The sender item shrinks from its current scale to 0. The receiver item grows from 0 to
         // its natural scale, which is read just after it is attached.
         float senderStartSize = m_sendItem.GetScale().x;
         float senderEndSize = 0;

         float recivStartSize = 0;
         float reciveEndSize = 0;
         float presenTime = 0.6f;

         // The end time is on the Time.fixedTime clock, the same clock the camera and map-item
         // fades use.
         float presentEndTime = Time.fixedTime + presenTime;


         m_receiveItem = this.SB_CharaCtrl_AttachItem(m_receiver, m_presentItemId, 0.5f);
         reciveEndSize = m_receiveItem.GetScale().x;
         // The receiver's copy is created at its natural size, that size is stored as the target,
         // and it is then set to 0 to grow from nothing.
         m_receiveItem.SetScale(0);

         m_presentWaitisAction = true;

         while (m_presentWaitisAction)
         {
            float nowTime = Time.fixedTime;
            if (presentEndTime > nowTime)
            {
               // rate runs from 1 down to 0, so Lerp(end, start, rate) moves from start to end.
               // For example, 0.3 s left of 0.6 s gives 0.5, the midpoint.
               float rate = (presentEndTime - nowTime) / presenTime;
               float nowsenderSize = Mathf.Lerp(senderEndSize, senderStartSize, rate);
               float nowreciveSize = Mathf.Lerp(reciveEndSize, recivStartSize, rate);

               m_sendItem.SetScale(nowsenderSize);
               // Without a receive action, the receiver's item stays at scale 0 for the whole
               // move.
               if (m_isReciveAction)
               {
                  m_receiveItem.SetScale(nowreciveSize);
               }
            }
            else
            {
               // Time is up: the final sizes are set, the sender's sprite is detached and
               // released, and the sender may play end animation 65.
               if (m_isReciveAction)
               {
                  m_receiveItem.SetScale(reciveEndSize);
               }

               this.SB_CharaCtrl_DettachItem(m_sender, m_sendItem);

               // The sender plays the end animation only when the present ends here and the sender
               // took part.
               if (m_isPresentEnd && m_isSenderAction)
               {
                  m_sender.SetAnime(65, -1, false, false);
               }

               m_presentWaitisAction = false;
            }
            yield return(null);
         }

      }

      //誰の場合
      {
         // The pause after the hand-over is 1.5 s, or 0.5 s when no reaction is played.
         float waitTime = 1.5f;
         // A present to the player adds the item to the inventory with the item message, then
         // shows emotion 12 on the receiver without its sound.
         if (m_isRecivewPlayer)
         {
            this.SB_AddItem(m_presentItemId, m_presentItemNum, true);
            this.SB_SetEmotion(m_receiver, 12, false);
         }
         else
         {

            int se = 0;
            int emotionid = 0;

            //どの程度の雰囲気か
            switch (m_presentEmotion)
            {
               // Emotion values 24, 30 and 28 map to an emotion id and a sound. Any other value
               // leaves se at 0.
               case 24:
                  emotionid = 12;
                  se = 56;
                  break;
               case 30:
                  emotionid = 11;
                  se = 58;
                  break;
               case 28:

                  emotionid = 6;
                  se = 144;
                  break;
            }

            // A known emotion shows the icon and plays its sound. An unknown emotion shows nothing
            // and shortens the pause to 0.5 s.
            if (se != 0)
            {
               this.SB_SetEmotion(m_receiver, emotionid, false);
               this.SB_PlaySe(se);
            }
            else
            {
               waitTime = 0.5f;
            }
         }

         yield return new WaitForSeconds(waitTime);
      }

      //デタッチ待ち
      this.SB_CharaCtrl_DettachItem(m_receiver, m_receiveItem);

      // The receiver's end animation, and the wait for it, happen only when the present ends here
      // and the receiver acts. Otherwise the flag is cleared and the loop below is skipped.
      if (m_isPresentEnd)
      {
         if (m_isReciveAction)
         {
            m_presentWaitisEnd = true;
            m_receiver.SetAnime(65, -1, false, false);
            m_receiver.SetAnimeCallback(this.MotionEndCallback_PresenEnd);
         }
         else
         {
            m_presentWaitisEnd = false;
         }
      }
      else
      {
         m_presentWaitisEnd = false;
      }

      while (m_presentWaitisEnd)
      {
         yield return null;
      }

      // The role flags are restored to their defaults for the next present. m_isPresentEnd and
      // m_isPresentContinue are left as they are.
      m_isRecivewPlayer = false;
      m_isSenderAction = true;
      m_isReciveAction = true;

      // Releasing the act wait lets the step queue go on.
      ResetWaitFlag(SB_WaitType.act);

   }


   /// <summary>
   /// Ends the start-animation wait in SB_PresentActionProc.
   /// </summary>
   void MotionEndCallback_PresenStart(BlgCharController chara)
   {
      m_presentWaitisStart = false;
   }

   /// <summary>
   /// Ends the end-animation wait in SB_PresentActionProc.
   /// </summary>
   void MotionEndCallback_PresenEnd(BlgCharController chara)
   {
      m_presentWaitisEnd = false;
   }

   //アイテム表示（アタッチ　デタッチ）
   protected BlgSprite SB_CharaCtrl_AttachItem(BlgCharController charCtrl, int itemID, float rateRL = 0.5f)
   {
      // Creates an item sprite at the item table's hold scale and attaches it between the right
      // and left equip bones, weighted by rateRL.
      BlgSprite holdItem = null;
      
      //アイテム情報取得
      float scale = g_db.ItemInfo[itemID].HoldScale;

      //表示アイテム作成
      holdItem = this.SB_CreateSpriteItem(itemID, scale, 0f);


      //装着
      charCtrl.AttachSprite(itemID, holdItem, rateRL,
         "root/waist/stmach/chest/r_upperarm/r_forearm/r_hand/r_equip",
         "root/waist/stmach/chest/l_upperarm/l_forearm/l_hand/l_equip");

      // The caller owns the sprite and releases it through SB_CharaCtrl_DettachItem.
      return holdItem;
   }

   //アイテム意地行った後のデタッチ（呼ぶまでずっと残る
   protected void SB_CharaCtrl_DettachItem(BlgCharController charCtrl, BlgSprite holdItem)
   {
      // A null sprite is skipped. Otherwise the character's attached sprite is removed and the
      // sprite is released.
      if (holdItem != null)
      {
         charCtrl.DettachSprite();
         holdItem.Release();
         holdItem = null;
      }

   }

   //フェードイン/アウト
   public void FadeOut()
   {
      // The standard fade-out used as the first queued step. It waits 0.6 s, with no indicator and
      // no flash.
      this._SB_FadeOut(m_fadeTime, false, false);
   }
   /// <summary>
   /// This fades without an indicator unless the caller asks for one. _SB_FadeOut's own default
   /// would show it.
   /// </summary>
   public void SB_FadeOutEx(float fadetime = 0.6f , bool isIndicator = false)
   {
      this._SB_FadeOut(fadetime , isIndicator);
   }

   //イベント用　プラットフォームBGM切り替えvarが変更あり
   public void SB_FadeOutEv()
   {
      // If an earlier SB_SetBgmSchedule stopped the schedule, the BGM fades with the screen and
      // WaitFadeProcess restarts the schedule when the fade ends.
      if (m_isStopBgmSchedule)
      {
         m_isStopBgmSchedule = false;
         m_isPlayBgmSchedule = true;
         this.SB_StopBgm(m_fadeTime);
      }
      this._SB_FadeOut(m_fadeTime, false, false);
   }

   /// <summary>
   /// 途中で場所が変わったりするイベント
   /// </summary>
   public void SB_FadeOutSleep()
   {
      // Fades the BGM like SB_FadeOutEv, but no restart is scheduled, so the schedule stays
      // stopped.
      if (m_isStopBgmSchedule)
      {
         m_isStopBgmSchedule = false;
         this.SB_StopBgm(m_fadeTime);
      }
      this._SB_FadeOut(m_fadeTime, false, false);
   }

   public void SB_FadeOutEvLoadMap()
   {
      // The schedule restart is deferred until the map jump in _LoadMapData finishes, not the end
      // of this fade.
      if (m_isStopBgmSchedule)
      {
         m_isStopBgmSchedule = false;   
         m_isPlayBgmUpDate_toLoadMap = true;
         this.SB_StopBgm(m_fadeTime);
      }
      this._SB_FadeOut(m_fadeTime, false, false);
   }

   public void SB_FadeOutMapChange()
   {
      // Stops the BGM schedule itself, which sets the static flags, and then fades the screen.
      this.SB_SetBgmSchedule(m_fadeTime, true);
      this._SB_FadeOut(m_fadeTime, false, false);
   }

   /// <summary>
   /// 白フェード
   /// </summary>
   public void SB_FlashOutEv()
   {
      // Sets the mask to white and uses the short flash duration. WaitFlashProcess leaves the
      // white colour in place for a later fade-in.
      m_isFadeWhite = true;
      ScreenFadeMask.GetInstance().setBaseColor(1.0f, 1.0f, 1.0f);
      this._SB_FadeOut(m_flashTime , false, true);
   }

   /// <summary>
   /// Raises the fade wait. A flash ends in WaitFlashProcess, which only clears the wait. A normal
   /// fade ends in WaitFadeProcess, which also restores the colour and the BGM schedule.
   /// </summary>
   void _SB_FadeOut(float fadetime , bool isShowIndicator = true , bool isFlash = false)
   {
      this.SetWaitFlag(SB_WaitType.fade);

      if (isFlash)
      {
         ScreenFadeMask.GetInstance().FadeOut(fadetime, this.WaitFlashProcess, isShowIndicator);
      }
      else{
         ScreenFadeMask.GetInstance().FadeOut(fadetime, this.WaitFadeProcess , isShowIndicator);
      }
   }

   /// <summary>
   /// The standard fade-in over 0.6 s.
   /// </summary>
   public void FadeIn()
   {
      this._SB_FadeIn(m_fadeTime);
   }
   public void SB_FadeInEx(float fadetime = 0.6f)
   {
      this._SB_FadeIn(fadetime);
   }
   /// <summary>
   /// Fade-ins always end in WaitFadeProcess, so a white mask left by a flash is reset to black
   /// once the fade-in completes.
   /// </summary>
   void _SB_FadeIn( float fadetime)
   {
      this.SetWaitFlag(SB_WaitType.fade);
      ScreenFadeMask.GetInstance().FadeIn(fadetime, this.WaitFadeProcess );
   }

   /// <summary>
   /// 白フェード
   /// </summary>
   public void SB_Flash(bool isAuto = true)
	{
      // The white colour stays until a later WaitFadeProcess resets it.
      m_isFadeWhite = true;
      ScreenFadeMask.GetInstance().setBaseColor(1.0f, 1.0f, 1.0f);

		// With isAuto, the flash waits like any fade. Otherwise the mask fades out with no
		// callback and no wait flag, and the script goes on at once.
		if (isAuto) {
			this._SB_FadeOut(0.2f, false, true);
		} else {
			ScreenFadeMask.GetInstance().FadeOut(0.20f, false);
      }
   }

   /// <summary>
   /// Clears the fade wait, returns a white mask to black, and runs a BGM schedule restart if a
   /// fade-out variant requested one.
   /// </summary>
   void WaitFadeProcess()
   {
      ResetWaitFlag(SB_WaitType.fade);

      //白フェードから戻す場合色も戻す 外部からはフェードインを使う
      if (m_isFadeWhite)
      {
         ScreenFadeMask.GetInstance().setBaseColor(0.0f, 0.0f, 0.0f);
         m_isFadeWhite = false;
      }

      // Plays the schedule BGM again without stopping it. The flag is cleared so the restart
      // happens once.
      if (m_isPlayBgmSchedule)
      {
         this.SB_SetBgmSchedule(0, false);
         m_isPlayBgmSchedule = false;
      }
   }
   /// <summary>
   /// Flash completion only releases the wait. The colour and BGM state are left to the next normal
   /// fade.
   /// </summary>
   void WaitFlashProcess()
   {
      ResetWaitFlag(SB_WaitType.fade);
   }

   /// <summary>
   /// Marking the mask as white makes the fade-in's completion reset the colour to black.
   /// </summary>
   public void SB_FlashIn()
   {
      m_isFadeWhite = true;
      _SB_FadeIn(0.3f);
   }
   //カメラズームコントロール

   protected void SB_SetEventCamera(bool isCameraModeChange, Vector2 target = default(Vector2), bool isCell = false, bool isUp = false , bool isUIHide = false )
   {
      // The zoom in use before the event is captured only on the first call, so later calls in the
      // same event keep the original value for SB_ResetEventCamera.
      if (!m_isEventZoom)
      {
         m_startzoomsize = InputController.GetInstance().GetZoomCell();
      }
      
      m_isEventZoom = true;
      // This flag stays on until SB_ResetEventCamera turns it off.
      InputController.GetInstance().SetResizeEventZoomMinCell(true);

      // With isCameraModeChange, the camera is fixed on the target position, in cells when isCell
      // is set. Otherwise it is made to follow the player character.
      if (isCameraModeChange)
      {
         this.SB_SetCameraTargetPos(target, isCell);
      }
      else
      {
         //強制的にキャラに持たせる
         CameraController.GetInstance().SetCameraTargetType(CameraController.CameraTargetType.TgtChar);
      }

      // SB_SetCameraZoom(0f) has no duration, so zoom 0 is applied at once.
      if (isUp)
      {
         this.SB_SetCameraZoom(0f);
      }
      if (isUIHide)
      {
         this.SB_SetHideUI();
      }
   }

   protected void SB_SetEventCameraMyHouse(int evposId)
   {
      DBaccessor.EVENTCHARAPOSITION? evpd = g_db.EventCharaPosition[evposId];
      DBaccessor.EVENTCHARAPOSITION_SETDATA? evsd = this._GetSetEvPosData(evpd);

      // Centres the camera on the event position's cell, with zoom and UI hiding.
      this.SB_SetEventCamera(true, new Vector2(evsd.Value.posx, evsd.Value.posy), true, true, true);
   }


   /// <summary>
   /// カメラズーム初期化
   /// </summary>
   protected void SB_ResetEventCamera(bool isRoom = false)
   {
      // With isRoom, the zoom and event-zoom state are kept. Camera follow and UI visibility are
      // still restored.
      InputController.GetInstance().SetResizeEventZoomMinCell(false);
      if (m_isEventZoom && !isRoom)
      {
         InputController.GetInstance().SetZoomCell(m_startzoomsize);
         m_isEventZoom = false;
      }
      CameraController.GetInstance().SetCameraTargetType(CameraController.CameraTargetType.TgtChar);
      if(m_isUiHide)
      {
         this.SB_ResetHideUI();
      }
   }

   private void SB_updateCamera()
   {
      // Both updates read one shared timestamp, so scroll and zoom stay in step within a frame.
      float nowTime = Time.fixedTime;
      this.SB_updateCamera_Scroll(nowTime);
      this.SB_updateCamera_Zoom(nowTime);
   }

   //スクロールコントロール
   public void SB_SetCameraScroll(Vector2 target, float scrolltime, bool isCell = false, bool isStop = false)
   {

      // With isCell, the target is converted from cells to map space, without the centre offset
      // SB_CellPos2MapPos adds.
      Vector2 targetpos = target;
      if (isCell)
      {
         targetpos = MapRenderer.GetInstance().CellPos2MapPos(target);
      }

      // A positive time animates the scroll, and isStop makes the script wait for it. A time of 0
      // or less jumps the camera to the target at once.
      if (scrolltime > 0.0f)
      {
         m_isScroll = true;
         m_scrollStartPos = MapRenderer.GetInstance().GetPos();
         m_scrollTargetPos = targetpos;
         m_scrollTime = scrolltime;
         m_scrollEndTime = Time.fixedTime + scrolltime;
         if (isStop)
         {
            this.SetWaitFlag(SB_WaitType.scroll);
         }

         // A camera following a character is switched to fixed-position mode at the current
         // position, so the per-frame update can move it.
         if (CameraController.GetInstance().GetCameraTargetType() == CameraController.CameraTargetType.TgtChar)
         {
            CameraController.GetInstance().SetCameraTargetType(CameraController.CameraTargetType.TgtPos);
            CameraController.GetInstance().SetTarget(m_scrollStartPos);
         }
      }
      else
      {
         this.SB_SetCameraTargetPos(targetpos);
      }
   }

   /// <summary>
   /// Runs every frame from _Update while a scroll is active.
   /// </summary>
   private void SB_updateCamera_Scroll(float nowTime)
   {
      if (m_isScroll)
      {
         //到達時間だったらそのまま処理、違えば補間処理
         if (m_scrollEndTime > nowTime)
         {
            // The fraction of time left drives a reversed Lerp, so the camera moves from start to
            // target. For example, 1 s of a 4 s scroll left gives 0.25, three quarters of the way.
            Vector2 nextPos = Vector2.Lerp(m_scrollTargetPos, m_scrollStartPos, (m_scrollEndTime - nowTime) / m_scrollTime);
            CameraController.GetInstance().SetTarget(nextPos);
         }
         else
         {
           // At the end, SB_SetCameraTargetPos snaps to the target and clears both the scroll
           // state and the scroll wait.
           SB_SetCameraTargetPos(m_scrollTargetPos);
         }
      }
   }

   /// <summary>
   /// Fixes the camera on a position and ends any running scroll.
   /// </summary>
   private void SB_SetCameraTargetPos(Vector2 targetpos, bool isCell = false)
   { 
      //マップ座標補正
      Vector2 target = targetpos;
      if (isCell)
      {
        target = MapRenderer.GetInstance().CellPos2MapPos(targetpos);
      }

      CameraController.GetInstance().SetCameraTargetType(CameraController.CameraTargetType.TgtPos);
      CameraController.GetInstance().SetTarget(target);
      m_isScroll = false;
      // The scroll wait is cleared even when no scroll was waiting, so an immediate jump also
      // releases a waiting scroll.
      this.ResetWaitFlag(SB_WaitType.scroll);
   }

   //カメラズームコントロール
   public void SB_SetCameraZoom(float size = 0f, float zoomtime = 0)
   {
      // An animated zoom treats size as a multiplier of the current zoom, passed through
      // GetZoomMaxMinCell. An immediate zoom sets size as the absolute value. For example, 0.5
      // over 1 s from zoom 8 targets the result for 4.
      if (zoomtime > 0.0f)
      {
         this.SetWaitFlag(SB_WaitType.zoom);
         m_isZoom = true;
         m_zoomStartSize = InputController.GetInstance().GetZoomCell();
         m_zoomEndSize = InputController.GetInstance().GetZoomMaxMinCell(m_zoomStartSize * size);
         m_zoomTime = zoomtime;
         m_zoomEndTime = Time.fixedTime + zoomtime;

      }
      else
      {
         InputController.GetInstance().SetZoomCell(size);
      }
   }

   /// <summary>
   /// Runs every frame. When time is up it sets the final size, releases the zoom wait and stops
   /// updating.
   /// </summary>
   private void SB_updateCamera_Zoom(float nowTime)
   {
      if (m_isZoom)
      {
         //到達時間だったらそのまま処理、違えば補間処理
         if (m_zoomEndTime > nowTime)
         {
            // Same reversed Lerp as the scroll: the fraction of time left goes from 1 to 0 as the
            // size moves from start to end.
            float nowsize = Mathf.Lerp(m_zoomEndSize, m_zoomStartSize, (m_zoomEndTime - nowTime) / m_zoomTime);
            InputController.GetInstance().SetZoomCell(nowsize);
         }
         else
         {
            InputController.GetInstance().SetZoomCell(m_zoomEndSize);
            ResetWaitFlag(SB_WaitType.zoom);
            m_isZoom = false;
         }
      }
   }

   //時間指定タイマー
   protected void SB_WaitTimeEx( float waittime)
   {
         // Pauses the step queue for waittime seconds.
         this._SetWaitTime(waittime);
   }

   /// <summary>
   /// The fixed-length helpers below wait 0.1 s, 0.5 s, 1 s, 2 s, 3 s and 4 s.
   /// </summary>
   protected void WaitTime_001()
   {
      this._SetWaitTime(0.1f);
   }

   protected void WaitTime_005()
   {
      this._SetWaitTime(0.5f);
   }

   protected void WaitTime_01()
   {
      this._SetWaitTime(1.0f);
   }

   protected void WaitTime_02()
   {
      this._SetWaitTime(2.0f);
   }

   protected void WaitTime_03()
   {
      this._SetWaitTime(3.0f);
   }

   protected void WaitTime_04()
   {
      this._SetWaitTime(4.0f);
   }

   /// <summary>
   /// Each call starts its own coroutine, but all share m_waitTime, so when timers overlap the
   /// first one to finish releases the script.
   /// </summary>
   private void _SetWaitTime(float waittime)
   {
      this.SetWaitFlag(SB_WaitType.time);
      this.StartCoroutine(SB_WaitTime(waittime));
   }

   /// <summary>
   /// Runs on Unity's scaled time through WaitForSeconds, then clears the time wait.
   /// </summary>
   IEnumerator SB_WaitTime(float waittime)
   {
      yield return new WaitForSeconds(waittime);
      this.ResetWaitFlag(SB_WaitType.time);
   }
   
   //ピクチャー表示
   /// <summary>
   /// ピクチャー表示 indexで複数制御
   /// </summary>
   /// <param name="in_celId"></param>
   public bool InfoPictureShow(int in_idx , string in_label)
   {
      // Each index holds at most one picture window. The same label at the same index is left
      // open, and a different label closes the window and opens a new one.
      if (m_pictureShowContainer.ContainsKey(in_idx))
      {
         HUDWndInfoPicture hwip = m_pictureShowContainer[in_idx];
         if (hwip.getLabel() == in_label)
         {
            //同じ紹介物を見ようとした場合は何もしない
            return true;
         }
         else
         {
            this.InfoPictureHide(in_idx);   //閉じてもう一回開く
         }
      }
      //紹介用の画面用意
      HUDWndInfoPicture hwipNew = HUDManager.GetInstance().openHUD(HUDManager.eHUD.infoPicture, HUDManager.eTargetSurface.HUD) as HUDWndInfoPicture;
      // If the HUD cannot be opened, false is returned and the index stays empty.
      if (hwipNew != null)
      {
         hwipNew.setPicture(in_label);
         m_pictureShowContainer.Add(in_idx, hwipNew);
         return true;
      }
      return false;
   }

   /// <summary>
   /// ピクチャー表示終了 indexで複数制御
   /// </summary>
   /// <param name="in_celId"></param>
   public void InfoPictureHide(int in_idx)
   {
      // Closes the window as if the user had decided, and frees the index. An unknown index is
      // ignored.
      if (m_pictureShowContainer.ContainsKey(in_idx))
      {
         HUDWndInfoPicture hwip = m_pictureShowContainer[in_idx];

         hwip.closeHUD(true, HUDRsltWnd.createDecide());
         m_pictureShowContainer.Remove(in_idx);
      }
   }

   /// <summary>
   /// 登録済み画像を削除
   /// </summary>
   public void InfoPictureHideAll()
   {
      // The keys are copied first, because InfoPictureHide removes entries and a Dictionary cannot
      // be changed while its keys are being enumerated.
      var   keyArray = new List<int>();
      foreach (var key in m_pictureShowContainer.Keys)
      {
         keyArray.Add(key);
      }

      foreach (int idx in keyArray)
      {
         this.InfoPictureHide(idx);
      }
   }

   //天候固定
   protected void SB_SetWeatherHold(int weather , bool isApply = false , bool isWatering = false)
   {
      // Forces the weather. With isWatering, the field is also updated with the weather at once.
      HMsystemManager.GetInstance().SetForceWeather(weather, isApply);

      if(isWatering)
      {
         FieldManager.GetInstance().ApplayWeather();
      }
   }
   
   //天候を通常モードに戻す
   protected void SB_ResetWeatherHold()
   {
      HMsystemManager.GetInstance().ResetForceWeather();
   }

   //時間固定
   protected void SB_SetTime(int h, int m)
   {
      GameTimeController.GetInstance().SetTime(h, m);
   }

   //指定時刻以降か
   protected bool SB_CheckTimeIsOver(int h)
   {
      // True only when the current hour is strictly past h. For example, h = 18 gives false at
      // 18:xx and true from 19:00.
      bool isOver = false;
      if (h < GameTimeController.GetInstance().GetTime().GetHour())
      {
         isOver = true;
      }
      return isOver;
   }

   //時間を動かさない　時間リセットは2を入れないと動かない
   protected void SB_SetStopTime()
   {
      // Uses the stopTutorial flag, separate from the stopEvent flag _Awake sets, so the two are
      // reset independently.
      GameTimeController.GetInstance().SetStopTime(GameTimeController.StopTimeFlag.stopTutorial, true);
   }

   protected void SB_ResetStopTime()
   {
      GameTimeController.GetInstance().ResetStopTime(GameTimeController.StopTimeFlag.stopTutorial);
   }

   //睡眠強制処理
   protected void SB_PlayerSetSleeping()
   {
      // Restarts the BGM schedule without updating the BGM and marks the player as sleeping.
      SB_SetBgmSchedule(0, false, false);
      PlayerController.GetInstance().SetSleeping(true);
   }

   //アイテム取得（物々交換とか演出上アイテムを貰う時有り
   protected void SB_AddItem(int itemId, int num = 1, bool isViewMessage = true, bool isUpDateRecord = false)
   {
		// With a message, the item goes through SystemParamManager, and only there is
		// isUpDateRecord used. Without one, it is written straight into the player's save data.
		if (isViewMessage)
		{
			SystemParamManager.GetInstance().AddItem(itemId, num, isUpDateRecord);
		}
		else
      {
         PlayerData playerData = SaveDataManager.GetInstance().GetSaveData().m_PlayerData;
         playerData.SetHaveItem(itemId, num, isViewMessage);
      }
   }

   //アイテム使用（ピアスあげる時とか
   protected void SB_UseItem(int itemId, int num)
   {
      // Removes num of the item through SystemParamManager.
      SystemParamManager.GetInstance().UseItem(itemId, num);
	}

	//お金増やす
	protected void SB_AddMoney(int getmoney)
	{
		// Adds money to the save data's status. Negative values are passed through unchanged.
		StatusData statusData = SaveDataManager.GetInstance().GetSaveData().m_statusData;
		statusData.AddMoney(getmoney);
	}

	//温泉冬エピ終了時用
	protected void SB_ResetHotSpringMode()
	{
		// When flag 7 is set, the player's cloth is restored from flag value 66 and flag 7 is
		// cleared. isPlayer is true, so the character id 1 is not used.
		if (EventManager.GetInstance().CheckFlag(7))
		{
			int cloth_id = EventManager.GetInstance().GetFlagValue(66);
			SB_SetCharaCloth(1, cloth_id, true);
			EventManager.GetInstance().ResetFlag(7);
		}
	}

	//UI非表示
	protected void SB_SetHideUI()
   {
      // Hides status, progress, both shortcuts and the fishing point. m_isUiHide makes
      // SB_ResetEventCamera show them again.
      HUDManager.GetInstance().statusActive(false, true);
      HUDManager.GetInstance().progressActive(false, true);
      SB_MainMenuShortcutInactive(true);
      SB_BagShortcutInactive(true);
      HUDManager.GetInstance().progressActive(false, true);
      HUDManager.GetInstance().fishingPointActive(false, 0);
      this.m_isUiHide = true;
   }

   //UI再表示
   protected void SB_ResetHideUI()
   {
      

      // Status and progress return only when flags 9 and 22 are clear. The shortcuts and the
      // fishing UI are always brought back.
      if (!EventManager.GetInstance().CheckFlag(9))
      {
         HUDManager.GetInstance().statusActive(true, false);
      }

      if (!EventManager.GetInstance().CheckFlag(22))
      {
         HUDManager.GetInstance().progressActive(true, false);
      }
      SB_MainMenuShortcutActive();
      SB_BagShortcutActive();
      SB_FisingUIActive();

      m_isUiHide = false;
   }

   //UImethod

   //HUD表示/非表示
   public static void SB_BagShortcutActive()
   {
      // Passes the predicate methods below rather than their results, so the HUD can query them
      // when it needs to.
      HUDWndBagShortcut.DIParams bagShortcutDIParams = HUDWndBagShortcut.DIParams.create(bagShortcutEnableOpen, bagListDIParamsGen());
      HUDManager.GetInstance().bagShortcutActive(bagShortcutDIParams, null);
   }

   public static void SB_BagShortcutInactive(bool in_immediate = false)
   {
      HUDManager.GetInstance().bagShortcutInactive(in_immediate);
   }

   /// <summary>
   /// The main menu is configured with its open, credit, mini-map and save checks and with the bag
   /// and mini-map parameters.
   /// </summary>
   public static void SB_MainMenuShortcutActive()
   {
      HUDWndMainMenuShortcut.DIParams mainMenuShortcutDIParams = HUDWndMainMenuShortcut.DIParams.create(mainMenuShortcutEnableOpen, HUDWndMainMenu.DIParams.create(mainMenuEnableCredit, mainMenuEnableMiniMap, loadSaveEnableSave, bagListDIParamsGen(), miniMapDIParamsGen()));
      HUDManager.GetInstance().mainMenuShortcutActive(mainMenuShortcutDIParams, null);
   }

   public static void SB_MainMenuShortcutInactive(bool in_immediate = false)
   {
      HUDManager.GetInstance().mainMenuShortcutInactive(in_immediate);
   }

   public static void SB_FisingUIActive()
   {
      // The fishing point display returns only while anniversary event 3 is active.
      if (EventManager.GetInstance().IsAnniversaryEvent(3))
      {
         HUDManager.GetInstance().fishingPointActive(true, EventManager.GetInstance().GetFishingPoint());
      }
	}

	static HUDWndBagList.DIParams bagListDIParamsGen()
   {
      return HUDWndBagList.DIParams.create(bagListEnableUseItem, bagListEnableHoldItem, bagListEnableEquipItem);
   }

   static HUDWndMiniMap.DIParams miniMapDIParamsGen()
   {
      return HUDWndMiniMap.DIParams.create(miniMapEnableMapJump, miniMapExecuteMapJump);
   }

   /// <summary>
   /// The main menu shortcut opens only while the game reports it is in game.
   /// </summary>
   static bool mainMenuShortcutEnableOpen()
   {
      if (! GameTask.GetInstance().IsInGame())
      {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Credit is offered once the virtual flag VIRTUAL_FLAGDATA_SYSTEM_OPEN_CREDIT is non-zero.
   /// </summary>
   static bool mainMenuEnableCredit()
   {
      SaveData save = SaveDataManager.GetInstance().GetSaveData();
      FlagData flagData = save.m_flagData;
      if (flagData.GetFlag(VIRTUAL_FLAGDATA_SYSTEM_OPEN_CREDIT) != 0)
      {
         return true;
      }
      return false;
   }
   
   /// <summary>
   /// The checks run in order and the first match decides: map 1 or flag 7 disables the mini map,
   /// otherwise flag 32 enables it. For example, flags 7 and 32 both set give false.
   /// </summary>
   static bool mainMenuEnableMiniMap()
   {
      if (MapManager.GetInstance().GetMapID() == 1)
      {
         return false;
      }
      if (SaveDataManager.GetInstance().GetSaveData().m_flagData.GetFlag(7) != 0)
      {
         return false;
      }
      if (SaveDataManager.GetInstance().GetSaveData().m_flagData.GetFlag(32) != 0)
      {
         return true;
      }
      return false;
   }

   static bool bagShortcutEnableOpen()
   {
      if (!GameTask.GetInstance().IsInGame())
      {
         return false;
      }
      return true;
   }
   
	/// <summary>
	/// Item 0 is never usable. Classification 10 or 11 is usable when its result field is non-zero.
	/// Item 468 is usable only on maps whose isEnterHorse is 1.
	/// </summary>
	static bool bagListEnableUseItem(int in_itemInfoId)
   {
      if (in_itemInfoId == 0)
      {
         return false;
      }
      
      switch (g_db.ItemInfo[in_itemInfoId].classification_type)
      {
         case 11:
         case 10:
            DBaccessor.ITEMINFO itemTable = g_db.ItemInfo[in_itemInfoId];
            if (itemTable.result != 0)
            {
               return true;
            }
            return false;
         
         default:
            if (in_itemInfoId == 468)
            {
               if (g_db.MapInfo[MapManager.GetInstance().GetMapID()].isEnterHorse == 1)
               {
                  return true;
               }
            }
            break;
      }
		return false;
	}
   
	/// <summary>
	/// Classifications 0 to 3 and 9 to 14 can be held. 16 and 17 can be held only when
	/// PlayerHoldController counts the item as a fence.
	/// </summary>
	static bool bagListEnableHoldItem(int in_itemInfoId)
   {
      if (in_itemInfoId == 0)
      {
         return false;
      }
      
      switch (g_db.ItemInfo[in_itemInfoId].classification_type)
      {
         case 0:
         case 1:
         case 2:
         case 3:
         case 9:
         case 10:
         case 11:
         case 12:
         case 13:
         case 14:
            return true;

         case 16:
         case 17:
            if (PlayerHoldController.IsFence(in_itemInfoId))
            {
               return true;
            }
            return false;
      }
      return false;
   }

	/// <summary>
	/// Only seeds, fertilizer and aquatic or livestock feed can be equipped.
	/// </summary>
	static bool bagListEnableEquipItem(int in_itemInfoId)
   {
      if (in_itemInfoId == 0)
      {
         return false;
      }
      
		switch(g_db.ItemInfo[in_itemInfoId].classification_type)
      {
			case (sbyte)DataDefineEnumItemClassification.seed_vegetable:
			case (sbyte)DataDefineEnumItemClassification.seed_fruit:
			case (sbyte)DataDefineEnumItemClassification.fertillizer:
         case (sbyte)DataDefineEnumItemClassification.feed_aqua:
         case (sbyte)DataDefineEnumItemClassification.feed_livestock:
            return true;
		}
		return false;
	}

   /// <summary>
   /// Saving is allowed on every map except map 1.
   /// </summary>
   static bool loadSaveEnableSave()
	{
		if (MapManager.GetInstance().GetMapID() != 1)
		{
         return true;
		}
      return false;
   }

   /// <summary>
   /// Map jumps from the mini map need the same virtual flag that enables credit. The area argument
   /// is not checked.
   /// </summary>
   static bool miniMapEnableMapJump(HUDWndMiniMap.eArea in_area)
   {
      SaveData save = SaveDataManager.GetInstance().GetSaveData();
      FlagData flagData = save.m_flagData;
      if (flagData.GetFlag(VIRTUAL_FLAGDATA_SYSTEM_OPEN_CREDIT) == 0)
      {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Hands the result to HUDWndMiniMap's own jump helper.
   /// </summary>
   static void miniMapExecuteMapJump(HUDRsltWnd in_result)
   {
      HUDWndMiniMap.mapjumpHelper(in_result);
   }

   //フレアのみ　ラグファム君麦わら帽子変換ダイアログ
   public void SB_StartDialog(System.Action<int> callback, params string[] text)
   {
      // Same dialog with no input-ignore time.
      this.SB_StartDialog(callback, 0f, text);
   }

   //ダイアログ表示（２択）
   public void SB_StartDialog(System.Action<int> callback, float in_ignoreInputTime, params string[] text)
   {
      // Raises the UI wait. Each text is localized and passed through MessageFix before the choice
      // window opens.
      this.SetWaitFlag(SB_WaitType.ui);
      m_dialogCallback = callback;
      //メッセージのローカライズと画面サイズチェック
      string[] message_locale = new string[text.Length];
      int idx = 0;
      foreach (string msg in text)
      {
         message_locale[idx++] = UITalkWindow.GetInstance().MessageFix(MessageData.GetLocal((msg)));
      }

      HUDManager hm = HUDManager.GetInstance();
      // onChoiceRuntime receives the result and clears the UI wait.
      hm.dlgWinLActive(HUDWndDlgWinL.eMode.choice, message_locale, onChoiceRuntime);
      // A positive time makes the dialog ignore input for that long after opening.
      if (in_ignoreInputTime > 0.0f)
      {
         hm.dlgWinLSetIgnoreInputTime(in_ignoreInputTime);
      }
   }

   /// <summary>
   /// The wait is cleared and the callback slot emptied before the callback runs, so the callback
   /// may open another dialog. A result that is not a decision reports 0, the same value as the
   /// first option.
   /// </summary>
   private void onChoiceRuntime(HUDRsltWnd in_result)
   {
      this.ResetWaitFlag(SB_WaitType.ui);
      
      int selected = 0;
      System.Action<int> cb = m_dialogCallback;
      m_dialogCallback = null;
      if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
      {
         switch (((HUDRsltWndDlgWinL)in_result).m_selected)
         {
            case HUDRsltWndDlgWinL.eSelected.item1:
               selected = 0;
               break;
            
            case HUDRsltWndDlgWinL.eSelected.item2:
               selected = 1;
               break;
            
            case HUDRsltWndDlgWinL.eSelected.item3:
               selected = 2;
               break;
         }
      }
      if (cb != null)
      {
         cb(selected);
      }
   }
   

   //選択肢用
   public void SB_StartDialogWithCancel(System.Action<int> callback, params string[] text)
   {
      // Same cancelable dialog with no input-ignore time.
      this.SB_StartDialogWithCancel(callback, 0f, text);
   }

   //ダイアログ表示（２択）
   public void SB_StartDialogWithCancel(System.Action<int> callback, float in_ignoreInputTime, params string[] text)
   {
      this.SetWaitFlag(SB_WaitType.ui);
      m_dialogCallbackWithCancel = callback;
      //メッセージのローカライズと画面サイズチェック
      string[] message_locale = new string[text.Length];
      int idx = 0;
      foreach (string msg in text)
      {
         message_locale[idx++] = UITalkWindow.GetInstance().MessageFix(MessageData.GetLocal((msg)));
      }
      // The cancel value is the option count. For example, three texts give 3, one past the last
      // option index 2.
      m_dialogCancelValue = idx;

      HUDManager hm = HUDManager.GetInstance();
      hm.dlgWinLActiveWithCancelButton(HUDWndDlgWinL.eMode.choice, message_locale, onChoiceDone);
      if (in_ignoreInputTime > 0.0f)
      {
         hm.dlgWinLSetIgnoreInputTime(in_ignoreInputTime);
      }

   }

   /// <summary>
   /// Like onChoiceRuntime, but a result without a decision reports m_dialogCancelValue, so callers
   /// can tell a cancel apart from the first option.
   /// </summary>
   private void onChoiceDone(HUDRsltWnd in_result)
   {
      this.ResetWaitFlag(SB_WaitType.ui);
      
      int selected = m_dialogCancelValue;
      System.Action<int> cb = m_dialogCallbackWithCancel;
      m_dialogCallbackWithCancel = null;
      if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
      {
         switch (((HUDRsltWndDlgWinL)in_result).m_selected)
         {
            case HUDRsltWndDlgWinL.eSelected.item1:
               selected = 0;
               break;
            
            case HUDRsltWndDlgWinL.eSelected.item2:
               selected = 1;
               break;
            
            case HUDRsltWndDlgWinL.eSelected.item3:
               selected = 2;
               break;
         }
      }
      if (cb != null)
      {
         cb(selected);
      }
   }

   //ダイアログ表示（２択）
   public void SB_StartDialogYN(System.Action<int> callback, string[] str  , bool isDeffaultN = false)
   {
      // Chooses the yes/no type with no as the default when isDeffaultN is set. It shares the
      // m_dialogCallback slot with the other dialogs, so only one of them can be pending.
      DialogManager.DIALOG_TYPE type = DialogManager.DIALOG_TYPE.YN;
      if(isDeffaultN)
      {
         type = DialogManager.DIALOG_TYPE.YNdefaultN;
      }

      this.SetWaitFlag(SB_WaitType.ui);
      m_dialogCallback = callback;
      DialogManager.GetInstanse().DialogStart(str, this.onDialogTypeYNCB, type);
   }

   /// <summary>
   /// Same as SB_StartDialogYN with isDeffaultN set to true.
   /// </summary>
   public void SB_StartDialogYNDefaultN(System.Action<int> callback, string[] str)
   {
      this.SetWaitFlag(SB_WaitType.ui);
      m_dialogCallback = callback;
      DialogManager.GetInstanse().DialogStart(str, this.onDialogTypeYNCB, DialogManager.DIALOG_TYPE.YNdefaultN);
   }

   /// <summary>
   /// Passes on the choice value given by DialogManager. The callback slot is emptied before the
   /// call.
   /// </summary>
   private void onDialogTypeYNCB(int choice, object param)
   {
      this.ResetWaitFlag(SB_WaitType.ui);
      if (m_dialogCallback != null)
      {
         System.Action<int> cb = m_dialogCallback;
         m_dialogCallback = null;
         cb(choice);
      }
   }

   /// <summary>
   /// 1択ダイアログ
   /// </summary>
   /// <param name="str">ダイアログ文字列</param>
   public void SB_StartDialogDeside(System.Action<int> callback, string[] str)
   {
      // A single-button dialog. The script resumes once onDialogDesideCB runs.
      this.SetWaitFlag(SB_WaitType.ui);
      m_dialogCallback = callback;
      DialogManager.GetInstanse().DialogStart(str, this.onDialogDesideCB, DialogManager.DIALOG_TYPE.DESIDE);
   }

   /// <summary>
   /// Clears the UI wait and passes DialogManager's value to the stored callback, emptying the slot
   /// first.
   /// </summary>
   private void onDialogDesideCB(int val, object param)
   {
      this.ResetWaitFlag(SB_WaitType.ui);
      if (m_dialogCallback != null)
      {
         System.Action<int> cb = m_dialogCallback;
         m_dialogCallback = null;
         cb(val);
      }
   }

   //名前ダイアログ表示
   /// <summary>
   /// 名前入力起動
   /// </summary>
   public void SB_InputName(HUDWndDlgSettingName.eTarget target)
   {
      // Opens name entry with an empty initial name. The script waits until
      // SB_OnFinished_NameInputCB.
      this.SetWaitFlag(SB_WaitType.ui);
      HUDManager.GetInstance().dlgSettingNameActive(target, string.Empty, SB_OnFinished_NameInputCB);
   }

   /// <summary>
   /// 入力終了
   /// </summary>
   /// <param name="in_result"></param>
   private void SB_OnFinished_NameInputCB(HUDRsltWnd in_result)
   {
      // Only a decided result stores the name. A cancel keeps the previous value, so
      // SB_GetInputName may return an older or empty name.
      if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
      {
         HUDRsltWndDlgSettingName resultDlgName = (HUDRsltWndDlgSettingName)in_result;
         inputName = resultDlgName.m_name;
      }
      this.ResetWaitFlag(SB_WaitType.ui);
   }
   

   public string SB_GetInputName()
   {
      return inputName;
   }

   //一般ディアログ表示（スクロールリスト
   /// <summary>
   /// 採掘場の階層選択画面
   /// </summary>
   public void SB_StartMineSelect()
   {
      // -1 is stored before the list opens, so a cancelled selection leaves SB_GetStartMine
      // returning -1.
      this.SetWaitFlag(SB_WaitType.ui);
      m_nSelectMine = -1;
      HUDManager.GetInstance().dlgMiniScrollListActive(MessageData.GetLocal("SYSTEM_MINE_SELECT"), HUDCtrlScrollList.eListType.mazeLevelPer5, 0, this.OnFinishedMineSelect);
   }

   /// <summary>
   /// A decided result stores the chosen level. The map jump itself is left to the calling script.
   /// </summary>
   private void OnFinishedMineSelect(HUDRsltWnd in_result)
   {
      if (in_result.m_finishStatus == HUDRsltWnd.eFinishStatus.decide)
      {
         HUDRsltWndDlgNormalScrollListMazeLevel rslt = (HUDRsltWndDlgNormalScrollListMazeLevel)in_result;
         UnityEngine.Debug.Log("map jump to " + rslt.m_targetLevel.ToString());
         m_nSelectMine = rslt.m_targetLevel;
         //信号を受けたら外側でmapjump処理を行う
      }
      this.ResetWaitFlag(SB_WaitType.ui);
   }


   /// <summary>
   /// Returns the level from the last SB_StartMineSelect, or -1 if it was cancelled.
   /// </summary>
   public int SB_GetStartMine()
   {
      UnityEngine.Debug.Log("return to " + m_nSelectMine.ToString());
      return m_nSelectMine;
   }



   //スタッフロール再生用
   public void SB_StaffRollProcl()
   {
      // Fades in, then waits on the UI flag until the credit HUD reports it has finished.
      ScreenFadeMask.GetInstance().FadeIn(m_fadeTime);   

      this.SetWaitFlag(SB_WaitType.ui);
      HUDManager.GetInstance().creditActive(this.onFinishedStaffRoll, this.onCloseStaffRoll);
   }

   /// <summary>
   /// A zero-length flash fade-out. It raises the fade wait until WaitFlashProcess runs.
   /// </summary>
   private void onCloseStaffRoll()
   {
      this._SB_FadeOut(0, false, true);
   }

   /// <summary>
   /// Releases the UI wait raised by SB_StaffRollProcl.
   /// </summary>
   private void onFinishedStaffRoll(HUDRsltWnd in_result)
   {
      this.ResetWaitFlag(SB_WaitType.ui);
   }


   //農具・地形操作

   //草むんむんにする 次回ロード時リセットあり
   protected void SB_SetGround_PopGrass(int posX, int posY)
   {
      // Sets ground type 5 on the cell and applies the grid so the change shows at once.
      MapRenderer.GetInstance().m_mapGrid.SetGround(posX, posY, 5);
      MapRenderer.GetInstance().m_mapGrid.ApplyGrid();
   }

   /// <summary>
   /// Sets the cell's ground to 0 and applies the grid.
   /// </summary>
   protected void SB_ClearGround(int posX, int posY)
   {
      MapRenderer.GetInstance().m_mapGrid.SetGround(posX, posY, 0);
      MapRenderer.GetInstance().m_mapGrid.ApplyGrid();
   }

   /// <summary>
   /// マップオブジェ取得
   /// </summary>
   /// <param name="posX"></param>
   /// <param name="posY"></param>
   public MapObjRenderer SB_GetMapObj(int posX, int posY)
   {
      MapObjRenderer ret = null;

      // Returns whatever object renderer MapRenderer has at that cell.
      ret = MapRenderer.GetInstance().GetObject(posX, posY);
      return ret;
   }

   /// <summary>
   /// マップオブジェ作成
   /// </summary>
   /// <param name="spriteId"></param>
   /// <param name="spriteNo"></param>
   public MapObjRenderer SB_CreateMapObj(int posX, int posY, int objId ,bool isActive = true)
   {
      // A renderer is always created. objId 0 leaves it without object data, and a non-zero id
      // looks up the object and registers it in the map object list only if it is not listed
      // already.
      MapObjRenderer ret = null;
      ObjData setObj = null;
      ret = MapRenderer.GetInstance().CreateObject(posX, posY);

      if (objId != 0)
      {
         setObj = MapManager.GetInstance().m_mapDataSet.m_objSet.GetObjUID(objId);
         ret.SetObj(setObj);

          if (!ret.CheckMapObjList())
          {
              MapRenderer.GetInstance().AddObj_toMapObjectList(setObj, posX, posY, ret);
          }
		}
      // The renderer's GameObject is switched to isActive, with or without object data.
      SB_SetMapObjActive(ret, isActive);

      return ret;
   }

   /// <summary>
   /// マップオブジェ隠す
   /// </summary>
   /// <param name="posX"></param>
   /// <param name="posY"></param>
   protected int SB_SetMapObjHide(int posX, int posY)
   {
      // Returns the object index, where -1 means none. SB_SetMapObjHideEx skips -1, so hiding an
      // empty cell does nothing.
      int objId = SB_GetMapObjIndex(posX, posY);
      SB_SetMapObjHideEx(objId);

      return objId;
   }

   /// <summary>
   /// Deactivates the object by index and ignores -1.
   /// </summary>
   protected void SB_SetMapObjHideEx(int objid)
   {
      if (objid != -1)
      {
         MapRenderer.GetInstance().SetObjectActivet(objid, false);
      }
   }
     /// <summary>
     /// マップオブジェインデックス取得
     /// </summary>
     /// <param name="posX"></param>
     /// <param name="posY"></param>
     /// <returns></returns>
   protected int SB_GetMapObjIndex(int posX, int posY)
   {
      return MapRenderer.GetInstance().GetObjectIndex(posX, posY);
   }

   /// <summary>
   /// Toggles the renderer's GameObject directly.
   /// </summary>
   protected void SB_SetMapObjActive(MapObjRenderer mapobj, bool isActive)
   {
      mapobj.gameObject.SetActive(isActive);
   }
   
   //眠ってるネコを作成する
   public BlgSprite SB_CreateMapSprite(int mapSpriteId, int spriteNo)
   {
      // Loads the sprite set and animation named in the map sprite table on each call, then
      // creates a sprite at the chosen distribute entry's position. It starts inactive with its
      // animation stopped, and SB_PlayMapSprite shows it.
      BlgSprite ret = null;
      //マップスプライトセット情報
      DBaccessor.MAPSPRITESET? ms = g_db.MapSpriteSet[mapSpriteId];
      
      //スプライトセット情報
      string setdataName = ms.Value.datafolder + ms.Value.spriteSetName;
      string animeDataName = ms.Value.datafolder + ms.Value.spriteAnimeName;
      BlgSpriteSetHandle sph = BlgSpriteManager.GetInstance().LoadSpriteSet(setdataName, animeDataName, loadAnimation: true);

      //マップスプライトスプライト生成
      DBaccessor.MAPSPRITESET_DISTRIBUTE? msd = ms.Value.distribute[spriteNo];
      ret = BlgSpriteManager.GetInstance().CreateSprite(reqAutoUpdate: false, isOption: false);
      if (ret != null)
      {
         ret.SetSpriteSet(sph);
         //アニメを眠りにして、ストップする
         ret.SetAnime(msd.Value.animeName);
         ret.StopAnime();
         //マップモードを切り替えて座標を設定
         ret.SetMapMode(MapRenderer.GetInstance().gameObject);
         ret.SetMapPos(new UnityEngine.Vector2(msd.Value.x, msd.Value.y));
         ret.SetActive(false);
      }

      return ret;
   }

   /// <summary>
   /// Activates the sprite and resumes its animation.
   /// </summary>
   public void SB_PlayMapSprite(BlgSprite mapsprite)
   {
      mapsprite.SetActive(true);
      mapsprite.PlayAnime();
   }
   

   /// <summary>
   /// Stops and releases the sprite. Null is ignored.
   /// </summary>
   public void SB_ReleaseMapSprite(BlgSprite mapSprite)
   {
      if (mapSprite != null)
      {
         mapSprite.StopAnime();
         mapSprite.Release();
      }
   }

   //ドロップアイテムとかで使ったら見栄えが平たくて悲しい見かけの問題でｚ縮小してみたりする
   private BlgSprite SB_CreateSpriteItem(int itemID, float scale = 0.3f, float offsetZ = 0f)
   {
      // Creates a manually updated sprite and gives it the item image, scale and z offset. Null is
      // returned if creation fails.
      BlgSprite itemSprite = BlgSpriteManager.GetInstance().CreateSprite(reqAutoUpdate: false, isOption:false);

      if (itemSprite != null)
      {
         itemSprite.SetItemSprite(itemID, scale, offsetZ);
      }

      return itemSprite;
   }

   /// <summary>
   /// Places the item sprite at the cell centre in map space.
   /// </summary>
   protected BlgSprite SB_CreateMapSpriteItem(int itemID, Vector2 setpos, float scale = 0.3f, float offsetZ = 0f , bool isFadePop = false)
   {
      BlgSprite itemSprite = SB_CreateSpriteItem(itemID, scale, offsetZ);

      if (itemSprite != null)
      {
         itemSprite.SetMapMode(MapRenderer.GetInstance().gameObject);
         itemSprite.SetMapPos(MapRenderer.GetInstance().GetCellCenterF(setpos));                
      }

      // With isFadePop, the sprite starts transparent and fades in over 0.6 s under the act wait.
      if (isFadePop)
      {
         itemSprite.SetAlpha(0);
         this.SB_MapItemFadePop(itemSprite, 0.6f);
      }

      return itemSprite;

   }

   /// <summary>
   /// Hiding with isFade fades the sprite out over fadetime and then deactivates it. Showing is
   /// always immediate.
   /// </summary>
   protected void SB_HideMapSprite(BlgSprite sprite , bool isHide , bool isFade = false , float fadetime = 0.6f)
   {
      if (isHide)
      {
         if (isFade)
         {
            this.SB_MapItemFadeHide(sprite, fadetime);

         }
         else
         {
            sprite.SetActive(false);
         }
      }
      else
      {
         sprite.SetActive(true);
      }
   }
   //アイテムふぁーど
   protected void SB_MapItemFadePop(BlgSprite item, float fadeItem)
   {
      // Sets up a fade from alpha 0 to 1 and raises the act wait, which the coroutine clears at
      // the end.
      this.SetWaitFlag(SB_WaitType.act);
      m_fadeItem = item;
      m_PopFadetime = fadeItem;
      m_fadeStartAlpha = 0;
      m_fadeEndtAlpha = 1.0f;
      m_isHide = false;

      this.StartCoroutine("SB_MapItemFadePopProc");
   }

   protected void SB_MapItemFadeHide(BlgSprite item, float fadeItem)
   {
      // Sets up a fade from alpha 1 to 0 and deactivates the sprite at the end.
      this.SetWaitFlag(SB_WaitType.act);
      m_fadeItem = item;
      m_PopFadetime = fadeItem;
      m_fadeStartAlpha = 1.0f;
      m_fadeEndtAlpha = 0;
      m_isHide = true;

      this.StartCoroutine("SB_MapItemFadePopProc");
   }

   /// <summary>
   /// Only the item reference is read live. The alpha range and duration are copied here when the
   /// coroutine starts.
   /// </summary>
   IEnumerator SB_MapItemFadePopProc()
   {
      float fadeStartAlpha = m_fadeStartAlpha;
      float fadeEndtAlpha = m_fadeEndtAlpha;
      float fadeTime = m_PopFadetime;

      float fadeEndTime = Time.fixedTime + fadeTime;

      m_fadeItem.SetAlpha(0);
      m_WaitisFadePop = true;

      while (m_WaitisFadePop)
      {
         float nowTime = Time.fixedTime;

         if (fadeEndTime > nowTime)
         {
            // rate runs from 1 to 0 over the fade. For example, 0.15 s left of 0.6 s gives 0.25
            // and an alpha three quarters of the way to the end value.
            float rate = (fadeEndTime - nowTime) / fadeTime;
            float next = Mathf.Lerp(fadeEndtAlpha , fadeStartAlpha , rate);
            m_fadeItem.SetAlpha(next);
         }
         else
         {
            // The end alpha is set exactly, the sprite is deactivated for a hide, and the loop
            // exits on its next check.
            m_fadeItem.SetAlpha(fadeEndtAlpha);
            if (m_isHide)
            {
               m_fadeItem.SetActive(false);
            }
            m_WaitisFadePop = false;
         }

         yield return null;
      }

      ResetWaitFlag(SB_WaitType.act);
   }

   /// <summary>
   /// 会話終了時に実行するイベント
   /// 好感度増える、特定キャラ反映、その日以降で聞けるイベントが設定されてなければ出来事初期化
   /// </summary>
   /// <param name="charaID"></param>
   public void SB_TalkEnd(int charaID)
   {
      // Runs once per character per flag cycle. If the character's daily talk flag is clear, it is
      // set, favorability rises by 2, and the no-talk-day flag is cleared when the character has
      // one.
      int nodailyTalk = g_db.CharDefine[charaID].isDailyTalk;
      if (!EventManager.GetInstance().CheckFlag(nodailyTalk))
      {
         EventManager.GetInstance().SetFlag(nodailyTalk);

         this.SB_AddHavorable(charaID, 2);

         int noTalkId = g_db.CharDefine[charaID].noTalkDay;
         if (noTalkId != 0)
         {
            EventManager.GetInstance().ResetFlag(noTalkId);
         }
      }
   }

   /// <summary>
   /// Opening a shop keeps input blocked and holds back strobe messages. The end of the script then
   /// skips restoring control because m_shopType is no longer -1.
   /// </summary>
   protected void SB_ShopProc(int trader)
   {
      m_shopType = trader;

      //ストロボ避け
      this.SB_StopControl();

      HUDManager.GetInstance().strobeMessagePendCreatingByScript(true);
   }
   
   /// <summary>
   /// Returns the trader value, or -1 when no shop is open.
   /// </summary>
   protected int SB_GetShopType()
   {
      return m_shopType;
   }

   /// <summary>
   ///  呼び出し元
   /// </summary>
   protected void SB_ShopEnd(int trader , bool isActEvent = false)
   {
        // 「商人と会話終了」を待ち受けているものに通知
       EventManager.GetInstance().TalkEventCallback();

       // Releases input and marks the shop closed.
       this.SB_RestartControl();
       m_shopType = -1;

      // Pending strobe messages are released unless this is an act event, and trader 5 releases
      // them in every case.
      if (!isActEvent || trader == 5)
      {
         HUDManager.GetInstance().strobeMessagePendCreatingByScript(false);
      }
      // Gives back camera follow and event time, which the end of the script skipped while the
      // shop was open.
      CameraController.GetInstance().SetCameraTargetType(CameraController.CameraTargetType.TgtChar);
      GameTimeController.GetInstance().ResetStopTime(GameTimeController.StopTimeFlag.stopEvent);
   }

   //会話キャンセル時に次の会話イベントを設定する
   protected void SB_SetNextTalkEvent_ForCancel(int charaId, int presentEvId, bool isMain = false, bool isQuest = false)
   {
      // Picks the follow-up talk script by priority: quest delivery, then present, then
      // anniversary invitation, then shop, fortune or base talk. The first one that applies sets
      // isNextSet and blocks the rest.
      bool isNextSet = false;

      //クエスト納品
      if (isMain)
      {
         // Delivery is chosen only while the character's quest flag is set and Check_ClearQuest
         // returns false for the player's data.
         bool isQuesting = EventManager.GetInstance().CheckFlag(g_db.CharDefine[charaId].isQuesting);
         if (isQuesting && !EventManager.GetInstance().Check_ClearQuest(charaId, SaveDataManager.GetInstance().GetSaveData().m_PlayerData))
         {
            isNextSet = true;
            SetAfterScript("TalkEvent_QuestDelivery");
         }
      }

      //プレゼント
      if (isQuest && !isNextSet && arg_b != 0 && presentEvId != 0)
      {
         isNextSet = true;
         // The arguments also go into flags 16 to 21, where the follow-up script's LoadArg reads
         // them.
         SetArg(charaId, arg_b, presentEvId, 0, 0, arg_f);
         SetAfterScript("TalkEvent_Present");
      }

      //記念日のお誘い
      if (isQuest && !isNextSet)
      {
         // An invitation needs a marriageable character whose sex differs from the player's.
         bool isMarriageable = false;
         if (g_db.CharDefine[charaId].marriage != 0 &&
            g_db.CharDefine[charaId].sex != SaveDataManager.GetInstance().GetSaveData().m_userData.m_sex)
         {
            isMarriageable = true;
         }

         if (isMarriageable)
         {
            int inviteDateType = -1;
            // Scans anniversary entries 0 to 12. The first one that allows invitations, is in
            // session and has not yet been invited decides the date type.
            for (int anivIdx = 0; anivIdx < 13; anivIdx++)
            {
               if (g_db.AnniversaryInfo[anivIdx].is_invite == 0)
               {
                  continue;
               }
               if (EventManager.GetInstance().CheckFlag(g_db.AnniversaryInfo[anivIdx].session) &&
                  !EventManager.GetInstance().CheckFlag(g_db.AnniversaryInfo[anivIdx].invitedFlag))
               {
                  inviteDateType = g_db.AnniversaryInfo[anivIdx].date_type;
                  break;
               }
            }

            if (inviteDateType >= 0)
            {
               isNextSet = true;
               SetArg(charaId, 0, arg_c, arg_d, inviteDateType, arg_f);
               SetAfterScript("CalendarEvent_InviteEvent");
            }
         }
      }

      //通常会話
      if (!isNextSet)
      {
         bool isShop = false;
         bool isFortune = false;
         // A non-zero arg_d together with a talk NPC whose schedule action is 5 gives the fortune
         // script for characters 17, 18 and 12 and the shop script for any other character.
         if (arg_d != 0)
         {
            BlgCharController talkNpc = EventManager.GetInstance().m_talkNPC;
            if (talkNpc != null && talkNpc.GetSchedule().GetScheduleAction() == 5)
            {
               switch (charaId)
               {
                  case 17:
                  case 18:
                  case 12:
                     isFortune = true;
                     break;
                  default:
                     isShop = true;
                     break;
               }
            }
         }
         else if (charaId == 19)
         {
            // Character 19 can reach the shop script even with arg_d at 0, under the same schedule
            // action check.
            BlgCharController talkNpc = EventManager.GetInstance().m_talkNPC;
            if (talkNpc != null && talkNpc.GetSchedule().GetScheduleAction() == 5)
            {
               isShop = true;
            }
         }

         // If neither shop nor fortune applies, the base NPC talk script follows.
         if (isShop)
         {
            SetAfterScript("TalkEvent_NPC_Shop");
         }
         else if (isFortune)
         {
            SetAfterScript("TalkEvent_Fortune");
         }
         else
         {
            SetAfterScript("TalkEvent_NPC_Base");
         }
      }
   }

   //BGM
   protected void SB_PlayBgm(int bgmId, float fadeTime = 0f)
   {
      // Plays the BGM track. A positive fadeTime also fades it in.
      BgmManager.GetInstance().Play(bgmId);
      if (fadeTime > 0f)
      {
         BgmManager.GetInstance().SetFadeIn(fadeTime);
      }
   }

	//イベントで再生しているBGMを変更する
	public void SB_ChangeBgm(int bgmId)
	{
		// Stops the current BGM immediately, without a fade, before starting the new track.
		SB_StopBgm(0.0f);
		BgmManager.GetInstance().Play(bgmId);
	}


	public void SB_StopBgm(float fadeTime = 0f)
   {
      // A zero fade stops immediately. Any other value fades out over that many seconds.
      if (fadeTime == 0f)
      {
         BgmManager.GetInstance().Stop();
      }
      else
      {
		   BgmManager.GetInstance().SetFadeOut(fadeTime);
      }
   }
   
   /// <summary>
   /// With isStop, the BGM stops, the schedule is disabled, and the static flags record that it was
   /// stopped with no restart pending. Otherwise the schedule resumes, with isUpdateBgm passed on.
   /// </summary>
   protected void SB_SetBgmSchedule(float fadeTime = 0f , bool isStop = true, bool isUpdateBgm = true)
   {
      if (isStop)
      {
         this.SB_StopBgm(fadeTime);
         SoundScheduleManager.GetInstance().SetGameBgmSchedule(false, true);
         m_isStopBgmSchedule = true;
         m_isPlayBgmSchedule = false;
         m_isPlayBgmUpDate_toLoadMap = false;
      }
      else
      {
         SoundScheduleManager.GetInstance().SetGameBgmSchedule(true, isUpdateBgm);

      }
   }
   //SE
   public int SB_PlaySe(int seId)
   {
      // Returns the value PlayTBT gives back. SB_StopSe and SB_FadeOutSe take a channel number.
      return SeManager.GetInstance().PlayTBT(seId);
   }

   /// <summary>
   /// Stops every SE, or only channel sech when isAll is false.
   /// </summary>
   public void SB_StopSe(bool isAll = true , int sech = 0)
   {
      if (isAll)
      {
         SeManager.GetInstance().StopAll();
      }
      else
      {
         SeManager.GetInstance().Stop(sech);
      }
   }

   /// <summary>
   /// Fades out one SE channel over time seconds.
   /// </summary>
   public void SB_FadeOutSe(int sech , float time)
   {
      SeManager.GetInstance().SetFadeOut(sech, time);
   }

   //window message
   public void SetWindowMessageData(int nametype ,int charId, string msg, float wait, int se, int bgm,
      int leftid, int leftface, int leftmotion,int lefteffect,
      int rightid, int rightface, int rightmotion, int righteffect)
   {

      // For the player's character localmsg stays null, so the entry has no message.
      // ProcMessageWindow closes the window for it and sets no text.
      string localmsg = null;

      if(charId != PlayerController.GetInstance().GetCharID())//プレイヤー以外
      {
         localmsg = MessageData.GetLocal(msg);
      }
		// The raw key goes in as the label and the localized text as the message.
		WindowMessageData datas = new WindowMessageData(msg, localmsg, charId, nametype);
      datas.SetOption(wait, se, bgm);
      // A side with id 0 is stored as all zeros. The bust-up flag is raised as soon as either side
      // has an id.
      if(leftid != 0)
      {
         datas.SetBustUp(0, leftid, leftface, leftmotion, lefteffect, true);
      }
      else
      {
         datas.SetBustUp(0, 0, 0, 0, 0, false);
      }

      if (rightid != 0)
      {
         datas.SetBustUp(1, rightid, rightface, rightmotion, righteffect, true);
      }
      else
      {
         datas.SetBustUp(1, 0, 0, 0, 0, false);
      }
      
      // Entries are shown in the order they were added.
      windowMessageList.Add(datas);
   }
   
   //イベント汎用会話テーブル
   public virtual void SetEvenTable(int index)
   {
		// Queues consecutive table rows from index until the first row with eventEnd 1, which is
		// not queued itself. For example, rows 100 to 102 followed by an end row at 103 queue
		// three entries.
		this.SetWaitFlag(SB_WaitType.talk);
      int eventIndex = index;

      DBaccessor.EVENTTABLESYSTEM evdata = g_db.EventTableSystem[eventIndex];

      while (evdata.eventEnd != 1)
      {
         SetWindowMessageData(
            evdata.nametype,
            evdata.msgCharacter, 
            evdata.msgFile, 
            evdata.wait, 
            evdata.se, 
            evdata.bgm,
            
            evdata.character[0].id, 
            evdata.character[0].face, 
            evdata.character[0].motion, 
            evdata.character[0].effect, 

            evdata.character[1].id,
            evdata.character[1].face,
            evdata.character[1].motion,
            evdata.character[1].effect);

         eventIndex++;
         evdata = g_db.EventTableSystem[eventIndex];
      }
      // The talk wait set above is cleared by CloseMessageWindow once every entry has been shown.
      this.OpenMessageWindow();
   }
   
   /// <summary>
   /// Character system updates are switched off until CloseMessageWindow turns them back on.
   /// </summary>
   public void OpenMessageWindow()
   {
      BlgCharController.SetSystemUpdate(false);
      this.StartCoroutine("ProcMessageWindow");
   }

   /// <summary>
   /// Shows the queued entries one at a time. For each one it resolves the speaker name, reopens
   /// the window when the speaker changes, applies SE, BGM, bust-ups and the heart meter, then
   /// waits on UITalkWindow status values until the entry is done.
   /// </summary>
   IEnumerator ProcMessageWindow()
   {
      UserData ud = SaveDataManager.GetInstance().GetSaveData().m_userData;
      int setNamechara = 0;
      // The window opens for the first non-player entry and again after each speaker change.
      bool isOpenWindow = true;
      bool isCloseWindow = false;


      UITalkWindow.GetInstance().StartBustUp();

      while (windowMessageList.Count > 0)
      {
         WindowMessageData wmd = windowMessageList[0];
         NpcParamData param = null;
         CharDefine charDefine = null;

         int charID = wmd.m_nCharID;

         string npcName  = string.Empty;
         bool isPlayer = false;
         bool isMessage = false;
         bool isHideHart = false;

         //表示名取得
         if (charID == PlayerController.GetInstance().GetCharID())//プレイヤー0
         {
            // The player's name comes from the save data. The player's entries never open the
            // window below.
            npcName = ud.m_name;
            isPlayer = true;
         }
         else if(charID != 0)//0は場合はシステム表示になる
         {
            // Character ids 3 to 8 are replaced by the first child's id before the name is looked
            // up.
            if(3 <= charID && charID < 9)
            {
               //大人会話時に入力固有名に置き換える
               charID = EventManager.GetInstance().GetFirstChildID();
            }

            // Saved NPC parameters supply the definition used for the name, the talk SE and the
            // heart meter. Without them, the name comes from the static table and there is no
            // meter.
            param = SaveDataManager.GetInstance().GetSaveData().m_eventParamData.GetParam_byCharaId(charID);
            if (param != null)
            {
               charDefine = param.GetCharDefine();
               npcName = MessageData.GetLocal(charDefine.nameID);
            }
            else {
               npcName = MessageData.GetLocal(g_db.CharDefine[charID].nameID);
            }
         }

         //ネーム表示設定
         switch(wmd.m_nNametype)
         {
            // Name type 1 hides both name and meter. Type 2 shows the unknown-name text and also
            // hides the meter.
            case 0://通常
               break;

            case 1://非表示
               npcName = string.Empty;
               isHideHart = true;
               break;
           
            case 2://？？？
               npcName = MessageData.GetLocal("NPC_NAME_UNKNOWN");
               isHideHart = true;
               break;
            
         }
         
         //キャラチェック
         if (setNamechara == 0)
         {
            // The first speaker is only remembered. A later different speaker forces the window to
            // close and reopen.
            setNamechara = charID;
         }
         else if (setNamechara != charID)
         {
            setNamechara = charID;
            isCloseWindow = true;
            isOpenWindow = true;
         }

         //会話中のSEセット
         if (charID != 0 && charDefine != null)
         {
            // The talk SE comes from the NPC's saved definition. Otherwise it is set to 0.
            UITalkWindow.GetInstance().SetTalkSE(charDefine.talkSE);
         }
         else {
            UITalkWindow.GetInstance().SetTalkSE(0);
         }

         //セリフSEインターフェース
         if(wmd.m_nSe!=0)
         {
            this.SB_PlaySe(wmd.m_nSe);
         }

         //BGM再生インターフェース
         if (wmd.m_nBgm != 0)
         {
            this.SB_ChangeBgm(wmd.m_nBgm);
         }

         //立ち絵表示チェック
         if(isCloseWindow || wmd.m_msg==null)
         {
            // A speaker change or an entry without text closes the window and waits until it has
            // finished closing.
            UITalkWindow.GetInstance().TalkWindowClose();
            while (UITalkWindow.GetInstance().GetStatus() == 4)
            {
               yield return null;
            }

            isCloseWindow = false;
         }
         
         //Chara設定
         if (wmd.m_isBustUp)
         {
            // Both bust-up ids go through SB_SetBustUpChara with the player's sex before they are
            // shown.
            int bustUpCharaL = this.SB_SetBustUpChara(wmd.m_nBustUpID[0], ud.m_sex);
            int bustUpCharaR = this.SB_SetBustUpChara(wmd.m_nBustUpID[1], ud.m_sex);
            UITalkWindow.GetInstance().SetBustUpChara(
               bustUpCharaL,
               wmd.m_nBustUpFace[0],
               wmd.m_nBustUpMotion[0],
               wmd.m_nBustUpEffect[0],
               bustUpCharaR,
               wmd.m_nBustUpFace[1],
               wmd.m_nBustUpMotion[1],
               wmd.m_nBustUpEffect[1]);

         }

         //メッセージ設定
         if (wmd.m_msg != null)
         {
            // The text and name are set, and the heart meter shows the NPC's favorability unless
            // the name type hides it.
            UITalkWindow.GetInstance().SetMainMessage(wmd.m_msg, npcName);

            //キャラの好感度を取得
            if (param != null && (! isHideHart))
            {
               int have = param.m_havorable;

               UITalkWindow.GetInstance().SetHartMeter(have, 5);
            }
            else
            {
               UITalkWindow.GetInstance().ResetHartMeter();
            }

            isMessage = true;
         }

         while ((UITalkWindow.GetInstance().GetStatus() == 7))
         {
            yield return null;
         }

         //ウインドウ状態をチェック
         if (isOpenWindow && (!isPlayer))
         {
            // The window is opened once and the coroutine waits until the opening status ends.
            UITalkWindow.GetInstance().TalkWindowOpen();
            while (UITalkWindow.GetInstance().GetStatus() == 3)
            {
               yield return null;
            }
            isOpenWindow = false;
         }

         //ウエイト
         if (wmd.m_nWait > 0)
         {
            // A positive wait is handed to the window, and the coroutine waits while it runs.
            UITalkWindow.GetInstance().SetEventWait(wmd.m_nWait);
            while (UITalkWindow.GetInstance().GetStatus() == 5)
            {
               yield return null;
            }
         }

         //イベント側でメッセージウエイト
         if(isMessage)
         {
            // Entries with text wait until the window reports status 8 before the next entry.
            while (UITalkWindow.GetInstance().GetStatus() != 8)
            {
               yield return null;
            }
         }
         

         // The shown entry is removed from the front. The loop ends when the list becomes empty.
         if (windowMessageList.Count > 0)
         {
            windowMessageList.RemoveAt(0);
         }
         else
         {
            break;
         }
      }
      
      // Bust-ups are ended and the window closed, each waiting for its status to change, before
      // the talk SE and window status are reset.
      UITalkWindow.GetInstance().EndBustUp();
      while (UITalkWindow.GetInstance().GetStatus() == 7)
      {
         yield return null;
      }
      
      //立ち絵を閉じる処理
      UITalkWindow.GetInstance().TalkWindowClose();
      while (UITalkWindow.GetInstance().GetStatus() == 4)
      {
         yield return null;
      }

      UITalkWindow.GetInstance().SetTalkSE(0);
		UITalkWindow.GetInstance().SetTWStatus(0);
      this.CloseMessageWindow();
   }
   // 終了
   private void CloseMessageWindow()
   {
      // Releases the talk wait and turns character updates back on.
      this.ResetWaitFlag(SB_WaitType.talk);
		BlgCharController.SetSystemUpdate(true);
   }

   //指定キャラによって表情を変更する
   private int SB_SetBustUpChara(int bustUpId , int playerSex)
   {
      // Id 1 becomes 2 unless the player's sex is 1. Id 32 becomes 36 when the first child is 6,
      // then adds the child's growth level capped at 3. For example, child 6 at level 5 gives 39.
      int setChara = bustUpId;
      if(bustUpId == 1)
      {
         if (playerSex != 1)
         {
            setChara += 1;
         }
      }
      else if (bustUpId == 32)
      {
         //エピ4が終了してから男の子は曖昧に
         if (EventManager.GetInstance().GetFirstChildID() == 6)
         {
            setChara = 36;
         }

         int level = EventManager.GetInstance().GetChildGrowthLevel();
         if(level >= 3)
         {
            setChara += 3;
         }
         else
         {
            setChara += level;
         }
         
      }

      return setChara;
   }

   /// <summary>
    /// TAGにキャラ名を設定する
    /// </summary>
    /// <param name="charaId"></param>
    public void SB_SetWindowTagNpcName(int charaId)
   {
      // Tag 5 receives the player's name for id 0 or the player's id, and the localized character
      // name otherwise.
      string name_locale = string.Empty;
      if (charaId == 0 || charaId == PlayerController.GetInstance().GetCharID())
      {
         name_locale = SaveDataManager.GetInstance().GetSaveData().m_userData.m_name;
      }
      else
      {
         name_locale = MessageData.GetLocal(g_db.CharDefine[charaId].nameID);
      }
      UITalkWindow.GetInstance().TW_SetTagWord(5, name_locale);
    }
   
   //ペットの名前
   public void SB_SetWindowTagAnimalName(int charaId ,int animalId = 0)
   {
      string name_locale = string.Empty;
      // Tag 8 receives the player's name when charaId is 0 and an animal id is given, the pet
      // names for characters 38 and 42, and the character's localized name otherwise.
      if (charaId == 0 && animalId != 0)
      {
         name_locale = SaveDataManager.GetInstance().GetSaveData().m_userData.m_name;         
      }
      else if (charaId == 38)
      {
         name_locale = EventManager.GetInstance().GetPetName(8);
      }
      else if (charaId == 42)
      {
         name_locale = EventManager.GetInstance().GetPetName(9);
      }
      else
      {
         name_locale = MessageData.GetLocal(g_db.CharDefine[charaId].nameID);
      }
      UITalkWindow.GetInstance().TW_SetTagWord(8, name_locale);
   }

   /// <summary>
   /// Tag 12 receives the number as a decimal string.
   /// </summary>
   public void SB_SetWindowTagNumber(int number)
   {
      string numStr = string.Empty;
      numStr = number.ToString();
      UITalkWindow.GetInstance().TW_SetTagWord(12, numStr);
   }
}

/*
 * Runs the main room screen. It turns NGUI touch events into character movement and into taps on
 * the 3D scene, plays a tutorial and story state machine keyed on the saved tutoProgress number,
 * and handles ghost exorcism, fire collection and levelling up. Update splits on tutoProgress:
 * below 999 it steps the tutorial; from 999 up it runs normal play, which covers the camera pitch,
 * the ghost indicator and touch movement while sakuraLife is positive. Each tutorial step runs
 * once each time tutoFlg is set. onReaded, called by the message controller's event or by the
 * WaitTime coroutine, adds one to tutoProgress and sets tutoFlg again, and polling steps set
 * tutoFlg themselves so they run every frame. Tapping a ghost lowers its life; at zero,
 * exorcismAction spawns Fire objects whose presses feed userData.data.fire through onFirePress,
 * checkLevelUp shows the level-up sign, and ShowlevelUpWindow spends the fire.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Awake publishes the latest instance through the static instance field, and the public static
/// flags below are shared by every instance, so the class is built to exist once per scene.
/// </summary>
public class UIMain : MonoBehaviour
{
	/// <summary>
	/// Move modes used by mainController. It also assigns -1, which matches neither branch there,
	/// so the character does not move while the mode is -1.
	/// </summary>
	private const int MOVE_MODE_FORWARD_BACK=0;
	private const int MOVE_MODE_UPDOWN=1;
	private const int MOVE_MODE_HOLD=2;

	/// <summary>
	/// Must carry a CharacterController. Start caches it in con, and all movement, preset poses and
	/// effect spawn points go through that component.
	/// </summary>
	public GameObject characterObj;
	public AudioClip audioClip;
	public UILabel ghostCountLabel;
	/// <summary>
	/// Indicators for the two move modes. movePlus marks the touch start in forward/back mode and
	/// moveArrow shows up/down mode. OnPress hides both, and mainController shows the right one
	/// again.
	/// </summary>
	public GameObject movePlus;
	public GameObject moveArrow;

	public GameObject LevelUpSign;
	public GameObject newGhostObject;
	/// <summary>
	/// Turned to face hamayaTarget on each normal-play frame. exorcismAction removes all its
	/// children when the ghost it points at is exorcised.
	/// </summary>
	public GameObject hamayaObject;

	public GameObject KasumiObj;
	/// <summary>
	/// The tutorial steps switch this object's material texture offset among (0,0), (0.5,0),
	/// (0,0.5) and (0.5,0.5) before showing a line.
	/// </summary>
	public GameObject KasumiFace;

	/// <summary>
	/// Reference point for OnClick's tap distance limit. It is also passed to CameraControler,
	/// which does not read it.
	/// </summary>
	public GameObject maincamera;
	/// <summary>
	/// Started at tutorial step 6 and stopped at steps 146, 501 and 601. At steps 146 and 601 the
	/// main camera's own audio source is switched on or off as well.
	/// </summary>
	public AudioSource excbgm;

	/// <summary>
	/// Hidden while a chapter's dialogue runs and shown again at that chapter's closing step.
	/// baseIFSetting looks up a child named BaseIF by name rather than through this field.
	/// </summary>
	public GameObject BaseIF;

	/// <summary>
	/// Holds the MessageController whose onReaded event advances the tutorial. The steps switch its
	/// active state to show or hide the dialogue box.
	/// </summary>
	public GameObject messageArea;

	/// <summary>
	/// Hidden at tutorial step 1 and shown again at step 103. Step 836 also turns it on.
	/// </summary>
	public GameObject LevelMeter;

	/// <summary>
	/// Hidden at tutorial step 1 and shown again when the first tutorial finishes at step 217, and
	/// at step 836.
	/// </summary>
	public GameObject BuyButton;

	/// <summary>
	/// Faded toward full alpha in 0.1 s at step 1, faded toward zero in 0.1 s at step 501, and
	/// faded back in over 2 s at step 569.
	/// </summary>
	public GameObject BkPanel;

	/// <summary>
	/// unHold hides both lock icons; holdCamera shows only lockOff.
	/// </summary>
	public GameObject lockIcon;
	public GameObject lockOff;
	public GameObject newGhostBadge;
	/// <summary>
	/// ghostDisplayProcess shows exactly one of these: the red one while inRoomGhostCount is above
	/// zero, the plain one otherwise.
	/// </summary>
	public GameObject RightBG;
	public GameObject RightBGRed;

	/// <summary>
	/// When this is true, Update runs tutorialProcess a second time that frame, even at progress
	/// 999. The level switch there clears the flag, either on a chapter jump or in its default
	/// branch.
	/// </summary>
	public static bool LevelUpWindowClose = false;
	
	/// <summary>
	/// Set true by every chapter-start branch of the level switch and by step 851. This class never
	/// reads it or sets it back to false.
	/// </summary>
	public static bool BlackBgPanelOff = false;
	public static bool BlackBgPanelOnce = false;
	
	/// <summary>
	/// Finger1 is shown at step 213 and swapped for Finger2 at step 214; Finger2 is hidden at step
	/// 216. Finger_swipe is shown from step 118 until step 121.
	/// </summary>
	public GameObject Finger1;
	public GameObject Finger2;
	public GameObject Finger_swipe;

	/// <summary>
	/// Each is shown during one story chapter and hidden again before it closes. Lv5 belongs to the
	/// chapter reached at level 5, and Lv8_35 to the chapters reached at levels 7 and 34. Each of
	/// the others belongs to the level one below its suffix: Lv11 at level 10, Lv30 at level 29,
	/// Lv32 at level 31.
	/// </summary>
	public GameObject Lv5;
	public GameObject Lv8_35;
	public GameObject Lv11;
	public GameObject Lv13;
	public GameObject Lv15;
	public GameObject Lv17;
	public GameObject Lv19;
	public GameObject Lv21;
	public GameObject Lv23;
	public GameObject Lv25;
	public GameObject Lv27;
	public GameObject Lv30;
	public GameObject Lv32;

	/// <summary>
	/// Height at which ghostDisplayProcess leaves the camera level. Each unit the character stands
	/// above it adds 5 degrees of pitch.
	/// </summary>
	private float floorY = -3.6f;

	/// <summary>
	/// Holds one of the MOVE_MODE constants, or -1 when no mode is active. It is reset to -1
	/// whenever the touch is released.
	/// </summary>
	private int moveMode;
	private float holdAngle;

	private bool touching;

	/// <summary>
	/// startTouch is false until the first frame of a touch has been handled. startPos is the
	/// anchor that every later movement is measured from. currentTouchPos is kept up to date by
	/// OnPress and OnDrag.
	/// </summary>
	private bool startTouch;
	private Vector2 startPos;
	private Vector2 nowPos;
	private Vector2 currentTouchPos;

	/// <summary>
	/// Seconds the current touch has been held. A nearly still touch held longer than 0.2 s
	/// switches mainController to up/down mode.
	/// </summary>
	private float pressingTime;

	private UILabel debugLabel;
	private UILabel unHoldButton;

	/// <summary>
	/// When non-null, mainController adds sideways and extra forward motion. holdCamera sets it and
	/// unHold clears it.
	/// </summary>
	private GameObject holdObj;
	private UserData userData;
	private Light mainLight;

	/// <summary>
	/// Fires still owed in the tutorial. exorcismAction adds 10 per exorcised ghost and onFirePress
	/// subtracts one per press; step 119 waits for it to reach 0.
	/// </summary>
	private int fireGetCount;

	/// <summary>
	/// Target that hamayaObject faces in normal play. When the ghost it names is exorcised, the
	/// pointer's children are removed.
	/// </summary>
	public GameObject hamayaTarget;
	private MessageController mc;
	private CharacterController con;

	/// <summary>
	/// Set in Awake, so it is available to other components' Start methods.
	/// </summary>
	public static UIMain instance = null;
    void Awake() {
       instance = this;
    }

	// Use this for initialization
	void Start ()
	{
		// Caps the frame rate at 30. mainController scales its speeds by Time.deltaTime, so they
		// stay in units or degrees per second whatever the rate.
		Application.targetFrameRate = 30;

		con = characterObj.GetComponent<CharacterController>();

		// Cached once. Update skips every frame if this is null.
		userData=UserData.instance;

		mc = messageArea.GetComponent<MessageController>();
		// Every message the controller reports as read advances the tutorial by exactly one step
		// through onReaded.
		mc.onReaded += onReaded;

		// Resumes a saved tutorial: with tutoFlg set, the first Update replays the step stored in
		// tutoProgress, for example showing message 79 again if the game was left at step 302.
		if(userData.data.tutoProgress < 999) {
			tutoFlg = true;
		}

		// Requires an active object named mainLight in the scene. Steps 6 and 201 call its
		// LightEffect.
		mainLight = GameObject.Find("mainLight").light;

		// The fire check runs before the HUD reset, and the character is placed last.
		// playerPosPreset uses preset 0 here because playerPresetNum starts at 0.
		checkLevelUp();
		baseIFSetting();
		playerPosPreset();
	}

	void onEnable ()
	{
		Debug.Log("############ OnEnable #############");
		// Makes NGUI send touches that hit no widget to the object named Controller.
		UICamera.fallThrough = GameObject.Find("Controller");
	}

	void OnDisable ()
	{
		// Stops sending unclaimed touches to Controller while this component is disabled.
		UICamera.fallThrough = null;
	}

	/// <summary>
	/// Resets the HUD. Every main button under BaseIF is switched on, the dictionary and exchange
	/// sub-parts are switched off, and the level-up sign is refreshed. Children are found by name
	/// under this object through GameObjectUtil.
	/// </summary>
	public void baseIFSetting() {
		GameObject baseIFObj = GameObjectUtil.getGameObject(this.gameObject,"BaseIF");

		GameObjectUtil.setActive(baseIFObj,"ButtonDictionary",true);
		GameObjectUtil.setActive(baseIFObj,"ButtonExchange",true);
		GameObjectUtil.setActive(baseIFObj,"ButtonRoom",true);
		GameObjectUtil.setActive(baseIFObj,"ButtonHelp",true);
		GameObjectUtil.setActive(baseIFObj,"ButtonSetting",true);
		GameObjectUtil.setActive(baseIFObj,"ButtonReturn",true);
		GameObjectUtil.setActive(baseIFObj,"ButtonCapture",true);
		GameObjectUtil.setActive(baseIFObj,"ButtonItemUse",true);
		GameObjectUtil.setActive(baseIFObj,"GhostLock",true);

		//印二枚入手済みなら--2014/8/16
		if(userData.data.doubleOfuda) {
			// Only ever switched on here; nothing in this method switches it off.
			GameObjectUtil.setActive(baseIFObj,"doubleOfuda",true);
		}


		// Hides the dictionary panel's tabs, title, detail view, completion mark and both guide
		// arrows.
		GameObject DictUIObj = GameObjectUtil.getGameObject(this.gameObject,"DictUI");

		GameObjectUtil.setActive(DictUIObj,"rightGhostTab",false);
		GameObjectUtil.setActive(DictUIObj,"rightMayokeTab",false);
		GameObjectUtil.setActive(DictUIObj,"dictTitle",false);
		GameObjectUtil.setActive(DictUIObj,"DictDetailUI",false);


		GameObjectUtil.setActive(DictUIObj,"comp",false);

		GameObjectUtil.setActive(DictUIObj,"DictionaryArrow",false);
		GameObjectUtil.setActive(DictUIObj,"GoodsArrow",false);


		// Hides the exchange panel's title, item view and message.
		GameObject exchangeUIObj = GameObjectUtil.getGameObject(this.gameObject,"ExchangeUI");

		GameObjectUtil.setActive(exchangeUIObj,"changeTitle",false);
		GameObjectUtil.setActive(exchangeUIObj,"ExchangeItem",false);
		GameObjectUtil.setActive(exchangeUIObj,"MessageExchange",false);

		GameObjectUtil.setActive(DictUIObj,"comp",false);

		// Refreshes the level-up sign after the reset, using the current fire total.
		checkLevelUp();
	}

	/// <summary>
	/// NGUI press callback, fired on both press and release. touching drives mainController. Both
	/// indicators are hidden, and on the next frame mainController's first-touch branch shows
	/// movePlus again.
	/// </summary>
	void OnPress (bool pressed)
	{
		// While the component is disabled, touches are ignored and touching keeps its last value.
		if (!enabled) {
			return;
		}
		touching = pressed;

		movePlus.gameObject.SetActive (false);
		moveArrow.gameObject.SetActive (false);

		// Seeds the position so that mainController's anchor is the press point rather than the
		// end of the previous drag.
		currentTouchPos = UICamera.currentTouch.pos; 
	}

	/// <summary>
	/// NGUI click callback. It raycasts into the 3D scene and dispatches on the tag or name of the
	/// first collider hit.
	/// </summary>
	void OnClick() {
		if (!enabled) {
			return;
		}
		// No scene taps while the player is dead.
		if(Main.instance.deadFlg) {
			return;
		}

		// Casts from Camera.main through Input.mousePosition, not through the NGUI touch position
		// used for movement.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit)) {
			GameObject obj = hit.collider.gameObject;
			Debug.Log("hit:"+obj.name);

			// Hits 6 units or more from the main camera are ignored. At tutorial step 104 the
			// limit is lifted, so any hit counts.
			if(Vector3.Distance(obj.transform.position,maincamera.transform.position) >= 6 && userData.data.tutoProgress != 104) {
				return;
			}

			// Ghost tap: spawns the exo_smoke effect, plays the sprayer sound at the player, and
			// lowers the ghost's life.
			if(obj.tag == "ghost") {
				GameObject exorcismObj = (GameObject) Resources.Load("exo_smoke");
				// The effect appears 30% of the way from the player to the ghost.
				GameObject exorcism = (GameObject)Instantiate(exorcismObj,
				                                              Vector3.Lerp(con.transform.position,obj.transform.position,0.3f),
				                                              Quaternion.identity);
				Main.sm.playSprayer1(con.transform.position);
				// Aims the effect at a point 0.5 above the ghost's pivot.
				exorcism.transform.LookAt(new Vector3(obj.transform.position.x,obj.transform.position.y+0.5f,obj.transform.position.z));
				Ghost ghost = obj.GetComponent<Ghost>();

				// Each tap removes sakuraAttack life. For example, with life 3 (as set at step
				// 108) and an attack of 2, the first tap leaves 1 and the second leaves -1, which
				// triggers the exorcism.
				ghost.life -= userData.data.sakuraAttack;

				ghost.tapAction();

				// deadFlg makes sure a ghost is exorcised only once, even when later taps reach it
				// and push its life further below zero.
				if(ghost.life <=0 && ! ghost.deadFlg) {
					ghost.deadFlg = true;
					exorcismAction(obj);
				}
			} else if(obj.tag == "door") {
				// Doors are set to open at speed 30, run one loop and close after 3, then
				// triggered.
				DoorController doorController= obj.GetComponent<DoorController>();
				doorController.openSpeed=30.0f;
				doorController.loopNum=1.0f;
				doorController.closeTime=3.0f;
				doorController.openAndClose();
			} else if(obj.tag == "mayoke") {
				// Both charm objects and namakubi_effect objects go through onMayokeTrigger, which
				// turns them into collectable fires and destroys them.
				onMayokeTrigger(obj);
			} else if(obj.tag == "heal") {
				Heal heal = obj.GetComponent<Heal>();
				heal.TakeHeal();
			} else if(obj.name == "trashbag") {
				trashbag trashBag = obj.GetComponent<trashbag>();
				trashBag.startAnim();
			} else if(obj.tag == "photo_frame") {
				PhotoFrame photoFrame = obj.GetComponent<PhotoFrame>();
				photoFrame.change();
			} else if(obj.tag == "namakubi_effect") {
				onMayokeTrigger(obj);
			} else if(obj.name == "radio") {
				PlaySoundOnClick playSoundOnClick = obj.GetComponent<PlaySoundOnClick>();
				// The radio and doorFrame_1 both play their sound with the same argument, 5.
				playSoundOnClick.play(5f);
			} else if(obj.name == "doorFrame_1") {
				Debug.Log("DOOR FRAME");
				PlaySoundOnClick playSoundOnClick = obj.GetComponent<PlaySoundOnClick>();
				playSoundOnClick.play(5f);
			} else if(obj.tag == "openurl") {
				Debug.Log("openurl");
				// Opens a fixed external web page in the device browser.
				Application.OpenURL("http://app.example/res/game/store");
			}
		}
	}

	/// <summary>
	/// NGUI drag callback. It only tracks the pointer; mainController reads the result each frame.
	/// </summary>
	void OnDrag (Vector2 delta)
	{
		if (!enabled)
			return;

		// Updates only while NGUI reports an object under the touch; otherwise the last position
		// is kept.
		if (UICamera.currentTouch.current) {
			currentTouchPos = UICamera.currentTouch.pos; 
		}
	}

	void OnDrop (GameObject go)
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Skips the whole frame if Start found no UserData instance.
		if(userData == null) {
			return;
		}

		// The tutorial and normal play are exclusive within this branch. Below 999 only the
		// tutorial step runs, and the steps that allow movement call mainController themselves.
		if(userData.data.tutoProgress < 999) {
			tutorialProcess();
		} else {
			// Camera pitch, the ghost indicator and movement all stop once sakuraLife is 0 or
			// less.
			if(userData.data.sakuraLife > 0) {
				ghostDisplayProcess();
				mainController();
			}
			if(hamayaTarget != null) {
				hamayaObject.transform.LookAt(hamayaTarget.transform);
			}
		}
		// This is the only path that starts a chapter while progress is 999. A closed level-up
		// window forces tutorialProcess to run so that its level switch can jump into the chapter.
		if(LevelUpWindowClose) {
			tutoFlg = true;
			tutorialProcess();
		}

		// OfudaEndFlag starts the two-step sequence at 851, which shows message 212 and then
		// returns to 999 at 852.
		if(Main.OfudaEndFlag) {
			Main.OfudaEndFlag = false;
			tutoFlg = true;
			userData.data.tutoProgress = 851;
			print("tuto"+userData.data.tutoProgress);
		}

		// Refreshes the level-up sign every frame, so fire gained anywhere is reflected without
		// waiting for a press.
		checkLevelUp();




		if(Main.OfudaEndFlag) {
			Main.OfudaEndFlag = false;
			tutoFlg = true;
			userData.data.tutoProgress = 851;
			print("tuto"+userData.data.tutoProgress);
		}

	}

	/// <summary>
	/// Gate for tutorialProcess. It is cleared at the start of each call, so a step runs once
	/// unless onReaded, WaitTime, Update or the step itself sets it again.
	/// </summary>
	public static bool tutoFlg = false;
	/// <summary>
	/// Seconds counter shared by the polling steps 51, 110, 119 and 203; the step before each one
	/// resets it.
	/// </summary>
	private float tutoControllTime;

	/// <summary>
	/// Runs at most one tutorial step per call. It first checks whether a closed level-up window
	/// should jump to a chapter start, then executes the case for the current tutoProgress.
	/// </summary>
	private void tutorialProcess() {
		if(! tutoFlg) {
			return;
		}
		// Consumed at once, so a step that wants to run again next frame must set tutoFlg itself.
		tutoFlg = false;

		// Level pass. At the listed levels a pending LevelUpWindowClose is consumed and
		// tutoProgress jumps to that level's chapter; for example, level 4 goes to 401 and level
		// 20 to 751. At a listed level without the flag, nothing happens.
		switch(userData.data.level) {
		case 1:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				// Level 1 chapter starts at 301.
				userData.data.tutoProgress = 301;
			}
			break;

		case 4:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 401;
			}
			break;

		case 5:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 651;
			}
			break;

		case 6:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 661;
			}
			break;

		case 7:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 671;
			}
			break;

		case 10:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 681;
			}
			break;

		case 12:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 691;
			}
			break;

		case 14:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 701;
			}
			break;

		case 16:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 721;
			}
			break;

		case 18:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 731;
			}
			break;

		case 20:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 751;
			}
			break;

		case 22:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 761;
			}
			break;

		case 24:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 771;
			}
			break;

		case 26:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 781;
			}
			break;

		case 29:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 801;
			}
			break;

		case 31:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 811;
			}
			break;

		case 34:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				BlackBgPanelOff = true;
				userData.data.tutoProgress = 831;
			}
			break;

		case 35:
			if(LevelUpWindowClose) {
				LevelUpWindowClose = false;
				// Level 35 puts the player at preset 0 and starts the sequence at 501. Unlike the
				// other levels, it does not set BlackBgPanelOff.
				CameraControler (maincamera, 0);
				userData.data.tutoProgress = 501;
			}
			break;

		// Any level not listed clears LevelUpWindowClose and re-enables room actions on every
		// call, whether or not a window was closed.
		default:
			LevelUpWindowClose = false;
			Main.roomActionFlg = true;
			break;
		}

		// Step pass. Most steps show one MessageData line and then wait: the reader's onReaded
		// adds one, so the next Update runs the following case. Steps that only call onReaded move
		// on a frame later without showing anything.
		switch(userData.data.tutoProgress) {
		// First tutorial step. It shows the KasumiObj panel, hides the HUD, fades BkPanel toward
		// full alpha in 0.1 s, and places the player at preset 0.
		case 1:
			KasumiObj.SetActive(true);

			// Sound effects play only when the saved SEOn setting is on. The same check guards
			// every effect in the steps below, but not the music sources.
			if(UserData.instance.data.SEOn)
			{
				GameObject.Find("SeHamayaUsed").audio.Play ();
			}
			GameObject.Find("Main Camera").audio.Stop ();

			BaseIF.SetActive(false);
			LevelMeter.SetActive(false);
			Main.instance.sakulifeAnchor.SetActive(false);
			BuyButton.SetActive(false);

			BkPanel.SetActive(true);
			TweenAlpha.Begin(BkPanel, 0.1f, 1);

			CameraControler (maincamera, 0);

			// MessageMaster ids do not track step numbers: steps 1, 2, 4 and 5 use their own
			// number, step 10 uses id 9, and later chapters use unrelated ranges.
			MessageData kasumiMessage1=MessageData.MasterByID(1);
			mc.cannottext = true;

			mc.show(kasumiMessage1.text,kasumiMessage1.speeker);
			break;
			
		case 2:
			MessageData kasumiMessage2=MessageData.MasterByID(2);

			mc.show(kasumiMessage2.text,kasumiMessage2.speeker);
			break;

		case 3:
			// Step 3 shows nothing and moves straight on to step 4.
			onReaded ();
			break;
			
		case 4:
			MessageData kasumiMessage3=MessageData.MasterByID(4);

			mc.show(kasumiMessage3.text,kasumiMessage3.speeker);
			break;

		case 5:
			MessageData kasumiMessage4=MessageData.MasterByID(5);

			mc.show(kasumiMessage4.text,kasumiMessage4.speeker);
			break;

		case 6:
			// Timed step. It dims the main light, starts excbgm, fades BlackBGPanel out over 2 s,
			// and advances after 3 s with no tap needed. Timed steps clear cannottext, and the
			// next step sets it again.
			mainLight.GetComponent<LightEffect>().powerSave();
			mc.cannottext = false;

			excbgm.Play();
		
			TweenAlpha.Begin(GameObject.Find("BlackBGPanel"), 2.0f, 0);

			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			// WaitTime calls onReaded after 3 seconds, which moves the tutorial to step 7.
			StartCoroutine(WaitTime(3.0f));
			break;

		case 7:
			mc.cannottext = true;
			MessageData kasumiMessage6=MessageData.MasterByID(6);

			mc.show(kasumiMessage6.text,kasumiMessage6.speeker);
			break;

		case 8:
			// Steps 8 and 9 each advance without showing anything, so step 10 runs two frames
			// later.
			onReaded ();
			break;

		case 9:
			onReaded ();
			break;

		case 10:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData kasumiMessage9=MessageData.MasterByID(9);

			mc.show(kasumiMessage9.text,kasumiMessage9.speeker);
			break;
		
		case 11: 
			MessageData kasumiMessage10=MessageData.MasterByID(10);

			mc.show(kasumiMessage10.text,kasumiMessage10.speeker);
			break;

		case 12: 
			mc.cannottext = false;

			// Fades AppearancePanel in over 1 s and continues after 2 s. Step 19 fades it back out
			// the same way.
			TweenAlpha.Begin(GameObject.Find("AppearancePanel"), 1.0f, 1);
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			StartCoroutine(WaitTime(2.0f));
			break;

		case 13: 
			mc.cannottext = true;
			MessageData kasumiMessage11=MessageData.MasterByID(11);

			mc.show(kasumiMessage11.text,kasumiMessage11.speeker);
			break;

		case 14:
			onReaded ();
			break;

		case 15:
			onReaded ();
			break;

		case 16:
			MessageData kasumiMessage14=MessageData.MasterByID(14);

			mc.show(kasumiMessage14.text,kasumiMessage14.speeker);
			break;

		case 17:
			onReaded ();
			break;

		case 18:
			onReaded ();
			break;

		case 19: 
			mc.cannottext = false;

			// Fades AppearancePanel back out over 1 s and continues after 2 s.
			TweenAlpha.Begin(GameObject.Find("AppearancePanel"), 1.0f, 0);
			StartCoroutine(WaitTime(2.0f));
			break;

		case 20:
			mc.cannottext = true;
			MessageData kasumiMessage17=MessageData.MasterByID(17);

			mc.show(kasumiMessage17.text,kasumiMessage17.speeker);
			break;
	
		case 21: 
			MessageData kasumiMessage18=MessageData.MasterByID(18);

			mc.show(kasumiMessage18.text,kasumiMessage18.speeker);
			break;

		case 22: 
			onReaded ();
			break;

		case 23:
			onReaded ();
			break;

		case 24:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData kasumiMessage21=MessageData.MasterByID(21);

			mc.show(kasumiMessage21.text,kasumiMessage21.speeker);
			break;

		case 25:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData kasumiMessage22=MessageData.MasterByID(22);

			mc.show(kasumiMessage22.text,kasumiMessage22.speeker);
			break;

		case 26: 
			mc.cannottext = false;

			if(UserData.instance.data.SEOn) {
				GameObject.Find("Sefabjorei").audio.Play ();
			}

			// Shows the exo_comp object under ItemCamera and Fabjorei under Item2D, then continues
			// after 3 s. Step 40 hides Fabjorei again.
			GameObject.Find("ItemCamera").transform.Find("exo_comp").gameObject.SetActive(true);
			GameObject.Find("Item2D").transform.Find("Fabjorei").gameObject.SetActive(true);	
			StartCoroutine(WaitTime(3.0f));
			break;

		case 27: 
			mc.cannottext = true;
			MessageData kasumiMessage23=MessageData.MasterByID(23);

			mc.show(kasumiMessage23.text,kasumiMessage23.speeker);
			break;

		case 28: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData kasumiMessage24=MessageData.MasterByID(24);

			mc.show(kasumiMessage24.text,kasumiMessage24.speeker);
			break;

		case 29:
			onReaded ();
			break;

		case 30:
			MessageData kasumiMessage26=MessageData.MasterByID(26);

			mc.show(kasumiMessage26.text,kasumiMessage26.speeker);
			break;

		case 31:
			onReaded ();
			break;

		case 32:
			onReaded ();
			break;

		case 33:
			onReaded ();
			break;

		case 34:
			onReaded ();
			break;

		case 35: 
			mc.cannottext = false;

			if(UserData.instance.data.SEOn) {
				GameObject.Find("SeBedGhost").audio.Play ();
			}

			MessageData kasumiMessage31=MessageData.MasterByID(31);

			mc.show(kasumiMessage31.text,kasumiMessage31.speeker);
			// Shows message 31 and also starts a 2 s timer that advances the step.
			StartCoroutine(WaitTime(2.0f));
			break;

		case 36: 
			mc.cannottext = true;
			MessageData kasumiMessage32=MessageData.MasterByID(32);

			mc.show(kasumiMessage32.text,kasumiMessage32.speeker);
			break;

		case 37: 	
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData kasumiMessage33=MessageData.MasterByID(33);

			mc.show(kasumiMessage33.text,kasumiMessage33.speeker);
			break;

		case 38:
			onReaded ();
			break;

		case 39:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData kasumiMessage35=MessageData.MasterByID(35);

			mc.show(kasumiMessage35.text,kasumiMessage35.speeker);
			break;


		case 40:
			onReaded ();

			// Hides the Fabjorei object that step 26 showed.
			GameObject.Find("Item2D").transform.Find("Fabjorei").gameObject.SetActive(false);	
			break;

		case 41: 
			// Closes the opening dialogue and jumps to 50 with tutoFlg set, so step 50 runs on the
			// next frame.
			mc.cannottext = false;
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);

			userData.data.tutoProgress = 50;
			tutoFlg = true;

			break;


		// Sets sakuraFirstMove on Main, loads and names the movement guide, then moves straight to
		// the polling step 51 with its timer reset.
		case 50:
			Main.instance.sakuraFirstMove = true;

			GameObject guideObject1 = (GameObject) Resources.Load("Window/TutoGuide");
			GameObject tutoGuide = (GameObject)Instantiate(guideObject1);
			tutoGuide.name = "TutoGuide";

			userData.data.tutoProgress = 51;
			tutoControllTime = 0;
			tutoFlg = true;
			break;

		// Polls every frame and calls mainController so the player can move; only up/down mode can
		// be reached here. Once the character's x is below 3, or after 7 seconds, it swaps the
		// guide for the FirseGhostAction1 object and goes to 52.
		case 51:
			tutoControllTime += Time.deltaTime;
			tutoFlg = true;
			mainController();

			if(con.transform.position.x < 3 || tutoControllTime > 7) {
				Destroy(GameObject.Find("TutoGuide").gameObject);

				GameObject guideObject2 = (GameObject) Resources.Load("FirstGhostAction/FirstGhostAction1");
				GameObject firstGhostAction = (GameObject)Instantiate(guideObject2);
				firstGhostAction.name = "FirseGhostAction1";

				userData.data.tutoProgress = 52;
			}

			break;

		// Polls until no object named FirseGhostAction1 is left, then shows the message area and
		// jumps to 101.
		case 52:
			tutoFlg = true;

			if(GameObject.Find("FirseGhostAction1") == null) {
				messageArea.SetActive(true);
				userData.data.tutoProgress = 101;
			}
			break;

		// Places the player at a fixed spot facing -90 degrees. Then it spawns ghost 1 with a
		// cloned action record whose moveFlg and inCameraComeFlg are 0 and whose tapComeFlg is 1.
		case 101:
			con.transform.position = new Vector3(1.7659f,-0.5f,12.8f);
			con.transform.rotation = Quaternion.Euler (0, -90, 0);

			InRoomGhost newGhost = new InRoomGhost();
			GhostActionData actionData = GhostActionData.MasterByID(1).Clone();
			actionData.moveFlg = 0;
			actionData.inCameraComeFlg = 0;
			actionData.tapComeFlg = 1;
			
			GhostData tutoGhostData = GhostData.MasterByID(1);
			// HP is written to the record MasterByID returned before loadGhost receives it. Step
			// 108 later sets ghost 1's master HP to 5.
			tutoGhostData.HP = 99999;
			
			newGhost.loadGhost(tutoGhostData,actionData,true,false);
			
			moveArrow.SetActive (false);

			mc.cannottext = true;
			// Advances at once to 102, which shows message 39.
			onReaded ();
			break;

		case 102: 
			MessageData kasumiMessage101=MessageData.MasterByID(39);

			mc.show(kasumiMessage101.text,kasumiMessage101.speeker);
			break;

		// Brings back the life display and level meter, then moves to 104 on the next frame.
		case 103: 
			mc.cannottext = false;
			messageArea.SetActive(false);
			Main.instance.sakulifeAnchor.SetActive(true);
			LevelMeter.SetActive(true);

			tutoFlg = true;
			userData.data.tutoProgress = 104;
			break;

		// Sets invincibleTime to 0 and does not set tutoFlg, so it runs once. While progress stays
		// 104, OnClick lifts its distance limit.
		case 104:
			Main.instance.invincibleTime = 0;
			break;

		case 105:
			mc.cannottext = true;
			messageArea.SetActive(true);

			MessageData kasumiMessage104=MessageData.MasterByID(344);

			mc.show(kasumiMessage104.text,kasumiMessage104.speeker);
			break;

		case 106:
			MessageData kasumiMessage105=MessageData.MasterByID(345);

			mc.show(kasumiMessage105.text,kasumiMessage105.speeker);
			break;

		case 107:
			MessageData kasumiMessage106=MessageData.MasterByID(346);

			mc.show(kasumiMessage106.text,kasumiMessage106.speeker);

			// Puts the player back at the same fixed pose as step 101.
			con.transform.position = new Vector3(1.7659f,-0.5f,12.8f);
			con.transform.rotation = Quaternion.Euler (0, -90, 0);	
			break;

		// Resets the camera's local pose, finds the ghost by tag, sets ghost 1's master HP to 5
		// and this ghost's life to 3, and then polls from 109.
		case 108:
			mc.cannottext = false;
			tutoFlg = true;
			messageArea.SetActive(false);

			Camera.main.transform.localRotation=Quaternion.Euler(0f,0f,0f);
			Camera.main.transform.localPosition=Vector3.zero;

			GameObject tutoGhostObj=GameObject.FindGameObjectWithTag("ghost");
			Ghost tutoGhost=tutoGhostObj.GetComponent<Ghost>();
			GhostData.MasterByID(1).HP = 5;
			tutoGhost.life=3;

			userData.data.tutoProgress = 109;
			Main.instance.updateSakuLifeImage();
			break;

		// Polls the tagged ghost's life every frame. When taps bring it to 0 or below, it shows
		// the message area and starts the step 110 timer from 0.
		case 109:
			tutoFlg = true;

			tutoGhostObj=GameObject.FindGameObjectWithTag("ghost");
			tutoGhost=tutoGhostObj.GetComponent<Ghost>();

			Debug.Log(string.Concat("TutoGhost.Life:",tutoGhost.life));
			if(tutoGhost.life <= 0) {
				userData.data.tutoProgress = 110;
				messageArea.SetActive(true);
				tutoControllTime = 0;
			}

			break;

		// After 0.5 s it keeps the message area hidden until no object named newGhostInfo exists.
		// It then shows the area again and goes to 111.
		case 110:
			Debug.Log(tutoControllTime);
			tutoFlg = true;
			tutoControllTime += Time.deltaTime;
			if(tutoControllTime > 0.5f) {
				messageArea.SetActive(false);
				mc.cannottext = false;
				if(GameObject.Find("newGhostInfo") == null) {
					userData.data.tutoProgress = 111;
					messageArea.SetActive(true);
				}
			}

			break;

		// Sets invincibleTime to 0 again and brings KasumiObj back for the next run of messages.
		case 111:
			Main.instance.invincibleTime = 0;

			mc.cannottext = true;
			messageArea.SetActive(true);

			KasumiObj.SetActive(true);
			MessageData kasumiMessage109=MessageData.MasterByID(41);

			mc.show(kasumiMessage109.text,kasumiMessage109.speeker);
			break;
			
		case 112: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData kasumiMessage110=MessageData.MasterByID(42);

			mc.show(kasumiMessage110.text,kasumiMessage110.speeker);
			break;
			
		case 113: 
			onReaded ();
			break;
			
		case 114:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData kasumiMessage112=MessageData.MasterByID(44);

			mc.show(kasumiMessage112.text,kasumiMessage112.speeker);
			break;

		case 115:
			MessageData kasumiMessage113=MessageData.MasterByID(45);

			mc.show(kasumiMessage113.text,kasumiMessage113.speeker);
			break;

		case 116:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData kasumiMessage114=MessageData.MasterByID(46);

			mc.show(kasumiMessage114.text,kasumiMessage114.speeker);
			break;

		case 117:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData kasumiMessage115=MessageData.MasterByID(47);

			mc.show(kasumiMessage115.text,kasumiMessage115.speeker);
			break;

		// Hides the messages, shows the swipe hint, loads the SwipeTutoGuide window, and moves to
		// 119 after 0.1 s through WaitTime.
		case 118: 
			messageArea.SetActive(false);

			base.StartCoroutine(WaitTime(0.1f));

			tutoControllTime = 0;

			Finger_swipe.SetActive(true);
			
			GameObject guideObject_swipe = (GameObject) Resources.Load("Window/SwipeTutoGuide");
			GameObject swipeTutoGuide = (GameObject)GameObject.Instantiate(guideObject_swipe);
			swipeTutoGuide.name = "SwipeTutoGuide";
			break;

		// Polls fire collection. Progress jumps to 121, skipping 120, as soon as fireGetCount is
		// 0. After 5 s, any fire still in the scene is collected on the player's behalf and the
		// count is forced to 0.
		case 119:
			tutoFlg = true;
			tutoControllTime += Time.deltaTime;

			if(tutoControllTime > 5)
			{
				GameObject[] fires = GameObject.FindGameObjectsWithTag("fire");
				
				foreach(GameObject fire in fires) {
					// onFirePress runs before the Destroy, so each forced fire still adds its 10
					// points unless that fire was already scored.
					onFirePress(fire.GetComponent<Fire>());
					GameObject.Destroy(fire);
				}
				fireGetCount = 0;
			}

			if(fireGetCount == 0) {
				userData.data.tutoProgress = 121;
			}
			break;

		// Removes the swipe guide and hint and advances to 122.
		case 121:
			Destroy(GameObject.Find("SwipeTutoGuide").gameObject);
			Finger_swipe.SetActive(false);
			onReaded();
		break;

		case 122:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData kasumiMessage120=MessageData.MasterByID(50);

			mc.show(kasumiMessage120.text,kasumiMessage120.speeker);
			break;
			
		case 123: 
			MessageData kasumiMessage121=MessageData.MasterByID(51);

			mc.show(kasumiMessage121.text,kasumiMessage121.speeker);
			break;
			
		case 124: 
			MessageData kasumiMessage122=MessageData.MasterByID(52);

			mc.show(kasumiMessage122.text,kasumiMessage122.speeker);
			break;
			
		case 125:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData kasumiMessage123=MessageData.MasterByID(53);

			mc.show(kasumiMessage123.text,kasumiMessage123.speeker);
			break;

		// Advances and shows message 54 in the same call. Steps 127 to 137 then each advance on
		// successive calls, so step 138 and message 66 follow about eleven frames later.
		case 126: 
			onReaded();
			MessageData kasumiMessage125=MessageData.MasterByID(54);

			mc.show(kasumiMessage125.text,kasumiMessage125.speeker);
			break;

		case 127:
			onReaded();
			break;

		case 128: 
			onReaded ();
			break;

		case 129: 
			onReaded ();
			break;

		case 130: 
			onReaded ();
			break;

		case 131: 
			onReaded ();
			break;

		case 132: 
			onReaded ();
			break;

		case 133: 
			onReaded ();
			break;

		case 134: 
			onReaded ();
			break;

		case 135: 
			onReaded ();
			break;

		case 136: 
			onReaded ();
			break;

		case 137: 
			onReaded ();
			break;
			
		case 138: 
			MessageData kasumiMessage136=MessageData.MasterByID(66);
			
			mc.show(kasumiMessage136.text,kasumiMessage136.speeker);
			break;
			
		case 139: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData kasumiMessage137=MessageData.MasterByID(67);
			
			mc.show(kasumiMessage137.text,kasumiMessage137.speeker);
			break;
			
		// Hides KasumiObj for a 2 s pause; step 141 brings it back.
		case 140:
			mc.cannottext = false;
			KasumiObj.SetActive(false);

			StartCoroutine(WaitTime(2.0f));
			break;
			
		case 141: 
			mc.cannottext = true;
			KasumiObj.SetActive(true);
			
			MessageData kasumiMessage138=MessageData.MasterByID(68);
			
			mc.show(kasumiMessage138.text,kasumiMessage138.speeker);
			break;
			
		case 142:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData kasumiMessage139=MessageData.MasterByID(69);
			
			mc.show(kasumiMessage139.text,kasumiMessage139.speeker);
			break;
			
		case 143: 
			onReaded ();
			break;
			
		case 144:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData kasumiMessage141=MessageData.MasterByID(70);
			
			mc.show(kasumiMessage141.text,kasumiMessage141.speeker);
			break;
			
		case 145:
			MessageData kasumiMessage142=MessageData.MasterByID(71);
			
			mc.show(kasumiMessage142.text,kasumiMessage142.speeker);
			break;
			
		// Fades AppearancePanel in, swaps excbgm for the main camera's audio, and sets progress to
		// 200. The 2 s WaitTime then adds one, landing on 201.
		case 146:
			TweenAlpha.Begin(GameObject.Find("AppearancePanel"), 1.0f, 1);
			mc.cannottext = false;
			KasumiObj.SetActive(false);
			excbgm.Stop();
			GameObject.Find("Main Camera").audio.Play();
			
			StartCoroutine(WaitTime(2.0f));
			userData.data.tutoProgress = 200;
			break;
			
		// Restores the main light, fades AppearancePanel out, and shows message 72 with the HUD
		// still hidden.
		case 201:
			Debug.Log("201");
			mainLight.GetComponent<LightEffect>().powerOn();

			TweenAlpha.Begin(GameObject.Find("AppearancePanel"), 1.0f, 0);
			
			BaseIF.SetActive(false);
			
			mc.cannottext = true;
			
			MessageData KasumiMessage201=MessageData.MasterByID(72);
			
			mc.show(KasumiMessage201.text,KasumiMessage201.speeker);
			break;

		// Loads the SlideTutoGuide window and goes straight to the polling step 203 with its timer
		// reset.
		case 202:
			tutoFlg = true;
			messageArea.SetActive(false);

			tutoControllTime = 0;
			
			GameObject guideObject300 = (GameObject) Resources.Load("Window/SlideTutoGuide");
			GameObject slideTutoGuide = (GameObject)GameObject.Instantiate(guideObject300);
			slideTutoGuide.name = "SlideTutoGuide";
			
			userData.data.tutoProgress = 203;
			break;
			
		// Lets the player move freely for 10 seconds, then goes to 211.
		case 203:
			
			tutoFlg = true;
			tutoControllTime += Time.deltaTime;
			
			mainController();
			
			if(tutoControllTime > 10)
			{
				tutoControllTime = 0;
				userData.data.tutoProgress = 211;
			}

		break;
			
	// Removes the slide guide before showing message 74.
	case 211: 
		Destroy(GameObject.Find("SlideTutoGuide").gameObject);

		MessageData KasumiMessage202=MessageData.MasterByID(74);
		
		mc.show(KasumiMessage202.text,KasumiMessage202.speeker);
		
		break;
				
	case 212: 
		MessageData KasumiMessage203=MessageData.MasterByID(75);
		
		mc.show(KasumiMessage203.text,KasumiMessage203.speeker);
		break;
			
	// Brings the HUD back and shows Finger1 while message 76 is on screen.
	case 213:
		BaseIF.SetActive(true);

		Finger1.SetActive(true);
			
		MessageData KasumiMessage204=MessageData.MasterByID(76);
		
		mc.show(KasumiMessage204.text,KasumiMessage204.speeker);
		break;
			
	case 214: 
		Finger1.SetActive(false);
		Finger2.SetActive(true);
			
		MessageData KasumiMessage343=MessageData.MasterByID(339);
		
		mc.show(KasumiMessage343.text,KasumiMessage343.speeker);
		break;
			
	case 215: 	
		MessageData KasumiMessage344=MessageData.MasterByID(340);
		
		mc.show(KasumiMessage344.text,KasumiMessage344.speeker);
		break;
			
	case 216: 
		Finger2.SetActive(false);
		onReaded();
		break;
			
	// Finishes the first tutorial. It empties the room's ghost count, sets the next ghost time to
	// TickSec() plus 5, resets sakuraDamageId and the touch state, shows the buy button, and
	// stores 999 with a save.
	case 217: 
		messageArea.SetActive(false);
		
		userData.data.inRoomGhostCount = 0;
		userData.data.nextGhostCommingTime = TimeHelper.TickSec()+5;
		Main.sakuraDamageId = 0;

		touching = false;

		BuyButton.SetActive(true);
		
		userData.data.tutoProgress = 999;
		UserData.Save();
		break;

		// Level 1 chapter. It hides the HUD and shows KasumiObj, and its steps run through 316.
		case 301:
			BaseIF.SetActive(false);

			KasumiObj.SetActive(true);

			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel201=MessageData.MasterByID(78);
			
			mc.show(KasumiMessagel201.text,KasumiMessagel201.speeker);
			break;
			
		case 302: 
			MessageData KasumiMessagel202=MessageData.MasterByID(79);
			
			mc.show(KasumiMessagel202.text,KasumiMessagel202.speeker);
			break;
			
		case 303:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage205=MessageData.MasterByID(80);
			
			mc.show(KasumiMessage205.text,KasumiMessage205.speeker);
			break;
			
		case 304: 
			MessageData KasumiMessage206=MessageData.MasterByID(81);
			
			mc.show(KasumiMessage206.text,KasumiMessage206.speeker);
			break;
			
		case 305: 
			onReaded();
			break;
			
		case 306: 
			// Timed step. It plays SeClosetGhost if sound effects are on, shows message 83, and
			// continues after 2 s.
			mc.cannottext = false;
			if(UserData.instance.data.SEOn)
			{
				GameObject.Find ("SeClosetGhost").audio.Play ();
			}
			
			MessageData KasumiMessage208=MessageData.MasterByID(83);
			
			mc.show(KasumiMessage208.text,KasumiMessage208.speeker);
			StartCoroutine(WaitTime(2.0f));
			break;
			
		case 307: 
			mc.cannottext = true;
			MessageData KasumiMessage209=MessageData.MasterByID(84);
			
			mc.show(KasumiMessage209.text,KasumiMessage209.speeker);
			break;
			
		case 308: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage210=MessageData.MasterByID(85);
			
			mc.show(KasumiMessage210.text,KasumiMessage210.speeker);
			break;

		case 309: 
			MessageData KasumiMessage211=MessageData.MasterByID(86);
			
			mc.show(KasumiMessage211.text,KasumiMessage211.speeker);
			break;

		case 310: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage212=MessageData.MasterByID(87);
			
			mc.show(KasumiMessage212.text,KasumiMessage212.speeker);
			break;

		// Moves the player to preset 3 with the dialogue hidden, then continues after 3 s.
		case 311: 
			mc.cannottext = false;
			KasumiObj.SetActive(false);
			CameraControler (maincamera,3);
			StartCoroutine(WaitTime(3.0f));
			break;

		case 312: 
			mc.cannottext = true;
			KasumiObj.SetActive(true);

			MessageData KasumiMessage213=MessageData.MasterByID(88);
			
			mc.show(KasumiMessage213.text,KasumiMessage213.speeker);
			break;
		case 313: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage214=MessageData.MasterByID(89);
			
			mc.show(KasumiMessage214.text,KasumiMessage214.speeker);
			break;

		// Hides KasumiObj and moves straight on to 315.
		case 314:
			KasumiObj.SetActive(false);

			onReaded ();
			break;

		// Restores the HUD, spawns the FirstGhostAction2 object, and polls from 316 on the next
		// frame.
		case 315: 
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			tutoFlg = true;

			userData.data.tutoProgress = 316;
			
			GameObject guideObject200 = (GameObject) Resources.Load("FirstGhostAction/FirstGhostAction2");
			GameObject firstGhostAction2 = (GameObject)Instantiate(guideObject200);
			firstGhostAction2.name = "FirstGhostAction2";
			
			break;

		// Once FirstGhostAction2 is gone, it makes the next ghost due at the current TickSec,
		// resets damage and touch state, re-enables room actions, and ends the chapter at 999 with
		// a save.
		case 316:
			Debug.Log("316");
			tutoFlg = true;
			if(GameObject.Find("FirstGhostAction2") == null) {
				userData.data.nextGhostCommingTime = TimeHelper.TickSec();
				Main.sakuraDamageId = 0;
				touching = false;
				Main.roomActionFlg = true;
				Debug.Log("FirstGhostAction2 Ended");
				
				userData.data.tutoProgress = 999;
				UserData.Save();
			}
			
			break;
		
		// Level 4 chapter. It hides the HUD, shows KasumiObj, and runs its messages through 408.
		case 401:
			BaseIF.SetActive(false);

			KasumiObj.SetActive(true);
			mc.cannottext = true;

			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel301=MessageData.MasterByID(91);
			
			mc.show(KasumiMessagel301.text,KasumiMessagel301.speeker);
			break;
			
		case 402: 
			MessageData KasumiMessagel302=MessageData.MasterByID(92);
			
			mc.show(KasumiMessagel302.text,KasumiMessagel302.speeker);
			break;
			
		case 403: 
			onReaded ();
			break;
			
		case 404:		
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel303=MessageData.MasterByID(94);
			
			mc.show(KasumiMessagel303.text,KasumiMessagel303.speeker);
			break;
			
		case 405: 
			MessageData KasumiMessagel304=MessageData.MasterByID(95);
			
			mc.show(KasumiMessagel304.text,KasumiMessagel304.speeker);
			break;
			
		case 406: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel305=MessageData.MasterByID(96);
			
			mc.show(KasumiMessagel305.text,KasumiMessagel305.speeker);
			break;
			
		case 407: 
			onReaded ();
			break;
			
		case 408: 
			onReaded ();
			break;
			
		// Ends the level 4 chapter. It closes the dialogue, adds 6 to Main.mayokeCount, has the
		// Controller's Main run mayokeGoods, and saves at 999.
		case 409: 
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			
			Main main401 = GameObject.Find("Controller").GetComponent<Main>();
			Main.mayokeCount +=6;
			main401.mayokeGoods();
			
			userData.data.tutoProgress = 999;
			UserData.Save();
			break;
			
		// Starts the long sequence reached from level 35. It saves first, hides the HUD, stops
		// excbgm and the main camera audio, and fades BkPanel toward zero alpha in 0.1 s.
		case 501: 
			UserData.Save();
			mc.cannottext = true;

			KasumiObj.SetActive(true);
			BaseIF.SetActive(false);
			
			excbgm.Stop ();
			
			BkPanel.SetActive(true);
			TweenAlpha.Begin(BkPanel, 0.1f, 0);

			GameObject.Find("Main Camera").audio.Stop();

			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel401=MessageData.MasterByID(99);
			
			mc.show(KasumiMessagel401.text,KasumiMessagel401.speeker);
			break;
			
		case 502: 
			// Adds ghost 36 to debutGhostIds only if it is not there, so replaying this step adds
			// no duplicate.
			bool alreadyListed = false;
			foreach(int debutId in userData.data.debutGhostIds) {
				if(debutId == 36) {
					alreadyListed = true;
				}
			}
			if(!alreadyListed) {
				userData.data.debutGhostIds.Add(36);
			}
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel402=MessageData.MasterByID(100);
			
			mc.show(KasumiMessagel402.text,KasumiMessagel402.speeker);
			break;
			
		// Timed step: it continues after 4 s and plays SeJorei if sound effects are on.
		case 503:
			mc.cannottext = false;
			StartCoroutine(WaitTime(4.0f));

			if(UserData.instance.data.SEOn)
			{
				GameObject.Find ("SeJorei").audio.Play ();
			}
			break;
			
		case 504:
			mc.cannottext = true;
			MessageData KasumiMessagel403=MessageData.MasterByID(101);
			
			mc.show(KasumiMessagel403.text,KasumiMessagel403.speeker);
			break;
			
		case 505: 	
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel404=MessageData.MasterByID(102);
			
			mc.show(KasumiMessagel404.text,KasumiMessagel404.speeker);
			break;
			
		case 506: 
			MessageData KasumiMessagel405=MessageData.MasterByID(103);
			
			mc.show(KasumiMessagel405.text,KasumiMessagel405.speeker);
			break;
			
		case 507: 
			MessageData KasumiMessagel406=MessageData.MasterByID(104);
			
			mc.show(KasumiMessagel406.text,KasumiMessagel406.speeker);
			break;
			
		case 508: 	
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel407=MessageData.MasterByID(105);
			
			mc.show(KasumiMessagel407.text,KasumiMessagel407.speeker);
			break;
			
		case 509:
			MessageData KasumiMessagel408=MessageData.MasterByID(106);
			
			mc.show(KasumiMessagel408.text,KasumiMessagel408.speeker);
			break;
			
		// A 3 s pause with no message before step 511.
		case 510:
			mc.cannottext = false;
			StartCoroutine(WaitTime(3.0f));
			break;
			
		case 511:
			mc.cannottext = true;
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel409=MessageData.MasterByID(107);
			
			mc.show(KasumiMessagel409.text,KasumiMessagel409.speeker);
			break;
			
		case 512:
			MessageData KasumiMessagel410=MessageData.MasterByID(108);
			
			mc.show(KasumiMessagel410.text,KasumiMessagel410.speeker);
			break;
			
		case 513: 	
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel411=MessageData.MasterByID(109);
			
			mc.show(KasumiMessagel411.text,KasumiMessagel411.speeker);
			break;
			
		case 514:
			// Starts EdBgm1 without checking SEOn, as with the other music sources.
			GameObject.Find("EdBgm1").audio.Play();

			MessageData KasumiMessagel412=MessageData.MasterByID(110);
			
			mc.show(KasumiMessagel412.text,KasumiMessagel412.speeker);
			break;
			
		case 515:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel413=MessageData.MasterByID(111);
			
			mc.show(KasumiMessagel413.text,KasumiMessagel413.speeker);
			break;
			
		case 516:
			MessageData KasumiMessagel414=MessageData.MasterByID(112);
			
			mc.show(KasumiMessagel414.text,KasumiMessagel414.speeker);
			break;
			
		case 517:
			MessageData KasumiMessagel415=MessageData.MasterByID(113);
			
			mc.show(KasumiMessagel415.text,KasumiMessagel415.speeker);
			break;
			
		case 518:
			MessageData KasumiMessagel416=MessageData.MasterByID(114);
			
			mc.show(KasumiMessagel416.text,KasumiMessagel416.speeker);
			break;
			
		case 519: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel417=MessageData.MasterByID(115);
			
			mc.show(KasumiMessagel417.text,KasumiMessagel417.speeker);
			break;	
			
		case 520: 		
			MessageData KasumiMessagel418=MessageData.MasterByID(116);
			
			mc.show(KasumiMessagel418.text,KasumiMessagel418.speeker);
			break;	
			
		case 521: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel419=MessageData.MasterByID(117);
			
			mc.show(KasumiMessagel419.text,KasumiMessagel419.speeker);
			break;	
			
		case 522: 		
			MessageData KasumiMessagel420=MessageData.MasterByID(118);
			
			mc.show(KasumiMessagel420.text,KasumiMessagel420.speeker);
			break;	
			
		case 523: 		
			MessageData KasumiMessagel421=MessageData.MasterByID(119);
			
			mc.show(KasumiMessagel421.text,KasumiMessagel421.speeker);
			break;	
			
		case 524: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel422=MessageData.MasterByID(120);
			
			mc.show(KasumiMessagel422.text,KasumiMessagel422.speeker);
			break;	
			
		case 525: 		
			MessageData KasumiMessagel423=MessageData.MasterByID(121);
			
			mc.show(KasumiMessagel423.text,KasumiMessagel423.speeker);
			break;	
			
		case 526: 		
			MessageData KasumiMessagel424=MessageData.MasterByID(122);
			
			mc.show(KasumiMessagel424.text,KasumiMessagel424.speeker);
			break;	
			
		case 527: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessagel425=MessageData.MasterByID(123);
			
			mc.show(KasumiMessagel425.text,KasumiMessagel425.speeker);
			break;	
			
		case 528: 		
			MessageData KasumiMessagel426=MessageData.MasterByID(124);
			
			mc.show(KasumiMessagel426.text,KasumiMessagel426.speeker);
			break;	
			
		case 529:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel427=MessageData.MasterByID(125);
			
			mc.show(KasumiMessagel427.text,KasumiMessagel427.speeker);
			break;
			
		case 530: 		
			MessageData KasumiMessagel428=MessageData.MasterByID(126);
			
			mc.show(KasumiMessagel428.text,KasumiMessagel428.speeker);
			break;
			
		case 531: 		
			MessageData KasumiMessagel429=MessageData.MasterByID(127);
			
			mc.show(KasumiMessagel429.text,KasumiMessagel429.speeker);
			break;	

		case 532: 		
			MessageData KasumiMessagel430=MessageData.MasterByID(128);
			
			mc.show(KasumiMessagel430.text,KasumiMessagel430.speeker);
			break;	

		case 533: 		
			MessageData KasumiMessagel431=MessageData.MasterByID(129);
			
			mc.show(KasumiMessagel431.text,KasumiMessagel431.speeker);
			break;	

		case 534: 		
			MessageData KasumiMessagel432=MessageData.MasterByID(130);
			
			mc.show(KasumiMessagel432.text,KasumiMessagel432.speeker);
			break;	

		case 535: 		
			MessageData KasumiMessagel433=MessageData.MasterByID(131);
			
			mc.show(KasumiMessagel433.text,KasumiMessagel433.speeker);
			break;	

		case 536: 		
			MessageData KasumiMessagel434=MessageData.MasterByID(132);
			
			mc.show(KasumiMessagel434.text,KasumiMessagel434.speeker);
			break;			

		case 537: 		
			MessageData KasumiMessagel435=MessageData.MasterByID(133);
			
			mc.show(KasumiMessagel435.text,KasumiMessagel435.speeker);
			break;			

		case 538: 		
			MessageData KasumiMessagel436=MessageData.MasterByID(134);
			
			mc.show(KasumiMessagel436.text,KasumiMessagel436.speeker);
			break;			

		case 539: 		
			MessageData KasumiMessagel437=MessageData.MasterByID(135);
			
			mc.show(KasumiMessagel437.text,KasumiMessagel437.speeker);
			break;			

		case 540: 		
			MessageData KasumiMessagel438=MessageData.MasterByID(136);
			
			mc.show(KasumiMessagel438.text,KasumiMessagel438.speeker);
			break;			

		case 541: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel439=MessageData.MasterByID(137);
			
			mc.show(KasumiMessagel439.text,KasumiMessagel439.speeker);
			break;			
			
		case 542: 		
			MessageData KasumiMessagel440=MessageData.MasterByID(138);
			
			mc.show(KasumiMessagel440.text,KasumiMessagel440.speeker);
			break;			
			
		case 543: 		
			MessageData KasumiMessagel441=MessageData.MasterByID(139);
			
			mc.show(KasumiMessagel441.text,KasumiMessagel441.speeker);
			break;			

		case 544: 		
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel442=MessageData.MasterByID(140);
			
			mc.show(KasumiMessagel442.text,KasumiMessagel442.speeker);
			break;			
			
		case 545: 		
			MessageData KasumiMessagel443=MessageData.MasterByID(141);
			
			mc.show(KasumiMessagel443.text,KasumiMessagel443.speeker);
			break;			
			
		case 546: 		
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel444=MessageData.MasterByID(142);
			
			mc.show(KasumiMessagel444.text,KasumiMessagel444.speeker);
			break;			
			
		case 547: 		
			MessageData KasumiMessagel445=MessageData.MasterByID(143);
			
			mc.show(KasumiMessagel445.text,KasumiMessagel445.speeker);
			break;			

		case 548: 		
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel446=MessageData.MasterByID(144);
			
			mc.show(KasumiMessagel446.text,KasumiMessagel446.speeker);
			// Sets progress to 550 while message 144 is shown, so reading it adds one and lands on
			// 551.
			userData.data.tutoProgress = 550;
			break;			
			
		case 551:
			// Shows the kasumi_comp child of KasumiObj for the rest of the sequence.
			KasumiObj.transform.Find("kasumi_comp").gameObject.SetActive(true);

			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel560=MessageData.MasterByID(146);
			
			mc.show(KasumiMessagel560.text,KasumiMessagel560.speeker);
			break;
			
		case 552:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel561=MessageData.MasterByID(147);
			
			mc.show(KasumiMessagel561.text,KasumiMessagel561.speeker);
			break;
			
		case 553:
			MessageData KasumiMessagel562=MessageData.MasterByID(148);
			
			mc.show(KasumiMessagel562.text,KasumiMessagel562.speeker);
			break;
			
		case 554:
			MessageData KasumiMessagel563=MessageData.MasterByID(149);
			
			mc.show(KasumiMessagel563.text,KasumiMessagel563.speeker);
			break;
			
		case 555:	
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel564=MessageData.MasterByID(150);
			
			mc.show(KasumiMessagel564.text,KasumiMessagel564.speeker);
			break;
			
		case 556: 
			MessageData KasumiMessagel565=MessageData.MasterByID(151);
			
			mc.show(KasumiMessagel565.text,KasumiMessagel565.speeker);
			break;
			
		case 557: 	
			MessageData KasumiMessagel566=MessageData.MasterByID(152);
			
			mc.show(KasumiMessagel566.text,KasumiMessagel566.speeker);
			break;
			
		case 558: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessagel567=MessageData.MasterByID(153);
			
			mc.show(KasumiMessagel567.text,KasumiMessagel567.speeker);
			break;
			
		case 559: 
			MessageData KasumiMessagel568=MessageData.MasterByID(154);
			
			mc.show(KasumiMessagel568.text,KasumiMessagel568.speeker);
			break;
			
		case 560: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel569=MessageData.MasterByID(155);
			
			mc.show(KasumiMessagel569.text,KasumiMessagel569.speeker);
			break;
			
		case 561: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel570=MessageData.MasterByID(156);
			
			mc.show(KasumiMessagel570.text,KasumiMessagel570.speeker);
			break;
			
		case 562: 
			MessageData KasumiMessagel571=MessageData.MasterByID(157);
			
			mc.show(KasumiMessagel571.text,KasumiMessagel571.speeker);
			break;
			
		case 563: 	
			MessageData KasumiMessagel572=MessageData.MasterByID(158);
			
			mc.show(KasumiMessagel572.text,KasumiMessagel572.speeker);
			break;
			
		case 564: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessagel573=MessageData.MasterByID(159);
			
			mc.show(KasumiMessagel573.text,KasumiMessagel573.speeker);
			break;			

		// Fades WhiteBGPanel in over 3 s with message 160, and advances after 5 s.
		case 565: 
			mc.cannottext = false;
			
			TweenAlpha.Begin(GameObject.Find("WhiteBGPanel"), 3.0f, 1);
			
			MessageData KasumiMessagel574=MessageData.MasterByID(160);
			
			mc.show(KasumiMessagel574.text,KasumiMessagel574.speeker);
			
			StartCoroutine(WaitTime(5.0f));
			break;			

		// Hides KasumiObj, then continues after 2 s.
		case 566: 
			KasumiObj.SetActive(false);

			StartCoroutine(WaitTime(2.0f));
			break;
			
		case 567: 
			// Fades WhiteBGPanel back out over 2 s, then continues.
			TweenAlpha.Begin(GameObject.Find("WhiteBGPanel"), 2.0f, 0);
			
			StartCoroutine(WaitTime(2.0f));
			break;
			
		// Starts no timer, so only the message controller's next onReaded moves the sequence to
		// 569.
		case 568: 
			mc.cannottext = true;
			break;
			
		// Fades BkPanel in over 2 s with message 161, and advances after 5 s.
		case 569:
			mc.cannottext = false;

			TweenAlpha.Begin(BkPanel, 2.0f, 1);
			
			MessageData KasumiMessagel575=MessageData.MasterByID(161);
			
			mc.show(KasumiMessagel575.text,KasumiMessagel575.speeker);
			
			StartCoroutine(WaitTime(5.0f));
			break;
			
		// Jumps to 600 and lets the 3 s timer add one, landing on 601.
		case 570: 
			userData.data.tutoProgress = 600;

			StartCoroutine(WaitTime(3.0f));
			break;
			
		// Switches the music to EdBgm2. From here to step 619, each step pairs a message with a
		// timer of 3.33, 6.65 or 13.3 s, or 3 s at 616 and 3.66 s at 617, and the timer advances
		// it.
		case 601: 
			GameObject.Find("Main Camera").audio.Stop();
			excbgm.Stop ();
			GameObject.Find("EdBgm1").audio.Stop ();
			GameObject.Find("EdBgm2").audio.Play ();
			
			StartCoroutine(WaitTime(6.65f));
			
			MessageData KasumiMessagel576=MessageData.MasterByID(162);
			
			mc.show(KasumiMessagel576.text,KasumiMessagel576.speeker);
			break;
			
		case 602:
			// Fades SchoolPanel in over 3 s; step 617 fades it out again.
			TweenAlpha.Begin(GameObject.Find("SchoolPanel"), 3.0f, 1);
			
			StartCoroutine(WaitTime(6.65f));
			
			MessageData KasumiMessagel577=MessageData.MasterByID(163);
			
			mc.show(KasumiMessagel577.text,KasumiMessagel577.speeker);
			break;
			
		case 603: 
			StartCoroutine(WaitTime(6.65f));

			MessageData KasumiMessagel578=MessageData.MasterByID(164);
			
			mc.show(KasumiMessagel578.text,KasumiMessagel578.speeker);

			if(UserData.instance.data.SEOn)
			{
				GameObject.Find ("SeJog").audio.Play ();
			}
			break;
			
		case 604: 
			StartCoroutine(WaitTime(6.65f));
			MessageData KasumiMessagel579=MessageData.MasterByID(165);
			
			mc.show(KasumiMessagel579.text,KasumiMessagel579.speeker);
			break;
			
		case 605: 
			StartCoroutine(WaitTime(6.65f));
			MessageData KasumiMessagel580=MessageData.MasterByID(166);
			
			mc.show(KasumiMessagel580.text,KasumiMessagel580.speeker);
			break;
			
		case 606: 
			StartCoroutine(WaitTime(3.33f));
			MessageData KasumiMessagel581=MessageData.MasterByID(167);
			
			mc.show(KasumiMessagel581.text,KasumiMessagel581.speeker);
			break;
			
		case 607: 
			StartCoroutine(WaitTime(6.65f));
			MessageData KasumiMessagel582=MessageData.MasterByID(168);
			
			mc.show(KasumiMessagel582.text,KasumiMessagel582.speeker);
			break;
			
		case 608: 
			StartCoroutine(WaitTime(6.65f));
			
			MessageData KasumiMessagel583=MessageData.MasterByID(169);
			
			mc.show(KasumiMessagel583.text,KasumiMessagel583.speeker);
			break;
			
		case 609: 
			StartCoroutine(WaitTime(3.33f));
			MessageData KasumiMessagel584=MessageData.MasterByID(170);
			
			mc.show(KasumiMessagel584.text,KasumiMessagel584.speeker);
			break;
			
		case 610:
			StartCoroutine(WaitTime(3.33f));
			MessageData KasumiMessagel585=MessageData.MasterByID(171);
			
			mc.show(KasumiMessagel585.text,KasumiMessagel585.speeker);
			break;
			
		case 611: 
			StartCoroutine(WaitTime(3.33f));
			MessageData KasumiMessagel586=MessageData.MasterByID(172);
			
			mc.show(KasumiMessagel586.text,KasumiMessagel586.speeker);
			break;
			
		case 612: 
			StartCoroutine(WaitTime(3.33f));
			MessageData KasumiMessagel587=MessageData.MasterByID(173);
			
			mc.show(KasumiMessagel587.text,KasumiMessagel587.speeker);
			break;
			
		case 613:
			StartCoroutine(WaitTime(3.33f));
			MessageData KasumiMessagel588=MessageData.MasterByID(174);
			
			mc.show(KasumiMessagel588.text,KasumiMessagel588.speeker);
			break;
			
		case 614: 
			StartCoroutine(WaitTime(6.65f));
			MessageData KasumiMessagel589=MessageData.MasterByID(175);
			
			mc.show(KasumiMessagel589.text,KasumiMessagel589.speeker);
			break;
			
		case 615: 
			StartCoroutine(WaitTime(6.65f));
			MessageData KasumiMessagel590=MessageData.MasterByID(176);
			
			mc.show(KasumiMessagel590.text,KasumiMessagel590.speeker);
			break;
			
		case 616:
			// Starts a 3 s timer and plays SeKasumi if sound effects are on, without showing a
			// message.
			StartCoroutine(WaitTime(3.0f));

			if(UserData.instance.data.SEOn)
			{
				GameObject.Find ("SeKasumi").audio.Play ();
			}
			
			break;
			
		case 617: 
			StartCoroutine(WaitTime(3.66f));
			
			TweenAlpha.Begin(GameObject.Find("SchoolPanel"), 3.0f, 0);
			MessageData KasumiMessagel591=MessageData.MasterByID(177);
			
			mc.show(KasumiMessagel591.text,KasumiMessagel591.speeker);
			break;
			
		case 618: 
			StartCoroutine(WaitTime(6.65f));
			MessageData KasumiMessagel592=MessageData.MasterByID(178);
			
			mc.show(KasumiMessagel592.text,KasumiMessagel592.speeker);
			break;
			
		case 619: 
			StartCoroutine(WaitTime(13.3f));
			MessageData KasumiMessagel593=MessageData.MasterByID(179);
			
			mc.show(KasumiMessagel593.text,KasumiMessagel593.speeker);
			break;
			
		case 620: 
			StartCoroutine(WaitTime(3.33f));
			
			// Fades the message background, speaker and label out over 3.33 s; step 627 restores
			// them.
			TweenAlpha.Begin(GameObject.Find("MessageBG"), 3.33f, 0);
			TweenAlpha.Begin(GameObject.Find("talker01"), 3.33f, 0);
			TweenAlpha.Begin(GameObject.Find("MessageLabel"), 3.33f, 0);
			break;
			
		case 621: 
			// A plain 3.32 s wait.
			StartCoroutine(WaitTime(3.32f));
			break;
			
		case 622:
			
			// Steps 622 to 626 each wait 13.3 s. Each one fades in the next of EndingPanel to
			// EndingPanel5 and fades out the one before.
			StartCoroutine(WaitTime(13.3f));
			
			TweenAlpha.Begin(GameObject.Find("EndingPanel"), 1.0f, 1);
			break;
			
		case 623:
			
			StartCoroutine(WaitTime(13.3f));
			TweenAlpha.Begin(GameObject.Find("EndingPanel"), 1.0f, 0);
			TweenAlpha.Begin(GameObject.Find("EndingPanel2"), 3.0f, 1);
			break;
			
		case 624:
			StartCoroutine(WaitTime(13.3f));
			TweenAlpha.Begin(GameObject.Find("EndingPanel2"), 1.0f, 0);
			TweenAlpha.Begin(GameObject.Find("EndingPanel3"), 3.0f, 1);
			break;
			
		case 625:
			StartCoroutine(WaitTime(13.3f));
			TweenAlpha.Begin(GameObject.Find("EndingPanel3"), 1.0f, 0);
			TweenAlpha.Begin(GameObject.Find("EndingPanel4"), 3.0f, 1);
			break;
			
		case 626:
			StartCoroutine(WaitTime(13.3f));
			TweenAlpha.Begin(GameObject.Find("EndingPanel4"), 1.0f, 0);
			TweenAlpha.Begin(GameObject.Find("EndingPanel5"), 3.0f, 1);
			break;
			
		case 627:
			// Fades EndingPanel5 out, restores the message box alpha in 0.1 s, and advances at
			// once to 628.
			TweenAlpha.Begin(GameObject.Find("EndingPanel5"), 1.0f, 0);
			
			TweenAlpha.Begin(GameObject.Find("MessageBG"), 0.1f, 1);
			TweenAlpha.Begin(GameObject.Find("talker01"), 0.1f, 1);
			TweenAlpha.Begin(GameObject.Find("MessageLabel"), 0.1f, 1);
			
			mc.cannottext = true;
			onReaded ();
			break;
			
			
		case 628: 
			MessageData KasumiMessagel594=MessageData.MasterByID(342);
			
			mc.show(KasumiMessagel594.text,KasumiMessagel594.speeker);
			break;
			
		case 629: 
			MessageData KasumiMessagel595=MessageData.MasterByID(343);
			
			mc.show(KasumiMessagel595.text,KasumiMessagel595.speeker);
			break;
			
		// Closes the sequence. It stores 999, saves, and loads the scene named title.
		case 630: 
			mc.cannottext = false;
			userData.data.tutoProgress = 999;
			UserData.Save();
			Application.LoadLevel("title");
			break;

		// Level 5 chapter: HUD hidden, KasumiObj shown, messages 220 to 227, with Lv5 shown from
		// step 655.
		case 651:
			BaseIF.SetActive(false);
			
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage651=MessageData.MasterByID(220);
			
			mc.show(KasumiMessage651.text,KasumiMessage651.speeker);
			break;
			
		case 652: 
			MessageData KasumiMessage652=MessageData.MasterByID(221);
			
			mc.show(KasumiMessage652.text,KasumiMessage652.speeker);
			break;
			
		case 653:
			MessageData KasumiMessage653=MessageData.MasterByID(222);
			
			mc.show(KasumiMessage653.text,KasumiMessage653.speeker);
			break;
			
		case 654: 
			MessageData KasumiMessage654=MessageData.MasterByID(223);
			
			mc.show(KasumiMessage654.text,KasumiMessage654.speeker);
			break;
			
		case 655: 
			Lv5.SetActive(true);
			MessageData KasumiMessage655=MessageData.MasterByID(224);
			
			mc.show(KasumiMessage655.text,KasumiMessage655.speeker);
			break;
			
		case 656:
			MessageData KasumiMessage656=MessageData.MasterByID(225);
			
			mc.show(KasumiMessage656.text,KasumiMessage656.speeker);
			break;
		case 657:
			MessageData KasumiMessage657=MessageData.MasterByID(226);
			
			mc.show(KasumiMessage657.text,KasumiMessage657.speeker);
			break;
			
		// Timed step. It plays SeBedGhost if sound effects are on and continues after 2 s.
		case 658: 
			mc.cannottext = false;

			if(UserData.instance.data.SEOn)
			{
				GameObject.Find ("SeBedGhost").audio.Play ();
			}

			StartCoroutine(WaitTime(2.0f));
			break;
		case 659: 
			KasumiObj.SetActive(true);
			mc.cannottext = true;
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage658=MessageData.MasterByID(227);
			
			mc.show(KasumiMessage658.text,KasumiMessage658.speeker);
			break;
			
		// Standard chapter close. It hides the chapter's Lv object and the dialogue, restores the
		// HUD, re-enables room actions, and returns to 999 with a save. The later chapters end the
		// same way.
		case 660: 
			Lv5.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;
			
			
		// Level 6 chapter: two messages, 228 and 229, then closes at 663.
		case 661: 
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage661=MessageData.MasterByID(228);
			
			mc.show(KasumiMessage661.text,KasumiMessage661.speeker);
			break;
			
		case 662:
			MessageData KasumiMessage662=MessageData.MasterByID(229);
			
			mc.show(KasumiMessage662.text,KasumiMessage662.speeker);
			break;
			
		case 663:
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 7 chapter: messages 230 to 237, with Lv8_35 shown from step 675.
		case 671: 
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage671=MessageData.MasterByID(230);
			
			mc.show(KasumiMessage671.text,KasumiMessage671.speeker);
			break;
			
		case 672:
			MessageData KasumiMessage672=MessageData.MasterByID(231);
			
			mc.show(KasumiMessage672.text,KasumiMessage672.speeker);
			break;
			
		case 673: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage673=MessageData.MasterByID(232);
			
			mc.show(KasumiMessage673.text,KasumiMessage673.speeker);
			break;
			
		case 674:
			MessageData KasumiMessage674=MessageData.MasterByID(233);
			
			mc.show(KasumiMessage674.text,KasumiMessage674.speeker);
			break;
			
		case 675: 
			Lv8_35.SetActive(true);
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage675=MessageData.MasterByID(234);
			
			mc.show(KasumiMessage675.text,KasumiMessage675.speeker);
			break;
			
		case 676:
			MessageData KasumiMessage676=MessageData.MasterByID(235);
			
			mc.show(KasumiMessage676.text,KasumiMessage676.speeker);
			break;
			
		case 677:
			MessageData KasumiMessage677=MessageData.MasterByID(236);
			
			mc.show(KasumiMessage677.text,KasumiMessage677.speeker);
			break;
			
		case 678:
			MessageData KasumiMessage678=MessageData.MasterByID(237);
			
			mc.show(KasumiMessage678.text,KasumiMessage678.speeker);
			break;
			
		case 679: 
			Lv8_35.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;
			

		// Level 10 chapter: messages 238 to 242, with Lv11 shown from step 683.
		case 681: 
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage681=MessageData.MasterByID(238);
			
			mc.show(KasumiMessage681.text,KasumiMessage681.speeker);
			break;
			
		case 682: 
			MessageData KasumiMessage682=MessageData.MasterByID(239);
			
			mc.show(KasumiMessage682.text,KasumiMessage682.speeker);
			break;
			
		case 683: 
			Lv11.SetActive(true);
			MessageData KasumiMessage683=MessageData.MasterByID(240);
			
			mc.show(KasumiMessage683.text,KasumiMessage683.speeker);
			break;
			
		case 684: 
			MessageData KasumiMessage684=MessageData.MasterByID(241);
			
			mc.show(KasumiMessage684.text,KasumiMessage684.speeker);
			break;
			
		case 685: 
			MessageData KasumiMessage685=MessageData.MasterByID(242);
			
			mc.show(KasumiMessage685.text,KasumiMessage685.speeker);
			break;
			
		case 686: 
			Lv11.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;
			

		// Level 12 chapter: Lv13 is shown from the first step, with messages 243 to 248.
		case 691:
			Lv13.SetActive(true);

			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage691=MessageData.MasterByID(243);
			
			mc.show(KasumiMessage691.text,KasumiMessage691.speeker);
			break;
			
		case 692: 
			MessageData KasumiMessage692=MessageData.MasterByID(244);
			
			mc.show(KasumiMessage692.text,KasumiMessage692.speeker);
			break;
			
		case 693: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage693=MessageData.MasterByID(245);
			
			mc.show(KasumiMessage693.text,KasumiMessage693.speeker);
			break;
			
		case 694:
			MessageData KasumiMessage694=MessageData.MasterByID(246);
			
			mc.show(KasumiMessage694.text,KasumiMessage694.speeker);
			break;
			
		case 695: 
			MessageData KasumiMessage695=MessageData.MasterByID(247);
			
			mc.show(KasumiMessage695.text,KasumiMessage695.speeker);
			break;
			
		case 696: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage696=MessageData.MasterByID(248);
			
			mc.show(KasumiMessage696.text,KasumiMessage696.speeker);
			break;
			
		case 697:
			Lv13.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 14 chapter: messages 249 to 258, with Lv15 shown from step 706.
		case 701: 
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage701=MessageData.MasterByID(249);
			
			mc.show(KasumiMessage701.text,KasumiMessage701.speeker);
			break;
			
		case 702: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage702=MessageData.MasterByID(250);
			
			mc.show(KasumiMessage702.text,KasumiMessage702.speeker);
			break;
			
		case 703: 
			MessageData KasumiMessage703=MessageData.MasterByID(251);
			
			mc.show(KasumiMessage703.text,KasumiMessage703.speeker);
			break;
			
		case 704: 
			MessageData KasumiMessage704=MessageData.MasterByID(252);
			
			mc.show(KasumiMessage704.text,KasumiMessage704.speeker);
			break;
			
		case 705:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage705=MessageData.MasterByID(253);
			
			mc.show(KasumiMessage705.text,KasumiMessage705.speeker);
			break;
			
		case 706:
			Lv15.SetActive(true);
			MessageData KasumiMessage706=MessageData.MasterByID(254);
			
			mc.show(KasumiMessage706.text,KasumiMessage706.speeker);
			break;
			
		case 707:
			MessageData KasumiMessage707=MessageData.MasterByID(255);
			
			mc.show(KasumiMessage707.text,KasumiMessage707.speeker);
			break;
			
		case 708: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage708=MessageData.MasterByID(256);
			
			mc.show(KasumiMessage708.text,KasumiMessage708.speeker);
			break;
			
		case 709: 
			MessageData KasumiMessage709=MessageData.MasterByID(257);
			
			mc.show(KasumiMessage709.text,KasumiMessage709.speeker);
			break;
			
		case 710: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage710=MessageData.MasterByID(258);
			
			mc.show(KasumiMessage710.text,KasumiMessage710.speeker);
			break;
			
		case 711:
			Lv15.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 16 chapter: Lv17 is shown from the first step, with messages 259 to 264.
		case 721: 
			Lv17.SetActive(true);
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage721=MessageData.MasterByID(259);
			
			mc.show(KasumiMessage721.text,KasumiMessage721.speeker);
			break;
			
		case 722: 
			MessageData KasumiMessage722=MessageData.MasterByID(260);
			
			mc.show(KasumiMessage722.text,KasumiMessage722.speeker);
			break;
			
		case 723: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage723=MessageData.MasterByID(261);
			
			mc.show(KasumiMessage723.text,KasumiMessage723.speeker);
			break;
			
		case 724:
			MessageData KasumiMessage724=MessageData.MasterByID(262);
			
			mc.show(KasumiMessage724.text,KasumiMessage724.speeker);
			break;
			
		case 725: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage725=MessageData.MasterByID(263);
			
			mc.show(KasumiMessage725.text,KasumiMessage725.speeker);
			break;
			
		case 726:
			MessageData KasumiMessage726=MessageData.MasterByID(264);
			
			mc.show(KasumiMessage726.text,KasumiMessage726.speeker);
			break;
			
		case 727:
			Lv17.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 18 chapter: messages 265 to 279. Lv19 is shown at 732, hidden at 735, shown again
		// at 743, and hidden at 745.
		case 731: 
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage731=MessageData.MasterByID(265);
			
			mc.show(KasumiMessage731.text,KasumiMessage731.speeker);
			break;
			
		case 732: 
			Lv19.SetActive(true);
			MessageData KasumiMessage732=MessageData.MasterByID(266);
			
			mc.show(KasumiMessage732.text,KasumiMessage732.speeker);
			break;
			
		case 733: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage733=MessageData.MasterByID(267);
			
			mc.show(KasumiMessage733.text,KasumiMessage733.speeker);
			break;
			
		case 734: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage734=MessageData.MasterByID(268);
			
			mc.show(KasumiMessage734.text,KasumiMessage734.speeker);
			break;
			
		case 735:
			Lv19.SetActive(false);
			
			MessageData KasumiMessage735=MessageData.MasterByID(269);
			
			mc.show(KasumiMessage735.text,KasumiMessage735.speeker);
			break;
			
		case 736: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage736=MessageData.MasterByID(270);
			
			mc.show(KasumiMessage736.text,KasumiMessage736.speeker);
			break;
			
		case 737:
			MessageData KasumiMessage737=MessageData.MasterByID(271);
			
			mc.show(KasumiMessage737.text,KasumiMessage737.speeker);
			break;
			
		case 738: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage738=MessageData.MasterByID(272);
			
			mc.show(KasumiMessage738.text,KasumiMessage738.speeker);
			break;
			
		case 739: 
			MessageData KasumiMessage739=MessageData.MasterByID(273);
			
			mc.show(KasumiMessage739.text,KasumiMessage739.speeker);
			break;
			
		case 740: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage740=MessageData.MasterByID(274);
			
			mc.show(KasumiMessage740.text,KasumiMessage740.speeker);
			break;
			
		case 741: 
			MessageData KasumiMessage741=MessageData.MasterByID(275);
			
			mc.show(KasumiMessage741.text,KasumiMessage741.speeker);
			break;
			
		case 742:
			MessageData KasumiMessage742=MessageData.MasterByID(276);
			
			mc.show(KasumiMessage742.text,KasumiMessage742.speeker);
			break;
			
		case 743: 
			Lv19.SetActive(true);
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage743=MessageData.MasterByID(277);
			
			mc.show(KasumiMessage743.text,KasumiMessage743.speeker);
			break;
			
		case 744:
			MessageData KasumiMessage744=MessageData.MasterByID(278);
			
			mc.show(KasumiMessage744.text,KasumiMessage744.speeker);
			break;
			
		case 745:
			Lv19.SetActive(false);
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage745=MessageData.MasterByID(279);
			
			mc.show(KasumiMessage745.text,KasumiMessage745.speeker);
			break;
			
		case 746:
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;


		// Level 20 chapter. KasumiObj is shown at 752 and hidden again at 757, and Lv21 is shown
		// from 753.
		case 751: 
			BaseIF.SetActive(false);
			MessageData KasumiMessagel752=MessageData.MasterByID(280);
			
			mc.show(KasumiMessagel752.text,KasumiMessagel752.speeker);
			break;
			
		case 752: 
			KasumiObj.SetActive(true);
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.0f,0f);
			MessageData KasumiMessagel753=MessageData.MasterByID(281);
			
			mc.show(KasumiMessagel753.text,KasumiMessagel753.speeker);
			break;
			
		case 753: 
			Lv21.SetActive(true);
			MessageData KasumiMessagel754=MessageData.MasterByID(282);
			
			mc.show(KasumiMessagel754.text,KasumiMessagel754.speeker);
			break;
			
		case 754: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessagel755=MessageData.MasterByID(283);
			
			mc.show(KasumiMessagel755.text,KasumiMessagel755.speeker);
			break;
			
		case 755:
			MessageData KasumiMessagel756=MessageData.MasterByID(284);
			
			mc.show(KasumiMessagel756.text,KasumiMessagel756.speeker);
			break;
			
		case 756: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessagel757=MessageData.MasterByID(285);
			
			mc.show(KasumiMessagel757.text,KasumiMessagel757.speeker);
			break;
			
		case 757:
			KasumiObj.SetActive(false);
			MessageData KasumiMessagel58=MessageData.MasterByID(286);
			
			mc.show(KasumiMessagel58.text,KasumiMessagel58.speeker);
			break;
			
		case 758:
			Lv21.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 22 chapter: Lv23 is shown from the first step, with messages 287 to 294.
		case 761: 
			Lv23.SetActive(true);
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage761=MessageData.MasterByID(287);
			
			mc.show(KasumiMessage761.text,KasumiMessage761.speeker);
			break;
			
		case 762: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage762=MessageData.MasterByID(288);
			
			mc.show(KasumiMessage762.text,KasumiMessage762.speeker);
			break;
			
		case 763: 
			MessageData KasumiMessage763=MessageData.MasterByID(289);
			
			mc.show(KasumiMessage763.text,KasumiMessage763.speeker);
			break;
			
		case 764: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage764=MessageData.MasterByID(290);
			
			mc.show(KasumiMessage764.text,KasumiMessage764.speeker);
			break;
			
		case 765:
			MessageData KasumiMessage765=MessageData.MasterByID(291);
			
			mc.show(KasumiMessage765.text,KasumiMessage765.speeker);
			break;
			
		case 766: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage766=MessageData.MasterByID(292);
			
			mc.show(KasumiMessage766.text,KasumiMessage766.speeker);
			break;
			
		case 767: 
			MessageData KasumiMessage767=MessageData.MasterByID(293);
			
			mc.show(KasumiMessage767.text,KasumiMessage767.speeker);
			break;
			
		case 768: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage768=MessageData.MasterByID(294);
			
			mc.show(KasumiMessage768.text,KasumiMessage768.speeker);
			break;
			
		case 769:
			Lv23.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 24 chapter: Lv25 is shown from the first step, with messages 295 to 299.
		case 771: 
			Lv25.SetActive(true);
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage771=MessageData.MasterByID(295);
			
			mc.show(KasumiMessage771.text,KasumiMessage771.speeker);
			break;
			
		case 772: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage772=MessageData.MasterByID(296);
			
			mc.show(KasumiMessage772.text,KasumiMessage772.speeker);
			break;
			
		case 773: 
			MessageData KasumiMessage773=MessageData.MasterByID(297);
			
			mc.show(KasumiMessage773.text,KasumiMessage773.speeker);
			break;
			
		case 774: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage774=MessageData.MasterByID(298);
			
			mc.show(KasumiMessage774.text,KasumiMessage774.speeker);
			break;
			
		case 775:
			MessageData KasumiMessage775=MessageData.MasterByID(299);
			
			mc.show(KasumiMessage775.text,KasumiMessage775.speeker);
			break;
			
		case 776:
			Lv25.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;
			
		// Level 26 chapter: Lv27 is shown from the first step, with messages 300 to 313.
		case 781: 
			Lv27.SetActive(true);
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage781=MessageData.MasterByID(300);
			
			mc.show(KasumiMessage781.text,KasumiMessage781.speeker);
			break;
			
		case 782: 
			MessageData KasumiMessage782=MessageData.MasterByID(301);
			
			mc.show(KasumiMessage782.text,KasumiMessage782.speeker);
			break;
			
		case 783:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage783=MessageData.MasterByID(302);
			
			mc.show(KasumiMessage783.text,KasumiMessage783.speeker);
			break;
			
		case 784:
			MessageData KasumiMessage784=MessageData.MasterByID(303);
			
			mc.show(KasumiMessage784.text,KasumiMessage784.speeker);
			break;
			
		case 785: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage785=MessageData.MasterByID(304);
			
			mc.show(KasumiMessage785.text,KasumiMessage785.speeker);
			break;
			
		case 786:
			MessageData KasumiMessage786=MessageData.MasterByID(305);
			
			mc.show(KasumiMessage786.text,KasumiMessage786.speeker);
			break;
			
		case 787: 
			MessageData KasumiMessage787=MessageData.MasterByID(306);
			
			mc.show(KasumiMessage787.text,KasumiMessage787.speeker);
			break;
			
		case 788: 
			MessageData KasumiMessage788=MessageData.MasterByID(307);
			
			mc.show(KasumiMessage788.text,KasumiMessage788.speeker);
			break;
			
		case 789: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage789=MessageData.MasterByID(308);
			
			mc.show(KasumiMessage789.text,KasumiMessage789.speeker);
			break;
			
		case 790:
			MessageData KasumiMessage790=MessageData.MasterByID(309);
			
			mc.show(KasumiMessage790.text,KasumiMessage790.speeker);
			break;
			
		case 791: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage791=MessageData.MasterByID(310);
			
			mc.show(KasumiMessage791.text,KasumiMessage791.speeker);
			break;
			
		case 792: 
			MessageData KasumiMessage792=MessageData.MasterByID(311);
			
			mc.show(KasumiMessage792.text,KasumiMessage792.speeker);
			break;
			
		case 793:
			MessageData KasumiMessage793=MessageData.MasterByID(312);
			
			mc.show(KasumiMessage793.text,KasumiMessage793.speeker);
			break;
			
		// Pause step. It hides Lv27 and KasumiObj and advances after 2 s to a final message.
		case 794: 
			Lv27.SetActive(false);
			KasumiObj.SetActive(false);
			mc.cannottext = false;
			
			StartCoroutine(WaitTime(2.0f));
			break;
			
		case 795: 
			KasumiObj.SetActive(true);
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			mc.cannottext = true;
			MessageData KasumiMessage794=MessageData.MasterByID(313);
			
			mc.show(KasumiMessage794.text,KasumiMessage794.speeker);
			break;
			
		case 796:
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 29 chapter: Lv30 is shown from the first step, with messages 314 to 320.
		case 801: 
			Lv30.SetActive(true);
			BaseIF.SetActive(false);
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage801=MessageData.MasterByID(314);
			
			mc.show(KasumiMessage801.text,KasumiMessage801.speeker);
			break;
			
		case 802: 
			MessageData KasumiMessage802=MessageData.MasterByID(315);
			
			mc.show(KasumiMessage802.text,KasumiMessage802.speeker);
			break;
			
		case 803:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage803=MessageData.MasterByID(316);
			
			mc.show(KasumiMessage803.text,KasumiMessage803.speeker);
			break;
			
		case 804:
			MessageData KasumiMessage804=MessageData.MasterByID(317);
			
			mc.show(KasumiMessage804.text,KasumiMessage804.speeker);
			break;
			
		case 805: 
			MessageData KasumiMessage805=MessageData.MasterByID(318);
			
			mc.show(KasumiMessage805.text,KasumiMessage805.speeker);
			break;
			
		case 806:
			MessageData KasumiMessage806=MessageData.MasterByID(319);
			
			mc.show(KasumiMessage806.text,KasumiMessage806.speeker);
			break;
			
		case 807:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage807=MessageData.MasterByID(320);
			
			mc.show(KasumiMessage807.text,KasumiMessage807.speeker);
			break;
			
		case 808:
			Lv30.SetActive(false);
			KasumiObj.SetActive(false);
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Level 31 chapter: Lv32 is shown from the first step, with messages 321 to 330.
		case 811: 
			Lv32.SetActive(true);
			BaseIF.SetActive(false);
			
			KasumiObj.SetActive(true);
			
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage811=MessageData.MasterByID(321);
			
			mc.show(KasumiMessage811.text,KasumiMessage811.speeker);
			break;
			
		case 812: 
			MessageData KasumiMessage812=MessageData.MasterByID(322);
			
			mc.show(KasumiMessage812.text,KasumiMessage812.speeker);
			break;
			
		case 813:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0f);
			MessageData KasumiMessage813=MessageData.MasterByID(323);
			
			mc.show(KasumiMessage813.text,KasumiMessage813.speeker);
			break;
			
		case 814:
			MessageData KasumiMessage814=MessageData.MasterByID(324);
			
			mc.show(KasumiMessage814.text,KasumiMessage814.speeker);
			break;
			
		case 815: 
			MessageData KasumiMessage815=MessageData.MasterByID(325);
			
			mc.show(KasumiMessage815.text,KasumiMessage815.speeker);
			break;
			
		case 816: 
			MessageData KasumiMessage816=MessageData.MasterByID(326);
			
			mc.show(KasumiMessage816.text,KasumiMessage816.speeker);
			break;
			
		case 817: 
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0.5f);
			MessageData KasumiMessage817=MessageData.MasterByID(327);
			
			mc.show(KasumiMessage817.text,KasumiMessage817.speeker);
			break;
			
		case 818:
			MessageData KasumiMessage818=MessageData.MasterByID(328);
			
			mc.show(KasumiMessage818.text,KasumiMessage818.speeker);
			break;
			
		case 819:
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0.5f,0f);
			MessageData KasumiMessage819=MessageData.MasterByID(329);
			
			mc.show(KasumiMessage819.text,KasumiMessage819.speeker);
			break;
			
		case 820: 
			// KasumiObj is hidden while the last message of this chapter, 330, is shown.
			KasumiObj.SetActive(false);
			
			MessageData KasumiMessage820=MessageData.MasterByID(330);
			
			mc.show(KasumiMessage820.text,KasumiMessage820.speeker);
			break;
			
		case 821:
			Lv32.SetActive(false);
			
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;
			
		// Level 34 chapter. Lv8_35 is shown first, and KasumiObj appears at 832.
		case 831: 
			Lv8_35.SetActive(true);
			BaseIF.SetActive(false);
			
			MessageData KasumiMessage831=MessageData.MasterByID(331);
			
			mc.show(KasumiMessage831.text,KasumiMessage831.speeker);
			break;
			
		case 832: 
			KasumiObj.SetActive(true);
			KasumiFace.renderer.material.mainTextureOffset = new Vector2(0f,0.5f);
			MessageData KasumiMessage832=MessageData.MasterByID(332);
			
			mc.show(KasumiMessage832.text,KasumiMessage832.speeker);
			break;
			
		case 833:
			MessageData KasumiMessage833=MessageData.MasterByID(333);
			
			mc.show(KasumiMessage833.text,KasumiMessage833.speeker);
			break;
			
		case 834: 
			MessageData KasumiMessage834=MessageData.MasterByID(334);
			
			mc.show(KasumiMessage834.text,KasumiMessage834.speeker);
			break;
			
		case 835: 
			MessageData KasumiMessage835=MessageData.MasterByID(335);
			
			mc.show(KasumiMessage835.text,KasumiMessage835.speeker);
			break;
			
		case 836: 
			Lv8_35.SetActive(false);
			KasumiObj.SetActive(false);
			
			messageArea.SetActive(false);
			BaseIF.SetActive(true);
			
			// Unlike the other chapter closes, this one also turns LevelMeter and BuyButton back
			// on.
			LevelMeter.SetActive(true);
			BuyButton.SetActive(true);
			
			Main.roomActionFlg = true;
			userData.data.tutoProgress = 999;
			
			UserData.Save();
			break;

		// Reached when Update sees OfudaEndFlag. It shows message 212 in the message area.
		case 851: 
			BlackBgPanelOff = true;
			messageArea.SetActive(true);
			MessageData KasumiMessage851=MessageData.MasterByID(212);
			
			mc.show(KasumiMessage851.text,KasumiMessage851.speeker);
			break;
			
		// Hides the message area and saves at 999.
		case 852:
			messageArea.SetActive(false);
			userData.data.tutoProgress = 999;
			UserData.Save();
			break;

		// Normal play: there is no step to run.
		case 999:
			break;

		default:
			break;
		}
	}

	/// <summary>
	/// Runs on each normal-play frame. It pitches the main camera with the character's height and
	/// shows the red right-hand background while ghosts are in the room.
	/// </summary>
	private void ghostDisplayProcess()
	{
		// Example: at y = -0.5 the angle is (-3.6 + 0.5) * -1 * 5 = 15.5 degrees; at y = floorY it
		// is 0.
		float angle = (floorY - con.transform.position.y)*(-1f)*5;
		// Replaces the whole local rotation, so any yaw or roll set there is cleared every frame.
		Camera.main.transform.localRotation = Quaternion.Euler(angle,0,0);
		
		if(userData.data.inRoomGhostCount > 0) {
			RightBGRed.SetActive(true);
			RightBG.SetActive(false);
		} else {
			RightBGRed.SetActive(false);
			RightBG.SetActive(true);
		}
	}

	// メイン操縦
	private void mainController() {
		// Touch steering, run each frame from Update in normal play and from tutorial steps 51 and
		// 203. The first frame of a touch sets the anchor, and later frames move by the offset
		// from that anchor. Releasing resets the mode to -1 and the hold timer to 0.
		if(touching) {
			if(startTouch) {
				nowPos = currentTouchPos;

				// Offset in screen pixels from the anchor. For example, a touch at (500,300) that
				// started at (450,200) gives (50,100).
				Vector2 moved = nowPos-startPos;
				// Up/down mode. Vertical drag lifts or lowers, the character also moves forward at
				// a fixed 100 * 0.02 = 2 units per second, and horizontal drag turns at 0.1
				// degrees per second per pixel, so 100 pixels gives 10 degrees per second.
				if(moveMode == MOVE_MODE_UPDOWN) {
					con.Move(con.transform.up*moved.y*Time.deltaTime*0.02f);
					con.Move(con.transform.forward*100*Time.deltaTime*0.02f);
					con.transform.Rotate(new Vector3(0,moved.x*Time.deltaTime*0.1f,0));
				} else if(moveMode == MOVE_MODE_FORWARD_BACK) {
					con.Move(con.transform.forward*moved.y*Time.deltaTime*0.02f);
					con.transform.Rotate(new Vector3(0,moved.x*Time.deltaTime*0.2f,0));
				}
				// While an object is held, the offset also strafes and adds forward motion, at
				// half the forward/back rate.
				if(holdObj!=null) {
					con.Move (con.transform.right*moved.x*Time.deltaTime*0.01f);
					con.Move (con.transform.forward*moved.y*Time.deltaTime*0.01f);
				}

				pressingTime += Time.deltaTime;
				// A touch held longer than 0.2 s that has moved under 10 pixels in total (|x| +
				// |y|) switches to up/down mode and swaps movePlus for moveArrow. At step 51 the
				// switch also happens from mode -1.
				if(pressingTime>0.2f && Mathf.Abs(moved.x)+Mathf.Abs(moved.y) < 10) {
					if(moveMode==MOVE_MODE_FORWARD_BACK || userData.data.tutoProgress == 51) {
						moveMode = MOVE_MODE_UPDOWN;
						movePlus.SetActive(false);
						moveArrow.SetActive(true);
					}
				} 
				// In forward/back mode, an offset over 3 pixels shows movePlus again. Step 51
				// never shows it.
				if(Mathf.Abs(moved.x)+Mathf.Abs(moved.y) > 3 && moveMode==MOVE_MODE_FORWARD_BACK && userData.data.tutoProgress != 51) {
					movePlus.SetActive(true);
					moveArrow.SetActive(false);
				}
			} else {
				// First frame of a touch: fixes the anchor and starts forward/back mode with the
				// hold timer at 0.
				startTouch = true;
				startPos = currentTouchPos;
				if(userData.data.tutoProgress != 51) {
					movePlus.SetActive(true);
				}
				moveArrow.SetActive(false);

				// Converts the screen-space anchor through the NGUI camera into this object's
				// local space, so movePlus sits under the finger.
				Vector3 worldPos=UICamera.currentCamera.ScreenToWorldPoint(startPos);
				Vector3 localPos=transform.InverseTransformPoint(worldPos);
				movePlus.transform.localPosition= new Vector3(localPos.x,localPos.y,localPos.z);
				moveMode = MOVE_MODE_FORWARD_BACK;
				// Step 51 starts with no mode, so nothing moves until the long press above selects
				// up/down mode.
				if(userData.data.tutoProgress == 51) {
					moveMode = -1;
				}

				pressingTime = 0;
			}
		} else {
			pressingTime = 0;
			moveMode = -1;
			startTouch = false;
		}
	}
	/// <summary>
	/// Turns a charm or namakubi_effect object into collectable fires. A namakubi_effect always
	/// gives 2; a charm gives its goodsId plus one, so goodsId 2 gives 3. Each fire is wired to
	/// onFirePress and needClean, and the source object is then destroyed so it triggers only once.
	/// </summary>
	public void onMayokeTrigger(GameObject obj) {
		int fireCount = 0;
		if(obj.tag=="namakubi_effect") {
			fireCount = 2;
		} else {
			Mayoke mayoke = obj.GetComponent<Mayoke>();
			fireCount = mayoke.goodsId+1;
			Debug.Log("goodsId:"+mayoke.goodsId);
		}

		GameObject fireObj = (GameObject) Resources.Load("Fire");

		if(userData.data.SEOn)
		{
			GameObject.Find ("SeMayokeGot").audio.Play ();
		}

		for(int i=0;i<fireCount; i++) {
			GameObject fire = (GameObject)Instantiate(fireObj);
			Fire script=fire.GetComponent<Fire> ();
			script.fireOnPress += onFirePress;
			script.needClean += needClean;
			// Integer Random.Range excludes its maximum, so fireX falls in -300..299 and fireY in
			// -200..199.
			script.fireX=UnityEngine.Random.Range (-300,300);
			script.fireY=UnityEngine.Random.Range (-200,200);
		}
		Destroy(obj);
	}

	/// <summary>
	/// Marks obj as held. mainController then adds strafing, and lockOff is shown until unHold
	/// runs.
	/// </summary>
	private void holdCamera(GameObject obj) {
		Debug.Log("**************** HOLD *************************");
		holdObj = obj;
		lockOff.SetActive(true);
	}
	/// <summary>
	/// Releases any hold and hides both lock icons. exorcismAction calls it after every exorcism.
	/// </summary>
	public void unHold() {
		holdObj = null;
		lockIcon.SetActive (false);
		lockOff.SetActive (false);
	}

	/// <summary>
	/// Finishes a ghost whose life reached zero. It spawns the completion effect and voice, lays
	/// out the reward fires on a grid, schedules the next ghost, updates counters and the debut
	/// list, clears the pointer if it aimed here, and saves.
	/// </summary>
	private void exorcismAction(GameObject obj) {
		Debug.Log(string.Concat("Ghost ID ****>> ",obj.GetComponent<Ghost>().ghostId));
		
		GameObject compPrefab=(GameObject)Resources.Load("exo_comp");
		// The completion effect appears 30% of the way from the player to the ghost, facing
		// straight up.
		GameObject comp = (GameObject)Instantiate(compPrefab,
		                              Vector3.Lerp(con.transform.position,obj.transform.position,0.3f),
		                              Quaternion.LookRotation(Vector3.up));

		// The ghost id picks the voice row: id 1 reads row 0. exorcismGhostVoice has rows only for
		// ids 1 to 35.
		string exorcismVoice = "Sound/" + exorcismGhostVoice[obj.GetComponent<Ghost>().ghostId-1][0];

		AudioClip aud=Resources.Load(exorcismVoice, typeof(AudioClip)) as AudioClip ;

		if(userData.data.SEOn)
		{
			AudioSource.PlayClipAtPoint(aud, con.transform.position);
		}

		GameObject fireObj = (GameObject) Resources.Load("Fire");

		// Occupancy grid for fire placement, 60 cells wide and 48 high, each cell 10 units on
		// screen.
		int[,] usedPoint = new int[60,48];
		// Integer Random.Range(-1,2) gives -1, 0 or 1, which sets the diagonal step used for every
		// fire of this ghost.
		int direction = UnityEngine.Random.Range(-1,2);

		// Adds 10 owed fires however many fires are actually spawned below.
		fireGetCount += 10;

		Ghost ghost = obj.GetComponent<Ghost>();
		GhostData data = GhostData.MasterByID(ghost.ghostId);
		// Integer maths. For example, heart 25 and a factor of 3 give 25 / 10 = 2, then 2 * 3 = 6
		// fires, or 12 with doubleOfuda.
		int fires = data.heart / 10 * Main.fireNumFactor*((userData.data.doubleOfuda)?2:1);

		for(int i=0; i<fires; i++) {
			GameObject fire = (GameObject)Instantiate(fireObj);
			Fire script=fire.GetComponent<Fire> ();
			script.fireOnPress += onFirePress;
			script.needClean += needClean;
			script.srcGhostId = ghost.ghostId;

			// Starting cell: x in 0..59, and y in 0..39, so only the lower 40 rows are picked
			// directly.
			int x = UnityEngine.Random.Range(0,60);
			int y = UnityEngine.Random.Range(0,40);

			// Up to 10 probes. An occupied cell moves the point one step diagonally by direction.
			// Leaving the 60 by 48 grid stops the search with the point outside it. With direction
			// 0 the point stays on the occupied cell, so two fires can share a spot.
			for(int j=0; j<10; j++) {
				if(usedPoint[x,y] == 1) {
					x += direction;
					y += direction;
					if(x < 0 || x >= 60 || y < 0 || y >= 48) {
						break;
					}
				} else {
					usedPoint[x,y] = 1;
					break;
				}
			}
			// Maps a cell to screen offsets: x = 0 gives -300, x = 30 gives 0, y = 0 gives -200,
			// and y = 39 gives 190.
			script.fireX= x*10 - 300;
			script.fireY= y*10 - 200;
	
			if(script.fireX < -300) {
				script.fireX += UnityEngine.Random.Range(100,200);
			}
			if(script.fireX > 300) {
				script.fireX -= UnityEngine.Random.Range(100,200);
			}
			if(script.fireY < -240) {
				script.fireY += UnityEngine.Random.Range(80,150);
			}
			// Rows from 23 up land above 24 and are pulled down. For example, y = 30 gives 100,
			// and after subtracting 80 to 149 it ends between -49 and 20.
			if(script.fireY > 24) {
				script.fireY -= UnityEngine.Random.Range(80,150);
			}
		}


		// Next ghost is due Main.ghostCommingInterval after now, counting from this exorcism.
		userData.data.nextGhostCommingTime = TimeHelper.TickSec()+Main.ghostCommingInterval;
		userData.data.inRoomGhostCount--;
		Main.AdsFlg = true;
		unHold();
		// Per-ghost tally, indexed by ghost id minus one.
		userData.data.ghostCount[ghost.ghostId-1]++;

		// First-time ghost: clears Main.inRoomNewest and adds the id to debutGhostIds once, then
		// saves.
		if(obj.GetComponent<Ghost>().newGhost) {
			Main.inRoomNewest = false;

			bool alreadyListed = false;
			foreach(int debutId in userData.data.debutGhostIds) {
				if(debutId == obj.GetComponent<Ghost>().ghostId) {
					alreadyListed = true;
				}
			}
			if(!alreadyListed) {
				userData.data.debutGhostIds.Add(obj.GetComponent<Ghost>().ghostId);
			}
			UserData.Save();
		}

		// If the pointer was aiming at this ghost, all of hamayaObject's children are destroyed,
		// working from the last child index down.
		if(hamayaTarget != null) {
			if(hamayaTarget == obj) {
				//ハマヤが指示していたものを祓ったら
				int childs = hamayaObject.transform.childCount;
				for(int i = childs - 1; i >= 0; i--)
				{
					Transform child = hamayaObject.transform.GetChild(i);
					GameObject.Destroy(child.gameObject);
				}				
			}
		}
		// Cleared after every exorcism, whether or not the pointer was aiming at this ghost.
		Main.hamayaUse=false;

		UserData.Save();
	}

	/// <summary>
	/// Builds the new-ghost window. It blocks room actions, fills in the name, description and
	/// texture from GhostData, parents the window here at x = 1500, and slides it to x = 0 over 2 s
	/// with iTween. Tutorial step 110 waits for the object named newGhostInfo to disappear.
	/// </summary>
	private IEnumerator showNewGhostInfo(int ghostId) {
		Main.roomActionFlg = false;
		Debug.Log("############### show new GhostInfo:ghostId="+ghostId);
		Debug.Log("ROAD new Ghost Info Window");
		GameObject newGhostInfoPrefab = (GameObject) Resources.Load("Window/newGhostWin/newGhostInfo");
		GameObject newGhostInfo = (GameObject)Instantiate(newGhostInfoPrefab);
		
		// The labels are found by global name, so they must be active in the newly created window;
		// GameObject.Find skips inactive objects.
		UILabel ghostName=GameObject.Find("ghostInfoGhostName").GetComponent<UILabel>();	
		UILabel ghostDesc=GameObject.Find("ghostInfoDesc").GetComponent<UILabel>();	
		UITexture ghostTex=GameObject.Find("ghostInfoGhostTex").GetComponent<UITexture>();	
		
		GhostData ghostData=GhostData.MasterByID(ghostId);
		ghostName.text=ghostData.name;
		ghostDesc.text=ghostData.desc;

		Texture tex = (Texture) Resources.Load("Window/newGhostWin/"+ghostData.dictPrefab); 
		ghostTex.mainTexture = tex;

		newGhostInfo.transform.parent = this.gameObject.transform;
		newGhostInfo.transform.localPosition = new Vector3(1500f,0f,0f);
		newGhostInfo.name = "newGhostInfo";
		iTween.MoveTo(newGhostInfo, iTween.Hash("x", 0, "time", 2, "islocal", true));
		
		// Yields once, after all the work has been done.
		yield return null;
	}

	/// <summary>
	/// Handler for each Fire's fireOnPress. It always lowers fireGetCount, but adds 10 fire only
	/// the first time for a given Fire, because scoreCounted is then set; a second call for the
	/// same fire still lowers the count. It saves and refreshes the level-up sign after every
	/// press.
	/// </summary>
	public void onFirePress(Fire sender) {
		fireGetCount--;

		Debug.Log("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
		if(!sender.scoreCounted) {
			userData.data.fire +=10;
		}
		sender.scoreCounted=true;
		UserData.Save();

		checkLevelUp();
	}

	/// <summary>
	/// Handler for each Fire's needClean. It destroys every fire-tagged object that has already
	/// been scored and leaves unpressed fires in place.
	/// </summary>
	public void needClean() {
		Debug.Log("$$$$$$$$$$$$$$ NEED needClean $$$$$$$$$$$$$$$$$");
		GameObject[] fires = GameObject.FindGameObjectsWithTag("fire");
		for(int i = 0; i < fires.Length; i++) {
			Fire fire = fires[i].GetComponent<Fire>();
			if(fire.scoreCounted) {
				Destroy(fires[i]);
			}
		}
	}

	/// <summary>
	/// Shows the level-up sign once saved fire reaches the cost of the next level; at level 3, for
	/// example, it compares fire with needLevelUpPoint(4). The Finger hint appears only at level 0.
	/// At level 98 the method returns early and leaves the sign as it was.
	/// </summary>
	private void checkLevelUp() {
		if(userData.data.level == 98) {
			return;
		}

		int levelUpPoint= userData.needLevelUpPoint(userData.data.level+1);
		if(levelUpPoint<=userData.data.fire) {
			LevelUpSign.SetActive(true);
			if(userData.data.level==0) {
				LevelUpSign.transform.Find("Finger").gameObject.SetActive(true);
			} else {
				LevelUpSign.transform.Find("Finger").gameObject.SetActive(false);
			}
		} else {
			LevelUpSign.SetActive(false);
		}

	}
	/// <summary>
	/// Performs one level-up. It hides the sign, blocks room actions, raises the level, refreshes
	/// life and attack, spends the fire, opens the LevelUp window trimmed to this level's icons,
	/// and checks again. Nothing happens while sakuraLife is 0 or less.
	/// </summary>
	public void ShowlevelUpWindow() {
		if(userData.data.sakuraLife <= 0) {
			return;
		}
		LevelUpSign.transform.Find("Finger").gameObject.SetActive(false);
		LevelUpSign.SetActive(false);

		Main.roomActionFlg = false;

		userData.data.level ++;
		// Life and attack come from Main's tables at the new level, and life is refilled to the
		// new maximum. From level 99 on, the old values stay.
		if(userData.data.level < 99) {
			userData.data.maxSakuraLife = Main.instance.maxLifeTable[userData.data.level];
			userData.data.sakuraLife = userData.data.maxSakuraLife;
			userData.data.sakuraAttack = Main.instance.attackPointTable[userData.data.level];
			Main.instance.updateSakuLifeImage();
		}




		if(UserData.instance.data.SEOn)
		{
			GameObject.Find("SeLevelUp").audio.Play ();
		}

		// Same cost that checkLevelUp compared against, since the level is now one higher. For
		// example, going from 3 to 4 with fire 500 and a cost of 300 leaves 200.
		int levelUpPoint= userData.needLevelUpPoint(userData.data.level);
		userData.data.fire -= levelUpPoint;
		Main.firePoint = userData.data.fire;
		// Brings the next ghost 15 earlier.
		userData.data.nextGhostCommingTime -= 15;

		// Reaching level 1 empties the room of ghosts and resets the ghost count.
		if(userData.data.level == 1) {
			userData.data.inRoomGhostCount = 0;
			GameObject[] ghosts=GameObject.FindGameObjectsWithTag("ghost");
			foreach(GameObject ghost in ghosts) {
				Destroy(ghost);
			}
		}

		UserData.Save();
		GameObject LevelUpWindow = (GameObject) Resources.Load("Window/LevelUp");
		GameObject.Instantiate(LevelUpWindow);

		// Each level hides a fixed set of the icon and label pairs 02 to 07 in the new window.
		// Only 07 is left at levels 1, 5, 10, 15, 21 and 27; only 02 at 2, 7, 12, 17, 23 and 29;
		// only 03 at 4, 9, 14, 19, 25 and 31; only 04 at 6, 11, 16 and 20; and only 06 at 3, 8,
		// 13, 18, 24, 30 and every unlisted level. All six are hidden at 22, 26, 28 and 32 to 35.
		if(userData.data.level == 1) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
		} else if(userData.data.level == 2) {
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 3) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 4) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 5) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
		} else if(userData.data.level == 6) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 7) {
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 8) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 9) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 10) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
		} else if(userData.data.level == 11) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 12) {
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 13) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 14) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 15) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
		} else if(userData.data.level == 16) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 17) {
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 18) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 19) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 20) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 21) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
		} else if(userData.data.level == 22) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 23) {
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 24) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 25) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 26) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 27) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
		} else if(userData.data.level == 28) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 29) {
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 30) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 31) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 32) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 33) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 34) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		} else if(userData.data.level == 35) {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon06").SetActive(false);
			GameObject.Find("Label06").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);			
			// Level 35 also removes every ghost, charm and fire object from the scene.
			GameObject[] ghosts=GameObject.FindGameObjectsWithTag("ghost");
			foreach(GameObject ghost in ghosts) {
				Destroy(ghost);
			}
			
			GameObject[] mayokes=GameObject.FindGameObjectsWithTag("mayoke");
			foreach(GameObject mayoke in mayokes) {
				Destroy(mayoke);
			}
			
			GameObject[] fires=GameObject.FindGameObjectsWithTag("fire");
			foreach(GameObject fire in fires) {
				Destroy(fire);
			}
		} else {
			GameObject.Find("icon02").SetActive(false);
			GameObject.Find("Label02").SetActive(false);
			GameObject.Find("icon03").SetActive(false);
			GameObject.Find("Label03").SetActive(false);
			GameObject.Find("icon04").SetActive(false);
			GameObject.Find("Label04").SetActive(false);
			GameObject.Find("icon05").SetActive(false);
			GameObject.Find("Label05").SetActive(false);
			GameObject.Find("icon07").SetActive(false);
			GameObject.Find("Label07").SetActive(false);
		}

		// Checks again, since the remaining fire may already cover the next level too.
		checkLevelUp();
	}


	/// <summary>
	/// Opens the ItemUse window and blocks room actions while it is up.
	/// </summary>
	public void showItemUseWindow() {
		GameObject itemUseObj = (GameObject) Resources.Load("Window/ItemUse");
		Instantiate(itemUseObj);

		Main.roomActionFlg = false;
	}

	/// <summary>
	/// Cycles through the five start poses: 0, 1, 2, 3, 4, then back to 0.
	/// </summary>
	public void playerPosChange() {
		playerPresetNum ++;
		if(playerPresetNum > 4) {
			playerPresetNum = 0;
		}
		playerPosPreset();
	}


	/// <summary>
	/// Five start poses for the character, indexed by playerPresetNum and by CameraControler's
	/// presetNum. Rotations are Euler angles with only the yaw set.
	/// </summary>
	private Vector3[] playerInitPos=new Vector3[]{new Vector3(12.46f,-2.222f,6.022f),new Vector3(-2.51f,-0.851f,14.986f),new Vector3(9.92f,-1.27f,15.21f),new Vector3(6.7f,-0.994f,11),new Vector3(6.5f,-2.313f,9.11f)};
	private Vector3[] playerInitRot=new Vector3[]{new Vector3(0,-60,0),new Vector3(0,110,0),new Vector3(0,-140.8f,0),new Vector3(0,88.202f,0),new Vector3(0,-175f,0)};

	private int playerPresetNum=0;

	/// <summary>
	/// Moves and turns the character controller to the current preset at once.
	/// </summary>
	private void playerPosPreset() {
		con.transform.position = playerInitPos[playerPresetNum];
		con.transform.rotation = Quaternion.Euler (playerInitRot[playerPresetNum]);
	}

	/// <summary>
	/// One row per ghost id from 1 to 35, in order. exorcismAction reads only the first clip name
	/// of each row and loads it from Resources under Sound/.
	/// </summary>
	private string[][] exorcismGhostVoice = new string[][] {
		new string[]{"gyaaaa_d"}, //001
		new string[]{"2oide"}, //002
		new string[]{"are"}, //003
		new string[]{"chandler1"}, //004
		new string[]{"moujya2"}, //005
		new string[]{"gyaaaa_d"}, //006
		new string[]{"gyaaaa_d"}, //007
		new string[]{"reikan"}, //008
		new string[]{"scream1"}, //009
		new string[]{"warai_kodomo"}, //010
		new string[]{"gyaaaa_d"}, //011
		new string[]{"5ihihi"}, //012
		new string[]{"are"}, //013
		new string[]{"aaaa"}, //014
		new string[]{"himei"}, //015
		new string[]{"gyaaaa_d"}, //016
		new string[]{"himei2"}, //017
		new string[]{"aaaa"}, //018
		new string[]{"se_maoudamashii_voice_monster03"}, //019
		new string[]{"moujya2"}, //020
		new string[]{"se_maoudamashii_voice_monster03"}, //021
		new string[]{"se_maoudamashii_voice_monster03"}, //022
		new string[]{"scream_of_a_monster1"}, //023
		new string[]{"scream_of_a_monster1"}, //024
		new string[]{"are"}, //025
		new string[]{"d_uguho"}, //026
		new string[]{"mamono"}, //027
		new string[]{"se_maoudamashii_voice_monster03"}, //028
		new string[]{"devil_groaning3"}, //029
		new string[]{"bull_monster"}, //030
		new string[]{"daremoasondekurenai"}, //031
		new string[]{"kioku"}, //032
		new string[]{"samurai_shouting2"}, //033
		new string[]{"3_zon_kizuku"}, //034
		new string[]{"devil_groaning3"}, //035
	};

	/// <summary>
	/// Tutorial timer: waits the given number of seconds, then advances one step exactly as reading
	/// a message does.
	/// </summary>
	private IEnumerator WaitTime(float time) {
		yield return new WaitForSeconds(time);
		onReaded();
	}

	/// <summary>
	/// The single point where the tutorial advances, also used as the MessageController onReaded
	/// handler. It adds one to tutoProgress and sets tutoFlg so the next tutorialProcess call runs
	/// the new step. For example, reading message 79 at step 302 makes 303, and the next Update
	/// shows message 80.
	/// </summary>
	private void onReaded()
	{
		userData.data.tutoProgress++;
		tutoFlg = true;
	}

	/// <summary>
	/// Reuses the player start presets, so presetNum must be a valid index into them (0-4).
	/// </summary>
	private void CameraControler(GameObject go, int presetNum)
	{
		// go is not read. Only the character controller moves, so preset 0 gives the same pose as
		// playerPosPreset at start-up.
		con.transform.position = playerInitPos[presetNum];
		con.transform.rotation = Quaternion.Euler (playerInitRot[presetNum]);
	}
	
}

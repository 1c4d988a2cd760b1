using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using LitJson;

public class Main : MonoBehaviour
{
		public const int SCENE_MAIN = 0;
		public const int SCENE_DICTIONARY = 1;
		public const int SCENE_EXCHANGE = 2;
		public int DebugGhostId = -1;
		public bool DebugStart = false;
		public static Main instance;
		public static InfoData AppInfo;
		public static bool bunnerAdsVisibleFlg = false;
		public GameObject BunnerObj = null;
		public AdsController Bunner;

		public int sakuraHealInterval = 30;

		private GameObject characterObj;
		private CharacterController con;
		public Camera mainCamera;
		public Camera itemCamera;
		public Camera dictCamera;
		public Camera exchangeCamera;
		public Camera uiCamera;
		public static int ghostCommingInterval = 15;
		public static int fireNumFactor = 1;
		public GameObject CMButton;
		public GameObject BaseIF;
		public UILabel lvLabel;
		public UILabel pointLabel;
		public GameObject LevelMeter;
		public GameObject ButtonBuyItem;
		public static int firePoint = 0;
		

		public UILabel nextPointLabel;
		public UILabel maxLvLabel;
		public GameObject nextLvObj;
		public GameObject sakulifeAnchor;

		public GameObject attackPointObj;
		public UILabel attackPointLabel;

		public bool sakuraFirstMove = false;

		public GameObject UIRoot;
		public GameObject UIRootBuy;

		public static bool roomActionFlg = true;

		public GameObject mainLight;
		public static int innerScene = SCENE_MAIN;

		private static bool nendShowFlg = false;

		public static float phenomenonTime = 0;
		public static float nextPhenomenonTime = 0;
		public static int phenomenonId;

		private float intervalTime = 0;
		private float intervalTimeMayoke = 0;
		private float intervalTimePhenomenon = 0;

		public GameObject top_box;
		public GameObject bottom_box;
		

		private int transitionStep = 0;
		private float cameraChangTime = 0;
		private Camera toCamera;
		private List<InRoomGhost> inRoomGhostList;
		UserData userData;

		public static SoundManager sm;
		public static int mayokeCount;

		public static bool inRoomNewest;


		private bool resumeFlg = false;

		public static int ofudaId = 0;
		public static long ofudaEndTime;
		public static bool OfudaEndFlag = false;
		public static bool AdsFlg = false;
		public static bool hamayaUse = false;

		public int[] healItemStatus;

		public static int sakuraDamageId = 0;
		public static GameObject sakuraDamageGhostObj;
		private Vector3 lastSakuraPos = Vector3.zero;
		public float invincibleTime = 1.0f;
		public bool deadFlg = false;
		public static bool sakuraMoveFlg = false;

		private float sakuraSpeed = 0.0f;

		public bool gameStartFlg = true;
		

		public GameObject damageRedImage;

		public static bool purchaseWindowMode;

    // Sakura's Life.
    public int[] maxLifeTable = new int[]
    {
        3,4,5,6,7,8,9,
        // Levels 7 to 98 keep the last value.
        9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,
        9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,
        9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,
        9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,9,
    };

		//***********
		// HealItem
		public int[] healItemAppearTIme = new int[]
		{
			100,
			75,
			55,
			40,
			30,
			23,
			18,
			// Levels 7 to 98 keep the last value.
			18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,
			18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,
			18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,
			18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18,18
		};
		
		//***********
    // Sakura's Attack Point.
    public int[] attackPointTable = new int[]
    {
        2,
        4,
        6,
        8,
        10,
        12,
        15,
        // Levels 7 to 98 keep the last value.
        15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,
        15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,
        15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,
        15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,
    };

		void  Awake ()
		{
				Debug.Log ("********** Main.Awake ***********");
				instance = this;

				userData = UserData.instance;
				try {
						UserData.Load ();
				} catch (Exception e) {
						Debug.Log ("********** userData.Load Failed ***********");
						userData.data.tutoProgress = 0;
				}
				Debug.Log ("********** 111 tutoProgress :" + userData.data.tutoProgress);
				if (userData.data.ghostCount == null) {
						userData.data.tutoProgress = 0;
				}
				Debug.Log ("********** 222 tutoProgress :" + userData.data.tutoProgress);
				if (userData.data.tutoProgress < 220) {
						userData.data.tutoProgress = 0;
				}

				Debug.Log ("********** 333 tutoProgress :" + userData.data.tutoProgress);
				
				userData.data.lastHealTime = TimeHelper.TickSec ();

				AppInfo = new InfoData();
				StartCoroutine(downloadInfoData());

				if (userData.data.tutoProgress == 0) {
						userData.data.level = 0;
						userData.data.fire = 0;
						userData.data.debutGhostFlg = true;
						userData.data.appReview = false;
						userData.data.appReviewOfuda = false;
						userData.data.tutoProgress = 1;
						userData.data.debutGhostIds = new List<int> ();
						userData.data.firstMovieIds = new List<int> ();
						userData.data.ghostCount = new int[35];
						userData.data.lastInRoomTime = 0;
						userData.data.nextGhostCommingTime = 0;
						userData.data.inRoomGhostCount = 0;
			userData.data.deadRoomInNewGhostId = -1;
			userData.data.purchaseFire1 = 0;
			userData.data.purchaseFire2 = 0;
			userData.data.purchaseFire3 = 0;
			userData.data.doubleOfuda = false;
			userData.data.hamaya01 = false;
			userData.data.hamaya02 = false;
			userData.data.hamaya03 = false;

			userData.data.BGMOn = true;
			userData.data.SEOn = true;
			userData.data.VIBEOn = true;

						userData.data.maxSakuraLife = maxLifeTable [userData.data.level];
						
						userData.data.sakuraLife = userData.data.maxSakuraLife;


						userData.data.sakuraAttack = attackPointTable [userData.data.level];

            userData.data.gotHealItem = false;
						UserData.Save ();
				} 
				Debug.Log ("progress" + userData.data.tutoProgress);
				Debug.Log ("level" + userData.data.level);
				if (DebugStart) {
						userData.data.inRoomGhostCount = 0;
						userData.data.nextGhostCommingTime = TimeHelper.TickSec () + 5;
				}
				GhostData.LoadMasters ();
				GhostAppearData.LoadMasters ();
				GhostActionData.LoadMasters ();
				MessageData.LoadMasters();
				HealItemData.LoadMasters();

				innerScene = SCENE_MAIN;
				
				pointLabel.text = userData.data.fire.ToString ();
				lvLabel.text = (userData.data.level + 1).ToString ();
				firePoint = userData.data.fire;

      

				this.updateSOfudaCount();

				SoundInitialize ();
				characterObj = GameObject.Find ("Player");
				con = characterObj.GetComponent<CharacterController> ();



				Debug.Log ("********** 444 tutoProgress :" + userData.data.tutoProgress);
				Debug.Log ("********** 555 tutoProgress :" + userData.data.tutoProgress);
				resumeFlg = true;


		}
		private void  updateSOfudaCount ()
		{
				string nowDate = System.DateTime.Now.ToString ("yyyy/MM/dd");
				string oldDate = userData.data.lastStartupDate;
				if (nowDate != oldDate) {
						if (userData.data.hamaya02) {
								userData.data.hamayaSCount = 5;
						}
						if (userData.data.fuda02) {
								userData.data.fudaSCount = 3;
						}
				}
				userData.data.lastStartupDate = nowDate;

				UserData.Save ();
		}
		IEnumerator downloadInfoData()
		{
			WWW www = new WWW("http://app.example/res/exorcismr/infodata.txt?"+TimeHelper.TickSec());
			yield return www;

			if (www.error == null) {
				Debug.Log (www.text);

				var infodata = JsonMapper.ToObject<InfoData[]>(www.text);
				string os="editor";
				string versionName = "1.0.0";
                
                #if UNITY_EDITOR
                            os="editor";
                #endif

                #if UNITY_ANDROID
                            os="android";
							
							AndroidVersionCheck andVerCheck = new AndroidVersionCheck();
							versionName = andVerCheck.GetAppVersionName_Android();
                            
                #endif

				for(int i=0;i<infodata.Length;i++){
					if(infodata[i].os == os && infodata[i].appver == versionName){
						AppInfo=infodata[i];
						break;
					}
				}

				Debug.Log ("VersionName:"+versionName);
			}
		}
		
		void  Start ()
		{
				
				roomActionFlg = true;
				sakuraFirstMove = false;
				Debug.Log ("$$$$$$$$$$$$$$ aaaaaaaaaaaaaaaaaa ");
				
				GameObject smo = GameObject.FindGameObjectWithTag ("sound_manager");
				if (smo == null) {
						GameObject smr = (GameObject)Resources.Load ("SoundManager");
						smo = (GameObject)Instantiate (smr);
				}
				sm = smo.GetComponent<SoundManager> ();
				
				Debug.Log ("$$$$$$$$$$$$$$ bbbbbbbbbbbbbbbbbb ");
				
				// 初期化
				InRoomGhost.inRoomGhostList = new List<InRoomGhost> ();
				
				int roomInCount = userData.data.inRoomGhostCount;
				int ghostCtn = 0;
				Debug.Log ("$$$$$$$$$$$$$$ ccccccccccccccccccccc ");
				for (int i=0; i<userData.getMaxGhost(); i++) {
						InRoomGhost ghost = new InRoomGhost ();
						ghost.nextInRoomTime = TimeHelper.TickSec ();
						
						// 死亡後の新規ゴースト
						Debug.Log ("############# deadRoomInNewGhostId :" + userData.data.deadRoomInNewGhostId);
						if (userData.data.deadRoomInNewGhostId > 0) {
								GhostActionData actionData1 = GhostActionData.MasterByID (userData.data.deadRoomInNewGhostId);
								GhostData ghostData1 = GhostData.MasterByID (userData.data.deadRoomInNewGhostId);
								ghost.loadGhost (ghostData1, actionData1, true, false);
								ghostCtn++;
								roomInCount--;
								userData.data.deadRoomInNewGhostId = -1;
						}
						InRoomGhost.inRoomGhostList.Add (ghost);
				}
		Debug.Log ("$$$$$$$$$$$$$$ dddddddddddddddddddddddddd ");
				uiCamera.GetComponent<UIMain>().enabled = true;
                dictCamera.enabled = false;
                exchangeCamera.enabled = false;
		Debug.Log ("$$$$$$$$$$$$$$ eeeeeeeeeeeeeeeeeeeeeeeeeeee ");
                uiCamera.GetComponent<UIDict>().enabled = false;
				
				setMayokeCount ();
		Debug.Log ("$$$$$$$$$$$$$$ fffffffffffffffffffffffff ");
				
				//Ghostの登場条件
				if (userData.data.tutoProgress == 999) {
						Debug.Log ("$$$$$$$ inRoomGhostCount:" + userData.data.inRoomGhostCount);
						if (userData.data.inRoomGhostCount > userData.getMaxGhost ()) {
								userData.data.inRoomGhostCount = userData.getMaxGhost ();
						}
						for (int i=0; i<roomInCount; i++) {
								loadAndInRoomGhost ();
								ghostCtn++;
						}
						while (userData.data.nextGhostCommingTime < TimeHelper.TickSec () ) {
								if (ghostCtn >= userData.getMaxGhost ()) {
										break;
								}
								Debug.Log ("*********** START GHOST ****************");
								loadAndInRoomGhost ();
								
								userData.data.nextGhostCommingTime += Main.ghostCommingInterval;
								ghostCtn++;
						}
						userData.data.inRoomGhostCount = ghostCtn;
						UserData.Save ();
				} else {
						// Mid-story no ghost is loaded, so the room holds only the ones placed above.
						userData.data.inRoomGhostCount = ghostCtn;
				}

				userData.data.sakuraLife = userData.data.maxSakuraLife;
		Debug.Log ("$$$$$$$$$$$$$$ gggggggggggggggggggggggg ");
        
        
		healItemStatus = new int[HealItemData.Masters.Length];
		for (int i = 0; i < healItemStatus.Length; i++)
		{
			healItemStatus [i] = 0;
		}
		Debug.Log ("$$$$$$$$$$$$$$ hhhhhhhhhhhhhhhhhhhhhhhhhhhh ");

		this.updateSakuLifeImage ();

		this.reviewedOfuda();
		
		}

		
		void OnApplicationPause (bool pause)
		{
				if(pause){
					
				}else{
					if(AppInfo.dispad==1 && !UserData.purchaseHistory() && !purchaseWindowMode){
						
					}

					this.reviewedOfuda();
				}
		}

		private void reviewedOfuda(){
			if (userData.data.appReview && !userData.data.appReviewOfuda) {
				roomActionFlg = false;
				Debug.Log("*************** reviewed Ofuda00000000");
				GameObject prefab = (GameObject)Resources.Load("Window/ItemUseConfirm");
				GameObject window = (GameObject)Instantiate (prefab);
				ItemUseConfirmWindow	script = window.GetComponent<ItemUseConfirmWindow> ();
					script.reviewed = true;
					script.reviewedOfuda();
					userData.data.fire += 300;
					userData.data.appReviewOfuda = true;
					UserData.Save();
			}

		}

		private void  setMayokeCount ()
		{
				if (userData.data.lastInRoomTime != 0) {
						mayokeCount = (int)(TimeHelper.TickSec () - userData.data.lastInRoomTime) / 10;
				}
		}

		void Update ()
		{

				// PIのカウントの表示
				if (userData != null) {
						if (userData.data.fire > firePoint) {
								firePoint += 10;
								pointLabel.text = firePoint.ToString ();
						} else if (userData.data.fire <= firePoint) {
								firePoint = userData.data.fire;
								pointLabel.text = firePoint.ToString ();
						}
            lvLabel.text = (userData.data.level + 1).ToString();

            // NEXTの表示
            if (innerScene == SCENE_MAIN)
            {
                if (userData.data.level == 98)
                {
                    this.maxLvLabel.gameObject.SetActive(true);
                    this.nextLvObj.SetActive(false);
                }
                else
                {
                    this.maxLvLabel.gameObject.SetActive(false);
                    this.nextLvObj.SetActive(true);
                    this.nextPointLabel.text = userData.levelTable[userData.data.level + 1].ToString();
                }
                this.attackPointObj.SetActive(true);
                this.attackPointLabel.text = userData.data.sakuraAttack.ToString();
            }
            
            // メーターを表示しなくする.
            else
            {
                this.maxLvLabel.gameObject.SetActive(false);
                this.nextLvObj.SetActive(false);
                this.attackPointObj.SetActive(false);
            }
				}
        invincibleTime -= Time.deltaTime;
        if (invincibleTime <= 0)
        {
          invincibleTime = 0f;
        }
				if (innerScene != SCENE_MAIN) {
						return;
				}


				if (userData.data.tutoProgress < 999 || !roomActionFlg) {
						intervalTime += Time.deltaTime;
						if(intervalTime>=1){
							intervalTime = 0;
							AdsController.instance.bunnerHide();
						}


						if (userData.data.tutoProgress == 104) {
								//待機から移動を開始になった時に再生
		                		if(sakuraDamageId>0)
		                		{
		                  			userData.data.lastHealTime = TimeHelper.TickSec();

		                  			StartCoroutine (sakuraDamage (sakuraDamageId));
		                  			sakuraDamageId = 0;
		                		}
						}
						// ゲーム開始するまではダメージなし
						return;
				}



				if (userData.data.sakuraLife < userData.data.maxSakuraLife) {
				} else {

				}

				intervalTime += Time.deltaTime;
				if (intervalTime >= 1) {
						intervalTime = 0;
						int inRoomSize = 0;

			AdsController.instance.bunnerShow();
						// HealItem
						if (UnityEngine.Random.Range(0, healItemAppearTIme[userData.data.level]) == 0)
						{
							UnityEngine.Debug.Log("!!!!!!! HealItem !!!!!!!!!");
							string spriteName = String.Empty;
							int healStatusSum = 0;
							for (int i = 0; i < healItemStatus.Length; i++)
							{
								healStatusSum = healStatusSum + healItemStatus [i];
							}
	
							if (healStatusSum < maxLifeTable [userData.data.level])
							{
								int index = 0;
								for (int i = 0; i < 10; i++) {
				      						index = UnityEngine.Random.Range (0, HealItemData.Masters.Length);
				      						if (healItemStatus [index] == 0)
				      							break;
								}
					
								healItemStatus[index] = 1;
								GameObject healPrefab = (GameObject)Resources.Load("HealItem");
								GameObject healObj = (GameObject)Instantiate(healPrefab);
								Heal heal = healObj.GetComponent<Heal>();
								heal.Setup(index);
							}
						}					

                   if(InRoomGhost.inRoomGhostList.Count < userData.getMaxGhost()){
                    
                      for(int i=0, missing = userData.getMaxGhost() - InRoomGhost.inRoomGhostList.Count; i < missing; i++ ){
                        InRoomGhost ghost = new InRoomGhost();
                        InRoomGhost.inRoomGhostList.Add(ghost);
                      }
                   }
	
						if (userData.data.nextGhostCommingTime < TimeHelper.TickSec () && 
							userData.data.inRoomGhostCount < userData.getMaxGhost()) {
								loadAndInRoomGhost ();
								
								userData.data.nextGhostCommingTime += Main.ghostCommingInterval;
								userData.data.inRoomGhostCount++;
								UserData.Save ();
						}
						bool matchNewGhost = false;
						foreach (InRoomGhost roomGhost in InRoomGhost.inRoomGhostList) {
								if (roomGhost.ghostObj != null) {//null 出たので。
										if (roomGhost.ghostObj.GetComponent<Ghost> ().newGhost) {
												matchNewGhost = true;
												break;
										}
								}
						}
						inRoomNewest = matchNewGhost;

						//バナー
						if(AppInfo!=null &&  AppInfo.dispad == 1 && !UserData.purchaseHistory())
						{
						}
				}
				//迷っているものを増やす
				intervalTimeMayoke += Time.deltaTime;
				if (intervalTimeMayoke >= 10) {
						intervalTimeMayoke = 0;
						if (innerScene == SCENE_MAIN) {
								userData.data.lastInRoomTime = TimeHelper.TickSec ();
						}
				}
				
				if (mayokeCount > 0) {
						mayokeGoods ();
				}
				phenomenonTime += Time.deltaTime;
				intervalTimePhenomenon += Time.deltaTime;
				if (intervalTimePhenomenon >= 10) {
						intervalTimePhenomenon = 0;
						phenomenon ();
				}

		if (ofudaId>0 && TimeHelper.TickSec() > ofudaEndTime) {
				
				ofudaId = 0;
				OfudaEndFlag = true;
				ghostCommingInterval = 15;
				fireNumFactor = 1;
		}

		//****************************
		// Sakura's Life Check.
		if (userData.data.sakuraLife > 0) {
        
        //Ghostからの攻撃
        if(sakuraDamageId>0)
        {
          userData.data.lastHealTime = TimeHelper.TickSec();

          StartCoroutine (sakuraDamage (sakuraDamageId));
          sakuraDamageId = 0;
        }
        
				if (TimeHelper.TickSec () >= userData.data.lastHealTime + this.sakuraHealInterval) {
						Debug.Log ("Sakura Heal!!!!!!");
						if (userData.data.sakuraLife < userData.data.maxSakuraLife) {
								userData.data.sakuraLife++;

								// 回復した時
								this.updateSakuLifeImage();
             
						}
						userData.data.lastHealTime = TimeHelper.TickSec ();
				}
		}

		}

    public void updateSakuLifeImage()
    {
      Main.DestroyByTag ("sakulife");
      
      float anchorX = this.sakulifeAnchor.transform.localPosition.x;
      float anchorY = this.sakulifeAnchor.transform.localPosition.y;
      GameObject res = (GameObject)Resources.Load ("sakulife");
      for (int i = 0; i < userData.data.maxSakuraLife; i++) {
        GameObject lifeSpriteObject = NGUITools.AddChild (this.sakulifeAnchor, res);
        lifeSpriteObject.transform.localPosition = new Vector3 (i * 28, 0, 0);
        lifeSpriteObject.name = "sakulife_" + i;
        UISprite uiImage = lifeSpriteObject.GetComponent<UISprite> ();
        if (i < userData.data.sakuraLife) {
          uiImage.spriteName = "sakulife";
        } else {
          uiImage.spriteName = "sakumaxlife";
        }
      }
      
    }

		private IEnumerator sakuraDamage (int sakuraDamageId)
		{
				if (invincibleTime > 0) {
						yield break;
				}
				Debug.Log ("!!!!!!!!!!damage time=" + Time.time + "   invincible:" + invincibleTime);
				invincibleTime = 0.1f;
				userData.data.sakuraLife--;
        
        this.updateSakuLifeImage();
		    damageRedImage.SetActive(true);

				StartCoroutine (surprizeDmageEffect(sakuraDamageId));
				sm.playSakuraVoice (con.transform.position);
				
				yield return new WaitForSeconds(0.5f);
		   damageRedImage.SetActive(false);
				sakuraLifeToEffect();

				if(userData.data.sakuraLife<=0){//Dead
						StartCoroutine (sakuraDead ());
				}

				yield return null;
		}
		private IEnumerator sakuraDead ()
		{
				if(deadFlg){
					yield break;
				}
				deadFlg = true;
				Debug.Log ("################### Sakura Dead ########################");
				int ghostId = -1;
				if (sakuraDamageGhostObj != null) {
						ghostId = sakuraDamageGhostObj.GetComponent<Ghost>().ghostData.id;
						iTween.LookTo (con.gameObject, iTween.Hash ("time", 0.7, "looktarget", sakuraDamageGhostObj.transform.position));
				}
		if (userData.data.tutoProgress == 999) {
			userData.data.fire -= (int)(userData.data.fire * 0.05);
		}


				//Ghost新規判定
				if (userData.data.tutoProgress == 999) {
						Debug.Log ("Sakura Dead111111!!!!!!!!!!! new Ghost ID Save");
						userData.data.deadRoomInNewGhostId = -1;
						foreach (InRoomGhost roomGhost in InRoomGhost.inRoomGhostList) {
								if (roomGhost.ghostObj != null) {
										Ghost ghost = roomGhost.ghostObj.GetComponent<Ghost> ();
										Debug.Log ("ghost id:" + ghost.ghostId);
										if (ghost.newGhost) {
												Debug.Log ("Sakura Dead2222222!!!!!!!!!!! new Ghost ID:" + ghost.ghostId);
												userData.data.deadRoomInNewGhostId = ghost.ghostId;
												break;
										}
								}
						}
						AdsController.instance.needShowInterstitial = true;
					UserData.Save ();
				}

				yield return new WaitForSeconds(0.7f);
				Screenshot.instance.DeadAutoSS (ghostId);
				yield return new WaitForSeconds(0.5f);
				AudioClip clip = Resources.Load ("Sound/sakura_dead", typeof(AudioClip)) as AudioClip;
				if (userData.data.SEOn) {
						AudioSource.PlayClipAtPoint (clip, con.transform.position);
				}

				mainCamera.gameObject.animation.Play ();
				Debug.Log ("ccccccccccc");
				yield return new WaitForSeconds (1.5f);
				Debug.Log ("dddddddddddd");
				GameObject bsres = (GameObject)Resources.Load ("BloodScreen");
				GameObject bsObj = NGUITools.AddChild (UIRoot, bsres);
				bsObj.transform.localPosition = new Vector3 (0, 1700, 0);
				iTween.MoveTo (bsObj, iTween.Hash ( "y", -818, "islocal", true, "time", 3.0f));

				if (userData.data.tutoProgress == 999) {
						//BGM
						mainCamera.gameObject.audio.Stop ();

				AudioClip clipDeadBgm = Resources.Load ("Sound/title", typeof(AudioClip)) as AudioClip;
				if (userData.data.BGMOn) {
						AudioSource.PlayClipAtPoint (clipDeadBgm, con.transform.position);
				}
				}
				yield return new WaitForSeconds (3.0f);

				if (userData.data.tutoProgress < 999) {
            userData.data.sakuraLife = userData.data.maxSakuraLife;
						invincibleTime = 99999;
						Debug.Log ("********** Dead And Arrive");
						userData.data.tutoProgress = 105;
						
						deadFlg = false;
						UIMain.tutoFlg =true;
						yield return new WaitForSeconds (1.5f);
						Destroy (bsObj);
				} else {
			UserData.Save ();
					
				}
				yield return null;
		}
		private IEnumerator surprizeDmageEffect (int sakuraDamageId)
		{
				if(sakuraDamageId==3 || sakuraDamageId==35){
					iTween.ShakeRotation(con.gameObject,iTween.Hash("y",5.0,"x",5.0,"time",0.7));
				}
				if (UnityEngine.Random.Range(0,5)!=0) {
					yield break;
				}

				if (sakuraDamageId == 1 || sakuraDamageId == 11 || sakuraDamageId == 17) {
						GameObject surprizePrefab = (GameObject)Resources.Load ("Ghost/surpriseTex/surpriseHand");
						if (sakuraDamageId == 1 || sakuraDamageId == 17) {
								surprizePrefab = (GameObject)Resources.Load ("Ghost/surpriseTex/surpriseHand");
						} else if (sakuraDamageId == 11) {
								surprizePrefab = (GameObject)Resources.Load ("Ghost/surpriseTex/surpriseGel");
						}
						GameObject surpriseImageObj = (GameObject)Instantiate (surprizePrefab);
						surpriseImageObj.transform.parent = GameObject.Find ("UICamera").transform;
						surpriseImageObj.transform.localPosition = new Vector3 (UnityEngine.Random.Range (-500.0f, 500.0f), UnityEngine.Random.Range (-250.0f, 250.0f), 0.0f);
						surpriseImageObj.transform.localScale = new Vector3 (1, 1, 1);
						yield return new WaitForSeconds (0.8f);
						if (sakuraDamageId == 1 || sakuraDamageId == 17) {
								int i;
								for (i=0; i<10; i++) {
										yield return new WaitForSeconds (0.1f);
										surpriseImageObj.GetComponent<UITexture> ().alpha -= 0.1f;
								}
						}
						Destroy (surpriseImageObj);
				}
				if (sakuraDamageId == 4 || sakuraDamageId == 35 || sakuraDamageId == 30) {
						Handheld.Vibrate ();
				}
				if (sakuraDamageId == 9 || sakuraDamageId == 35 || sakuraDamageId == 30) {
						Handheld.Vibrate ();
						
						if (UnityEngine.Random.Range (0, 5) != 0) {
								yield break;
						}
						int i;
						for (i=0; i<50; i++) {
								con.Move (con.transform.forward * -2.0f * Time.deltaTime);
						}
						iTween.RotateTo (con.gameObject, iTween.Hash ("time", 2.5f, "x", -90.0f));
						yield return new WaitForSeconds (0.5f);
						iTween.RotateTo (con.gameObject, iTween.Hash ("time", 2.5f, "x", 0.0f));
				}
				yield return null;
		}
		
	public void sakuraLifeToEffect()
	{
	}

		private void  loadAndInRoomGhost ()
		{
				Debug.Log ("******************Ghost Comming1****************");
				string debutIdsText = string.Empty;
				foreach (int debutGhostId in userData.data.debutGhostIds) {
						debutIdsText += debutGhostId.ToString () + ",";
				}
				Debug.Log ("debutGhostIds:" + debutIdsText);
				
				List<int> availableIds = new List<int> ();
				int sortedLevel = userData.data.level + 1;
				if (userData.data.level > 35) {
						sortedLevel = 36;
				}
				for (int i=0; i<35; i++) {
						if (GhostData.MasterByID (i + 1).sorted <= sortedLevel) {
								availableIds.Add (i + 1);
						}
				}
				
				List<int> waitList = new List<int> ();
				bool matchNewGhost = false;//isNewGhostがどれもfalseの場合 （最後に部屋に入ったNewがfalseなる場合ぐらい
				foreach (InRoomGhost roomGhost in InRoomGhost.inRoomGhostList) {
						if (roomGhost.ghostObj != null) {//null 出たので。
								Ghost ghost = roomGhost.ghostObj.GetComponent<Ghost> ();
								if (ghost.newGhost) {
										matchNewGhost = true;
										break;
								}
						}
				}
				
				//Surpriseフラグチェック 現在の部屋内
				bool stop_surprise_flg = false;
				bool surpriseFlg = false;
				foreach (InRoomGhost roomGhost in InRoomGhost.inRoomGhostList) {
						if (roomGhost.ghostObj != null) {//null 出たので。
								Ghost ghost = roomGhost.ghostObj.GetComponent<Ghost> ();
								if (ghost.surpriseFlg) {
										stop_surprise_flg = true;
										break;
								}
						}
				}
				if(!stop_surprise_flg && UnityEngine.Random.Range(0,3) == 0)
				{
					surpriseFlg = true;
				}
		
				
				//最後にゴーストが部屋に入っている場合、現在部屋に入っているならば、Newは出ない。
				if (!matchNewGhost && sortedLevel > userData.data.debutGhostIds.Count) {
						foreach (int debutId in availableIds) {
								if (!userData.data.debutGhostIds.Contains (debutId)) {
										waitList.Add (debutId);
								}
						}
				}
				if (waitList.Count == 0) {
						userData.data.debutGhostIds.ForEach ((int debutGhostId) => {
								waitList.Add (debutGhostId);
						});
				}

				int randomRange = UnityEngine.Random.Range (1, waitList.Count + 1);
				int id = waitList [randomRange - 1];

				if (DebugGhostId > 0) {
						id = DebugGhostId;
				}

				if (id == 36) {
						id = 1;
				}

				foreach (InRoomGhost ghost in InRoomGhost.inRoomGhostList) {

						if (ghost.ghostObj == null) {
								// 一度見被っているかどうか
								bool firstGhost = !userData.data.firstMovieIds.Contains (id);
								if (firstGhost && roomActionFlg) {
										Debug.Log ("newGnewGnewGnewGnewGnewGnewGnewGnewGnewGnewGnewGnewGnewGnewG");
										// 3番目以降
										if (id >= 3) {
												GameObject actionPrefab = (GameObject)Resources.Load ("FirstGhostAction/FirstGhostAction" + id);
												GameObject actionObj = (GameObject)Instantiate (actionPrefab);
												if (actionObj != null) {
														roomActionFlg = false;
														userData.data.firstMovieIds.Add (id);
												}
										}
								}
								ghost.loadGhost (GhostData.MasterByID (id), GhostActionData.MasterByID (id), !userData.data.debutGhostIds.Contains (id),surpriseFlg);
								break;
						}
				}
				if(UserData.instance.data.SEOn){
				}
		}
		
		void  FixedUpdate ()
		{
				if (userData.data.tutoProgress < 900) {
						return;
				}
				float sakuraSpeedPrev = sakuraSpeed;
				sakuraSpeed = (con.transform.position - lastSakuraPos).magnitude / Time.deltaTime;
				lastSakuraPos = con.transform.position;
				if (sakuraSpeed + sakuraSpeedPrev > 0) {
						sakuraMoveFlg = true;
						sakuraFirstMove = true;
				} else {
						sakuraMoveFlg = false;
				}
		}
		public void  mayokeGoods ()
		{
				if (userData.data.level < 4 && ofudaId==0) {
						mayokeCount = 0;
				}
				GameObject[] goods = GameObject.FindGameObjectsWithTag ( "mayoke");
				for (int i=0; i<mayokeCount; i++) {
						if (i + goods.Length >= userData.data.level + 6 && ofudaId==0) {
								break;
						}
						GameObject goodsBasePrefab = (GameObject)Resources.Load ("MayokeGoods");
						GameObject mayokeBase = (GameObject)Instantiate (goodsBasePrefab);
						mayokeBase.transform.position = new Vector3 (UnityEngine.Random.Range (1.1f, 10f), -3.8f, UnityEngine.Random.Range (6.4f, 13f));
						int goodsId = UnityEngine.Random.Range (0, userData.mayokeGoodsLevel [userData.data.level]);
						GameObject goodsPrefab = (GameObject)Resources.Load (Mayoke.goodsNames [goodsId]);
						GameObject go = (GameObject)Instantiate (goodsPrefab);
						go.transform.parent = mayokeBase.transform;
						go.transform.localPosition = new Vector3 (0f, 0f, 0f);
						Mayoke mayokeScript = mayokeBase.GetComponent<Mayoke> ();
						mayokeScript.onTrigger += onMayokeTrigger;
						mayokeScript.goodsId = goodsId;
				}
				ofudaId = 0;
				mayokeCount = 0;
		}
		public void onMayokeTrigger (GameObject obj)
		{
				Debug.Log ("Main Mayoke ayokeMayokeMayoke");
				UIMain uiScript = GameObject.Find ("UICamera").GetComponent<UIMain> ();
				uiScript.onMayokeTrigger (obj);
		}

		private void  phenomenon ()
		{
				Debug.Log ("*************************Phenomenon");
				if (userData.data.level < 8) {
						return;
				}
				if (userData.data.level < 13) {
						phenomenonId = UnityEngine.Random.Range (0, 3);
				} else if (userData.data.level < 18) {
						phenomenonId = UnityEngine.Random.Range (0, 4);
				} else if (userData.data.level < 22) {
						phenomenonId = UnityEngine.Random.Range (0, 5);
				} else {
						phenomenonId = UnityEngine.Random.Range (0, 6);
				}
				if (phenomenonTime < nextPhenomenonTime) {
						return;
				}
				Debug.Log ("*************************Phenomenon START");
				if (UserData.instance.data.VIBEOn) {
						Handheld.Vibrate ();
				}
				if (userData.data.SEOn && UserData.instance.data.SEOn) {
						GameObject.Find ("SePhenomenon").audio.Play ();
				}
				phenomenonTime = 0;
				switch (phenomenonId) {
				case 0:
						mainLight.light.GetComponent<LightEffect> ().startPowerDown ();
						break;
				case 1:
						GameObject handPrefab = (GameObject)Resources.Load ("effect/Wall_BloodHand");
						GameObject handObj = (GameObject)Instantiate (handPrefab);
						handObj.GetComponent<AppearBloodHand> ().startHand ();
						break;
				case 2:
						GameObject.Find ("animate_sofa").gameObject.GetComponent<PolternController> ().animStart = true;
						GameObject.Find ("animate_chair1").gameObject.GetComponent<PolternController> ().animStart = true;
						GameObject.Find ("animate_chair2").gameObject.GetComponent<PolternController> ().animStart = true;
						GameObject.Find ("animate_chair3").gameObject.GetComponent<PolternController> ().animStart = true;
						GameObject.Find ("animate_bed").gameObject.GetComponent<PolternController> ().animStart = true;
						if (userData.data.SEOn) {
								GameObject.Find ("SePolter").audio.Play ();
						}
						break;
				case 3:
						GameObject wallPrefab = (GameObject)Resources.Load ("effect/horror_wall_02");
						GameObject wallObj = (GameObject)Instantiate (wallPrefab);
						if (userData.data.SEOn) {
								GameObject.Find ("SeBloodSplash").audio.Play ();
						}
						Destroy (wallObj, 10f);
						break;
				case 4:
						GameObject[] doors = GameObject.FindGameObjectsWithTag ("door");
						for (int i = 0; i < doors.Length; i++) {
								DoorController door = doors [i].GetComponent<DoorController> ();
								door.openSpeed = 150f;
								door.closeTime = 0f;
								door.loopNum = 5f;
								door.startDeley = UnityEngine.Random.Range (0f, 2f);
								door.openAndClose ();
						}
						break;
				case 5:
						GameObject splashPrefab = (GameObject)Resources.Load ("effect/Wall_BloodSplash");
						GameObject splashObj = (GameObject)Instantiate (splashPrefab);
						if (userData.data.SEOn) {
								GameObject.Find ("SeBloodSplash").audio.Play ();
						}
						Destroy (splashObj, 10f);
						break;
				default:
						break;
				}
				setNextPhonomenonTime ();
		}

		private void  setNextPhonomenonTime ()
		{
				nextPhenomenonTime = UnityEngine.Random.Range (30, 180);
		}
		
		void onClick ()
		{
				Debug.Log ("OnClick***************");
		}
		
		public void toDictionary ()
		{
				if (innerScene == SCENE_DICTIONARY) {
						return;
				}
				StartCoroutine (toDictCoroutine ());
		}
		// View Dictionary
		private IEnumerator toDictCoroutine ()
		{
		
				innerScene = SCENE_DICTIONARY;
				
				GameObject dictButton = GameObject.Find ("ButtonDictionary");
				GameObject newGhostBadge = GameObjectUtil.getGameObject (dictButton, "newGhostBadge");
				iTween.ScaleTo (newGhostBadge, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", .5, "islocal", true));

				LevelMeter.SetActive (false);
                Main.instance.sakulifeAnchor.SetActive(false);
				ButtonBuyItem.SetActive (false);

				// SE
				if(userData.data.SEOn){
					GameObject.Find("SeButton").audio.Play();
				}

				itemCamera.enabled = false;
                BaseIF.SetActive(false);
        while (top_box.transform.localPosition.y > 240)
        {
					top_box.transform.localPosition = new Vector3 (0, top_box.transform.localPosition.y - 20, 0);
					bottom_box.transform.localPosition = new Vector3 (0, bottom_box.transform.localPosition.y + 20, 0);
					yield return null;
		}

		dictCamera.enabled = true;
		GameObject.Find("DictionaryBgm").audio.Play();
		exchangeCamera.enabled = false;
		GameObject.Find("ExchangeBgm").audio.Stop();
		mainCamera.enabled = false;
		mainCamera.gameObject.audio.Stop();
		uiCamera.GetComponent<UIMain> ().enabled = false;
		uiCamera.GetComponent<UIDict> ().enabled = true;
		uiCamera.GetComponent<UIDict> ().baseIFSetting();
		uiCamera.GetComponent<UIDict> ().setGhostMode ();
		uiCamera.GetComponent<UIDict> ().ghostDictReload ();
		uiCamera.GetComponent<UIExchange>().enabled = false;
				GameObject[] fires = GameObject.FindGameObjectsWithTag ("fire");
				foreach (GameObject fire in fires) {
						Destroy (fire);
				}

				yield return new WaitForSeconds(1f);
				while (top_box.transform.localPosition.y < 600)
				{
						top_box.transform.localPosition = new Vector3 (0, top_box.transform.localPosition.y + 20, 0);
						bottom_box.transform.localPosition = new Vector3 (0, bottom_box.transform.localPosition.y - 20, 0);
						yield return null;
				}
				
				BaseIF.SetActive (true);

				//Bunnerサイズを元に戻す//
				AdsController.instance.bunnerHide();
				yield return null;
		}
		
		public void toExhacge ()
		{
				if (innerScene == SCENE_EXCHANGE) {
						return;
				}
				StartCoroutine (toExtCoroutine ());
		}
		
		// View Exchange
		private IEnumerator toExtCoroutine ()
		{
				if (userData.data.SEOn) {
						GameObject.Find("SeButton").audio.Play();
				}

				innerScene = SCENE_EXCHANGE;
				itemCamera.enabled = false;
				BaseIF.SetActive (false);
                Main.instance.sakulifeAnchor.SetActive(false);
				Debug.Log ("positionY:" + top_box.transform.position.y);
				while (top_box.transform.localPosition.y > 240)
				{
						top_box.transform.localPosition = new Vector3 (0, top_box.transform.localPosition.y - 20, 0);
						bottom_box.transform.localPosition = new Vector3 (0, bottom_box.transform.localPosition.y + 20, 0);
						yield return null;
				}
				dictCamera.enabled = false;
				GameObject.Find("DictionaryBgm").audio.Stop();
		exchangeCamera.enabled = true;
		GameObject.Find("ExchangeBgm").audio.Play();
		mainCamera.enabled = false;
		mainCamera.gameObject.audio.Stop();
				uiCamera.GetComponent<UIMain> ().enabled = false;
				uiCamera.GetComponent<UIDict> ().enabled = false;
		uiCamera.GetComponent<UIExchange>().enabled = true;
		uiCamera.GetComponent<UIExchange>().baseIFSetting();
		uiCamera.GetComponent<UIExchange> ().setHamayaMode ();
        UIWidget meterWidget = LevelMeter.GetComponent<UIWidget>();
        UIWidget buyButtonWidget = ButtonBuyItem.GetComponent<UIWidget>();
        meterWidget.leftAnchor.absolute = 1200;
        meterWidget.topAnchor.absolute = -280;
        buyButtonWidget.leftAnchor.absolute = 600;
        buyButtonWidget.rightAnchor.absolute = 640;
        buyButtonWidget.topAnchor.absolute = -40;
        buyButtonWidget.bottomAnchor.absolute = -85;
		

				GameObject[] fires = GameObject.FindGameObjectsWithTag ("fire");
				foreach (GameObject fire in fires) {
						Destroy (fire);
				}
				
				yield return new WaitForSeconds(1f);
				while (top_box.transform.localPosition.y < 600)
				{
						top_box.transform.localPosition = new Vector3 (0, top_box.transform.localPosition.y + 20, 0);
						bottom_box.transform.localPosition = new Vector3 (0, bottom_box.transform.localPosition.y - 20, 0);
						yield return null;
				}
				uiCamera.GetComponent<UIExchange>().startMessage();
				BaseIF.SetActive (true);
				LevelMeter.SetActive(true);
				ButtonBuyItem.SetActive(true);

				//Bunnerサイズを元に戻す//
				AdsController.instance.bunnerHide();
				yield return null;
		}
		
		
		public void toRoom ()
		{
				if (innerScene == SCENE_MAIN) {
						return;
				}

				innerScene = SCENE_MAIN;
				StartCoroutine(toRoomCoroutine());
		}
		private IEnumerator toRoomCoroutine() {
				if (userData.data.SEOn) {
						GameObject.Find("SeButton").audio.Play();
				}

				invincibleTime = 5;
				BaseIF.SetActive (false);
		while (top_box.transform.localPosition.y > 240) {
			top_box.transform.localPosition = new Vector3 (0, top_box.transform.localPosition.y - 20, 0); 
			bottom_box.transform.localPosition = new Vector3 (0, bottom_box.transform.localPosition.y + 20, 0);
			yield return null;
		}

				mainCamera.enabled = true;
				dictCamera.enabled = false;
		mainCamera.gameObject.audio.Play();
		GameObject.Find("DictionaryBgm").audio.Stop();
		exchangeCamera.enabled = false;
		GameObject.Find("ExchangeBgm").audio.Stop();
				uiCamera.GetComponent<UIMain> ().enabled = true;
				uiCamera.GetComponent<UIMain> ().baseIFSetting();
				uiCamera.GetComponent<UIDict> ().enabled = false;
				uiCamera.GetComponent<UIExchange> ().enabled = false;
                UIWidget meterWidget =  LevelMeter.GetComponent<UIWidget>();
        UIWidget buyButtonWidget =  ButtonBuyItem.GetComponent<UIWidget>();
                  meterWidget.leftAnchor.absolute = 490;
                  meterWidget.topAnchor.absolute = -238;
                  buyButtonWidget.leftAnchor.absolute = 245;
                  buyButtonWidget.rightAnchor.absolute = 285;
                  buyButtonWidget.bottomAnchor.absolute = -63;
                  buyButtonWidget.topAnchor.absolute = -22;
				yield return new WaitForSeconds(1f);
				while (top_box.transform.localPosition.y < 600)
				{
						top_box.transform.localPosition = new Vector3 (0, top_box.transform.localPosition.y + 20, 0);
						bottom_box.transform.localPosition = new Vector3 (0, bottom_box.transform.localPosition.y - 20, 0);
						
						yield return null;
				}
				BaseIF.SetActive (true);
				itemCamera.enabled = true;
				LevelMeter.SetActive(true);
        Main.instance.sakulifeAnchor.SetActive(true);
				ButtonBuyItem.SetActive(true);
								
				//Bunnerサイズを大きくする//
				AdsController.instance.bunnerShow();

        this.updateSakuLifeImage();

				yield return null;
		}
	
	
	public void onBuyButtonClick()
	{
		this.UIRoot.SetActive(false);

		if (userData.data.SEOn)
		{
			GameObject.Find("SeButton").audio.Play();
		}
		
		roomActionFlg = false;
		
		AdsController.instance.bunnerHide();
		
		GameObject prefab = (GameObject)Resources.Load("Window/UIRoot_Buy");
		GameObject baseObj = (GameObject)Instantiate(prefab);
		baseObj.name = "UIRoot_Buy";
        purchaseWindowMode = true;
		
		Main.instance.sakulifeAnchor.SetActive(false);
	}

	public void onPurchaseClose()
	{
		Debug.Log("Main.AppInfo.dispad:"+AppInfo.dispad);
		Debug.Log("purchaseHistory:"+UserData.purchaseHistory());

		roomActionFlg = true;
		if(innerScene==SCENE_MAIN){
			if(UserData.purchaseHistory()){
				AdsController.instance.bunnerHide();
				
			}else{
				AdsController.instance.bunnerShow();
			}
		} else{
			AdsController.instance.bunnerHide();
		}
		if(userData.data.doubleOfuda){
			GameObjectUtil.setActive(BaseIF,"doubleOfuda",true);
		}
        Main.instance.sakulifeAnchor.SetActive(true);
		UIRoot.SetActive(true);
		Destroy(GameObject.Find("UIRoot_Buy").gameObject);
        purchaseWindowMode = false;
	}
	
		public void  SoundInitialize ()
		{
				GameObject[] bgm = GameObject.FindGameObjectsWithTag ("BGM");
				GameObject[] soundEffect = GameObject.FindGameObjectsWithTag ("SoundEffect");
				soundEffect = soundEffect.Concat (GameObject.FindGameObjectsWithTag ("door")).ToArray ();
				foreach (GameObject sb in bgm) {
						sb.audio.mute = !userData.data.BGMOn;
				}
				mainCamera.gameObject.audio.mute = !userData.data.BGMOn;
				foreach (GameObject se in soundEffect) {
						se.audio.mute = !userData.data.SEOn;
				}
		}
	
	public static void  DestroyByTag ( string tagName)
	{
			GameObject[] targetObjects = GameObject.FindGameObjectsWithTag (tagName);
			foreach (GameObject obj in targetObjects) {
				Destroy (obj);
			}
		}
}

/*
 * Applies the use of one of two items once a window has set selectItem and called selected: 1
 * works with the hamaya fields, 2 with the fuda and ofuda fields. selected checks for blocking
 * state, then either uses the item at once or shows a prompt and stores a fire cost, which
 * onYesButton charges before using the item. The item is used at once for the top tier, or for a
 * lower tier with stored count left, which is spent and saved first. useHamaya places a prefab and
 * closes at once, while useOfuda starts ofudaStart, which sets Main's charm state and waits for
 * its message to be read. All waits poll readedFlg, which only onReaded sets.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class ItemUseConfirmWindow : MonoBehaviour {
		public GameObject hamaya01;
		public GameObject hamaya02;
		public GameObject hamaya03;

		public GameObject ofuda01;
		public GameObject ofuda02;
		public GameObject ofuda03;

		public UILabel itemNum;	

		/// <summary>
		/// Item chosen by ItemUseWindow: 1 takes the hamaya branches, 2 the ofuda branches; any
		/// other value makes selected do nothing beyond subscribing to mc.
		/// </summary>
		public int selectItem;

	    private GameObject hamayaTarget;
		private GameObject player;
		private GameObject HamayaBase;
		private MessageController mc;

	    public GameObject itemWindow;
	    public GameObject backPanel;
	    public GameObject WhitePanel;
	    public GameObject FrontTapPanel;

		public GameObject KASUMIObj;
		public GameObject KASUMIFace;

	    public bool reviewed = false;
	    private bool reviewedStartOfuda = false;
	    /// <summary>
	    /// Set by onReaded; each waiting coroutine polls it and clears it once its wait ends.
	    /// </summary>
	    private bool readedFlg = false;

		private UserData userData;

		/// <summary>
		/// Fire cost of the pending prompt, 50 for hamaya and 500 for ofuda; it stays 0 when
		/// selected used the item directly.
		/// </summary>
		private int useFirePoint = 0;

		// Use this for initialization

		void Awake() {
		    userData = UserData.instance;
		}

		void Start () {
		}

		public void selected() {
		    // mc is needed by every later step, since all three coroutines show their messages
		    // through it and wait on its onReaded.
		    mc = GameObject.Find("MessageAreaItem").GetComponent<MessageController>();
		    mc.onReaded += onReaded;


		    if (selectItem == 1) {
			    Debug.Log("USE HAMAYA:" + Main.hamayaUse);
		        // Only one hamaya may be active: useHamaya sets Main.hamayaUse, so a second use
		        // shows message 214 and closes.
		        if (Main.hamayaUse) {
		            StartCoroutine(usedHamayaErr(214));
		            return;
		        }

		        var ghosts = GameObject.FindGameObjectsWithTag("ghost");

		        // With no ghost-tagged object there is nothing to target, so message 215 closes
		        // the window without spending anything.
		        if (ghosts.Length == 0) {
		            StartCoroutine(usedHamayaErr(215));
		            return;
		        }


				// The top tier is used free; lower tiers spend one stored count, saved before use,
				// or else fall to the paid prompt.
				if (userData.data.hamaya03) {
					useHamaya();
				} else if (userData.data.hamaya02) {
					if (userData.data.hamayaSCount > 0) {
						userData.data.hamayaSCount--;
						UserData.Save();
						useHamaya();
						} else {
							hamaya02.SetActive(true);
							itemNum.text = userData.data.hamayaSCount.ToString();
							itemNum.gameObject.SetActive(true);
					       	MessageData messageData = MessageData.MasterByID(194);
					       	mc.show(messageData.text, messageData.speeker);
							useFirePoint = 50;
						}


				} else {

					hamaya01.SetActive(true);

					if (userData.data.hamayaSCount > 0) {
						userData.data.hamayaSCount--;
						UserData.Save();
						useHamaya();
						} else {
					       	MessageData messageData = MessageData.MasterByID(194);
					       	mc.show(messageData.text, messageData.speeker);
							useFirePoint = 50;
						}

					}
			} else if (selectItem == 2) {
			    // A charm is still running while Main.ofudaId is above 0, so message 213 refuses
			    // another.
			    if (Main.ofudaId > 0) {
			        StartCoroutine(usedHamayaErr(213));
			        return;
			    }
				if (userData.data.fuda03) {
					useOfuda();
				} else if (userData.data.fuda02) {
					if (userData.data.fudaSCount > 0) {
						userData.data.fudaSCount--;
						UserData.Save();
						useOfuda();
						} else {
							ofuda02.SetActive(true);
							itemNum.text = userData.data.fudaSCount.ToString();
							itemNum.gameObject.SetActive(true);
					       	MessageData messageData = MessageData.MasterByID(195);
					       	mc.show(messageData.text, messageData.speeker);
							useFirePoint = 500;
						}


				} else {

					ofuda01.SetActive(true);

					if (userData.data.fudaSCount > 0) {
						userData.data.fudaSCount--;
						UserData.Save();
						useOfuda();
						} else {
					       	MessageData messageData = MessageData.MasterByID(195);
					       	mc.show(messageData.text, messageData.speeker);
							useFirePoint = 500;
						}

					}

				}

		}
		// Update is called once per frame
		void Update () {
		}

	    /// <summary>
	    /// Starts the ofuda effect with no checks and no charge, and finds and subscribes to mc
	    /// itself so it does not rely on selected having run.
	    /// </summary>
	    public void reviewedOfuda() {
			mc = GameObject.Find("MessageAreaItem").GetComponent<MessageController>();
	        Debug.Log("*************** reviewed 1111111111111111111");
	        reviewedStartOfuda = true;

	        mc.onReaded += onReaded;

			useOfuda();
	    }

	    public void onYesButton() {
			// Example: with 40 fire and a cost of 50, 40 - 50 = -10, so message 192 is shown and
			// the window closes with nothing charged or used.
			if (userData.data.fire - useFirePoint < 0) {
	       		StartCoroutine(pointNothingMsg());
				return;
				}        

			// The fire is charged and saved before the item is used.
			userData.data.fire -= useFirePoint;
			UserData.Save();

			if (selectItem == 1) {
				useHamaya();
			} else if (selectItem == 2) {
				useOfuda();
			} 
	    }

		private IEnumerator  pointNothingMsg() {
	        mc.cannottext = true;
	        FrontTapPanel.SetActive(true);

			MessageData messageData;
			messageData = MessageData.MasterByID(192);
			mc.show(messageData.text, messageData.speeker);

		    // Waits until MessageController reports the message as read through onReaded; the pay
		    // prompt's read is cleared first.
		    readedFlg = false;
		    while (!readedFlg) {
		        yield return null;
		    }
		    readedFlg = false;

			Main.roomActionFlg = true;
	   	 	Destroy(this.gameObject);
		}

		private IEnumerator  usedHamayaErr(int messageId) {
	        itemWindow.SetActive(false);

	        mc.cannottext = true;
	        FrontTapPanel.SetActive(true);

			MessageData messageData;
			messageData = MessageData.MasterByID(messageId);
			mc.show(messageData.text, messageData.speeker);

		    // The window stays until the player reads the error message, then closes like the
		    // other closing paths.
		    while (!readedFlg) {
		        yield return null;
		    }
		    readedFlg = false;


			Main.roomActionFlg = true;
	   	 	Destroy(this.gameObject);
		}

		public void useHamaya() {
			player = GameObject.Find("Player");
			HamayaBase = GameObject.Find("HamayaBase");

			Debug.Log("selectItem=" + selectItem);

			GameObject[] hamayaTargetArray = GameObject.FindGameObjectsWithTag("ghost");
			if (hamayaTargetArray.Length > 0) {
				// The target is the ghost nearest the Player object by straight-line distance;
				// UIMain receives it as hamayaTarget.
				hamayaTarget = hamayaTargetArray.OrderBy(x => (x.transform.position - player.transform.position).magnitude).First();
			Debug.Log("HAMAYA:" + hamayaTarget);
			GameObject.Find("UICamera").GetComponent<UIMain>().hamayaTarget = hamayaTarget;

		        if (UserData.instance.data.SEOn) {
		            GameObject.Find ("SeHamayaUsed").audio.Play ();
		        }
			}
			Debug.Log("*********** HAMAYA ON *******************");
			// The prefab follows the highest tier owned and is placed under HamayaBase at its
			// origin with a fixed tilt.
			string objName = string.Empty;
			if (userData.data.hamaya03) {
				objName = "HAMAYA_g";
				} else if (userData.data.hamaya02) {
					objName = "HAMAYA_s";
					} else {
						objName = "HAMAYA";
					}
			GameObject hamayaPrefab = (GameObject)Resources.Load(objName);
			GameObject hamaya = (GameObject)Instantiate(hamayaPrefab);
			hamaya.transform.parent = HamayaBase.transform;
			hamaya.transform.localPosition = new Vector3(0f,0f,0f);
			hamaya.transform.localRotation = Quaternion.Euler(60f,90f,180f); 	
			// Main.hamayaUse is what selected checks to refuse a second hamaya.
			Main.hamayaUse = true;
			Main.roomActionFlg = true;
	   	 	GameObject.Destroy(this.gameObject);
		}

		public void useOfuda() {
			Debug.Log("*************** useOfuda ****************");


			// Unlike useHamaya, the window stays alive until ofudaStart finishes, because the
			// coroutine runs on this object.
			StartCoroutine(ofudaStart());

		}

		private IEnumerator ofudaStart() {

			Debug.Log("*************** OFUDA START ****************");

			GameObject itemCam = GameObject.Find("ItemCamera");
			int ofudaRange = 5;
			if (userData.data.fuda03) {
				ofudaRange = 8;
				}
			// Random.Range with int bounds excludes the upper bound, so ids run 1 to 5, or 1 to 8
			// with fuda03; ids 6 to 8 need the top tier.
			int ofudaId = Random.Range(1, ofudaRange + 1);
			// The charm works for 600 seconds, until Main.Update's expiry; only 4 and 8, which bring
			// 6 and 12 charm goods, end as soon as Main.mayokeGoods has placed them. Ids 2, 5 and 6
			// act on the ghosts that come meanwhile (Ghost.ofudaEffect); 1 brings ghosts every 5
			// seconds, 3 and 7 give double and triple flames.
			Main.ofudaId = ofudaId;
			Main.ofudaEndTime = TimeHelper.TickSec() + 600;
			if (ofudaId == 1) { Main.ghostCommingInterval = 5; }
			if (ofudaId == 3) { Main.fireNumFactor = 2; }
			if (ofudaId == 7) { Main.fireNumFactor = 3; }
			if (ofudaId == 4) { Main.mayokeCount += 6; }
			if (ofudaId == 8) { Main.mayokeCount += 12; }
			// The item windows are hidden and FrontTapPanel shown while the result message is
			// read.
			itemWindow.SetActive(false);
	        backPanel.SetActive(false);
	        mc.cannottext = true;
	        FrontTapPanel.SetActive(true);

			MessageData messageData = MessageData.MasterByID(196);

		Debug.Log(" OFUDA reviewedstart");

	        // The reviewedOfuda path shows message 216 instead of 196.
	        readedFlg = false;
	        if (reviewedStartOfuda) {
				messageData = MessageData.MasterByID(216);
	        }
			mc.show(messageData.text, messageData.speeker);

			while (!readedFlg) {
				yield return null;
			}
			readedFlg = false;


			Main.roomActionFlg = true;
			Destroy(gameObject);
		}

	    // The message controller may outlive the window, so the handler goes with the window.
	    void OnDestroy() {
	        if (mc != null) {
	            mc.onReaded -= onReaded;
	        }
	    }

	    /// <summary>
	    /// Raised through mc.onReaded; it only flags the read, so the waiting coroutine continues
	    /// on its next frame.
	    /// </summary>
	    public void onReaded() {
	        Debug.Log("################ onReaded ##############");
	        readedFlg = true;
	    }

		/// <summary>
		/// Closes without using or charging anything.
		/// </summary>
		public void closeWindow() {
			Main.roomActionFlg = true;
		    Destroy(this.gameObject);
		}
}

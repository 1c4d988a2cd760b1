/*
 * Shows which tier of each of two items the player has and hands a choice to ItemUseConfirmWindow.
 * Start turns on one icon per item: the 03 tier, the 02 tier with its stored count, the 01 tier,
 * or the none icon. Choosing an owned item spawns the confirm window, sets its selectItem and
 * calls selected, then removes this window.
 */
using UnityEngine;

public class ItemUseWindow : MonoBehaviour {
		GameObject player;
		GameObject HamayaBase;
	    private UserData userdata;

		public GameObject Hamaya_S_Obj;
		public GameObject Hamaya_G_Obj;
		public GameObject Hamaya_Obj;
		public GameObject Hamaya_N_Obj;
		public UILabel HamayaNum;
		public GameObject Ofuda_Obj;
		public GameObject Ofuda_S_Obj;
		public GameObject Ofuda_G_Obj;
		public GameObject Ofuda_N_Obj;
		public UILabel OfudaNum;

		// Use this for initialization

		void Start () {
	        userdata = UserData.instance;

			if (userdata.data.hamaya03) {
				Hamaya_G_Obj.SetActive(true);
				} else if (userdata.data.hamaya02){
					Hamaya_S_Obj.SetActive(true);
					HamayaNum.text = userdata.data.hamayaSCount.ToString();
					HamayaNum.gameObject.SetActive(true);
				} else if (userdata.data.hamaya01){
					Hamaya_Obj.SetActive(true);
				} else {
					Hamaya_N_Obj.SetActive(true);
				}

			if (userdata.data.fuda03) {
				Ofuda_G_Obj.SetActive(true);
				} else if (userdata.data.fuda02) {
					Ofuda_S_Obj.SetActive(true);
					OfudaNum.text = userdata.data.fudaSCount.ToString();
					OfudaNum.gameObject.SetActive(true);
				} else if (userdata.data.fuda01) {
					Ofuda_Obj.SetActive(true);
				} else {
					Ofuda_N_Obj.SetActive(true);
				}
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		public void selectHamaya() {
			// With no tier owned the window stays open, shows the none icon and spawns nothing.
			if (!UserData.instance.data.hamaya01 && !UserData.instance.data.hamaya02 && !UserData.instance.data.hamaya03) {
		            Hamaya_N_Obj.SetActive(true);
					return;
				}

			GameObject itemObj = (GameObject)Resources.Load("Window/ItemUseConfirm");
			GameObject Window = (GameObject)GameObject.Instantiate(itemObj);
			ItemUseConfirmWindow itemUseConfirmWindow = Window.GetComponent<ItemUseConfirmWindow>();

			itemUseConfirmWindow.selectItem = 1;

			// selected runs right after Instantiate, before the new window's Start; it relies on
			// Awake, which Unity runs inside Instantiate for an active object, having set
			// userData.
			itemUseConfirmWindow.selected();

	    	// This list window goes away; the confirm window closes itself later.
	    	Destroy(this.gameObject);

		}

		public void selectOfuda() {
			if (!UserData.instance.data.fuda01 && !UserData.instance.data.fuda02 && !UserData.instance.data.fuda03) {
		            Ofuda_N_Obj.SetActive(true);
					return;
				}

			GameObject itemObj = (GameObject)Resources.Load("Window/ItemUseConfirm");
			GameObject Window = (GameObject)GameObject.Instantiate(itemObj);
			ItemUseConfirmWindow itemUseConfirmWindow = Window.GetComponent<ItemUseConfirmWindow>();

			itemUseConfirmWindow.selectItem = 2;

			itemUseConfirmWindow.selected();

	    	Destroy(this.gameObject);
		}

		public void closeWindow() {
			Main.roomActionFlg = true;
            // Only this closing path calls bunnerShow.
            AdsController.instance.bunnerShow();
	    	Destroy(this.gameObject);
		}
}

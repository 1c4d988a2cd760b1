using UnityEngine;

public class LevelUpWindow : MonoBehaviour {

		public GameObject upObj;

		// Use this for initialization
		void Start () {
	        // Above level 35 the level-up marker stays hidden.
	        if (UserData.instance.data.level > 35) {
				upObj.SetActive(false);

		        return;
			}


		}
		
		// Update is called once per frame
		void Update () {
		
		}

		public void closeWindow() {
        	UIMain.LevelUpWindowClose = true;

	    	Destroy(this.gameObject);
		}

}

/*
 * A heal pickup placed at a position from its master data row. When the object named "Player"
 * touches it, TakeHeal runs.
 */
using UnityEngine;

public class Heal : MonoBehaviour {

	public HealItemData itemData;

	UserData userData;

	public delegate void OnTriggerDelegate(GameObject sender);
	public event OnTriggerDelegate onTrigger;

	void Start(){

		userData = UserData.instance;
	}

	public void Setup(int id){
		userData = UserData.instance;
		itemData = HealItemData.MasterByID(id);
		// The position comes straight from the master row chosen by id, so Setup must be called
		// before the item is touched, because TakeHeal reads itemData.id.
		transform.position = new Vector3((float)itemData.x,(float)itemData.y,(float)itemData.z);
	}

	void Update () {

	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.name == "Player"){
			TakeHeal();
		}
	}

	public void TakeHeal(){
		userData = UserData.instance;
		// Life only rises while it is below the maximum. A full-life pickup is still consumed by
		// the Destroy call at the end.
		if(userData.data.sakuraLife < userData.data.maxSakuraLife)
		{
			userData.data.sakuraLife ++;

			Main.instance.updateSakuLifeImage();

			userData.data.lastHealTime = TimeHelper.TickSec();
            Main.instance.healItemStatus[itemData.id] = 0;
		}

		// Only the first pickup ever shows the info window. The window slides from x=1500 to 0
		// over 2 seconds, room actions are paused, and the flag is saved so the window does not
		// appear again.
		if(!userData.data.gotHealItem){
			Main.roomActionFlg = false;
			GameObject window = (GameObject)Resources.Load("window/lifeItemInfo");
			GameObject windowObj = NGUITools.AddChild(Main.instance.UIRoot, window);
			windowObj.transform.localPosition = new Vector3(1500,0,0);
			iTween.MoveTo(windowObj, iTween.Hash("x",0,"time",2,"islocal",true));
			userData.data.gotHealItem = true;
			UserData.Save();
		}

		Destroy(gameObject);
	}
}

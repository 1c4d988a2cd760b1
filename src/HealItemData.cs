/*
 * Loads heal item rows, each an id with x, y, z values, once into the static Masters array from
 * the HealItemData resource; MasterByID and GetNext need LoadMasters called first.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class HealItemData {
	
  public static HealItemData[] Masters;
  public int id;
  public double x;
  public double y;
  public double z;


  public static void LoadMasters()
  {

    if (HealItemData.Masters != null){
      return;
    }

    var textAsset = Resources.Load<TextAsset>("HealItemData");
    HealItemData.Masters = JsonMapper.ToObject<HealItemData[]>(textAsset.text);
  }

  // 指定したIDのマスターデータを返す
  public static HealItemData MasterByID(int id)
  {
    // Gives null when no row has the id.
    return HealItemData.Masters.Where(m => m.id == id).FirstOrDefault();
  }

  public HealItemData GetNext()
  {
    return HealItemData.Masters.Where(m => m.id > this.id).OrderBy(m=>m.id).FirstOrDefault();
  }
	
}

/*
 * Holds ghost rows with prefab, text, heart, collider shape, position, rotation and offset values,
 * loaded once into the static Masters array from the GhostData resource. MasterByID and GetNext
 * scan that array and need LoadMasters called first.
 */
using UnityEngine;
using System.Linq;
using LitJson;
using System.Collections.Generic;

public class GhostData {
	
  public static GhostData[] Masters;
  public int id;
  public string prefabId1;
  public string name;
  public string desc;
  public int heart;
  public double collCenterX;
  public double collCenterY;
  public double collCenterZ;
  public double collRadius;
  public double collHeight;
  public int collDirection;
  public double px;
  public double py;
  public double pz;
  public double rx;
  public  double ry;
  public double rz;
  public int[] randPos;
  public double offsetPy;
  public double offsetPz;
  public int exowater;
  public int sorted;
  public double exowaterOffset;
  public List<int> randPosList;
  public string dictPrefab;
  public int HP;


  public static void LoadMasters()
  {

    // Once Masters is set, later calls return here, so the resource is parsed only once; if the
    // resource is missing, Resources.Load gives null and the next lines throw.
    if (GhostData.Masters != null){
      return;
    }

    var textAsset = Resources.Load<TextAsset>("GhostData");
    GhostData.Masters = JsonMapper.ToObject<GhostData[]>(textAsset.text);
  }

  // 指定したIDのマスターデータを返す
  public static GhostData MasterByID(int id)
  {
    return GhostData.Masters.Where(m => m.id == id).FirstOrDefault();
  }

  public GhostData GetNext()
  {
    // Picks the smallest id above this row's id, so array order does not matter; the row with the
    // largest id gets null.
    return GhostData.Masters.Where(m => m.id > this.id).OrderBy(m=>m.id).FirstOrDefault();
  }
	
}

/*
 * Loads ghost appearance rows, each an id with position (px, py, pz) and rotation (rx, ry, rz)
 * values, once into the static Masters array from the GhostAppearData resource. MasterByID and
 * GetNext look rows up and need LoadMasters called first.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class GhostAppearData {
	
  public static GhostAppearData[] Masters;
  public int id;
  public double px;
  public double py;
  public double pz;
  public double rx;
  public double ry;
  public double rz;


  public static void LoadMasters()
  {

    if (GhostAppearData.Masters != null){
      return;
    }

    var textAsset = Resources.Load<TextAsset>("GhostAppearData");
    GhostAppearData.Masters = JsonMapper.ToObject<GhostAppearData[]>(textAsset.text);
  }

  // 指定したIDのマスターデータを返す
  public static GhostAppearData MasterByID(int id)
  {
    return GhostAppearData.Masters.Where(m => m.id == id).FirstOrDefault();
  }

  public GhostAppearData GetNext()
  {
    return GhostAppearData.Masters.Where(m => m.id > this.id).OrderBy(m=>m.id).FirstOrDefault();
  }
	
}

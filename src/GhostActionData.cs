/*
 * Holds ghost action rows, each an id with int flags, object name strings and a lookAtFlg.
 * LoadMasters parses the GhostActionData text resource once into the shared static Masters array.
 * MasterByID and GetNext both scan Masters, so LoadMasters must run first; while Masters is null
 * they throw.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class GhostActionData {
	
  public static GhostActionData[] Masters;
  public int id;
  public int moveFlg;
  public string moveObjName;
  public int vibrationFlg;
  public string vibrationObjName;
  public int inCameraComeFlg;
  public string inCameraComeObjName;
  public int inCameraVibrationFlg;
  public string inCameraVibrationObjName;
  public int tapComeFlg;
  public string tapComeObjName;
  public int tapVibrationFlg;
  public string tapVibrationObjName;
  public int tapRunFlg;
  public string tapRunObjName;
  public int lookAtFlg;

  public static void LoadMasters()
  {

    if (GhostActionData.Masters != null){
      return;
    }

    var textAsset = Resources.Load<TextAsset>("GhostActionData");
    GhostActionData.Masters = JsonMapper.ToObject<GhostActionData[]>(textAsset.text);
  }

  // 指定したIDのマスターデータを返す
  public static GhostActionData MasterByID(int id)
  {
    return GhostActionData.Masters.Where(m => m.id == id).FirstOrDefault();
  }

  // A ghost's own copy of its row: its actions switch flags on it, and the shared row stays as loaded.
  public GhostActionData Clone()
  {
    return (GhostActionData)MemberwiseClone();
  }

  /// <summary>
  /// Returns the row with the next larger id whatever the array order; for example, ids 1, 3, 2
  /// give 2 after 1, and the largest id gives null.
  /// </summary>
  public GhostActionData GetNext()
  {
    return GhostActionData.Masters.Where(m => m.id > this.id).OrderBy(m=>m.id).FirstOrDefault();
  }
	
}

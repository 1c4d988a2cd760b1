using UnityEngine;
using System.Linq;
using LitJson;

/// <summary>
/// Dialogue row. MasterByID matches on id alone, so sceneId takes no part in lookups.
/// </summary>
public class MessageData {
	
  public static MessageData[] Masters;
  public int sceneId;
  public int id;
  public int speeker;
  public string text;


  public static void LoadMasters()
  {
    if (MessageData.Masters != null){
      return;
    }

    var textAsset = Resources.Load<TextAsset>("MessageData");
    MessageData.Masters = JsonMapper.ToObject<MessageData[]>(textAsset.text);
  }

  // 指定したIDのマスターデータを返す
  public static MessageData MasterByID(int id)
  {
    return MessageData.Masters.Where(m => m.id == id).FirstOrDefault();
  }

  public MessageData GetNext()
  {
    // Returns the next row by id across all scenes, or null after the last.
    return MessageData.Masters.Where(m => m.id > this.id).OrderBy(m=>m.id).FirstOrDefault();
  }

}

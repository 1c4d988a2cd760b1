/*
 * Spawns a ghost object into the room and places it, either at its own fixed pose when it is new
 * or at an appear spot chosen from its data. It then configures the collider and the Ghost
 * component from the ghost's data.
 */
using UnityEngine;
using System.Collections.Generic;

public class InRoomGhost : ScriptableObject {
  public long nextInRoomTime { get; set; }
  public GameObject ghostObj { get; set; }

  /// <summary>
  /// The appear-spot id in use by this slot. Other slots read it through inRoomGhostList to avoid
  /// taking the same spot.
  /// </summary>
  public int posNo;
  /// <summary>
  /// Shared across all slots and read by loadGhost when newGhost is false, so it must be assigned
  /// before such a call.
  /// </summary>
  public static List<InRoomGhost> inRoomGhostList;

	public InRoomGhost(){
    nextInRoomTime = 0;
    ghostObj = null;
	}

    public void loadGhost(GhostData ghostData, GhostActionData ghostActionData,bool newGhost,bool surpriseFlg){
        // The slot's spot is chosen anew for each ghost; a new ghost has none unless it is ghost 2.
        posNo = 0;
        GameObject emp = (GameObject)Resources.Load("Ghost/Ghost");
        ghostObj = (GameObject)GameObject.Instantiate(emp);
        GameObject model = (GameObject)Resources.Load("Ghost/" + ghostData.prefabId1);
        GameObject modelObj = (GameObject)GameObject.Instantiate(model);
        modelObj.name = ghostData.prefabId1;
        modelObj.transform.parent = ghostObj.transform;
        // The model is raised by exowaterOffset inside its container, while the container is
        // lowered by the same amount below. As a result, the model ends up at the data height and
        // the collider center is shifted to match.
        modelObj.transform.localPosition = new Vector3(0, (float)ghostData.exowaterOffset, 0);

        if(newGhost){
          ghostObj.transform.position = new Vector3((float)ghostData.px, (float)(ghostData.py - ghostData.exowaterOffset), (float)ghostData.pz);
          ghostObj.transform.eulerAngles = new Vector3((float)ghostData.rx, (float)ghostData.ry, (float)ghostData.rz);
          if (ghostData.id == 2) {
				posNo = 2;
          }
        }else{
          List<int> usePos = new List<int>();
		  // Collects the spots held by slots that currently have a ghost. If this slot is in the
		  // list, its own entry adds 0, because posNo was reset and ghostObj was just assigned.
		  inRoomGhostList.ForEach(delegate (InRoomGhost inGhost){
      if(inGhost.ghostObj != null){
		  Debug.Log("$$$$$$$$$inGhost:" + inGhost.ghostObj.GetComponent<Ghost>().ghostId + "  posNo:" + inGhost.posNo);
		  usePos.Add(inGhost.posNo);
      }
        });
		  
		  // Makes up to 100 random tries over randPos indices 0 to 44, since the upper bound of
		  // Range with ints is exclusive. Zero entries and spots already in use are skipped.
		  for (int i = 0; i < 100; i ++) {
			  int rand = UnityEngine.Random.Range(0, 45);
			  if (ghostData.randPos [rand] == 0)
			    continue;
			  
			  posNo = ghostData.randPos [rand];
			  if (usePos.Contains(posNo)) {
				  posNo = 0;
				  continue;
			  }
			  
			  break;
		  }
		  
		  // Still 0 means no pick hit a free nonzero entry, so the first nonzero one is taken
		  // without checking whether it is in use.
		  if (posNo == 0) {
			  for (int i = 0; i < 45; i++) {
			    if (ghostData.randPos [i] == 0)
			      continue;
			    
			    posNo = ghostData.randPos [i];
			    break;
			  }
		  }
		  
          GhostAppearData ghostAppearData = GhostAppearData.MasterByID(posNo);
          Debug.Log("APPEAR DATA:" + ghostAppearData.id);
          Debug.Log("########################### Ghost offsety:" + ghostData.offsetPy);
          // The spot supplies the base pose. The ghost's own offsetPy is added to the height,
          // exowaterOffset is subtracted from it, and offsetPz is subtracted from z.
          ghostObj.transform.position = new Vector3((float)ghostAppearData.px, (float)(ghostAppearData.py + ghostData.offsetPy-ghostData.exowaterOffset), (float)(ghostAppearData.pz - ghostData.offsetPz));
          ghostObj.transform.eulerAngles = new Vector3((float)ghostAppearData.rx, (float)ghostAppearData.ry, (float)ghostAppearData.rz);
        }

		CapsuleCollider cap = ghostObj.GetComponent<CapsuleCollider>();
		// The collider center is raised by exowaterOffset, the same amount the model was lifted,
		// so it stays on the model.
		cap.center = new Vector3((float)ghostData.collCenterX, (float)(ghostData.collCenterY+ghostData.exowaterOffset), (float)ghostData.collCenterZ);
		cap.radius = (float)ghostData.collRadius;
		cap.height = (float)ghostData.collHeight;

        Ghost ghost = ghostObj.GetComponent<Ghost>();
		ghost.posNo = posNo;
        ghost.ghostId = ghostData.id;
		ghost.newGhost = newGhost;
        ghost.ghostData = ghostData;
        // Each Ghost gets its own copy of the action data, so changes to it do not reach the
        // shared master row.
        ghost.ghostActionData = ghostActionData.Clone();
        ghost.defaultGhostModelName = modelObj.name;
        ghost.initAction();
        ghost.surpriseFlg = surpriseFlg;
		

    }
}

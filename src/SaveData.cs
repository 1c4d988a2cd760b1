using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// What UserData saves: plain public fields, packed as they are by MsgPackHelper. A new object has
/// only the C# defaults; ghostCount null is how Main.Awake tells that no save was loaded and starts
/// a new game.
/// </summary>
public class SaveData {
	// Story step: 0 new game, 1 to 852 scripted steps, 999 free play.
	public int tutoProgress;
	// 0 to 98; the screen shows level + 1.
	public int level;
	// Spirit flames held.
	public int fire;
	public bool debutGhostFlg;
	public bool appReview;
	public bool appReviewOfuda;
	// Ghosts exorcised at least once.
	public List<int> debutGhostIds;
	// Ghosts whose first-appearance scene has played.
	public List<int> firstMovieIds;
	// Kills per ghost, at ghost id - 1.
	public int[] ghostCount;
	// TimeHelper.TickSec() values.
	public long lastInRoomTime;
	public long nextGhostCommingTime;
	public long lastHealTime;
	public int inRoomGhostCount;
	// -1 for none.
	public int deadRoomInNewGhostId;
	public int purchaseFire1;
	public int purchaseFire2;
	public int purchaseFire3;
	public bool doubleOfuda;
	public bool hamaya01;
	public bool hamaya02;
	public bool hamaya03;
	public int hamayaSCount;
	public bool fuda01;
	public bool fuda02;
	public bool fuda03;
	public int fudaSCount;
	public bool BGMOn;
	public bool SEOn;
	public bool VIBEOn;
	public int maxSakuraLife;
	public int sakuraLife;
	public int sakuraAttack;
	public bool gotHealItem;
	// "yyyy/MM/dd" of the last start.
	public string lastStartupDate;
}

using UnityEngine;
using System.Collections;
using System.IO;
using System.Reflection;

/// <summary>
/// The save and the level tables. instance and its data exist from the start, before any Load, and
/// scripts keep the instance, so Load refills the same data object instead of replacing it.
/// </summary>
public class UserData {
	private const string FILE_NAME = "userdata.dat";

	public static UserData instance = new UserData();

	public SaveData data = new SaveData();

	/// <summary>
	/// The flames needed to reach each level, 0 to 98: 100 per level, so level 1 costs 100 and
	/// level 98 costs 9800.
	/// </summary>
	public int[] levelTable = new int[99];

	/// <summary>
	/// The number of charm kinds open at each level, 0 to 98. The first kind opens at level 4 (below
	/// it charms come only while an ofuda is working, and then of the first kind), one more at each
	/// of levels 9, 14, 19, 25 and 31, as the dictionary shows them.
	/// </summary>
	public int[] mayokeGoodsLevel = new int[99];

	public UserData() {
		int[] openLevels = {9, 14, 19, 25, 31};
		for (int level = 0; level < levelTable.Length; level++) {
			levelTable[level] = level * 100;
			mayokeGoodsLevel[level] = 1;
			foreach (int openLevel in openLevels) {
				if (level >= openLevel) {
					mayokeGoodsLevel[level]++;
				}
			}
		}
	}

	/// <summary>
	/// Ghosts in the room at once: one, and one more every 5 levels, up to 5.
	/// </summary>
	public int getMaxGhost() {
		int maxGhost = 1 + data.level / 5;
		return maxGhost > 5 ? 5 : maxGhost;
	}

	public int needLevelUpPoint(int level) {
		return levelTable[level];
	}

	public static void Save() {
		MsgPackHelper.Save(FILE_NAME, instance.data);
	}

	/// <summary>
	/// Throws when there is no save file or it cannot be read; the data is then left as it was.
	/// </summary>
	public static void Load() {
		SaveData loaded = (SaveData)MsgPackHelper.Load(FILE_NAME, typeof(SaveData));
		if (loaded == null) {
			throw new FileNotFoundException("No save file", FILE_NAME);
		}
		foreach (FieldInfo field in typeof(SaveData).GetFields()) {
			field.SetValue(instance.data, field.GetValue(loaded));
		}
	}

	public static void SwitchBGMOnOff() {
		instance.data.BGMOn = !instance.data.BGMOn;
	}

	public static void SwitchSEOnOff() {
		instance.data.SEOn = !instance.data.SEOn;
	}

	public static void SwitchVIBEOnOff() {
		instance.data.VIBEOn = !instance.data.VIBEOn;
	}

	/// <summary>
	/// True once anything has been bought: the double charm or any fire pack.
	/// </summary>
	public static bool purchaseHistory() {
		SaveData d = instance.data;
		return d.doubleOfuda || d.purchaseFire1 > 0 || d.purchaseFire2 > 0 || d.purchaseFire3 > 0;
	}
}

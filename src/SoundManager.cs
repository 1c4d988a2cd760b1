/*
 * Loads a fixed set of audio clips from the Resources/Sound folder into a name-keyed dictionary
 * once, in Awake, and plays a few of them as one-shot sounds at a world position. Awake builds the
 * whole table before Start runs. Start then picks up the shared UserData instance, whose SEOn flag
 * each play method checks at call time, so the sound-effect setting applies to the next call
 * without reloading anything. Because userData is assigned in Start, the play methods need this
 * component's Start to have run first. Other code can also read clips directly through the public
 * clip field.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Maps each key to the clip loaded from Sound/ plus the same key. It stays null until Awake
	/// has finished filling the local table, so a reader sees either nothing or the complete set.
	/// Lookups use the default string comparer, which is case-sensitive, so "EasyListening_2" must
	/// be asked for with that exact casing.
	/// </summary>
	public Dictionary<string, AudioClip> clip;
	UserData userData;

	void Awake() {
		// The table is filled locally and assigned to clip only after the last entry, so an
		// exception part-way through leaves clip null rather than half-filled.
		Dictionary<string, AudioClip> clip_ = new Dictionary<string, AudioClip> ();
		// Resources.Load takes a path relative to a Resources folder with no file extension and
		// loads synchronously, so each entry adds to the time Awake takes. If no asset exists at
		// the path, or it is not an AudioClip, the as cast gives null and that null is still
		// stored under the key.
		clip_.Add ("3_ahhahha", Resources.Load("Sound/3_ahhahha", typeof(AudioClip)) as AudioClip);
		clip_.Add ("3_zon_hoeru", Resources.Load("Sound/3_zon_hoeru", typeof(AudioClip)) as AudioClip);
		clip_.Add ("3_zon_kizuku", Resources.Load("Sound/3_zon_kizuku", typeof(AudioClip)) as AudioClip);
		clip_.Add ("3_zon_warau", Resources.Load("Sound/3_zon_warau", typeof(AudioClip)) as AudioClip);
		clip_.Add ("3_ufuufu", Resources.Load("Sound/3_ufuufu", typeof(AudioClip)) as AudioClip);
		clip_.Add ("6warai_hyahaha", Resources.Load("Sound/6warai_hyahaha", typeof(AudioClip)) as AudioClip);
		clip_.Add ("chandler12", Resources.Load("Sound/chandler12", typeof(AudioClip)) as AudioClip);
		clip_.Add ("3_zon_woo", Resources.Load("Sound/3_zon_woo", typeof(AudioClip)) as AudioClip);
		clip_.Add ("7kimoi", Resources.Load("Sound/7kimoi", typeof(AudioClip)) as AudioClip);
		clip_.Add ("9_tasukete", Resources.Load("Sound/9_tasukete", typeof(AudioClip)) as AudioClip);
		clip_.Add ("9_usotuki", Resources.Load("Sound/9_usotuki", typeof(AudioClip)) as AudioClip);
		// Dictionary.Add throws ArgumentException if the key is already present, so any new entry
		// needs a key not used elsewhere in this list. Adding the same name twice would stop Awake
		// before clip is assigned.
		clip_.Add ("Accent_Simple03_3", Resources.Load("Sound/Accent_Simple03_3", typeof(AudioClip)) as AudioClip);
		clip_.Add ("akinosorani", Resources.Load("Sound/akinosorani", typeof(AudioClip)) as AudioClip);
		clip_.Add ("anohinikaeretara", Resources.Load("Sound/anohinikaeretara", typeof(AudioClip)) as AudioClip);
		clip_.Add ("are", Resources.Load("Sound/are", typeof(AudioClip)) as AudioClip);
		clip_.Add ("baby", Resources.Load("Sound/baby", typeof(AudioClip)) as AudioClip);
		clip_.Add ("browbeat1", Resources.Load("Sound/browbeat1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("bull_monster", Resources.Load("Sound/bull_monster", typeof(AudioClip)) as AudioClip);
		clip_.Add ("button64", Resources.Load("Sound/button64", typeof(AudioClip)) as AudioClip);
		clip_.Add ("camera_shutter1", Resources.Load("Sound/camera_shutter1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("cat_threat1", Resources.Load("Sound/cat_threat1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("chandler1", Resources.Load("Sound/chandler1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("chapon", Resources.Load("Sound/chapon", typeof(AudioClip)) as AudioClip);
		clip_.Add ("crow2", Resources.Load("Sound/crow2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("devil_groaning2", Resources.Load("Sound/devil_groaning2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("devil_groaning3", Resources.Load("Sound/devil_groaning3", typeof(AudioClip)) as AudioClip);
		clip_.Add ("devil_laughing3", Resources.Load("Sound/devil_laughing3", typeof(AudioClip)) as AudioClip);
		clip_.Add ("devil_scared1", Resources.Load("Sound/devil_scared1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("devil_scared2", Resources.Load("Sound/devil_scared2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("door_op01", Resources.Load("Sound/door_op01", typeof(AudioClip)) as AudioClip);
		clip_.Add ("EasyListening_2", Resources.Load("Sound/EasyListening_2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("Flutter", Resources.Load("Sound/Flutter", typeof(AudioClip)) as AudioClip);
		clip_.Add ("Footsteps01_3L", Resources.Load("Sound/Footsteps01_3L", typeof(AudioClip)) as AudioClip);
		clip_.Add ("gyaaaa_d", Resources.Load("Sound/gyaaaa_d", typeof(AudioClip)) as AudioClip);
		clip_.Add ("himei", Resources.Load("Sound/himei", typeof(AudioClip)) as AudioClip);
		clip_.Add ("himei2", Resources.Load("Sound/himei2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("iki_otoko", Resources.Load("Sound/iki_otoko", typeof(AudioClip)) as AudioClip);
		clip_.Add ("kaibutu_gaaa", Resources.Load("Sound/kaibutu_gaaa", typeof(AudioClip)) as AudioClip);
		clip_.Add ("kimowarai", Resources.Load("Sound/kimowarai", typeof(AudioClip)) as AudioClip);
		clip_.Add ("knocking_an_iron_door1", Resources.Load("Sound/knocking_an_iron_door1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("men_oo", Resources.Load("Sound/men_oo", typeof(AudioClip)) as AudioClip);
		clip_.Add ("moujya2", Resources.Load("Sound/moujya2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("nigasanai", Resources.Load("Sound/nigasanai", typeof(AudioClip)) as AudioClip);
		clip_.Add ("nigerutumori", Resources.Load("Sound/nigerutumori", typeof(AudioClip)) as AudioClip);
		clip_.Add ("refrigerater1_C", Resources.Load("Sound/refrigerater1_C", typeof(AudioClip)) as AudioClip);
		clip_.Add ("refrigerater1_O", Resources.Load("Sound/refrigerater1_O", typeof(AudioClip)) as AudioClip);
		clip_.Add ("room_door_C", Resources.Load("Sound/room_door_C", typeof(AudioClip)) as AudioClip);
		clip_.Add ("room_door_O", Resources.Load("Sound/room_door_O", typeof(AudioClip)) as AudioClip);
		clip_.Add ("running_in_a_house", Resources.Load("Sound/running_in_a_house", typeof(AudioClip)) as AudioClip);
		clip_.Add ("samurai_shouting2", Resources.Load("Sound/samurai_shouting2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("scream1", Resources.Load("Sound/scream1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("scream_of_a_monster1", Resources.Load("Sound/scream_of_a_monster1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("serious_2", Resources.Load("Sound/serious_2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("se_maoudamashii_voice_monster03", Resources.Load("Sound/se_maoudamashii_voice_monster03", typeof(AudioClip)) as AudioClip);
		clip_.Add ("small_bell01", Resources.Load("Sound/small_bell01", typeof(AudioClip)) as AudioClip);
		clip_.Add ("small_bell02", Resources.Load("Sound/small_bell02", typeof(AudioClip)) as AudioClip);
		clip_.Add ("small_dog", Resources.Load("Sound/small_dog", typeof(AudioClip)) as AudioClip);
		clip_.Add ("sprayer1", Resources.Load("Sound/sprayer1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("teleport01", Resources.Load("Sound/teleport01", typeof(AudioClip)) as AudioClip);
		clip_.Add ("title", Resources.Load("Sound/title", typeof(AudioClip)) as AudioClip);
		clip_.Add ("tumbling1", Resources.Load("Sound/tumbling1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("ufufufu2", Resources.Load("Sound/ufufufu2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("umeki", Resources.Load("Sound/umeki", typeof(AudioClip)) as AudioClip);
		clip_.Add ("wara1", Resources.Load("Sound/wara1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("warai4", Resources.Load("Sound/warai4", typeof(AudioClip)) as AudioClip);
		clip_.Add ("warai_itazura", Resources.Load("Sound/warai_itazura", typeof(AudioClip)) as AudioClip);
		// Hyphens and leading digits are fine in keys and resource paths; the key is only a string
		// and is matched exactly when a clip is looked up.
		clip_.Add ("soccer-ball1", Resources.Load("Sound/soccer-ball1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("0ushiro", Resources.Load("Sound/0ushiro", typeof(AudioClip)) as AudioClip);
		clip_.Add ("2oide", Resources.Load("Sound/2oide", typeof(AudioClip)) as AudioClip);
		clip_.Add ("4akete", Resources.Load("Sound/4akete", typeof(AudioClip)) as AudioClip);
		clip_.Add ("4butubutu", Resources.Load("Sound/4butubutu", typeof(AudioClip)) as AudioClip);
		clip_.Add ("4gatagata", Resources.Load("Sound/4gatagata", typeof(AudioClip)) as AudioClip);
		clip_.Add ("5ha", Resources.Load("Sound/5ha", typeof(AudioClip)) as AudioClip);
		clip_.Add ("5ihihi", Resources.Load("Sound/5ihihi", typeof(AudioClip)) as AudioClip);
		clip_.Add ("6mishimishi", Resources.Load("Sound/6mishimishi", typeof(AudioClip)) as AudioClip);
		clip_.Add ("9_warai", Resources.Load("Sound/9_warai", typeof(AudioClip)) as AudioClip);
		clip_.Add ("aaaa", Resources.Load("Sound/aaaa", typeof(AudioClip)) as AudioClip);
		clip_.Add ("asobo", Resources.Load("Sound/asobo", typeof(AudioClip)) as AudioClip);
		clip_.Add ("daremoasondekurenai", Resources.Load("Sound/daremoasondekurenai", typeof(AudioClip)) as AudioClip);
		clip_.Add ("d_uguho", Resources.Load("Sound/d_uguho", typeof(AudioClip)) as AudioClip);
		clip_.Add ("ha-02-1", Resources.Load("Sound/ha-02-1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("haa1", Resources.Load("Sound/haa1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("ikitokoe", Resources.Load("Sound/ikitokoe", typeof(AudioClip)) as AudioClip);
		clip_.Add ("ita01-2", Resources.Load("Sound/ita01-2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("itaiyo01-2", Resources.Load("Sound/itaiyo01-2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("kimo", Resources.Load("Sound/kimo", typeof(AudioClip)) as AudioClip);
		clip_.Add ("kioku", Resources.Load("Sound/kioku", typeof(AudioClip)) as AudioClip);
		clip_.Add ("mamono", Resources.Load("Sound/mamono", typeof(AudioClip)) as AudioClip);
		clip_.Add ("mituketa01-3", Resources.Load("Sound/mituketa01-3", typeof(AudioClip)) as AudioClip);
		clip_.Add ("mouiikai1", Resources.Load("Sound/mouiikai1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("naki04-3", Resources.Load("Sound/naki04-3", typeof(AudioClip)) as AudioClip);
		clip_.Add ("nfufufufu", Resources.Load("Sound/nfufufufu", typeof(AudioClip)) as AudioClip);
		clip_.Add ("ojisan", Resources.Load("Sound/ojisan", typeof(AudioClip)) as AudioClip);
		// Names that differ only by a suffix, such as RadioNoise, RadioNoise0 and RadioNoise4, are
		// separate keys and separate assets, and callers must pass the exact one.
		clip_.Add ("RadioNoise", Resources.Load("Sound/RadioNoise", typeof(AudioClip)) as AudioClip);
		clip_.Add ("RadioNoise0", Resources.Load("Sound/RadioNoise0", typeof(AudioClip)) as AudioClip);
		clip_.Add ("RadioNoise4", Resources.Load("Sound/RadioNoise4", typeof(AudioClip)) as AudioClip);
		clip_.Add ("reikan", Resources.Load("Sound/reikan", typeof(AudioClip)) as AudioClip);
		clip_.Add ("warai_kodomo", Resources.Load("Sound/warai_kodomo", typeof(AudioClip)) as AudioClip);
		clip_.Add ("y1-19warai", Resources.Load("Sound/y1-19warai", typeof(AudioClip)) as AudioClip);
		clip_.Add ("zashiki", Resources.Load("Sound/zashiki", typeof(AudioClip)) as AudioClip);
		// The three sakura entries must keep these exact names, numbered 1 to 3 without gaps,
		// because playSakuraVoice builds the key from a random number in that range.
		clip_.Add ("sakura1", Resources.Load("Sound/sakura1", typeof(AudioClip)) as AudioClip);
		clip_.Add ("sakura2", Resources.Load("Sound/sakura2", typeof(AudioClip)) as AudioClip);
		clip_.Add ("sakura3", Resources.Load("Sound/sakura3", typeof(AudioClip)) as AudioClip);

		clip = clip_;

		// Reads one entry back right after publishing the table and logs its name. This needs the
		// sprayer1 asset to have loaded, since reading name from a null reference throws.
		AudioClip ac = clip ["sprayer1"];
		Debug.Log ("ac::::" + ac.name);
	}

	// Use this for initialization
	void Start () {
		userData = UserData.instance;
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// PlayClipAtPoint creates a temporary object with an AudioSource at pos, plays the clip once
	/// and removes the object when it ends, so overlapping calls each get their own source and none
	/// can be stopped from here. The dictionary indexer throws KeyNotFoundException if the key is
	/// absent. When SEOn is false, nothing is looked up or played.
	/// </summary>
	public void playSprayer1(Vector3 pos) {
		if (userData.data.SEOn) {
			AudioSource.PlayClipAtPoint(clip["sprayer1"], pos);
		}
	}

	/// <summary>
	/// Shares the SEOn gate and one-shot behaviour of playSprayer1; only the key differs.
	/// </summary>
	public void playButton64(Vector3 pos) {
		if (userData.data.SEOn) {
			AudioSource.PlayClipAtPoint(clip["button64"], pos);
		}
	}
	/// <summary>
	/// The method name and the key differ here, so renaming either the asset or the key means
	/// updating this string.
	/// </summary>
	public void playGhostExoVoice(Vector3 pos) {
		if (userData.data.SEOn) {
			AudioSource.PlayClipAtPoint(clip["se_maoudamashii_voice_monster03"], pos);
		}
	}
	public void playSakuraVoice(Vector3 pos) {
		if (userData.data.SEOn) {
			// Random.Range with int arguments excludes the upper bound, so rand is 1, 2 or 3 with
			// equal chance; for example, rand 2 builds the key "sakura2". Raising the 4 without
			// adding a matching sakura entry would make the lookup throw.
			int rand = UnityEngine.Random.Range(1, 4);
			AudioSource.PlayClipAtPoint(clip["sakura" + rand], pos);
		}
	}
}

/*
 * Plays room events in free play on the Main scene. Heal items and charms are spawned and
 * collected by walking into them or tapping them. Phenomena are driven by stepping frames until
 * their start line is logged, and props are tapped from near and far. Pickups are checked by their
 * objects going away, by the save, and by flames or sounds counted in Engine.Output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Heal items, charms, phenomena and room props: free play in the Main scene.
public class RoomEventsTests : GameRun
{
	// The player walks (CharacterController.Move, on the floor) to the object.
	void WalkTo(GameObject obj)
	{
		CharacterController con = Find("Player").GetComponent<CharacterController>();
		Vector3 way = obj.transform.position - con.transform.position;
		// Only the horizontal offset is moved, so the controller stays at floor height and sweeps
		// through whatever lies between.
		con.Move(new Vector3(way.x, 0, way.z));
	}

	// The player stands 2 units from the object, then taps it.
	void TapNear(GameObject obj)
	{
		// Two units is within tap reach, while PropsIgnoreFarTapsAndKeepQuietWithSoundOff shows
		// that six units is not.
		Find("Player").transform.position = obj.transform.position + new Vector3(0, 0, 2);
		UICamera.Tap(obj);
	}

	[Fact]
	public void HealItemsSpawnAndHealWhenWalkedIntoOrTapped()
	{
		FreePlay();
		Start();
		// An appear time of 1 lets items spawn within the five-second run, and a life of 1 leaves
		// room to heal twice.
		Main.instance.healItemAppearTIme[0] = 1;
		UserData.instance.data.sakuraLife = 1;
		Run(5);
		GameObject[] items = GameObject.FindGameObjectsWithTag("heal");
		Assert.Equal(3, items.Length); // no more than maxLifeTable[0] at once
		foreach (GameObject item in items)
		{
			HealItemData row = item.GetComponent<Heal>().itemData;
			// Status 1 marks a spawned item; it goes back to 0 once the item is picked up.
			Assert.Equal(1, Main.instance.healItemStatus[row.id]);
			Assert.Equal(new Vector3((float)row.x, (float)row.y, (float)row.z), item.transform.position);
		}

		int id = items[0].GetComponent<Heal>().itemData.id;
		WalkTo(items[0]);
		Engine.Step();
		Assert.Equal(2, UserData.instance.data.sakuraLife);
		// A destroyed Unity object compares false, so the ternary turns it into a real null for
		// the assert.
		Assert.Null(items[0] ? items[0] : null);
		Assert.Equal(0, Main.instance.healItemStatus[id]);
		Assert.NotNull(Find("lifeItemInfo"));
		Assert.True(ReadSave().gotHealItem);

		// The first-pickup window holds room actions until it is closed.
		Assert.False(Main.roomActionFlg);
		Engine.Send("lifeItemInfo", "closeWindow", null);
		Engine.Step();
		Assert.True(Main.roomActionFlg);
		TapNear(items[1]);
		Engine.Step();
		Assert.Equal(3, UserData.instance.data.sakuraLife);
		Assert.Null(Find("lifeItemInfo")); // shown only on the first pickup
		TapNear(items[2]); // at full life: no more life, the item is used up all the same
		Engine.Step();
		Assert.Equal(3, UserData.instance.data.sakuraLife);
		Assert.Empty(GameObject.FindGameObjectsWithTag("heal"));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(31)]
	public void TimeAwayBringsCharmsFromLevelFourThatGiveFlames(int level)
	{
		FreePlay(d => { d.level = level; d.lastInRoomTime = TimeHelper.TickSec() - 1000; });
		Start();
		Run(0.5f);
		GameObject[] goods = GameObject.FindGameObjectsWithTag("mayoke");
		// Level 3 gives no charms, while level 31 gives 37.
		Assert.Equal(level < 4 ? 0 : level + 6, goods.Length); // 100 waiting, no more than level + 6
		if (level < 4) { Assert.Empty(Engine.Errors); return; }
		Assert.All(goods, g => Assert.Equal(Mayoke.goodsNames[g.GetComponent<Mayoke>().goodsId] + "(Clone)", g.transform.GetChild(0).name));

		var ids = goods.ToDictionary(g => g, g => g.GetComponent<Mayoke>().goodsId);
		// The walked charm has a goodsId above 0, so it gives at least two flames; the tapped
		// charm is the last one that is not the walked one.
		GameObject walked = goods.First(g => ids[g] > 0), tapped = goods.Last(g => g != walked);
		WalkTo(walked);
		TapNear(tapped);
		Engine.Step();
		Assert.Null(walked ? walked : null);
		Assert.Null(tapped ? tapped : null);
		// each charm picked (the walk may touch a neighbour too) gives goodsId + 1 flames
		Assert.Equal(goods.Where(g => !g).Sum(g => ids[g] + 1), GameObject.FindGameObjectsWithTag("fire").Length);
		Assert.Equal(goods.Count(g => !g), Lines("[sound] (no clip) on SeMayokeGot"));
		Assert.Empty(Engine.Errors);
	}

	// Steps frames until a phenomenon starts (true) or the frames run out.
	bool PhenomenonWithin(int frames)
	{
		// Counts the start lines already logged, so only a new one ends the wait early.
		int before = Lines("*************************Phenomenon START");
		for (int f = 0; f < frames; f++) { Engine.Step(); if (Lines("*************************Phenomenon START") > before) return true; }
		return false;
	}

	[Fact]
	public void EachPhenomenonPlays()
	{
		FreePlay(d => d.level = 22);
		Start();
		Random.InitState(7);
		Light light = Find("mainLight").light;
		// Indexed by phenomenonId 0..5, with null where the phenomenon leaves no wall effect.
		string[] effects = { null, "Wall_BloodHand(Clone)", null, "horror_wall_02(Clone)", null, "Wall_BloodSplash(Clone)" };
		var seen = new HashSet<int>();
		// Runs at most 40 phenomena and stops once all six ids are seen.
		for (int tick = 0; tick < 40 && seen.Count < 6; tick++)
		{
			if (!PhenomenonWithin(330)) continue;
			int id = Main.phenomenonId;
			seen.Add(id);
			Assert.InRange(Main.nextPhenomenonTime, 30, 179);
			// Phenomenon 0 turns the light off, then brings it back to 1.04 within 7.5 seconds.
			if (id == 0) { Assert.Equal(0f, light.intensity); Run(7.5f); Assert.Equal(1.04f, light.intensity); }
			if (effects[id] != null) { Assert.NotNull(Find(effects[id])); Run(10.1f); Assert.Null(Find(effects[id])); }
			if (id == 2)
			{
				Engine.Step();
				foreach (string p in new[] { "animate_bed", "animate_chair1", "animate_chair2", "animate_chair3", "animate_sofa" })
					Assert.True(Find(p).GetComponent<Animator>().GetBool("start"));
			}
			if (id == 4) Assert.All(GameObject.FindGameObjectsWithTag("door"), d => Assert.Equal(5f, d.GetComponent<DoorController>().loopNum));
			// Zero makes the next phenomenon due straight away instead of 30 to 179 seconds later.
			Main.nextPhenomenonTime = 0;
		}
		Assert.Equal(6, seen.Count);
		Assert.Contains("[sound] (no clip) on SePhenomenon", Engine.Output);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(7)]
	[InlineData(8)]
	public void PhenomenaFromLevelEightEveryThirtyToOneEightySeconds(int level)
	{
		FreePlay(d => d.level = level);
		Start();
		var times = new List<float>();
		while (Time.time < 210)
			if (PhenomenonWithin(1)) { times.Add(Time.time); Assert.InRange(Main.phenomenonId, 0, 2); }
		// Level 7 gets at most one phenomenon in 210 s, while level 8 gets at least two.
		Assert.Equal(level < 8, times.Count < 2);
		// The 30 to 179 s gaps are checked with a small slack for frame timing.
		for (int i = 1; i < times.Count; i++) Assert.InRange(times[i] - times[i - 1], 29.9f, 190.1f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TapsOnRoomPropsDoWhatOnClickSays()
	{
		FreePlay();
		Start();
		GameObject door = Find("closet_door_1"), frame = Find("photo_frame");
		Quaternion shut = door.transform.rotation;
		TapNear(door);
		Run(3.5f);
		Assert.InRange(door.transform.eulerAngles.y, 88f, 93f); // swung open at 30 degrees a second
		Run(6);
		Assert.True(Vector3.Distance(shut * Vector3.forward, door.transform.forward) < 0.05f); // and shut again
		Assert.False(door.GetComponent<DoorController>().doorState);
		// The clip name is the second word of each sound line for the door: first open, then
		// close.
		Assert.Equal(new[] { "room_door_O", "room_door_C" }, Engine.Output.Where(l => l.EndsWith(" on closet_door_1")).Select(l => l.Split(' ')[1]));

		TapNear(Find("trashbag"));
		Assert.Contains("[animation] trashbag", Engine.Output);
		TapNear(frame);
		// One tap moves the frame from its first photo to its second.
		Assert.Equal(new[] { false, true, false }, frame.GetComponent<PhotoFrame>().photoFrame.Select(p => p.activeSelf));
		TapNear(Find("radio"));
		TapNear(Find("doorFrame_1"));
		TapNear(Find("store_poster"));
		Assert.Contains("[url] http://app.example/res/game/store", Engine.Output);
		foreach (string prop in new[] { "trashbag", "photo_frame", "radio", "doorFrame_1" })
			Assert.Contains("[sound] (no clip) on " + prop, Engine.Output);
		Run(10.1f);
		Assert.Equal(new[] { true, false, false }, frame.GetComponent<PhotoFrame>().photoFrame.Select(p => p.activeSelf)); // back to the first
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PropsIgnoreFarTapsAndKeepQuietWithSoundOff()
	{
		FreePlay(d => d.SEOn = false);
		Start();
		GameObject poster = Find("store_poster");
		// Six units away is out of reach, so the poster opens no link.
		Find("Player").transform.position = poster.transform.position + new Vector3(0, 0, -6);
		UICamera.Tap(poster);
		Assert.Equal(0, Lines("[url]"));
		int sounds = Lines("[sound]");
		foreach (string prop in new[] { "closet_door_1", "trashbag", "photo_frame", "radio", "doorFrame_1" })
			TapNear(Find(prop));
		Run(1);
		// Sound off silences every prop, yet the door still opens and the trashbag still animates.
		Assert.Equal(sounds, Lines("[sound]"));
		Assert.True(Find("closet_door_1").GetComponent<DoorController>().doorState);
		Assert.Contains("[animation] trashbag", Engine.Output);
		Assert.Empty(Engine.Errors);
	}
}

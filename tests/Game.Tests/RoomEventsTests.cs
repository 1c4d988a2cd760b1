using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J9 heal items, J11 charms, J12 phenomena, J13 room props: free play in the Main scene.
public class RoomEventsTests : GameRun
{
	static SaveData Data { get { return UserData.instance.data; } }
	int Lines(string start) { return Engine.Output.Count(l => l.StartsWith(start)); }

	// The player walks (CharacterController.Move, on the floor) to the object.
	void WalkTo(GameObject obj)
	{
		CharacterController con = Find("Player").GetComponent<CharacterController>();
		Vector3 way = obj.transform.position - con.transform.position;
		con.Move(new Vector3(way.x, 0, way.z));
	}

	// The player stands 2 units from the object, then taps it.
	void TapNear(GameObject obj)
	{
		Find("Player").transform.position = obj.transform.position + new Vector3(0, 0, 2);
		UICamera.Tap(obj);
	}

	[Fact]
	public void HealItemsSpawnAndHealWhenWalkedIntoOrTapped()
	{
		FreePlay();
		Start();
		Main.instance.healItemAppearTIme[0] = 1;
		Data.sakuraLife = 1;
		Run(5);
		GameObject[] items = GameObject.FindGameObjectsWithTag("heal");
		Assert.Equal(3, items.Length); // no more than maxLifeTable[0] at once
		foreach (GameObject item in items)
		{
			HealItemData row = item.GetComponent<Heal>().itemData;
			Assert.Equal(1, Main.instance.healItemStatus[row.id]);
			Assert.Equal(new Vector3((float)row.x, (float)row.y, (float)row.z), item.transform.position);
		}

		int id = items[0].GetComponent<Heal>().itemData.id;
		WalkTo(items[0]);
		Engine.Step();
		Assert.Equal(2, Data.sakuraLife);
		Assert.Null(items[0] ? items[0] : null);
		Assert.Equal(0, Main.instance.healItemStatus[id]);
		Assert.NotNull(Find("lifeItemInfo"));
		Assert.True(ReadSave().gotHealItem);

		Find("lifeItemInfo").name = "seen";
		TapNear(items[1]);
		Engine.Step();
		Assert.Equal(3, Data.sakuraLife);
		Assert.Null(Find("lifeItemInfo")); // shown only on the first pickup
		TapNear(items[2]); // at full life: no more life, the item is used up all the same
		Engine.Step();
		Assert.Equal(3, Data.sakuraLife);
		Assert.Empty(GameObject.FindGameObjectsWithTag("heal"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TimeAwayBringsCharmsThatGiveFlames()
	{
		FreePlay(d => { d.level = 31; d.lastInRoomTime = TimeHelper.TickSec() - 1000; });
		Start();
		Run(0.5f);
		GameObject[] goods = GameObject.FindGameObjectsWithTag("mayoke");
		Assert.Equal(31 + 6, goods.Length); // 100 waiting, no more than level + 6
		Assert.All(goods, g => Assert.Equal(Mayoke.goodsNames[g.GetComponent<Mayoke>().goodsId] + "(Clone)", g.transform.GetChild(0).name));
		Assert.True(goods.Select(g => g.GetComponent<Mayoke>().goodsId).Distinct().Count() > 1);

		var ids = goods.ToDictionary(g => g, g => g.GetComponent<Mayoke>().goodsId);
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

	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 10)]
	public void CharmsComeFromLevelFour(int level, int count)
	{
		FreePlay(d => { d.level = level; d.lastInRoomTime = TimeHelper.TickSec() - 1000; });
		Start();
		Run(0.5f);
		Assert.Equal(count, GameObject.FindGameObjectsWithTag("mayoke").Length);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EachPhenomenonPlays()
	{
		FreePlay(d => d.level = 22);
		Start();
		Random.InitState(7);
		GameObject light = Find("mainLight");
		var seen = new HashSet<int>();
		for (int tick = 0; tick < 40 && seen.Count < 6; tick++)
		{
			int before = Lines("*************************Phenomenon START");
			for (int f = 0; f < 330 && Lines("*************************Phenomenon START") == before; f++) Engine.Step();
			if (Lines("*************************Phenomenon START") == before) continue;
			seen.Add(Main.phenomenonId);
			Assert.InRange(Main.nextPhenomenonTime, 30, 179);
			switch (Main.phenomenonId)
			{
			case 0:
				Assert.Equal(0f, light.light.intensity);
				Run(7.5f);
				Assert.Equal(1.04f, light.light.intensity);
				break;
			case 1:
				Assert.NotNull(Find("Wall_BloodHand(Clone)"));
				Run(10.1f);
				Assert.Null(Find("Wall_BloodHand(Clone)"));
				break;
			case 2:
				Engine.Step();
				foreach (string p in new[] { "animate_bed", "animate_chair1", "animate_chair2", "animate_chair3", "animate_sofa" })
					Assert.True(Find(p).GetComponent<Animator>().GetBool("start"));
				break;
			case 3:
			case 5:
				string effect = Main.phenomenonId == 3 ? "horror_wall_02(Clone)" : "Wall_BloodSplash(Clone)";
				Assert.NotNull(Find(effect));
				Run(10.1f);
				Assert.Null(Find(effect));
				break;
			case 4:
				Assert.All(GameObject.FindGameObjectsWithTag("door"), d => Assert.Equal(5f, d.GetComponent<DoorController>().loopNum));
				break;
			}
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
		for (int f = 0; f < 30 * 210; f++)
		{
			int before = Lines("*************************Phenomenon START");
			Engine.Step();
			if (Lines("*************************Phenomenon START") == before) continue;
			times.Add(Time.time);
			Assert.InRange(Main.phenomenonId, 0, 2); // levels 8-12: light, hand, poltergeist
		}
		if (level < 8) Assert.Empty(times);
		else
		{
			Assert.True(times.Count >= 2);
			for (int i = 1; i < times.Count; i++) Assert.InRange(times[i] - times[i - 1], 29.9f, 190.1f);
		}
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
		Assert.False(door.collider.enabled);
		Run(6);
		Assert.True(Vector3.Distance(shut * Vector3.forward, door.transform.forward) < 0.05f); // and shut again
		Assert.False(door.GetComponent<DoorController>().doorState);
		Assert.True(door.collider.enabled);
		Assert.Equal(new[] { "[sound] room_door_O on closet_door_1", "[sound] room_door_C on closet_door_1" },
			Engine.Output.Where(l => l.EndsWith(" on closet_door_1")));

		TapNear(Find("trashbag"));
		Assert.Contains("[animation] trashbag", Engine.Output);
		TapNear(frame);
		Assert.True(Find("photo_frame/photo1").activeSelf);
		Assert.False(Find("photo_frame/photo0").activeSelf);
		TapNear(Find("radio"));
		TapNear(Find("doorFrame_1"));
		TapNear(Find("store_poster"));
		Assert.Contains("[url] http://app.example/res/game/store", Engine.Output);
		foreach (string prop in new[] { "trashbag", "photo_frame", "radio", "doorFrame_1" })
			Assert.Contains("[sound] (no clip) on " + prop, Engine.Output);
		Run(1.1f);
		Assert.False(Find("trashbag").animation.isPlaying);
		Run(10);
		Assert.True(frame.transform.Find("photo0").gameObject.activeSelf); // the first photo is back
		Assert.False(frame.transform.Find("photo1").gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PropsIgnoreFarTapsAndKeepQuietWithSoundOff()
	{
		FreePlay(d => d.SEOn = false);
		Start();
		GameObject poster = Find("store_poster");
		Find("Player").transform.position = poster.transform.position + new Vector3(0, 0, -6);
		UICamera.Tap(poster);
		Assert.Equal(0, Lines("[url]"));
		int sounds = Lines("[sound]");
		foreach (string prop in new[] { "closet_door_1", "trashbag", "photo_frame", "radio", "doorFrame_1" })
			TapNear(Find(prop));
		Run(1);
		Assert.Equal(sounds, Lines("[sound]"));
		Assert.True(Find("closet_door_1").GetComponent<DoorController>().doorState);
		Assert.Contains("[animation] trashbag", Engine.Output);
		Assert.Empty(Engine.Errors);
	}
}

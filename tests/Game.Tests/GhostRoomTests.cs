using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GhostRoomTests : GameRun
{
	// Free play at the given level: the ghosts known (exorcised, their first scene seen) are 1..known,
	// the room holds inRoom ghosts and the next one was due dueAgo seconds ago.
	void FreePlay(int level, int known, int inRoom, long dueAgo, int life)
	{
		FreePlay(d => {
			d.level = level; d.fire = 1000;
			d.debutGhostIds = Enumerable.Range(1, known).ToList(); d.firstMovieIds = Enumerable.Range(1, known).ToList();
			d.inRoomGhostCount = inRoom; d.nextGhostCommingTime = TimeHelper.TickSec() - dueAgo; d.maxSakuraLife = d.sakuraLife = life;
		});
	}

	static Ghost[] Ghosts()
	{
		return GameObject.FindGameObjectsWithTag("ghost").Select(g => g.GetComponent<Ghost>()).ToArray();
	}

	// The ghost may have taken its first frame's step (up to 0.15).
	static void AssertAt(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.2f, expected + " != " + actual);
	}

	[Fact]
	public void GhostsMissedWhileAwayComeAtStartThenOneEachInterval()
	{
		FreePlay(10, 11, 1, 10, 3);   // level 10: up to 3 ghosts; one in the room, one came 10 s ago
		Start();
		Ghost[] ghosts = Ghosts();
		Assert.Equal(2, ghosts.Length);
		foreach (Ghost ghost in ghosts)
		{
			Assert.False(ghost.newGhost);
			GhostAppearData spot = GhostAppearData.MasterByID(ghost.posNo);
			AssertAt(new Vector3((float)spot.px, (float)spot.py, (float)spot.pz), ghost.transform.position);
		}
		Assert.NotEqual(ghosts[0].posNo, ghosts[1].posNo);
		SaveData save = ReadSave();
		Assert.Equal(2, save.inRoomGhostCount);
		Assert.True(save.nextGhostCommingTime > TimeHelper.TickSec());

		UserData.instance.data.nextGhostCommingTime = TimeHelper.TickSec() - 1;
		Run(1.1f);
		Assert.Equal(3, Ghosts().Length);
		save = ReadSave();
		Assert.Equal(3, save.inRoomGhostCount);
		Assert.InRange(save.nextGhostCommingTime - TimeHelper.TickSec(), Main.ghostCommingInterval - 2, Main.ghostCommingInterval);

		UserData.instance.data.nextGhostCommingTime = TimeHelper.TickSec() - 1;
		Run(1.1f);
		Assert.Equal(3, Ghosts().Length);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AfterAStartInTheStoryTheRoomFillsAgain()
	{
		FreePlay(5, 6, 2, 3600, 3);
		Save(d => d.tutoProgress = 851); // the charm-expired lines, two ghosts in the room when the game closed
		Start();
		Assert.Empty(Ghosts());
		Read("MessageArea");
		Assert.Equal(999, UserData.instance.data.tutoProgress);
		UserData.instance.data.nextGhostCommingTime = TimeHelper.TickSec() - 1;
		Run(1.1f);
		Assert.Single(Ghosts());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NewGhostPresentAtDeathComesBackAtItsDebutPlace()
	{
		FreePlay(5, 6, 1, -3600, 3);
		Save(d => d.deadRoomInNewGhostId = 4);
		Start();
		Ghost ghost = Ghosts().Single();
		Assert.Equal(4, ghost.ghostId);
		Assert.True(ghost.newGhost);
		GhostData data = GhostData.MasterByID(4);
		AssertAt(new Vector3((float)data.px, (float)data.py, (float)data.pz), ghost.transform.position);
		SaveData save = ReadSave();
		Assert.Equal(-1, save.deadRoomInNewGhostId);
		Assert.Equal(1, save.inRoomGhostCount);
		Assert.Empty(Engine.Errors);
	}

	// Scene 3 moves its camera to the given place; scene 29's camera stays where it stands, and the
	// words it shows are all gone by its end.
	[Theory]
	[InlineData(3, 14, 1.78f, -1.75f, 10.3f)]
	[InlineData(29, 22, 0f, 0f, 0f)]
	public void FirstSightOfAGhostPlaysItsSceneWhileTheRoomWaits(int id, float seconds, float x, float y, float z)
	{
		FreePlay(id - 1, id - 1, 0, 1, 3);
		Start();
		Engine.Step();
		Assert.Equal(id, Ghosts().Single().ghostId);
		Assert.NotNull(Find("FirstGhostAction" + id + "(Clone)"));
		Assert.False(Main.roomActionFlg);
		Assert.Null(Find("Main Camera"));
		Assert.Contains(id, ReadSave().firstMovieIds);
		Run(seconds);
		Assert.True(Main.roomActionFlg);
		Assert.Equal(new Vector3(x, y, z), Find("Player").transform.position); // the scene's end
		Assert.Null(Find("FirstGhostAction" + id + "(Clone)"));
		Assert.Equal(0, Find("Word_Camera").transform.childCount);
		Assert.NotNull(Find("Main Camera"));
		Assert.NotNull(Find("UI Root"));
		Assert.NotNull(Find("ItemCamera"));
		Assert.Empty(Engine.Errors);
	}

	public static IEnumerable<object[]> GhostIds() { return Enumerable.Range(1, 35).Select(id => new object[] { id }); }

	// Each known ghost comes in a second as a surprise (set before its Start, in the next frame), the
	// player beside it a while, then a tap.
	[Theory]
	[MemberData(nameof(GhostIds))]
	public void EveryGhostActsAndFacesThePlayerOnceTapped(int id)
	{
		UnityEngine.Random.InitState(id);
		FreePlay(0, 0, 0, -3600, 30);
		Save(d => { d.debutGhostIds = new List<int> { id }; d.firstMovieIds = new List<int> { id }; });
		Start();
		UserData.instance.data.nextGhostCommingTime = TimeHelper.TickSec() - 1;
		for (int i = 0; i < 40 && Ghosts().Length == 0; i++) Engine.Step();
		Ghost ghost = Ghosts().Single();
		Assert.Equal(id, ghost.ghostId);
		GhostActionData row = GhostActionData.MasterByID(id);
		int[] loaded = { row.moveFlg, row.inCameraComeFlg, row.tapComeFlg };
		ghost.surpriseFlg = true;
		Run(1);
		if (id == 5 || id == 10 || id == 18 || id == 28) // these come up behind the player
		{
			Transform player = Find("Player").transform;
			Assert.InRange(Vector3.Angle(ghost.transform.position - player.position, player.forward), 90, 180);
		}
		Find("Player").transform.position = ghost.transform.position + new Vector3(1, 0, 0);
		Run(4);
		Assert.NotNull(ghost ? ghost : null);
		Find("Player").transform.position = ghost.transform.position + new Vector3(2, 0, 0);
		UICamera.Tap(ghost.gameObject);
		Run(0.3f);
		// the tap reaction of every ghost (lookAtFlg)
		Vector3 toPlayer = Find("Player").transform.position - ghost.transform.position, facing = ghost.transform.forward;
		toPlayer.y = facing.y = 0;
		Assert.InRange(Vector3.Angle(facing, toPlayer), 0, 10);
		Assert.Equal(loaded, new[] { row.moveFlg, row.inCameraComeFlg, row.tapComeFlg }); // the next ghost of this id acts the same
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GhostInReachTakesLivesThatComeBackUntilDeath()
	{
		FreePlay(0, 0, 0, 1, 3);
		Start();
		Ghost ghost = Ghosts().Single();
		Assert.True(ghost.newGhost);
		GameObject player = Find("Player");
		Vector3 away = player.transform.position;
		for (int i = 0; i < 90 && UserData.instance.data.sakuraLife == 3; i++)
		{
			player.transform.position = ghost.transform.position;
			Engine.Step();
		}
		Assert.Equal(2, UserData.instance.data.sakuraLife);
		Assert.Equal("sakumaxlife", Find("sakulife_2").GetComponent<UISprite>().spriteName);

		player.transform.position = away;
		Run(0.1f);
		UserData.instance.data.lastHealTime = TimeHelper.TickSec() - Main.instance.sakuraHealInterval;
		Run(0.1f);
		Assert.Equal(3, UserData.instance.data.sakuraLife);
		Assert.Equal("sakulife", Find("sakulife_2").GetComponent<UISprite>().spriteName);

		for (int i = 0; i < 300 && UserData.instance.data.sakuraLife > 0; i++)
		{
			player.transform.position = ghost.transform.position;
			Engine.Step();
		}
		Run(8);
		Assert.Equal(0, UserData.instance.data.sakuraLife);
		SaveData save = ReadSave();
		Assert.Equal(950, save.fire);
		Assert.Equal(1, save.deadRoomInNewGhostId);
		Assert.Contains(Engine.Output, l => l.StartsWith("[ads] interstitial shown"));
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(DataDir, "dead_1.png")));
		Assert.Empty(Engine.Errors);
	}
}

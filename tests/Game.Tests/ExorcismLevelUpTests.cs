/*
 * Drives exorcism and level-up through the Main scene from a free-play save. Ghosts are tapped
 * from near and far until they die and drop flames, and a flame is pressed to bank fire. The
 * level-up window is opened and closed at several levels to check the saved stats and the story
 * chapter that follows. Each test checks the save file through ReadSave, the live UserData or
 * scene objects, and ends with no engine errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ExorcismLevelUpTests : GameRun
{
	// Free play at the given level in an empty room, with a ghost due now or only in an hour.
	void FreePlay(int level, int fire, bool ghostDue)
	{
		// A due time one second past makes a ghost come in the first frames, while an hour ahead
		// keeps new ghosts away for the whole test.
		FreePlay(d => { d.level = level; d.fire = fire; d.nextGhostCommingTime = TimeHelper.TickSec() + (ghostDue ? -1 : 3600); });
	}

	[Fact]
	public void TappedGhostDropsFlamesThatScore()
	{
		FreePlay(0, 0, true);
		Start(); // the tap comes in the first frame
		GameObject ghostObj = GameObject.FindGameObjectWithTag("ghost");
		Assert.NotNull(ghostObj);
		Ghost ghost = ghostObj.GetComponent<Ghost>();
		Find("Player").transform.position = ghostObj.transform.position + new Vector3(0, 0, 2);
		int life = ghost.life;
		UICamera.Tap(ghostObj);
		// From 2 units away a tap takes 2 life; FarTapMissesAndDoubledFlamesStayInTheBand shows
		// that a tap from 10 units takes none.
		Assert.Equal(life - 2, ghost.life);
		// Taps until the ghost dies, capped at 20 taps so that a ghost which never dies cannot
		// keep the loop going.
		for (int i = 0; i < 20 && !ghost.deadFlg; i++) UICamera.Tap(ghostObj);
		Run(0.1f);
		GameObject[] flames = GameObject.FindGameObjectsWithTag("fire");
		// Integer division, so a heart of 35 would give 3 flames.
		Assert.Equal(GhostData.MasterByID(ghost.ghostId).heart / 10, flames.Length);
		Assert.NotNull(Find("exo_comp(Clone)"));
		flames[0].SendMessage("OnPress", true);
		// The second press on the same flame must add nothing: fire ends at 10, not 20, and only
		// one flame is gone.
		flames[0].SendMessage("OnPress", true);
		Run(0.1f);
		Assert.Equal(10, ReadSave().fire);
		Assert.Equal(flames.Length - 1, GameObject.FindGameObjectsWithTag("fire").Length);
		// ghostCount is indexed from zero, so ghost id n is counted at n - 1.
		Assert.Equal(1, ReadSave().ghostCount[ghost.ghostId - 1]);
		Assert.Contains(ghost.ghostId, ReadSave().debutGhostIds);
		Run(2);
		// ?? gives null only when neither effect is found, so both must be gone after two seconds.
		Assert.Null(Find("exo_comp(Clone)") ?? Find("exo_smoke(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EnoughFireLevelsUpAndClosingStartsTheChapter()
	{
		FreePlay(0, 100, false);
		Start();
		GameObject sign = Find("LevelUpsign");
		Assert.NotNull(sign);
		// With 100 fire at level 0 the sign shows, and so does its pointing finger.
		Assert.True(sign.transform.Find("Finger").gameObject.activeSelf);
		Engine.Send("UICamera", "ShowlevelUpWindow", null);
		// One level up spends all 100 fire, raises maximum and current life from 3 to 4, and
		// raises attack from 2 to 4.
		SaveData save = ReadSave();
		Assert.Equal(1, save.level);
		Assert.Equal(0, save.fire);
		Assert.Equal(4, save.maxSakuraLife);
		Assert.Equal(4, save.sakuraLife);
		Assert.Equal(4, save.sakuraAttack);
		Assert.False(sign.activeSelf);
		Assert.True(Engine.Send("LevelUp(Clone)", "closeWindow", null));
		Run(0.5f);
		// Closing the window moves the story from free play (999) to 301.
		Assert.Equal(301, UserData.instance.data.tutoProgress);
		Assert.Null(Find("LevelUp(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LevelsFromSixToEight()
	{
		FreePlay(6, 1500, false);
		Start();
		Engine.Send("UICamera", "ShowlevelUpWindow", null);
		Engine.Send("LevelUp(Clone)", "closeWindow", null);
		Run(0.5f);
		// Reaching level 7 starts the chapter at 671. The loop reads its lines with one tap every
		// 3 seconds, for at most 40 taps, until free play (999) returns.
		Assert.Equal(671, UserData.instance.data.tutoProgress);
		for (int i = 0; i < 40 && UserData.instance.data.tutoProgress != 999; i++) {
			Run(3);
			Engine.Send("MessageArea", "onClick", null);
		}
		Assert.Equal(999, UserData.instance.data.tutoProgress);
		Run(2);
		// A second level up after the chapter takes the save to level 8 with no fire left.
		Engine.Send("UICamera", "ShowlevelUpWindow", null);
		Engine.Send("LevelUp(Clone)", "closeWindow", null);
		Run(2);
		SaveData save = ReadSave();
		Assert.Equal(8, save.level);
		Assert.Equal(0, save.fire);
		Assert.Equal(9, save.maxSakuraLife);
		Assert.Equal(15, save.sakuraAttack);
		Assert.True(Main.roomActionFlg);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FarTapMissesAndDoubledFlamesStayInTheBand()
	{
		FreePlay(0, 0, true);
		Start();
		Restore();
		Run(1);
		// Set after Restore and a second's run; together with the doubled charm this gives six
		// times the flames.
		Main.fireNumFactor = 3;
		GameObject ghostObj = GameObject.FindGameObjectWithTag("ghost");
		Ghost ghost = ghostObj.GetComponent<Ghost>();
		Find("Player").transform.position = ghostObj.transform.position + new Vector3(0, 0, 10);
		int life = ghost.life;
		UICamera.Tap(ghostObj);
		// From 10 units the tap misses and life is unchanged.
		Assert.Equal(life, ghost.life);
		Find("Player").transform.position = ghostObj.transform.position + new Vector3(0, 0, 2);
		for (int i = 0; i < 20 && !ghost.deadFlg; i++) UICamera.Tap(ghostObj);
		// One more tap on the dead ghost must not drop more flames.
		UICamera.Tap(ghostObj);
		Fire[] flames = GameObject.FindGameObjectsWithTag("fire").Select(f => f.GetComponent<Fire>()).ToArray();
		// For example, a heart of 40 gives 4 × 3 × 2 = 24 flames.
		Assert.Equal(GhostData.MasterByID(ghost.ghostId).heart / 10 * 3 * 2, flames.Length);
		// Only a flame's height is pulled back: each keeps its grid column inside -300..300, unless it
		// left the grid sideways and the x checks pulled it back by 100 to 199.
		Assert.All(flames, f => Assert.True(f.fireX % 10 == 0 && System.Math.Abs(f.fireX) <= 300
			|| System.Math.Abs(f.fireX) > 110 && System.Math.Abs(f.fireX) <= 210, "fireX " + f.fireX));
		Assert.All(flames, f => Assert.InRange(f.fireY, -240, 190));
		Run(1);
		// A second later the dead ghost is gone and the saved room count is back to 0.
		Assert.Null(GameObject.FindGameObjectWithTag("ghost"));
		Assert.Equal(0, ReadSave().inRoomGhostCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NoLevelUpBelowTheCostAtTheTopOrWhenDead()
	{
		FreePlay(0, 100, false);
		Start();
		GameObject sign = Find("UICamera").GetComponent<UIMain>().LevelUpSign;
		Assert.True(sign.activeSelf);
		UserData.instance.data.fire = 90;
		Run(0.1f);
		// 90 fire is below the level-0 cost, and the sign follows the fire within 0.1 s.
		Assert.False(sign.activeSelf);
		UserData.instance.data.fire = 100;
		UserData.instance.data.sakuraLife = 0;
		// With no life left the window does not level up, so level stays 0 despite 100 fire.
		Engine.Send("UICamera", "ShowlevelUpWindow", null);
		Assert.Equal(0, UserData.instance.data.level);
		UserData.instance.data.level = 98;
		UserData.instance.data.sakuraLife = 3;
		UserData.instance.data.fire = 100000;
		// Hidden by hand so the next second shows whether the game raises it again; at level 98
		// even 100000 fire does not.
		sign.SetActive(false);
		Run(1);
		Assert.False(sign.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}

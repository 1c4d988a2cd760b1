/*
 * Checks how Start treats the save file. A missing one is created with the story at its start, and
 * a valid one is loaded into the existing UserData object. Early, incomplete or unreadable saves
 * restart the story, and a new day refills stock.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// First run, save and load, daily refill.
public class StartTest : GameRun
{
	[Fact]
	public void FirstStartMakesANewSave()
	{
		Start();
		Run(2);
		Assert.Empty(Engine.Errors);
		SaveData save = ReadSave();
		Assert.Equal(1, save.tutoProgress);
		Assert.Equal(0, save.level);
		Assert.True(save.BGMOn && save.SEOn && save.VIBEOn);
		Assert.Equal(35, save.ghostCount.Length);
	}

	[Fact]
	public void ALaterStartLoadsTheSaveIntoTheSameData()
	{
		SaveData data = UserData.instance.data;
		FreePlay(d => { d.level = 4; d.fire = 1234; });
		data.level = 0;
		Start();
		// Start fills the same SaveData object, so level returns from the 0 set here to the saved
		// 4.
		Assert.Same(data, UserData.instance.data);
		Assert.Equal(999, data.tutoProgress);
		Assert.Equal(4, data.level);
		Assert.Equal(1234, ReadSave().fire);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnEarlyIncompleteOrBrokenSaveRestartsTheStory()
	{
		foreach (int[] ghostCount in new[] { new int[35], null })
		{
			Engine.Reset();
			// One pass uses progress 219 with a count array of zeros, the other progress 999 with
			// no array; both restart at progress 1, level 0.
			Save(d => { d.tutoProgress = ghostCount == null ? 999 : 219; d.level = 3; d.ghostCount = ghostCount; });
			Start();
			Assert.Equal(1, ReadSave().tutoProgress);
			Assert.Equal(0, ReadSave().level);
		}
		Engine.Reset();
		File.WriteAllText(Path.Combine(DataDir, "userdata.dat"), "not a save");
		Start();
		Assert.Equal(1, ReadSave().tutoProgress);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ANewDayRefillsTheStockOfTierTwoOwners()
	{
		FreePlay(d => { d.lastStartupDate = "2000/01/01"; d.hamaya02 = true; d.hamayaSCount = 0; d.fuda02 = true; d.fudaSCount = 1; });
		Start();
		SaveData save = ReadSave();
		// Owning tier two refills hamaya to 5 and charms to 3 on a new day.
		Assert.Equal(5, save.hamayaSCount);
		Assert.Equal(3, save.fudaSCount);
		Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), save.lastStartupDate);
		Assert.Empty(Engine.Errors);
	}
}

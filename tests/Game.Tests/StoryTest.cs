using UnityEngine;
using Xunit;

// The story's lines, one after another as the player reads them.
public class StoryTest : GameRun
{
	[Fact]
	public void ReadingALineBringsTheNextAndSavesTheProgress()
	{
		Start();
		Run(1);
		Assert.Contains("[label] MessageLabel: msg 1", Engine.Output);
		Read("MessageArea");
		Run(1);
		Assert.Contains("[label] MessageLabel: msg 2", Engine.Output);
		Assert.True(UserData.instance.data.tutoProgress > 1);
		for (int i = 0; i < 150 && UserData.instance.data.tutoProgress < 102; i++) { Run(1); if (Find("MessageArea") != null) Read("MessageArea"); }
		Assert.NotNull(GameObject.FindGameObjectWithTag("ghost")); // the practice ghost, which stands still
		Assert.Equal(1, GhostActionData.MasterByID(1).moveFlg); // ghost 1 still walks in free play
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheEndingLoadsTheTitleScene()
	{
		FreePlay(d => d.tutoProgress = 501);
		Start();
		for (int i = 0; i < 200 && Application.loadedLevelName == "Main"; i++)
		{
			Run(1);
			if (GameObject.Find("MessageArea") != null) Read("MessageArea");
		}
		Assert.Equal("title", Application.loadedLevelName);
		Assert.Contains(36, UserData.instance.data.debutGhostIds);
		Assert.Empty(Engine.Errors);
	}
}

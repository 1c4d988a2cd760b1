using UnityEngine;
using Xunit;

public class StartTest : GameRun
{
	[Fact]
	public void FirstStartMakesANewSave()
	{
		Start();
		Run(2);
		Assert.Empty(Engine.Errors);
		SaveData save = ReadSave();
		Assert.NotNull(save);
		Assert.Equal(1, save.tutoProgress);
	}
}

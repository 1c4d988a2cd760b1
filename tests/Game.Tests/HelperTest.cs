/*
 * Calls the time, string, table, object and dialog helpers directly; the object and dialog helpers
 * act on the loaded Main scene.
 */
using System.Collections;
using UnityEngine;
using Xunit;

// The helpers' public calls, as their comments say.
public class HelperTest : GameRun
{
	[Fact]
	public void TimeStringAndTableHelpers()
	{
		// Whole units round down: 3599 s gives 59m, and 90000 s (25 hours) gives 1d.
		Assert.Equal(new[] { "<1m", "59m", "2h", "1d" }, new[] { TimeHelper.ShortTime(59), TimeHelper.ShortTime(3599), TimeHelper.ShortTime(7200), TimeHelper.ShortTime(90000) });
		Assert.Equal(60, TimeHelper.TickSec(new System.DateTime(1, 1, 1, 0, 1, 0)));
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", StringHelper.MD5("abc"));
		Assert.Equal("幽霊 room", StringHelper.FromBase64(StringHelper.ToBase64("幽霊 room")));
		// The stray c} makes no entry and the second d replaces the first, which leaves three
		// keys.
		Hashtable table = HashtableHelper.ParseStrToTable("a{1}\nb{2}c}d{3}d{4}");
		Assert.Equal(new object[] { "1", "2", "4", 3 }, new object[] { table["a"], table["b"], table["d"], table.Count });
	}

	[Fact]
	public void ObjectAndDialogHelpersActOnTheScene()
	{
		FreePlay();
		Start();
		GameObject baseIF = Find("BaseIF");
		GameObjectUtil.setActive(baseIF, "ButtonHelp", false);
		Assert.False(GameObjectUtil.getGameObject(baseIF, "ButtonHelp").activeSelf);

		DialogHelper.Show("message", "title");
		Assert.Contains(Engine.Output, l => l.StartsWith("[dialog] title: message"));
		GameObject help = Find("HelpWindow");
		// With Cancel set the dialog answers no, so show is not sent and the window stays hidden.
		DialogManager.Instance.Cancel = true;
		DialogHelper.YesNo("sure?", "help", help, "show");
		DialogManager.Instance.Cancel = false;
		Assert.False(help.transform.Find("window").gameObject.activeSelf);
		DialogHelper.YesNo("sure?", "help", help, "show");
		Assert.True(help.transform.Find("window").gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}

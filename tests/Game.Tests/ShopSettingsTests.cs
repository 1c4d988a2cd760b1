/*
 * Covers the room's side features: the purchase window, ad banners and interstitials, settings,
 * the review reward, help, the death picture and sharing, and sound. Play builds a free-play save
 * with a chosen heroine life and starts the game. InLanguage switches the UI culture for the span
 * of one body. Results come from the save, UserData.instance.data, Main's statics and tagged
 * engine output counted with Lines.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Review reward, the double charm's store, ads, settings, help, screenshot and share, sound.
public class ShopSettingsTests : GameRun
{
	/// <summary>
	/// Store item id of the double charm, granted directly in the badge test.
	/// </summary>
	const string Charm = "zenrotro_exorcismr_twicefire";

	// Free play with no ghost due, started.
	void Play(System.Action<SaveData> change = null, int life = 3)
	{
		FreePlay(d => {
			d.maxSakuraLife = d.sakuraLife = life;
			// change runs after life is set, so it can override it.
			if (change != null) change(d);
		});
		Start();
	}

	// Application.systemLanguage follows the UI culture.
	void InLanguage(string culture, System.Action body)
	{
		CultureInfo was = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		// The culture is restored in finally, so a failing body cannot leak its language into
		// later tests.
		try { body(); } finally { CultureInfo.CurrentUICulture = was; }
	}

	PurchaseWindow OpenBuyWindow()
	{
		Engine.Send("Controller", "onBuyButtonClick", null);
		Run(0.5f);
		return Find("UIRoot_Buy").GetComponent<PurchaseWindow>();
	}

	// A ghost's attack at life 1 (once the start's invincible second is over): the heroine dies.
	void Die()
	{
		Run(1);
		// Damage id 5 is set after the first second; two more seconds let the death and what
		// follows it play out.
		Main.sakuraDamageId = 5;
		Run(2);
	}

	[Fact]
	public void BuyingTheCharmFailsUnpaidAndRestoreFindsNothing()
	{
		Play();
		PurchaseWindow window = OpenBuyWindow();
		// The room UI root hides while the buy window is open and returns, with room actions,
		// after closeWindow.
		Assert.False(Main.instance.UIRoot.activeSelf);
		Assert.Equal("￥120", window.doubleFireYen.text);
		Engine.Send("UIRoot_Buy", "onClickOfdaPurchase", null);
		Run(0.1f);
		Assert.Equal(1, Lines("[dialog] 確認: 購入に失敗しました。"));
		Engine.Send("UIRoot_Buy", "onClickRestoreButton", null);
		Run(0.1f);
		Assert.Equal(1, Lines("[dialog] 確認: 復元が完了しました。"));
		Assert.True(window.restoreCompLabel.gameObject.activeSelf);
		Engine.Send("UIRoot_Buy", "closeWindow", null);
		Run(0.1f);
		Assert.Null(Find("UIRoot_Buy"));
		Assert.True(Main.instance.UIRoot.activeSelf && Main.roomActionFlg);
		// Neither the failed purchase nor the empty restore sets doubleOfuda, in memory or in the
		// save.
		Assert.False(UserData.instance.data.doubleOfuda || ReadSave().doubleOfuda);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AFailedPriceDownloadLeavesThePriceUnset()
	{
		Play();
		// With the engine offline the price download fails and the label gets no ￥ price.
		Engine.Offline = true;
		PurchaseWindow window = OpenBuyWindow();
		Assert.DoesNotContain("￥", window.doubleFireYen.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AGrantedCharmShowsTheBadgeAndStopsAds()
	{
		Play();
		Run(1);
		Soomla.Store.StoreInventory.GiveItem(Charm, 1);
		PurchaseWindow window = OpenBuyWindow();
		Assert.True(UserData.instance.data.doubleOfuda);
		// A granted item makes the window set doubleOfuda and hide both the buy and restore
		// buttons.
		Assert.False(window.doubleOfudaBuyButton.activeSelf || window.restoreButton.activeSelf);
		Engine.Send("UIRoot_Buy", "onClickOfdaPurchase", null);
		Engine.Send("UIRoot_Buy", "onClickRestoreButton", null);
		// Both handlers still answer, each with the same dialog, hence two lines.
		Assert.Equal(2, Lines("[dialog] 確認: すでにおふだは購入されています。"));
		Engine.Send("UIRoot_Buy", "closeWindow", null);
		int shown = Lines("[ads] banner shown");
		Run(2);
		// No new banner appears in the two seconds after closing, and the badge shows on BaseIF.
		Assert.Equal(shown, Lines("[ads] banner shown"));
		Assert.True(Main.instance.BaseIF.transform.Find("doubleOfuda").gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void InfoDataTurnsAdsOnAndTheAdButtonBringsTheGhostSooner()
	{
		long next = 0;
		InLanguage("en-US", () => {
			Play(life: 1);
			Run(1);
			next = UserData.instance.data.nextGhostCommingTime;
			UICamera.Tap(Find("CMButton"));
		});
		Assert.Equal(1, Main.AppInfo.dispad);
		Assert.Equal("editor", Main.AppInfo.os);
		Assert.Equal(1, Lines("[ads] banner shown"));
		// The ad button moves the next ghost 10 earlier and shows one interstitial; the death adds
		// a second.
		Assert.Equal(next - 10, UserData.instance.data.nextGhostCommingTime);
		Assert.Equal(1, Lines("[ads] interstitial shown"));
		Die();
		Assert.Equal(2, Lines("[ads] interstitial shown"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AdsStayOffWithDispadZeroOrAPurchaseYetTheAdButtonStillHelps()
	{
		foreach (bool bought in new[] { false, true })
		{
			// Engine.Reset gives each pass a fresh run: one with a restored purchase, one with
			// dispad set to 0.
			Engine.Reset();
			Play(life: 1);
			if (bought) Restore();
			else Main.AppInfo.dispad = 0;
			Run(1);
			long next = UserData.instance.data.nextGhostCommingTime;
			UICamera.Tap(Find("CMButton"));
			Die();
			Assert.Equal(next - 10, UserData.instance.data.nextGhostCommingTime);
			// Either way the button still brings the ghost 10 sooner while no banner or
			// interstitial shows.
			Assert.Equal(0, Lines("[ads] banner shown") + Lines("[ads] interstitial shown"));
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OnAJapanesePhoneTheAdButtonShowsNoAdButBringsTheGhostSooner()
	{
		long next = 0;
		InLanguage("ja-JP", () => {
			Play();
			next = UserData.instance.data.nextGhostCommingTime;
			UICamera.Tap(Find("CMButton"));
		});
		Assert.Equal(next - 10, UserData.instance.data.nextGhostCommingTime);
		Assert.Equal(0, Lines("[ads] interstitial shown"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsSwitchSaveRedrawAndReplay()
	{
		Play();
		SettingWindow sw = Find("SettingWindow").GetComponent<SettingWindow>();
		Engine.Send("SettingWindow", "show", null);
		Assert.True(sw.window.activeSelf && sw.bgmOnLabel.activeSelf && !sw.bgmOffLabel.activeSelf);
		Engine.Send("SettingWindow", "onBGMClick", null);
		Engine.Send("SettingWindow", "onSEClick", null);
		Engine.Send("SettingWindow", "onVIBEClick", null);
		SaveData save = ReadSave();
		// All three settings start on, so one click each turns them off in the save, swaps the
		// labels and mutes the tagged BGM and door sources and Main Camera.
		Assert.False(save.BGMOn || save.SEOn || save.VIBEOn);
		Assert.True(sw.bgmOffLabel.activeSelf && !sw.bgmOnLabel.activeSelf && sw.seOffLabel.activeSelf && sw.VibeOffLabel.activeSelf);
		Assert.All(GameObject.FindGameObjectsWithTag("BGM"), g => Assert.True(g.audio.mute));
		Assert.True(Find("Main Camera").audio.mute);
		Assert.All(GameObject.FindGameObjectsWithTag("door"), g => Assert.True(g.audio.mute));
		Engine.Send("SettingWindow", "close", null);
		Assert.False(sw.window.activeSelf);
		Engine.Send("SettingWindow", "onTutoStartClick", null);
		// The tutorial button sets progress 1; the ending button sets 501 and raises tutoFlg.
		Assert.Equal(1, ReadSave().tutoProgress);
		Engine.Send("SettingWindow", "onEndingStartClick", null);
		Assert.Equal(501, ReadSave().tutoProgress);
		Assert.True(UIMain.tutoFlg);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheReviewGivesItsRewardOnceOnReturn()
	{
		Play(d => d.fire = 100);
		Engine.Send("SettingWindow", "show", null);
		Engine.Send("SettingWindow", "onReviewClick", null);
		Assert.True(ReadSave().appReview);
		Assert.Equal(1, Lines("[url] http://example.invalid/iosreview"));
		Engine.Pause(true);
		Engine.Pause(false);
		Run(0.5f);
		// A second resume must not pay again: 100 + 300 = 400, not 700.
		Engine.Pause(false);
		SaveData save = ReadSave();
		Assert.Equal(400, save.fire);
		Assert.True(save.appReviewOfuda);
		// The reward message is logged with its colons turned into line breaks.
		Assert.Contains(Engine.Output, l => l.Contains(MessageData.MasterByID(216).text.Replace(":", "\n")));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HelpWindowShows()
	{
		Play();
		Engine.Send("HelpWindow", "show", null);
		Assert.True(Find("HelpWindow").GetComponent<HelpWindow>().window.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ADeathLeavesAPictureThatIsSharedWithTheWebText()
	{
		Play(life: 1);
		Die();
		// The death writes dead_-1.png under DataDir, which the share sends after the text.
		string picture = Path.Combine(DataDir, "dead_-1.png");
		Assert.True(File.Exists(picture));
		foreach (string method in new[] { "SetText", "StartSendIntent" }) Engine.Send("SocialSend", method, null);
		Run(0.1f);
		Assert.Equal(new[] { "[share] text: share text", "[share] image: " + picture }, Engine.Output.Where(l => l.StartsWith("[share]")));
		// The shared text is kept in PlayerPrefs as Base64.
		Assert.Equal("share text", StringHelper.FromBase64(PlayerPrefs.GetString("SocialSend.Text")));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShareTextComesFromTheCacheOrTheDefaultWhenTheWebFails()
	{
		Play();
		SocialSend send = Find("SocialSend").GetComponent<SocialSend>();
		send.DefaultText = "default text";
		// Both platform addresses point to a missing file, so the first share falls back to
		// DefaultText.
		send.ServerText.IOs = send.ServerText.Android = "http://app.example/res/exorcismr/missing.txt";
		send.SetText();
		send.StartSendIntent();
		Run(0.1f);
		PlayerPrefs.SetString("SocialSend.Text", StringHelper.ToBase64("cached text"));
		// A cached text with a current LastDate is what the second SetText shares.
		PlayerPrefs.SetString("SocialSend.LastDate", System.DateTime.Now.ToString());
		Run(0.1f);
		send.SetText();
		send.StartSendIntent();
		Run(0.1f);
		Assert.Equal(new[] { "[share] text: default text", "[share] text: cached text" }, Engine.Output.Where(l => l.StartsWith("[share]")));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SoundManagerLoadsClipsAndSoundsFollowTheSettings()
	{
		Play(d => d.BGMOn = false, life: 5);
		Assert.Equal(103, Main.sm.clip.Count);
		Assert.All(Main.sm.clip.Values, c => Assert.NotNull(c));
		// 103 clips load, none null, and BGMOn false mutes the dictionary and room music.
		Assert.True(Find("DictionaryBgm").audio.mute && Find("Main Camera").audio.mute);
		Run(1);
		Main.sakuraDamageId = 5;
		Run(1);
		UserData.instance.data.SEOn = false;
		Main.sakuraDamageId = 5;
		Run(1);
		// Two hits land, but SEOn is off before the second, so only one sakura sound is logged.
		Assert.Equal(1, Engine.Output.Count(l => l.StartsWith("[sound] sakura")));
		Assert.Empty(Engine.Errors);
	}
}

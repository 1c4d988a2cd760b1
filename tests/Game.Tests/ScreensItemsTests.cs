/*
 * Drives the game through its room, dictionary and exchange screens and the item-use window. It
 * checks the save file, Main's static flags and the lines the engine writes to Engine.Output. Each
 * test starts from StartFreePlay, which builds a free-play save through FreePlay, lets the test
 * change it, starts the game and runs one second. Screens and handlers are then reached by object
 * name with Engine.Send. Run advances time so per-frame work can act, and Read moves a message
 * area past its current line. Every test ends by requiring Engine.Errors to be empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Screen switching, the dictionary, the exchange and item use.
public class ScreensItemsTests : GameRun
{
	// A free-play save with no ghost due and no time away, changed by the test; then the start.
	void StartFreePlay(System.Action<SaveData> change)
	{
		FreePlay(d =>
		{
			// Ghosts 1 and 2 count as met, and every id from 1 to 35 is listed in firstMovieIds;
			// tests that need more add to these lists in change.
			d.debutGhostIds = new List<int> { 1, 2 }; d.firstMovieIds = Enumerable.Range(1, 35).ToList();
			d.maxSakuraLife = d.sakuraLife = 5; d.sakuraAttack = 1;
			// A stale lastStartupDate would set off the new-day stock refill that StartTest
			// checks.
			d.lastStartupDate = System.DateTime.Now.ToString("yyyy/MM/dd"); d.lastInRoomTime = TimeHelper.TickSec();
			// change runs last, so its values override the defaults above.
			change(d);
		});
		Start();
		Run(1);
	}

	T On<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	string Message(string area) { return On<MessageController>(area).message; }

	/// <summary>
	/// Matches the engine's sound log line for the named object, so it only shows that playback was
	/// attempted there.
	/// </summary>
	bool Played(string name) { return Engine.Output.Contains("[sound] (no clip) on " + name); }

	[Fact]
	public void SwitchingScreensSwitchesCamerasMusicAndScripts()
	{
		StartFreePlay(d => { });
		Camera dict = On<Camera>("DictCamera"), exchange = On<Camera>("ExchangeCamera"), room = On<Camera>("Main Camera");
		GameObject ui = Find("UICamera");
		Engine.Send("Controller", "toDictionary", null);
		Run(3);
		// Each switch must enable exactly one of the three cameras and one of the three UI scripts
		// on UICamera, and start that screen's music.
		Assert.True(dict.enabled && !exchange.enabled && !room.enabled && Played("DictionaryBgm"));
		Assert.True(ui.GetComponent<UIDict>().enabled && !ui.GetComponent<UIMain>().enabled && !ui.GetComponent<UIExchange>().enabled);
		Engine.Send("Controller", "toExhacge", null);
		Run(3);
		Assert.True(!dict.enabled && exchange.enabled && !room.enabled && Played("ExchangeBgm"));
		Assert.True(ui.GetComponent<UIExchange>().enabled && !ui.GetComponent<UIDict>().enabled && !ui.GetComponent<UIMain>().enabled);
		Assert.Equal("msg 180", Message("MessageExchange"));
		// The start of play already logged music on Main Camera, so the output is cleared to let
		// the room check see only what toRoom starts.
		Engine.Output.Clear();
		Engine.Send("Controller", "toRoom", null);
		Run(3);
		Assert.True(!dict.enabled && !exchange.enabled && room.enabled && Played("Main Camera"));
		Assert.True(ui.GetComponent<UIMain>().enabled && !ui.GetComponent<UIDict>().enabled && !ui.GetComponent<UIExchange>().enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DictionaryShowsMetGhostsDetailPagesAndCharmsByLevel()
	{
		// ghostCount is indexed from zero here: index 6 holds ghost 7, whose detail page later
		// shows the count 4.
		StartFreePlay(d => { d.level = 10; d.debutGhostIds.Add(7); d.ghostCount[6] = 4; });
		UIDict dict = On<UIDict>("UICamera");
		Engine.Send("Controller", "toDictionary", null);
		Run(3);
		Assert.Equal("8.3%", dict.compText.text);
		Assert.Equal("ghost 7", On<TextMesh>("ghost_dict_ghostname_7").text);
		// Ghost 8 has not been met, so its name is masked and tapping its grave opens no detail.
		Assert.Equal("??????????", On<TextMesh>("ghost_dict_ghostname_8").text);
		Assert.NotNull(Find("ghost_dict_7"));
		UICamera.Tap(Find("grave08"));
		Assert.Null(Find("ghostdetail"));
		UICamera.Tap(Find("grave07"));
		Assert.NotNull(Find("ghostdetail"));
		Assert.Equal("No.7 ghost 7", dict.detailTitleLabel.text);
		Assert.Equal("4", dict.countLabel.text);

		// Back to the graves, a quick drag to the left turns one page (10 units).
		Engine.Send("UICamera", "setGhostMode", null);
		Run(1);
		UICamera.Drag(-80, 0, 0.1f);
		Run(2);
		// The camera's x is compared to one decimal place, so small easing differences still pass.
		Assert.Equal(-1.87f, Find("DictCamera").transform.localPosition.x, 1);

		// Level 10 opens the first two charm kinds (levels 4 and 9), not the third (14).
		Engine.Send("UICamera", "setMayokeMode", null);
		Assert.True(dict.mayokeItem2.activeSelf && !dict.mayokeItem2_shadow.activeSelf && !dict.mayokeItem3.activeSelf && dict.mayokeItem3_shadow.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	void Exchange(string handler) { Engine.Send("UICamera", handler, null); }

	[Fact]
	public void ExchangeSellsItemsForFire()
	{
		StartFreePlay(d => d.fire = 1560);
		// The level-up sign shows at the start of this save and must hide once the exchange opens.
		GameObject sign = On<UIMain>("UICamera").LevelUpSign;
		Assert.True(sign.activeSelf);
		Engine.Send("Controller", "toExhacge", null);
		Run(3);
		Assert.False(sign.activeSelf);
		GameObject items = Find("ExchangeItem");
		Exchange("hamaya02Click");
		Assert.True(items.transform.Find("change_hamaya02").gameObject.activeSelf);
		// Declining the tier-two confirmation leaves the fire at 1560.
		Exchange("NoButtonClick");
		Assert.Equal(1560, ReadSave().fire);
		Exchange("hamaya01Click");
		Exchange("YesButtonClick");
		Exchange("setOfudaMode");
		Exchange("ofuda01Click");
		// After choosing a charm, two lines are read before its confirmation panel is checked.
		Read("MessageExchange");
		Read("MessageExchange");
		Assert.True(items.transform.Find("change_fuda01").gameObject.activeSelf);
		Exchange("YesButtonClick");
		SaveData save = ReadSave();
		// Buying both tier-one items costs 550 in all (1560 - 550 = 1010), and each purchase also
		// adds one item of stock.
		Assert.Equal(1010, save.fire);
		Assert.True(save.hamaya01 && save.fuda01 && !save.hamaya02);
		Assert.Equal(1, save.hamayaSCount);
		Assert.Equal(1, save.fudaSCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ExchangeRefusesOwnedTiersAndTooLittleFire()
	{
		StartFreePlay(d => { d.fire = 4999; d.hamaya01 = true; d.fuda01 = true; });
		Engine.Send("Controller", "toExhacge", null);
		Run(3);
		// Each refusal shows a message that must be read before the next click; msg 193 comes for
		// the owned tier-one items, msg 192 for tier three and the tier-two charm.
		Exchange("hamaya01Click");
		Assert.Equal("msg 193", Message("MessageExchange"));
		Read("MessageExchange");
		Exchange("hamaya03Click");
		Assert.Equal("msg 192", Message("MessageExchange"));
		Read("MessageExchange");
		Exchange("setOfudaMode");
		Exchange("ofuda01Click");
		Read("MessageExchange");
		Read("MessageExchange");
		Assert.Equal("msg 193", Message("MessageExchange"));
		Read("MessageExchange");
		Exchange("ofuda02Click");
		Read("MessageExchange");
		Read("MessageExchange");
		Assert.Equal("msg 192", Message("MessageExchange"));
		Read("MessageExchange");
		// A refused item opens no confirmation panel and leaves the fire at 4999.
		Assert.False(Find("ExchangeItem").transform.Find("change_fuda02").gameObject.activeSelf);
		Assert.Equal(4999, ReadSave().fire);
		Assert.Empty(Engine.Errors);
	}

	void UseItem(string select)
	{
		Engine.Send("UICamera", "showItemUseWindow", null);
		Run(0.2f);
		Engine.Send("ItemUse(Clone)", select, null);
	}

	[Fact]
	public void HamayaPointsAtTheNearestGhostUntilItIsExorcised()
	{
		// Setting nextGhostCommingTime 20 in the past makes ghosts due at the start; two are
		// expected.
		StartFreePlay(d => { d.level = 5; d.hamaya01 = true; d.hamayaSCount = 2; d.nextGhostCommingTime = TimeHelper.TickSec() - 20; });
		GameObject[] ghosts = GameObject.FindGameObjectsWithTag("ghost");
		Assert.Equal(2, ghosts.Length);
		Engine.Send("UICamera", "showItemUseWindow", null);
		Vector3 player = Find("Player").transform.position;
		// The ghosts stand 4 and 2 units from the player, so ghosts[1], at 2, is the nearest and
		// must become the target.
		ghosts[0].transform.position = player + new Vector3(0, 0, 4);
		ghosts[1].transform.position = player + new Vector3(2, 0, 0);
		Engine.Send("ItemUse(Clone)", "selectHamaya", null);
		Engine.Step();
		Transform arrow = Find("HamayaBase").transform;
		Assert.Equal(1, arrow.childCount);
		Assert.Same(ghosts[1], On<UIMain>("UICamera").hamayaTarget);
		// The arrow must face the target within one degree; one stock is spent (2 to 1) and both
		// flags show a hamaya in use.
		Assert.True(Vector3.Angle(arrow.forward, ghosts[1].transform.position - arrow.position) < 1);
		Assert.Equal(1, ReadSave().hamayaSCount);
		Assert.True(Main.roomActionFlg && Main.hamayaUse);

		// At life 1 a single tap exorcises the target, which removes the arrow and clears
		// hamayaUse.
		ghosts[1].GetComponent<Ghost>().life = 1;
		UICamera.Tap(ghosts[1]);
		Run(1);
		Assert.Equal(0, arrow.childCount);
		Assert.False(Main.hamayaUse);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HamayaWithNoGhostIsRefused()
	{
		StartFreePlay(d => { d.hamaya01 = true; d.hamayaSCount = 2; });
		UseItem("selectHamaya");
		// With no ghost present only a message shows: no confirmation clone, room actions stay on
		// and the stock stays 2.
		Assert.Equal("msg 215", Message("MessageAreaItem"));
		Read("MessageAreaItem");
		Assert.Null(Find("ItemUseConfirm(Clone)"));
		Assert.True(Main.roomActionFlg);
		Assert.Equal(0, Find("HamayaBase").transform.childCount);
		Assert.Equal(2, ReadSave().hamayaSCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OfudaWorksUntilItsTimeThenTheExpiredLines()
	{
		StartFreePlay(d => { d.fuda01 = true; d.fudaSCount = 1; });
		Random.InitState(9); // the charm drawn is 3: double flames
		UseItem("selectOfuda");
		Assert.Equal("msg 196", Message("MessageAreaItem"));
		// Room actions stay off while the use message is open and come back once it is read.
		Assert.False(Main.roomActionFlg);
		Read("MessageAreaItem");
		Assert.Null(Find("ItemUseConfirm(Clone)"));
		Assert.True(Main.roomActionFlg);
		Assert.Equal(3, Main.ofudaId);
		Assert.Equal(2, Main.fireNumFactor);
		// ofudaEndTime lands 590 to 600 TickSec units from now, about 600 with slack for the play
		// already run.
		Assert.InRange(Main.ofudaEndTime - TimeHelper.TickSec(), 590, 600);
		Assert.Equal(0, ReadSave().fudaSCount);

		// A second charm while one works is refused.
		UseItem("selectOfuda");
		Assert.Equal("msg 213", Message("MessageAreaItem"));
		Read("MessageAreaItem");
		Assert.Null(Find("ItemUseConfirm(Clone)"));
		Assert.True(Main.roomActionFlg);

		// At its end the charm's effect is undone and the charm-expired lines are told.
		Main.ofudaEndTime = TimeHelper.TickSec() - 1;
		Run(1);
		Assert.Equal(0, Main.ofudaId);
		Assert.Equal(1, Main.fireNumFactor);
		Assert.Equal("msg 212", Message("MessageArea"));
		Read("MessageArea");
		// Free play's progress is back at 999 once the expired lines are read.
		Assert.Equal(999, ReadSave().tutoProgress);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OfudaWithoutStockIsPaidWithFire()
	{
		StartFreePlay(d => { d.fuda01 = true; d.fudaSCount = 0; d.fire = 600; });
		Random.InitState(2); // the charm drawn is 4: charm goods, even below level 4
		UseItem("selectOfuda");
		Assert.Equal("msg 195", Message("MessageAreaItem"));
		Read("MessageAreaItem");
		Engine.Send("ItemUseConfirm(Clone)", "onYesButton", null);
		// With no stock, confirming takes 500 fire: 600 - 500 = 100.
		Assert.Equal(100, ReadSave().fire);
		Run(0.5f);
		Assert.Equal("msg 196", Message("MessageAreaItem"));
		Assert.NotNull(Find("ItemUseConfirm(Clone)"));
		Read("MessageAreaItem");
		Assert.Null(Find("ItemUseConfirm(Clone)"));
		Run(0.5f);
		// Charm 4 puts six objects tagged mayoke into the room.
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("mayoke").Length);
		Assert.Empty(Engine.Errors);
	}
}

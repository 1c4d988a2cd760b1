/*
 * Runs an exchange screen where the player spends the fire count in UserData on six one-time
 * items: three hamaya and three fuda. baseIFSetting must run first, because it caches the
 * ExchangeUI root that the mode, click, Yes and No methods search. A click stores a step number in
 * msgProgress and calls displayMessage. Each time the MessageController reports a message as read,
 * onReaded moves one step on, so an exchange plays as a chain of messages. The chain ends in an
 * already-owned, not-enough-fire or confirm branch. YesButtonClick spends the fire, marks the item
 * owned and saves; NoButtonClick only restores the item list.
 */
using UnityEngine;

public class UIExchange : MonoBehaviour
{
    private GameObject ExchangeUI;
    /// <summary>
    /// Must hold at least six entries, which FocusItem reads by index: 0 to 2 for hamaya01 to
    /// hamaya03, 3 to 5 for fuda01 to fuda03.
    /// </summary>
    public GameObject[] ItemGameObj;
    public GameObject MessageExchange;
    private UserData userData;
    private MessageController mc;
    /// <summary>
    /// Index into ItemGameObj of the item last clicked, set by each click handler before it calls
    /// FocusItem.
    /// </summary>
    private int focusItemNum;
    /// <summary>
    /// Current step of the message chain. 0 means idle: onReaded does nothing, so a chain stops
    /// once a step leaves or puts this at 0.
    /// </summary>
    private int msgProgress;
    /// <summary>
    /// Item picked for confirmation, 1 to 6 (hamaya01 to hamaya03, then fuda01 to fuda03). It keeps
    /// its value after Yes or No. Until a confirm branch sets it, it is 0, which Yes and No treat
    /// as the hamaya group.
    /// </summary>
    private int ChooseItem;

    private void Awake() {
        // Cached in Awake so the reference is ready before Start or any button handler reads the
        // player's flags and fire count.
        this.userData = UserData.instance;
    }

    private void Start() {
        this.mc = this.MessageExchange.GetComponent<MessageController>();
        // Subscribing here is what drives the chain: every read notification calls onReaded, which
        // advances msgProgress.
        this.mc.onReaded += this.onReaded;
        this.msgProgress = 0;
    }

    private void Update() {
    }

    /// <summary>
    /// Shows only the navigation buttons and the exchange title and items. It hides the dictionary
    /// parts and the confirm panels left over from another screen.
    /// </summary>
    public void baseIFSetting() {
        GameObject baseIF = GameObjectUtil.getGameObject(base.gameObject, "BaseIF");
        GameObjectUtil.setActive(baseIF, "ButtonDictionary", true);
        GameObjectUtil.setActive(baseIF, "ButtonExchange", true);
        GameObjectUtil.setActive(baseIF, "ButtonRoom", true);
        GameObjectUtil.setActive(baseIF, "RightBG", false);
        GameObjectUtil.setActive(baseIF, "RightBGRed", false);
        GameObjectUtil.setActive(baseIF, "ButtonHelp", false);
        GameObjectUtil.setActive(baseIF, "ButtonSetting", false);
        GameObjectUtil.setActive(baseIF, "ButtonReturn", false);
        GameObjectUtil.setActive(baseIF, "ButtonCapture", false);
        GameObjectUtil.setActive(baseIF, "ButtonItemUse", false);
        GameObjectUtil.setActive(baseIF, "doubleOfuda", false);
        GameObjectUtil.setActive(baseIF, "LevelUpsign", false);
        GameObjectUtil.setActive(baseIF, "GhostLock", false);
        GameObject dictUI = GameObjectUtil.getGameObject(base.gameObject, "DictUI");
        GameObjectUtil.setActive(dictUI, "dictTitle", false);
        GameObjectUtil.setActive(dictUI, "rightGhostTab", false);
        GameObjectUtil.setActive(dictUI, "rightMayokeTab", false);
        GameObjectUtil.setActive(dictUI, "comp", false);
        GameObjectUtil.setActive(dictUI, "DictionaryArrow", false);
        GameObjectUtil.setActive(dictUI, "GoodsArrow", false);
        GameObjectUtil.setActive(dictUI, "DictDetailUI", false);
        // The only place ExchangeUI is assigned, so the mode, click, Yes and No methods depend on
        // this method having run.
        this.ExchangeUI = GameObjectUtil.getGameObject(base.gameObject, "ExchangeUI");
        GameObjectUtil.setActive(this.ExchangeUI, "changeTitle", true);
        GameObjectUtil.setActive(this.ExchangeUI, "ExchangeItem", true);
        GameObject exchangeItem = GameObjectUtil.getGameObject(this.ExchangeUI, "ExchangeItem");
        // The change_* objects are the single-item confirm views that displayMessage shows in step
        // 41. They start hidden so that only the normal item list is visible.
        GameObjectUtil.setActive(exchangeItem, "change_hamaya01", false);
        GameObjectUtil.setActive(exchangeItem, "change_hamaya02", false);
        GameObjectUtil.setActive(exchangeItem, "change_hamaya03", false);
        GameObjectUtil.setActive(exchangeItem, "change_fuda01", false);
        GameObjectUtil.setActive(exchangeItem, "change_fuda02", false);
        GameObjectUtil.setActive(exchangeItem, "change_fuda03", false);
        this.MessageExchange.SetActive(true);
    }

    public void setHamayaMode() {
        // Uses the cached ExchangeUI, so baseIFSetting must have been called first.
        GameObject exchangeItem = GameObjectUtil.getGameObject(this.ExchangeUI, "ExchangeItem");
        GameObjectUtil.setActive(exchangeItem, "hamaya01", true);
        GameObjectUtil.setActive(exchangeItem, "hamaya02", true);
        GameObjectUtil.setActive(exchangeItem, "hamaya03", true);
        // GameObject.Find in Unity returns only active objects, so the hamaya objects are
        // activated above before their owned marks are looked up by name.
        if (this.userData.data.hamaya01)  {
            GameObjectUtil.setActive(GameObject.Find("hamaya01"), "FinishExchange01", true);
        }
        if (this.userData.data.hamaya02)  {
            GameObjectUtil.setActive(GameObject.Find("hamaya02"), "FinishExchange02", true);
        }
        if (this.userData.data.hamaya03)  {
            GameObjectUtil.setActive(GameObject.Find("hamaya03"), "FinishExchange03", true);
        }
        GameObjectUtil.setActive(exchangeItem, "fuda01", false);
        GameObjectUtil.setActive(exchangeItem, "fuda02", false);
        GameObjectUtil.setActive(exchangeItem, "fuda03", false);
    }

    /// <summary>
    /// Shows message 180 and leaves msgProgress at 0. Reading that message therefore starts no
    /// chain.
    /// </summary>
    public void startMessage() {
        this.msgProgress = 0;
        this.displayMessage();
    }

    public void setOfudaMode() {
        // Raises the NGUI draw depth of the hamaya background so it is ordered against the fuda
        // items shown below.
        GameObject.Find("rightHamayaBG").GetComponent<UISprite>().depth = 500;
        GameObject exchangeItem = GameObjectUtil.getGameObject(this.ExchangeUI, "ExchangeItem");
        GameObjectUtil.setActive(exchangeItem, "hamaya01", false);
        GameObjectUtil.setActive(exchangeItem, "hamaya02", false);
        GameObjectUtil.setActive(exchangeItem, "hamaya03", false);
        GameObjectUtil.setActive(exchangeItem, "fuda01", true);
        GameObjectUtil.setActive(exchangeItem, "fuda02", true);
        GameObjectUtil.setActive(exchangeItem, "fuda03", true);
        // As in setHamayaMode, the fuda objects were just activated, so Find can locate them to
        // show the owned marks.
        if (this.userData.data.fuda01)  {
            GameObjectUtil.setActive(GameObject.Find("fuda01"), "FinishExchange04", true);
        }
        if (this.userData.data.fuda02)  {
            GameObjectUtil.setActive(GameObject.Find("fuda02"), "FinishExchange05", true);
        }
        if (this.userData.data.fuda03)  {
            GameObjectUtil.setActive(GameObject.Find("fuda03"), "FinishExchange06", true);
        }
    }

    /// <summary>
    /// Shows the message for the current msgProgress step and, in the deciding steps, picks the
    /// next branch. Steps with a message and no branch (2, 5, 7, 9) just wait for the next read, so
    /// 5 goes to 6, 7 to 8 and 9 to 10. Deciding steps check the owned flag first, then the fire
    /// cost. Example: with fuda02 unowned and fire 4000, step 8 finds 4000 &lt; 5000 and stores 30.
    /// The next read moves to 31, shows message 192, and the read after that reaches 32, which
    /// resets to idle.
    /// </summary>
    private void displayMessage() {
        switch (this.msgProgress)  {
            // Step 0 shows message 180 and leaves the chain idle.
            case 0:
                this.mc.show(MessageData.MasterByID(180).text, 2);
                break;
            case 1:
                this.MessageExchange.SetActive(true);
                this.mc.show(MessageData.MasterByID(181).text, 2);
                // Unlike steps 3, 4, 6, 8 and 10, this step stores 21, 31 or 41 itself, so the
                // next read lands on 22, 32 or 42.
                if (this.userData.data.hamaya01)  {
                    this.msgProgress = 21;
                    break;
                }
                // hamaya01 costs 50 fire; a lower balance takes the not-enough branch.
                if (this.userData.data.fire < 50)  {
                    this.msgProgress = 31;
                    break;
                }
                this.msgProgress = 41;
                this.ChooseItem = 1;
                break;
            case 2:
                this.mc.show(MessageData.MasterByID(182).text, 2);
                break;
            case 3:
                this.mc.show(MessageData.MasterByID(183).text, 2);
                // Stores 20, 30 or 40 so the next read reaches 21 (owned message), 31 (not-enough
                // message) or 41 (confirm view).
                if (this.userData.data.hamaya02)  {
                    this.msgProgress = 20;
                    break;
                }
                // Cost checks by item: hamaya02 1000, hamaya03 10000, fuda01 500, fuda02 5000,
                // fuda03 50000 fire.
                if (this.userData.data.fire < 1000)  {
                    this.msgProgress = 30;
                    break;
                }
                this.msgProgress = 40;
                this.ChooseItem = 2;
                break;
            case 4:
                this.mc.show(MessageData.MasterByID(184).text, 2);
                if (this.userData.data.hamaya03)  {
                    this.msgProgress = 20;
                    break;
                }
                if (this.userData.data.fire < 10000)  {
                    this.msgProgress = 30;
                    break;
                }
                this.msgProgress = 40;
                this.ChooseItem = 3;
                break;
            case 5:
                this.MessageExchange.SetActive(true);
                this.mc.show(MessageData.MasterByID(185).text, 2);
                break;
            case 6:
                this.MessageExchange.SetActive(true);
                this.mc.show(MessageData.MasterByID(186).text, 2);
                if (this.userData.data.fuda01)  {
                    this.msgProgress = 20;
                    break;
                }
                if (this.userData.data.fire < 500)  {
                    this.msgProgress = 30;
                    break;
                }
                this.msgProgress = 40;
                this.ChooseItem = 4;
                break;
            case 7:
                this.mc.show(MessageData.MasterByID(187).text, 2);
                break;
            case 8:
                this.mc.show(MessageData.MasterByID(188).text, 2);
                if (this.userData.data.fuda02)  {
                    this.msgProgress = 20;
                    break;
                }
                if (this.userData.data.fire < 5000)  {
                    this.msgProgress = 30;
                    break;
                }
                this.msgProgress = 40;
                this.ChooseItem = 5;
                break;
            case 9:
                this.mc.show(MessageData.MasterByID(189).text, 2);
                break;
            case 10:
                this.mc.show(MessageData.MasterByID(190).text, 2);
                if (this.userData.data.fuda03)  {
                    this.msgProgress = 20;
                    break;
                }
                if (this.userData.data.fire < 50000)  {
                    this.msgProgress = 30;
                    break;
                }
                this.msgProgress = 40;
                this.ChooseItem = 6;
                break;
            // Owned branch: shows message 193, and the next read reaches 22, which returns to idle
            // without showing a message.
            case 21:
                this.mc.show(MessageData.MasterByID(193).text, 2);
                break;
            case 22:
                this.msgProgress = 0;
                break;
            // Not-enough branch: shows message 192, and the next read reaches 32, which returns to
            // idle.
            case 31:
                this.mc.show(MessageData.MasterByID(192).text, 2);
                break;
            case 32:
                this.msgProgress = 0;
                break;
            // Confirm branch. It shows a message only for ChooseItem 1 to 3. It then hides all six
            // list items and shows just the change_ view of the chosen item, where Yes or No is
            // answered. Example: ChooseItem 4 shows no new message and activates change_fuda01.
            case 41:
                if (this.ChooseItem == 1)  {
                    this.mc.show(MessageData.MasterByID(181).text, 2);
                }
                else if (this.ChooseItem == 2)  {
                    this.mc.show(MessageData.MasterByID(182).text, 2);
                }
                else if (this.ChooseItem == 3)  {
                    this.mc.show(MessageData.MasterByID(184).text, 2);
                }
                GameObject exchangeItem = GameObjectUtil.getGameObject(this.ExchangeUI, "ExchangeItem");
                GameObjectUtil.setActive(exchangeItem, "hamaya01", false);
                GameObjectUtil.setActive(exchangeItem, "hamaya02", false);
                GameObjectUtil.setActive(exchangeItem, "hamaya03", false);
                GameObjectUtil.setActive(exchangeItem, "fuda01", false);
                GameObjectUtil.setActive(exchangeItem, "fuda02", false);
                GameObjectUtil.setActive(exchangeItem, "fuda03", false);
                // ChooseItem is stored by the deciding step, so it always matches the item whose
                // cost was just checked.
                switch (this.ChooseItem)  {
                    case 1:
                        GameObjectUtil.setActive(exchangeItem, "change_hamaya01", true);
                        break;
                    case 2:
                        GameObjectUtil.setActive(exchangeItem, "change_hamaya02", true);
                        break;
                    case 3:
                        GameObjectUtil.setActive(exchangeItem, "change_hamaya03", true);
                        break;
                    case 4:
                        GameObjectUtil.setActive(exchangeItem, "change_fuda01", true);
                        break;
                    case 5:
                        GameObjectUtil.setActive(exchangeItem, "change_fuda02", true);
                        break;
                    case 6:
                        GameObjectUtil.setActive(exchangeItem, "change_fuda03", true);
                        break;
                }
                break;
            // Reached only if one more read arrives after step 41. It returns the chain to idle.
            case 42:
                this.msgProgress = 0;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the branch directly and then calls displayMessage at once, so the owned, not-enough or
    /// confirm step runs without waiting for a read. That step calls show again right after message
    /// 181.
    /// </summary>
    public void hamaya01Click() {
        this.focusItemNum = 0;
        this.FocusItem();
        this.MessageExchange.SetActive(true);
        this.mc.show(MessageData.MasterByID(181).text, 2);
        if (this.userData.data.hamaya01)  {
            this.msgProgress = 21;
        }
        else  {
            if (this.userData.data.fire < 50)  {
                this.msgProgress = 31;
            }
            else  {
                this.msgProgress = 41;
                this.ChooseItem = 1;
            }
        }
        this.displayMessage();
    }

    public void hamaya02Click() {
        this.focusItemNum = 1;
        this.FocusItem();
        // Shows message 183 first. For an affordable hamaya02, step 41 then shows message 182 for
        // ChooseItem 2.
        this.mc.show(MessageData.MasterByID(183).text, 2);
        if (this.userData.data.hamaya02)  {
            this.msgProgress = 21;
        }
        else  {
            if (this.userData.data.fire < 1000)  {
                this.msgProgress = 31;
            }
            else  {
                this.msgProgress = 41;
                this.ChooseItem = 2;
            }
        }
        this.displayMessage();
    }

    public void hamaya03Click() {
        this.focusItemNum = 2;
        this.FocusItem();
        this.mc.show(MessageData.MasterByID(184).text, 2);
        if (this.userData.data.hamaya03)  {
            this.msgProgress = 21;
        }
        else  {
            if (this.userData.data.fire < 10000)  {
                this.msgProgress = 31;
            }
            else  {
                this.msgProgress = 41;
                this.ChooseItem = 3;
            }
        }
        this.displayMessage();
    }

    /// <summary>
    /// The fuda handlers only set the starting step; the owned and cost checks happen in steps 6, 8
    /// and 10 after the player reads the intro message.
    /// </summary>
    public void ofuda01Click() {
        this.focusItemNum = 3;
        this.FocusItem();
        this.msgProgress = 5;
        this.displayMessage();
    }

    public void ofuda02Click() {
        this.focusItemNum = 4;
        this.FocusItem();
        this.msgProgress = 7;
        this.displayMessage();
    }

    public void ofuda03Click() {
        this.focusItemNum = 5;
        this.FocusItem();
        this.msgProgress = 9;
        this.displayMessage();
    }

    /// <summary>
    /// Restores the item list of the chosen group (ChooseItem up to 3 is hamaya, above 3 is fuda)
    /// and then applies the exchange. The fire balance is not checked again here; that check
    /// happened when step 40 or 41 set ChooseItem. Example: fire 1200 with ChooseItem 2 leaves 200
    /// fire, sets hamaya02 to true and sets hamayaSCount to 5.
    /// </summary>
    public void YesButtonClick() {
        GameObject exchangeItem = GameObjectUtil.getGameObject(this.ExchangeUI, "ExchangeItem");
        if (this.ChooseItem <= 3)  {
            GameObjectUtil.setActive(exchangeItem, "hamaya01", true);
            GameObjectUtil.setActive(exchangeItem, "hamaya02", true);
            GameObjectUtil.setActive(exchangeItem, "hamaya03", true);
            GameObjectUtil.setActive(exchangeItem, "change_hamaya01", false);
            GameObjectUtil.setActive(exchangeItem, "change_hamaya02", false);
            GameObjectUtil.setActive(exchangeItem, "change_hamaya03", false);
        } else  {
            GameObjectUtil.setActive(exchangeItem, "fuda01", true);
            GameObjectUtil.setActive(exchangeItem, "fuda02", true);
            GameObjectUtil.setActive(exchangeItem, "fuda03", true);
            GameObjectUtil.setActive(exchangeItem, "change_fuda01", false);
            GameObjectUtil.setActive(exchangeItem, "change_fuda02", false);
            GameObjectUtil.setActive(exchangeItem, "change_fuda03", false);
        }
        switch (this.ChooseItem)  {
            case 1:
                this.userData.data.fire = this.userData.data.fire - 50;
                this.userData.data.hamaya01 = true;
                this.userData.data.hamayaSCount = 1;
                // The group's list items were just reactivated above, so Find can locate the item
                // to show its owned mark.
                GameObjectUtil.setActive(GameObject.Find("hamaya01"), "FinishExchange01", true);
                break;
            case 2:
                this.userData.data.fire = this.userData.data.fire - 1000;
                this.userData.data.hamaya02 = true;
                this.userData.data.hamayaSCount = 5;
                GameObjectUtil.setActive(GameObject.Find("hamaya02"), "FinishExchange02", true);
                break;
            case 3:
                // Items 3 and 6 set only the owned flag, with no SCount value.
                this.userData.data.fire = this.userData.data.fire - 10000;
                this.userData.data.hamaya03 = true;
                GameObjectUtil.setActive(GameObject.Find("hamaya03"), "FinishExchange03", true);
                break;
            case 4:
                this.userData.data.fire = this.userData.data.fire - 500;
                this.userData.data.fuda01 = true;
                this.userData.data.fudaSCount = 1;
                GameObjectUtil.setActive(GameObject.Find("fuda01"), "FinishExchange04", true);
                break;
            case 5:
                this.userData.data.fire = this.userData.data.fire - 5000;
                this.userData.data.fuda02 = true;
                this.userData.data.fudaSCount = 3;
                GameObjectUtil.setActive(GameObject.Find("fuda02"), "FinishExchange05", true);
                break;
            case 6:
                this.userData.data.fire = this.userData.data.fire - 50000;
                this.userData.data.fuda03 = true;
                GameObjectUtil.setActive(GameObject.Find("fuda03"), "FinishExchange06", true);
                break;
        }
        // Saves after the balance and flags change, so the exchange is persisted before the idle
        // message is shown.
        UserData.Save();
        // msgProgress is not changed here, so a read of this message advances whatever step the
        // chain is still in.
        this.mc.show(MessageData.MasterByID(180).text, 2);
    }

    /// <summary>
    /// Undoes the confirm view the same way as YesButtonClick but leaves the fire count and flags
    /// untouched.
    /// </summary>
    public void NoButtonClick() {
        if (this.ChooseItem <= 3)  {
            GameObject hamayaItems = GameObjectUtil.getGameObject(this.ExchangeUI, "ExchangeItem");
            GameObjectUtil.setActive(hamayaItems, "hamaya01", true);
            GameObjectUtil.setActive(hamayaItems, "hamaya02", true);
            GameObjectUtil.setActive(hamayaItems, "hamaya03", true);
            GameObjectUtil.setActive(hamayaItems, "change_hamaya01", false);
            GameObjectUtil.setActive(hamayaItems, "change_hamaya02", false);
            GameObjectUtil.setActive(hamayaItems, "change_hamaya03", false);
        } else  {
            GameObject fudaItems = GameObjectUtil.getGameObject(this.ExchangeUI, "ExchangeItem");
            GameObjectUtil.setActive(fudaItems, "fuda01", true);
            GameObjectUtil.setActive(fudaItems, "fuda02", true);
            GameObjectUtil.setActive(fudaItems, "fuda03", true);
            GameObjectUtil.setActive(fudaItems, "change_fuda01", false);
            GameObjectUtil.setActive(fudaItems, "change_fuda02", false);
            GameObjectUtil.setActive(fudaItems, "change_fuda03", false);
        }
        this.mc.show(MessageData.MasterByID(180).text, 2);
    }

    /// <summary>
    /// Enlarges the focused item to 1.2 and returns any other enlarged item to 1. The 1.1 threshold
    /// sits between the two scales, so an item already at the target size is left alone. Example:
    /// focusItemNum 3 after hamaya01 was focused scales ItemGameObj[3] to 1.2 and ItemGameObj[0]
    /// back to 1.
    /// </summary>
    public void FocusItem() {
        for (int index = 0; index < 6; index++)  {
            if (this.focusItemNum != index)  {
                if (this.ItemGameObj[index].transform.localScale.x > 1.1f)  {
                    this.ItemGameObj[index].transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            else  {
                if (this.ItemGameObj[index].transform.localScale.x < 1.1f)  {
                    this.ItemGameObj[index].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                }
            }
        }
    }

    /// <summary>
    /// Runs on every read notification. Incrementing before displayMessage is what moves the chain
    /// one step per message read; at 0 the notification is ignored.
    /// </summary>
    private void onReaded() {
        if (this.msgProgress != 0)  {
            this.msgProgress++;
            this.displayMessage();
        }
    }
}

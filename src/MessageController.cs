/*
 * Shows a dialogue box that types its message out one character at a time, with one of five talker
 * objects visible. show resets the text and makes the box active, and Update reveals the text and
 * sets ended once all of it is shown. onClick first completes the text, and on a later tap raises
 * onReaded, so a caller subscribes to onReaded to move on to the next line. The cannottext flag,
 * when false, makes taps do nothing.
 */
using UnityEngine;

public class MessageController : MonoBehaviour {
  public delegate void OnReadedDelegate();
  public event OnReadedDelegate onReaded;

  public string message;
  
  public bool ended = false;
  public bool cannottext = true;

  public UILabel messageLabel;
  public GameObject MessageBG;
  public GameObject blackBGPanel;
  public GameObject frontTapPanel;

  public GameObject talker01Obj;
  public GameObject talker02Obj;
  public GameObject talker03Obj;
  public GameObject talker04Obj;
  public GameObject talker05Obj;

  
  public int startMessageId;
  public int endMessageId;
  public int currentMessageId;

  private float intervalTime;
  private int currentLen;
  private float tapInterval;
  
  // Use this for initialization
  void Start () {
  }


  public void activeFrontTapPanel(bool enable) {
    frontTapPanel.SetActive(enable);
  }

  public void show(string paramMessage, int talker) {
    messageLabel.text = string.Empty;
    currentLen = 0;
    ended = false;
    // Each ':' in the message becomes a line break.
    message = paramMessage.Replace(":", "\r\n");
    changeTalker(talker);
    gameObject.SetActive (true);
    // The background panel is hidden at most once: the first show after BlackBgPanelOff is set
    // hides it and sets BlackBgPanelOnce, so later shows return here.
    if (UIMain.BlackBgPanelOnce) {
	return;
    }
    if (UIMain.BlackBgPanelOff) {
      UIMain.instance.BkPanel.SetActive(false);
      UIMain.BlackBgPanelOff = false;
      UIMain.BlackBgPanelOnce = true;

    }
  }

  public void hide() {
    gameObject.SetActive (false);
  }

  /// <summary>
  /// Talker 1 to 5 shows the matching object and hides the other four; any other value hides all
  /// five.
  /// </summary>
  void changeTalker(int talker) {
    switch (talker) {
    case 1:
      talker01Obj.SetActive(true);
      talker02Obj.SetActive(false);
      talker03Obj.SetActive(false);
      talker04Obj.SetActive(false);
      talker05Obj.SetActive(false);
      break;
    case 2:
      talker01Obj.SetActive(false);
      talker02Obj.SetActive(true);
      talker03Obj.SetActive(false);
      talker04Obj.SetActive(false);
      talker05Obj.SetActive(false);
      break;
    case 3:
      talker01Obj.SetActive(false);
      talker02Obj.SetActive(false);
      talker03Obj.SetActive(true);
      talker04Obj.SetActive(false);
      talker05Obj.SetActive(false);
      break;
    case 4:
      talker01Obj.SetActive(false);
      talker02Obj.SetActive(false);
      talker03Obj.SetActive(false);
      talker04Obj.SetActive(true);
      talker05Obj.SetActive(false);
      break;
    case 5:
      talker01Obj.SetActive(false);
      talker02Obj.SetActive(false);
      talker03Obj.SetActive(false);
      talker04Obj.SetActive(false);
      talker05Obj.SetActive(true);
      break;
    default:
      talker01Obj.SetActive(false);
      talker02Obj.SetActive(false);
      talker03Obj.SetActive(false);
      talker04Obj.SetActive(false);
      talker05Obj.SetActive(false);
      break;
    }
  }


  
  void Update () {
    tapInterval += Time.deltaTime;
    intervalTime += Time.deltaTime;
    // Adds one character per 0.045 s tick; for example, "abc" is fully shown after three ticks,
    // about 0.135 s, and ended becomes true on the fourth tick.
    if(intervalTime >= 0.045f) {
      intervalTime = 0f;
			
      if(currentLen < message.Length) {
	messageLabel.text = message.Substring(0, currentLen + 1);
	currentLen++;
	ended = false;
      }
      else {
	ended = true;
      }
    }
  }

  public void onClick() {
    // Taps within 0.1 s of the last accepted tap are ignored, and that includes taps in the first
    // 0.1 s after the component starts.
    if(tapInterval <= 0.1f) {
      return;
    }
    tapInterval = 0f;

    if(currentLen < message.Length && cannottext) {
      messageLabel.text = message;
      // Setting the length past the end sends the next tick to the ended branch; ended is still
      // false during this tap, so the same tap does not also raise onReaded.
      currentLen = message.Length+1;
    }
    if(ended && cannottext) {
      onReaded();
    }
  }
}

// Stand-in for the phone's native dialog plug-in: prints the dialog's title, message and
// button(s) and answers OK at once (cancel in a select dialog when a test sets Cancel).
using System;
using UnityEngine;

public class DialogManager {
  public static readonly DialogManager Instance = new DialogManager();

  public bool Cancel;
  private string decideLabel = "OK";
  private string cancelLabel = "Cancel";
  private string closeLabel = "OK";

  public void SetLabel(string decide, string cancel, string close) {
    decideLabel = decide;
    cancelLabel = cancel;
    closeLabel = close;
  }

  public void ShowSubmitDialog(string title, string message, Action<bool> callback) {
    Debug.Log("[dialog] " + title + ": " + message + " [" + closeLabel + "] -> " + closeLabel);
    callback?.Invoke(true);
  }

  public void ShowSelectDialog(string title, string message, Action<bool> callback) {
    Debug.Log("[dialog] " + title + ": " + message + " [" + decideLabel + " / " + cancelLabel + "] -> " + (Cancel ? cancelLabel : decideLabel));
    callback?.Invoke(!Cancel);
  }
}

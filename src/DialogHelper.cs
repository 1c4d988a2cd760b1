/*
 * Wraps DialogManager to show a one-button message or a two-button confirmation. Button labels are
 * set on the shared manager immediately before each dialog opens.
 */
using UnityEngine;
using System;

/// <summary>
/// ダイアログを起動する処理です
/// </summary>
public class DialogHelper : ScriptableObject {
  public static void Show(string msg, string title = "", string ok = "OK")
  {
    // Passing ok in both the first and third slots and an empty cancel label sets up the
    // single-button form.
    DialogManager.Instance.SetLabel(ok, string.Empty, ok);
    
    DialogManager.Instance.ShowSubmitDialog(title, msg, (bool pressedOk) =>
      {
      });
  }

  static Action<bool> fz = null;

  /// <summary>
  /// The cancel label defaults to the Japanese word for Cancel.
  /// </summary>
  public static void YesNo(string msg, string title = "", GameObject target = null, string sendmsg = "", string ok = "OK", string cancel = "キャンセル")
  {
    DialogManager.Instance.SetLabel(ok, cancel, ok);

    // target receives sendmsg only when the ok button is pressed.
    DialogManager.Instance.ShowSelectDialog(title, msg, (bool pressedOk) =>
      {
        if (pressedOk && target != null) {
          target.SendMessage(sendmsg);
        }
      });
  }
}

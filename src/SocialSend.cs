/*
 * Loads the text to share and hands it, with an optional image path, to SocialConnector. SetText
 * sets Loading and either starts GetTextFromServer or reads the Base64 text cached in PlayerPrefs.
 * StartSendIntent only sets WaitForSend. Update checks each frame and calls SendIntent once
 * Loading is false, so a share requested during a download waits for the text. setReplaceText and
 * SetImage must be called before the send to take effect.
 */
using UnityEngine;
using System.Collections;

public class SocialSend : MonoBehaviour
{
    private const string KEY_TEXT = "SocialSend.Text";
    private const string KEY_LASTDATE = "SocialSend.LastDate";
    public static SocialSend instance;
    public string DefaultText;
    [Tooltip("共有するURL")]
    [SerializeField]
    public URLList ServerText;
    [Tooltip("この秒数を経過した後、サーバから共有テキストを再取得します")]
    public float WaitSecForServerReget;
    bool Loading;
    string SendText = string.Empty;
    string SendImage = string.Empty;
    [Tooltip("trueなら送信許可待ち中")]
    public bool WaitForSend;
    //置換前のターゲット文字列
    string replaceOld = string.Empty;
    //置換リストのスコア文字列
    string replaceNew = string.Empty;

    //URLをリソースで記述にしたかったのだけど、複雑な型はサポートしてないようなので、コードで記述
    [System.Serializable]
    public struct URLList
    {
        public string Android;
        public string Kindle;
        public string IOs;
    }

    void Awake()
    {
        Debug.Log("Call SocialSend.Awake()");
        DontDestroyOnLoad(gameObject);
        instance = this;
    }

    void Update()
    {
        // WaitForSend is cleared before sending so that one request gives exactly one share.
        if (Loading == false && WaitForSend == true)
        {
            Debug.Log("SocialSend Update (!Loading && WaitForSend)");
            WaitForSend = false;
            SendIntent();
        }
    }
    public void setReplaceText(string oldText, string newText)
    {
        replaceOld = oldText;
        replaceNew = newText;
    }
    public void StartSendIntent()
    {
        Debug.Log("Call SocialSend.StartSendIntent()");
        WaitForSend = true;
    }
    void SendIntent()
    {
        Debug.Log("Call SocialSend.SendIntent()");
        Debug.Log("SocialSend ReplaceOld = " + replaceOld);
        // An empty old value is skipped because string.Replace throws on an empty search string.
        // The result is stored back into SendText, so a second send without SetText finds the
        // placeholder already replaced.
        if (replaceOld != string.Empty)
        {
            SendText = SendText.Replace(replaceOld, replaceNew);
            Debug.Log("SendIntent:" + SendText);
        }

        // With no image path, the text-only Share overload is used.
        if (SendImage.Length > 0)
        {
            Debug.Log("SocialSend SendImage.Length > 0");
            Debug.Log("ImagePath:" + SendImage);
            SocialConnector.Share(SendText, string.Empty, SendImage);
        }
        else
        {
            Debug.Log("SocialSend ! SendImage.Length > 0");
            SocialConnector.Share(SendText);
        }
    }
    public void SetText()
    {
        Debug.Log("Call SocialSend.SetText()");
        Loading = true;
        // With no saved date, the default is twice the wait in the past. With a wait of 3600 that
        // is 7200 seconds ago, so the first call always fetches from the server.
        var lastDate = System.DateTime.Parse(PlayerPrefs.GetString(KEY_LASTDATE, System.DateTime.Now.AddSeconds(-WaitSecForServerReget * 2).ToString()));
        float passsec = (float)(System.DateTime.Now - lastDate).TotalSeconds;
        Debug.Log("SocialSend passsec = " + passsec);
        Debug.Log("SocialSend (passsec >= WaitSecForServerReget) = " + (passsec >= WaitSecForServerReget));
        if (passsec >= WaitSecForServerReget)
        {
            Debug.Log("SocialSend Loaded by servernew");
            Debug.Log("SocialSend WaitSecForServerReget = " + WaitSecForServerReget);
            StartCoroutine(GetTextFromServer());
        }
        else
        {
            Debug.Log("SocialSend Loaded by localstore");
            // The cache holds Base64. The default is DefaultText encoded, so decoding it returns
            // DefaultText unchanged.
            SendText = StringHelper.FromBase64(PlayerPrefs.GetString(KEY_TEXT, StringHelper.ToBase64(DefaultText)));
            Debug.Log("SocialSend SendText = " + SendText);
            Loading = false;
        }
    }
    IEnumerator GetTextFromServer()
    {
        Debug.Log("Call SocialSend.GetTextFromServer()");
        // Every platform other than Android uses the IOs address.
        string ServerURL = Application.platform == RuntimePlatform.Android ? ServerText.Android : ServerText.IOs;
        //キャッシュさせないように現在秒で差をつける
        ServerURL += "?date=" + TimeHelper.TickSec().ToString();
        Debug.Log("SocialSend ServerURL = " + ServerURL);
        //WWWは、一時間以内に取得した場合、キャッシュを見てくれてしまうので、リクエストURLを毎回変えて差をつける
        WWW w = new WWW(ServerURL);
        yield return w;
        // Only a successful fetch updates the cache and its timestamp. On error the cached or
        // default text is used and the old timestamp is kept, so the next SetText tries the server
        // again.
        if (w.error == null)
        {
            Debug.Log("SocialSend w.error.Length == 0");
            SendText = w.text;
            PlayerPrefs.SetString(KEY_TEXT, StringHelper.ToBase64(SendText));
            PlayerPrefs.SetString(KEY_LASTDATE, System.DateTime.Now.ToString());
        }
        else
        {
            Debug.Log("SocialSend !w.error.Length == 0");
            SendText = StringHelper.FromBase64(PlayerPrefs.GetString(KEY_TEXT, StringHelper.ToBase64(DefaultText)));
        }
        Debug.Log("SocialSend SendText = " + SendText);
        // Clearing Loading lets Update carry out a pending send.
        Loading = false;
    }
    public void SetImage(string path)
    {
        Debug.Log("Call SocialSend.SetImage()");
        SendImage = path;
    }
}

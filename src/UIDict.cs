/*
 * Drives a scrolling dictionary screen with a camera that pages sideways across a ghost view and a
 * "mayoke" view, plus a detail view for one ghost. setGhostMode and setMayokeMode set the shared
 * paging state (initX, parPage, goalX, flickSpeed). ghostDictReload rebuilds the 36 grave labels
 * and models from UserData. OnDrag moves the camera directly. OnPress turns the release position
 * and any flick into a page in the range 1 to 6 and a new goalX. Update then eases the camera
 * toward goalX. dictMode 2 (detail) makes the touch handlers and Update return early.
 */
using UnityEngine;

public class UIDict : MonoBehaviour {
  public GameObject dictCamera;
  UserData userData;

  public UILabel detailTitleLabel;
  public UILabel pointLabel;
  public UILabel countLabel;
  public UILabel descriptionLabel;
  public UILabel compText;

  public GameObject mayokeNameLabel1;
  public GameObject mayokeNameLabel2;
  public GameObject mayokeNameLabel3;
  public GameObject mayokeNameLabel4;
  public GameObject mayokeNameLabel5;
  public GameObject mayokeNameLabel6;

  public GameObject mayokeNameLabel1_close;
  public GameObject mayokeNameLabel2_close;
  public GameObject mayokeNameLabel3_close;
  public GameObject mayokeNameLabel4_close;
  public GameObject mayokeNameLabel5_close;
  public GameObject mayokeNameLabel6_close;


  public GameObject mayokeItem1;
  public GameObject mayokeItem2;
  public GameObject mayokeItem3;
  public GameObject mayokeItem4;
  public GameObject mayokeItem5;
  public GameObject mayokeItem6;

  public GameObject mayokeItem1_shadow;
  public GameObject mayokeItem2_shadow;
  public GameObject mayokeItem3_shadow;
  public GameObject mayokeItem4_shadow;
  public GameObject mayokeItem5_shadow;
  public GameObject mayokeItem6_shadow;

  public GameObject bouqut;

  public GameObject DictArrowL;
  public GameObject DictArrowR;

  /// <summary>
  /// Camera x for page 1 in each mode; later pages are offset from these by the per-page distance.
  /// </summary>
  const float ghostGoalX = -11.87f;
  const float mayokeGoalX = -12.9364f;

  int page = 1;

  const int ghostMaxPage = 6;
  const int mayokeMaxPage = 6;

  /// <summary>
  /// Camera x distance between adjacent pages in each mode.
  /// </summary>
  const float ghostParPage = 10.0f;
  const float mayokeParPage = 0.9f;

  const float smoothTime = 0.2f;

  /// <summary>
  /// Last touch x in screen pixels while dragging; Update also overwrites it with the eased camera
  /// x.
  /// </summary>
  float posX = 0f;
  float startX = 0f;
  float goalX = 0f;
  float initX = 0f;
  /// <summary>
  /// Signed drag step: previous touch x minus current touch x, so it is positive when the finger
  /// moves left.
  /// </summary>
  float diff = 0f;
  bool touching = false;
  bool flicking = false;
  int maxPage = 0;
  float parPage = 0f;
  float flickSpeed;

  /// <summary>
  /// 0 is ghost view, 1 is mayoke view, 2 is ghost detail; set by the three set*Mode methods.
  /// </summary>
  public int dictMode;

  /// <summary>
  /// Seconds since the last press or slow drag step; a release under 0.3 s with a fast last step
  /// counts as a flick.
  /// </summary>
  float flickTime = 0;

  /// <summary>
  /// Velocity carried between frames by Mathf.SmoothDamp; it must persist across calls for smooth
  /// easing.
  /// </summary>
  float nowSpeed = 0;
  float maxSpeed = 30;

  void Start() {
    userData = UserData.instance;
  }

  public void baseIFSetting() {
    GameObject BaseIF = GameObjectUtil.getGameObject(gameObject, "BaseIF");
    GameObjectUtil.setActive(BaseIF, "ButtonDictionary", true);
    GameObjectUtil.setActive(BaseIF, "ButtonExchange", true);
    GameObjectUtil.setActive(BaseIF, "ButtonRoom", true);
    GameObjectUtil.setActive(BaseIF, "RightBG", false);
    GameObjectUtil.setActive(BaseIF, "RightBGRed", false);
    GameObjectUtil.setActive(BaseIF, "ButtonHelp", false);
    GameObjectUtil.setActive(BaseIF, "ButtonSetting", false);
    GameObjectUtil.setActive(BaseIF, "ButtonReturn", false);
    GameObjectUtil.setActive(BaseIF, "ButtonCapture", false);
    GameObjectUtil.setActive(BaseIF, "ButtonItemUse", false);
    GameObjectUtil.setActive(BaseIF, "doubleOfuda", false);
    GameObjectUtil.setActive(BaseIF, "LevelUpsign", false);
    GameObjectUtil.setActive(BaseIF, "GhostLock", false);

    GameObject DictUI = GameObjectUtil.getGameObject(gameObject, "DictUI");
    GameObjectUtil.setActive(DictUI, "rightGhostTab", false);
    GameObjectUtil.setActive(DictUI, "rightMayokeTab", false);
    GameObjectUtil.setActive(DictUI, "dictTitle", true);

    // Left arrow hidden and right arrow shown matches page 1, where paging can only go right.
    GameObjectUtil.setActive(DictUI, "rightGhostTab", true);
    GameObjectUtil.setActive(DictUI, "rightMayokeTab", true);
    GameObjectUtil.setActive(DictUI, "comp", true);

    DictArrowL.SetActive(false);
    DictArrowR.SetActive(true);


    GameObject exchangeUI = GameObjectUtil.getGameObject(gameObject, "ExchangeUI");
    GameObjectUtil.setActive(exchangeUI, "changeTitle", false);
    GameObjectUtil.setActive(exchangeUI, "ExchangeItem", false);
    GameObjectUtil.setActive(exchangeUI, "MessageExchange", false);

  }



  /// <summary>
  /// Enters the ghost view and keeps the current page. goalX is initX + (page - 1) * 10, so page 3
  /// gives -11.87 + 20 = 8.13. The camera is then placed at goalX at once, so Update does not ease
  /// it there. Depth 501 against 500 draws the ghost background above the mayoke one.
  /// </summary>
  public void setGhostMode() {

    dictMode = 0;

    GameObject BaseIF = GameObject.Find("BaseIF");

    GameObject DictUI = GameObjectUtil.getGameObject(gameObject, "DictUI");
    GameObjectUtil.setActive(DictUI, "DictionaryArrow", true);
    GameObjectUtil.setActive(DictUI, "GoodsArrow", false);
    GameObjectUtil.setActive(DictUI, "DictDetailUI", false);

    GameObjectUtil.setActive(DictUI, "rightGhostTab", true);
    GameObjectUtil.setActive(DictUI, "rightMayokeTab", true);

    GameObject.Find("GhostDictBG").GetComponent<UISprite>().depth = 501;
    GameObject.Find("MayokeDictBG").GetComponent<UISprite>().depth = 500;

    dictCamera.transform.localPosition = new Vector3(ghostGoalX, -1.39f, -5.5454f);

    initX = ghostGoalX;
    parPage = ghostParPage;
    goalX = initX + ((page - 1) * parPage);
    flickSpeed = 0.2f;


    dictCamera.transform.localPosition = new Vector3(goalX, dictCamera.transform.localPosition.y, dictCamera.transform.localPosition.z);
  }

  /// <summary>
  /// Clears NGUI's fallThrough receiver so UI events stop reaching this object once it is disabled.
  /// </summary>
  void OnDisable() {
    UICamera.fallThrough = null;
  }

  /// <summary>
  /// Rebuilds the grave labels and models. It destroys the objects made by earlier calls by name
  /// and then creates them again for ids 1 to 36.
  /// </summary>
  public void ghostDictReload() {

    userData = UserData.instance;


    for (int i = 1; i <= 36; i++) {
      Destroy(GameObject.Find("ghost_dict_ghostid_" + i));
      Destroy(GameObject.Find("ghost_dict_" + i));
      Destroy(GameObject.Find("ghost_dict_ghostname_" + i));
    }

    int compCount = userData.data.debutGhostIds.Count;
    Debug.Log("compCount:" + compCount);

    // Completion percent, rounded to one decimal: 9 ghosts gives 25, and 10 gives 27.777… which
    // becomes 27.8.
    float per = (float)System.Math.Round((double)compCount / 36 * 100, 1);

    compText.text = per + "%";

    for (int i = 1; i <= 36; i++) {

      GhostData gd = GhostData.MasterByID(i);

      GameObject prefab = Resources.Load("Text3dPrefab") as GameObject;
      GameObject dictG0 = Instantiate(prefab) as GameObject;
      // Graves are found by two-digit names, so ghost 7 goes under "grave07", while its label
      // reads "No.007".
      dictG0.transform.parent = GameObject.Find("grave" + i.ToString().PadLeft(2, '0')).transform;
      TextMesh tg0 = dictG0.GetComponent<TextMesh>();
      dictG0.transform.localPosition = new Vector3(2f, 2.5f, 0);
      dictG0.transform.localRotation = Quaternion.Euler(0, -180, 0);
      tg0.text = "No." + i.ToString().PadLeft(3, '0');
      dictG0.name = "ghost_dict_ghostid_" + gd.id;


      GameObject prefab2 = Resources.Load("Text3dPrefab") as GameObject;
      GameObject dictG = Instantiate(prefab2) as GameObject;
      dictG.name = "ghost_dict_ghostname_" + gd.id;
      Transform grave = GameObject.Find("grave" + i.ToString().PadLeft(2, '0')).transform;
      dictG.transform.parent = grave;
      TextMesh tg = dictG.GetComponent<TextMesh>();
      dictG.transform.localPosition = new Vector3(1, -0.2f, 1);
      dictG.transform.localRotation = Quaternion.Euler(0, -180, 0);
      // A ghost that has not debuted gets a placeholder name and no model.
      if (isDebutGhost(gd.id)) {
        tg.text = gd.name;
        GameObject ghostasset = Resources.Load("Ghost/Dict/" + gd.dictPrefab) as GameObject;

        // With no asset, the loop moves to the next ghost, so the name label stays but no model or
        // bouquet step happens.
        if (ghostasset == null) {
          continue;
        }
        GameObject ghostModel = Instantiate(ghostasset) as GameObject;
        // Reparenting keeps world placement, so the prefab's own local transform is saved and
        // applied again under the grave.
        Vector3 tmpLocalPos = ghostModel.transform.localPosition;
        Quaternion tmpQuaternion = ghostModel.transform.localRotation;
        Vector3 tmpScale = ghostModel.transform.localScale;

        ghostModel.transform.parent = grave;
        ghostModel.transform.localPosition = tmpLocalPos;
        ghostModel.transform.localRotation = tmpQuaternion;
        ghostModel.transform.localScale = tmpScale;
        ghostModel.name = "ghost_dict_" + gd.id;
        if (gd.id == 36) {
          bouqut.SetActive(true);
        }
      }
      else {
        tg.text = "??????????";
      }
    }
  }

  /// <summary>
  /// Enters the mayoke view. goalX becomes the first page position, so Update eases the camera
  /// there from the position set here. Items are revealed by cumulative level thresholds (4, 9, 14,
  /// 19, 25, 31): level 14 shows items 1 to 3 and hides their shadow and closed-name objects. This
  /// method only reveals items and never hides them again.
  /// </summary>
  public void setMayokeMode() {


    dictMode = 1;

    GameObject BaseIF = GameObject.Find("BaseIF");

    GameObject DictUI = GameObjectUtil.getGameObject(gameObject, "DictUI");
    GameObjectUtil.setActive(DictUI, "DictDetailUI", false);
    GameObjectUtil.setActive(DictUI, "DictionaryArrow", false);
    GameObjectUtil.setActive(DictUI, "GoodsArrow", true);
    GameObjectUtil.setActive(DictUI, "rightGhostTab", true);
    GameObjectUtil.setActive(DictUI, "rightMayokeTab", true);

    GameObject.Find("GhostDictBG").GetComponent<UISprite>().depth = 500;
    GameObject.Find("MayokeDictBG").GetComponent<UISprite>().depth = 501;

    dictCamera.transform.localPosition = new Vector3(mayokeGoalX, -23f, 7.085031f);
    goalX = mayokeGoalX;
    initX = mayokeGoalX;
    parPage = mayokeParPage;
    flickSpeed = 0.05f;
    if (userData.data.level >= 4) {

      TextMesh tm = mayokeNameLabel1.GetComponent<TextMesh>();
      mayokeItem1.SetActive(true);
      mayokeItem1_shadow.SetActive(false);
      mayokeNameLabel1.SetActive(true);
      mayokeNameLabel1_close.SetActive(false);
    }
    if (userData.data.level >= 9) {
      mayokeItem2.SetActive(true);
      mayokeItem2_shadow.SetActive(false);
      mayokeNameLabel2.SetActive(true);
      mayokeNameLabel2_close.SetActive(false);
    }
    if (userData.data.level >= 14) {
      mayokeItem3.SetActive(true);
      mayokeItem3_shadow.SetActive(false);
      mayokeNameLabel3.SetActive(true);
      mayokeNameLabel3_close.SetActive(false);
    }
    if (userData.data.level >= 19) {
      mayokeItem4.SetActive(true);
      mayokeItem4_shadow.SetActive(false);
      mayokeNameLabel4.SetActive(true);
      mayokeNameLabel4_close.SetActive(false);
    }
    if (userData.data.level >= 25) {
      mayokeItem5.SetActive(true);
      mayokeItem5_shadow.SetActive(false);
      mayokeNameLabel5.SetActive(true);
      mayokeNameLabel5_close.SetActive(false);
    }
    if (userData.data.level >= 31) {
      mayokeItem6.SetActive(true);
      mayokeItem6_shadow.SetActive(false);
      mayokeNameLabel6.SetActive(true);
      mayokeNameLabel6_close.SetActive(false);
    }

  }


  /// <summary>
  /// Shows one ghost's detail view. It hides the tabs and arrows, replaces any earlier
  /// "ghostdetail" model with a new instance under DictDetail, fills the labels, and moves the
  /// camera to a fixed spot. Setting dictMode 2 stops paging, clicks and Update easing until a
  /// set*Mode call changes it.
  /// </summary>
  public void setGhostDetailMode(int ghostId) {
    GameObject DictUI = GameObjectUtil.getGameObject(gameObject, "DictUI");
    GameObjectUtil.setActive(DictUI, "rightGhostTab", false);
    GameObjectUtil.setActive(DictUI, "rightMayokeTab", false);
    DictArrowL.SetActive(false);
    DictArrowR.SetActive(false);


    GameObjectUtil.setActive(DictUI, "DictDetailUI", true);

    GameObject ghost = GameObject.Find("ghostdetail");
    if (ghost != null) {
      Destroy(ghost);
    }

    dictMode = 2;
    Debug.Log("ghostid:" + ghostId);
    Transform detailParent = GameObject.Find("DictDetail").transform;

    GhostData gd = GhostData.MasterByID(ghostId);
    GameObject asset = Resources.Load("Ghost/Dict/" + gd.dictPrefab) as GameObject;   
    GameObject DictDetailObj = Instantiate(asset) as GameObject;
    Debug.Log("DictDetailObj.name:" + detailParent.gameObject.name);



    // The local transform is saved before reparenting, as in ghostDictReload, so the prefab keeps
    // its authored placement under DictDetail.
    Vector3 tmpLocalPos = DictDetailObj.transform.localPosition;
    Quaternion tmpQuaternion = DictDetailObj.transform.localRotation;
    Vector3 tmpScale = DictDetailObj.transform.localScale;

    DictDetailObj.transform.parent = detailParent;
    float diffX = 0f;

    // Ghost 22's model alone is shifted 1.5 units left of its prefab position.
    if (ghostId == 22) {
      diffX = -1.5f;
    }

    DictDetailObj.transform.localPosition = new Vector3(tmpLocalPos.x + diffX, tmpLocalPos.y, tmpLocalPos.z);
    DictDetailObj.transform.localRotation = tmpQuaternion;
    DictDetailObj.transform.localScale = tmpScale;
    DictDetailObj.name = "ghostdetail";



    detailTitleLabel.text = "No." + ghostId + " " + gd.name;
    descriptionLabel.text = gd.desc;
    pointLabel.text = gd.heart.ToString();
    // ghostCount is indexed from zero, so ghost 5 reads element 4; ids of 36 and above show a
    // fixed count of 1.
    if (ghostId < 36) {
      countLabel.text = userData.data.ghostCount[ghostId - 1].ToString();
    }
    else {
      countLabel.text = "1";
    }

    dictCamera.transform.localPosition = new Vector3(-50, -23, 0);


  }

  /// <summary>
  /// Picks a grave under the pointer with a ray from the dictionary camera and opens its detail
  /// view if that ghost has debuted.
  /// </summary>
  void OnClick() {
    if (!enabled) {
      return;
    }

    if (dictMode == 2) {
      return;
    }

    Ray ray = dictCamera.camera.ScreenPointToRay(Input.mousePosition);
    RaycastHit hit = new RaycastHit();
    if (Physics.Raycast(ray, out hit)) {
      GameObject o = hit.collider.gameObject;
      Debug.Log("$$$$$$$$$$$$$Ghost:" + o.name + "$$$$$$$$$$$$$");
      int ghostId = 0;
      if (o.name.Contains("grave")) {
        try {
          // Takes the digits after "grave", so "grave07" parses to 7. A non-numeric name leaves id
          // 0, which is still checked with isDebutGhost.
          ghostId = int.Parse(o.name.Substring(5));
        }
        catch (System.FormatException) {
        }
      }
      Debug.Log("GhostID:" + ghostId);
      if (isDebutGhost(ghostId)) {
        setGhostDetailMode(ghostId);
      }
    }



  }

  /// <summary>
  /// Moves the camera by each drag step, scaled by frame time and the mode's flickSpeed. A step of
  /// more than 5 pixels marks a possible flick; a smaller step cancels it and restarts the flick
  /// timer.
  /// </summary>
  void OnDrag(Vector2 delta) {
    if (!enabled) {
      return;
    }
    if (dictMode == 2) {
      return;
    }

    if (UICamera.currentTouch.current) {

      diff = posX - UICamera.currentTouch.pos.x;

      if (dictCamera != null) {
        dictCamera.transform.Translate(transform.right * diff * Time.deltaTime * flickSpeed);
      }

      posX = UICamera.currentTouch.pos.x;

      if (Mathf.Abs(diff) > 5) {
        flicking = true;
      }
      else {
        flicking = false;
        flickTime = 0;
      }

    }
  }

  /// <summary>
  /// On release, derives the page from the camera x, applies a flick, clamps the page to 1 to 6,
  /// updates the arrows and sets goalX for Update to ease toward.
  /// </summary>
  void OnPress(bool pressed) {
    if (!enabled || dictMode == 2) {
      return;
    }

    touching = pressed;
    // Resetting posX on press stops the first drag step from jumping by the distance since the
    // last touch.
    posX = UICamera.currentTouch.pos.x;

    if (!pressed) {
      Debug.Log("Flick Time:" + flickTime);
      startX = dictCamera.transform.localPosition.x;

      if (dictCamera != null) {
        // Inverts goalX = initX + (page - 1) * parPage with rounding. For ghost x = 8.13: (-11.87
        // - 8.13) / 10 = -2, minus 1 gives -3, rounded and negated gives page 3. For x = 3: -1.487
        // - 1 = -2.487, which rounds to -2, so page 2.
        page = Mathf.RoundToInt((((initX - dictCamera.transform.localPosition.x) / parPage) - 1)) * -1;
      }

      // flick check
      if (flickTime < 0.3f && flicking) {
        Debug.Log("**** Flick*****");
        // A positive last step (finger moving left) moves one page forward from the rounded page,
        // and any other value moves one page back.
        if (diff > 0) {
          page += 1;
        }
        else {
          page -= 1;
        }
      }
      else {
        Debug.Log("$$$$ Not Flick $$$$");
      }
      flicking = false;

      if (page <= 1) {
        page = 1;
        DictArrowL.SetActive(false);
        DictArrowR.SetActive(true);
      }
      else {
        DictArrowL.SetActive(true);
      }

      // The range is 1 to 6 in both modes, and the two clamps also decide which arrows stay
      // visible.
      if (page >= 6) {
        page = 6;

        DictArrowL.SetActive(true);
        DictArrowR.SetActive(false);
      }
      else {
        DictArrowR.SetActive(true);
      }

      goalX = initX + ((page - 1) * parPage);
      if (dictCamera != null) {
        Debug.Log("posisionX:" + dictCamera.transform.localPosition.x + "  page:" + page + " goal:" + goalX);
      }
    }
    // Each press or release restarts the flick timer, so only a release within 0.3 s of the last
    // slow step or press can count as a flick.
    flickTime = 0;
  }

  bool isDebutGhost(int id) {
    if (userData.data.debutGhostIds.Contains(id)) {
      Debug.Log("debut:" + id);
      return true;
    }
    Debug.Log("noDebut:" + id);
    return false;
  }

  bool isDebutMayoke(int id) {
    return true;
  }


  /// <summary>
  /// While no touch is held, eases the camera x toward goalX, reaching it in about 0.2 s and moving
  /// at most 30 units per second; y and z are kept.
  /// </summary>
  void Update() {

    if (dictMode == 2) {
      return;
    }

    flickTime += Time.deltaTime;


    if (!touching) {
      posX = Mathf.SmoothDamp(dictCamera.transform.localPosition.x, goalX, ref nowSpeed, smoothTime, maxSpeed);
      dictCamera.transform.localPosition = new Vector3(posX, dictCamera.transform.localPosition.y, dictCamera.transform.localPosition.z);
    }
  }

}

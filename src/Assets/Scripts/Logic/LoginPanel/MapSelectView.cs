/*
 * Controls one map entry on the login screen, with a lock overlay and two mode buttons that each
 * show the best score for their map variant. Show wires the buttons, refreshes the lock state and
 * scores, and records a one-time new flag and the last shown map type in PlayerPrefs. Hide removes
 * the same listeners, so each Show should be paired with a Hide. A button press stores the chosen
 * mode and map id on BattleModel and starts LoginManager.TryInRoom.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSelectView:MonoBehaviour {
    private Button limitBtn;
    private Button timeBtn;
    private Text limitScoreTxt;
    private Text timeScoreTxt;
    private Transform lockObject;
    public int mapType;
    private MapSelectorType mapSelectorType;
    public bool IsNewTagShown{
        get{
            // The flag is read fresh from PlayerPrefs on every get; the setter writes only when
            // the value is true, so it never clears a stored flag.
            isNewTagShown = (PlayerPrefs.GetInt("MapSelectViewShowNewTag"+mapType) > 0);
            return isNewTagShown;
        }
        set
        {
            isNewTagShown = value;
            if (isNewTagShown)
            {
                PlayerPrefs.SetInt("MapSelectViewShowNewTag" + mapType, 1);
            }
        }
    }
    public MapSelectorType MapSelectorType {
        get{
            return mapSelectorType;
        }
        set{
			mapSelectorType = value;
            // Setting the selector type also loads the unlock definition that UpdateLockable reads
            // for its texts.
            mapUnlockDef = MapUnlockConfig.GetMapUnlockDef((int)mapSelectorType);
        }
    }
    public int battleModeType;
    public uint targetMapId;
    private bool isOpenMode;
    public bool isOpen;
    private bool isNewTagShown;
    private uint roomId;
    private Text conditionTxt;
    private Text titleTxt;
    private MapUnlockDef mapUnlockDef;

    public  void UpdateLockable()
    {
        if (mapType == MapType.JUNGLE)
        {
            // The JUNGLE map counts as always open and leaves the lock object, the buttons and
            // isOpen as they are.
            isOpenMode = true;
        }
        else
        {
			isOpenMode = MapUnlockConditon.GetMapUnlockable(MapSelectorType);
            lockObject.gameObject.SetActive(!isOpenMode);
			limitBtn.gameObject.SetActive(isOpenMode);
			timeBtn.gameObject.SetActive(isOpenMode);
            isOpen = isOpenMode;
			conditionTxt.text = mapUnlockDef.lockTips;
			titleTxt.text = mapUnlockDef.title;
        }
    }



    public void UpateScore()
    {
        uint mapIdTimeLimit = GameConfig.GetMapId(mapType, BattleModeType.UNLIMIT_TIME);
        uint maxScoreTimeLimit = SingletonBase<BattleModel>.Instance.GetHighestScore(mapIdTimeLimit);
        SetHighestScore(timeScoreTxt,maxScoreTimeLimit);

        mapIdTimeLimit = GameConfig.GetMapId(mapType, BattleModeType.LIMIT_TIME);
        maxScoreTimeLimit = SingletonBase<BattleModel>.Instance.GetHighestScore(mapIdTimeLimit);
        SetHighestScore(limitScoreTxt, maxScoreTimeLimit);

    }
    void SetHighestScore(Text txt, uint score)
    {
        if (score == 0)
        {
            txt.text = "- - - -";

        }
        else
        {
            txt.text = StringUtil.NumToKString(score);

        }
    }
    void Awake() {
        // limitBtn takes the child named TimeBtn and timeBtn the child named LimitBtn. limitBtn
        // starts a LIMIT_TIME room, and its label shows the LIMIT_TIME map's best score.
        limitBtn  = transform.FindChild("TimeBtn").GetComponent<Button>();
        timeBtn   = transform.FindChild("LimitBtn").GetComponent<Button>();
        lockObject   = transform.FindChild("Lock");
        limitScoreTxt = limitBtn.transform.FindChild("TxtHighScore").GetComponent<Text>();
        timeScoreTxt  = timeBtn.transform.FindChild("TxtHighScore").GetComponent<Text>();
        // Without a Lock child the two lock texts stay null, so such a view must be a JUNGLE map
        // to pass UpdateLockable.
        if(lockObject != null) {
            conditionTxt = lockObject.FindChild("ConditionTxt").GetComponent<Text>();
            titleTxt = lockObject.FindChild("Text").GetComponent<Text>();
        }
    }

    public void Show() {
        limitBtn.onClick.AddListener(onTryInLimitMap);
        timeBtn .onClick.AddListener(onTryInTimeMap);
        UpdateLockable();
        UpateScore();
        gameObject.SetActive(true);
        if (isOpen && !IsNewTagShown)
        {
            IsNewTagShown = true;
        }
        PlayerPrefs.SetInt(LoginPanel.mapSelectViewType, mapType);
		// This runs after UpdateLockable, which used the definition from the MapSelectorType
		// setter or from an earlier Show.
		mapUnlockDef = MapUnlockConfig.GetMapUnlockDef(mapType);
    }

    private void onTryInTimeMap()
    {
        battleModeType = BattleModeType.UNLIMIT_TIME;
        TryInRoom();
    }


    private void onTryInLimitMap()
    {
        battleModeType = BattleModeType.LIMIT_TIME;
        TryInRoom();
    }
    private void TryInRoom()
    {
        targetMapId = GameConfig.GetMapId(mapType, battleModeType);
        SingletonBase<BattleModel>.Instance.battleMode = battleModeType;
        SingletonBase<BattleModel>.Instance.mapID = targetMapId;
        
        // The coroutine runs on MainEntry, so it is not tied to this view, which Hide deactivates.
        MainEntry.Instance.StartCoroutine(LoginManager.TryInRoom(0));
    }
    public void Hide() {
        limitBtn.onClick.RemoveListener(onTryInLimitMap);
        timeBtn .onClick.RemoveListener(onTryInTimeMap);
        gameObject.SetActive(false);
    }
}

/*
 * Drives the death screen: Awake caches the named child texts and buttons and hides the panel,
 * Show fills in the cause of death, the level names and the best score, and Start wires the three
 * buttons. Leaving the match goes through Exit, which sends ActCloseSocket and tears down the
 * socket and returns to the UI stage only when the reply reaches OnExitConfirm. On the survival
 * map a ten-tick countdown on TimeManager.OnTimer calls Exit by itself, and Hide and OnDestroy
 * unsubscribe it.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;
using LitJson;

public class DeathUI : MonoBehaviour {

    #region 组件
    private Text _txtSrikeName;
    private Text _txtMyLevel;
    private Text _txtRelifeLevel;
    private Button _btnBack;
    private Button _btnShareImage;
    private Button _btnContinue;

    /// <summary>
    /// 击杀者名字颜色
    /// </summary>
    private string _killerNameColor;
    private Text _txtCurrScore;
    private Text _txtInfo;

    private GameObject _survivalConttent;
    private Text _txtCountDown;

    /// <summary>
    /// 生存模式复活倒计时
    /// </summary>
    private int _countDownTime;
    #endregion

    private RewardPanelInfo _rewardInfo;
    public void Awake() {
        _txtSrikeName = transform.FindChild("TxtStrikeName").GetComponent<Text>();
        _killerNameColor = ColorUtility.ToHtmlStringRGB(new Color(1f, 0.2f, 0.4f));
        _txtMyLevel = transform.FindChild("TxtMyLevel").GetComponent<Text>();
        _txtRelifeLevel = transform.FindChild("TxtRelifeLevel").GetComponent<Text>();
        _btnBack = transform.FindChild("BtnBack").GetComponent<Button>();
        _btnShareImage = transform.FindChild("BtnShareImage").GetComponent<Button>();
        _btnContinue = transform.FindChild("BtnContinue").GetComponent<Button>();
        _txtCurrScore = transform.FindChild("TxtCurScore").GetComponent<Text>();
        _txtInfo = transform.FindChild("TxtInfo").GetComponent<Text>();
        _txtInfo.text = string.Empty;
        _survivalConttent = transform.FindChild("SurvivalContent").gameObject;
        _txtCountDown = transform.FindChild("TxtCountDown").GetComponent<Text>();
        gameObject.SetActive(false);
    }

    public void Show(MsgDeath data)
    { 
        // 第一步，设置称号
        if (data.killId == 0)
        {
            _txtSrikeName.text = "<color=#" + _killerNameColor + ">" + "你渴死了" + "</color>";
        }
        else {
            string killerName = data.killName;
            //添加实际的击杀者所在名字
            LevelDef killerDef = LevelConfig.GetDef(data.killanimalid);
            // The killer's level definition is optional: if LevelConfig has none for killanimalid,
            // only the plain name is shown, otherwise name A with level name B becomes "A(B)".
            if (killerDef != null)
            {
                killerName = killerName + "(" + killerDef.name + ")";
            }
            killerName = "<color=#" + _killerNameColor + ">" + killerName + "</color>";
            _txtSrikeName.text = "你被 " + killerName + " 吃了";
        }

        LevelDef myLevelDef = LevelConfig.GetDef(BattleModel.Instance.MyInfo.animalid);
        LevelDef relifeLevelDef = LevelConfig.GetDef(data.animalid);

        _txtMyLevel.text = myLevelDef.name + "";
        _txtRelifeLevel.text = relifeLevelDef.name + "";
                
        gameObject.SetActive(true);
        _txtCurrScore.text = StringUtil.NumToKString(data.maxScore);
        if (BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            //生存模式复活
            _survivalConttent.SetActive(true);
            _txtCountDown.gameObject.SetActive(true);
            _txtInfo.gameObject.SetActive(false);        
            _countDownTime = 10;//10s后自动退出            
            // Removing before adding keeps a single subscription even when Show runs again while
            // the countdown is still going.
            TimeManager.OnTimer -= OnRelifeCountDown;
            TimeManager.OnTimer += OnRelifeCountDown;
        }
    }

    private void OnRelifeCountDown() {
        // Each timer tick decrements first and then shows the value, so starting from 10 the label
        // reads (9) down to (0), and the tick after that unsubscribes and exits.
        if (_countDownTime > 0) {
            _countDownTime--;
            _txtCountDown.text = "(" + _countDownTime + ")";
        }
        else
        {
            TimeManager.OnTimer -= OnRelifeCountDown;
            Exit();
        }
    }

    public void Start() {
        _btnBack.onClick.AddListener(OnReturn);
        _btnContinue.onClick.AddListener(OnContinue);
        _btnShareImage.onClick.AddListener(OnShareImage);
    }

    private void OnShareImage() {
        ModuleManager.Show(ModuleType.SHARESCREENSHOT_PANEL, null);
    }

    private void OnReturn() {
        //生存模式死亡不提示
        if (BattleModel.Ins.battleMode == BattleModeType.UNLIMIT_TIME && BattleModel.Ins.mapType != MapType.SPACE_SURVIVAL)
        {
            // The panel info is built once and reused on later presses, with Exit as its confirm
            // callback.
            if (_rewardInfo == null)
            {
                _rewardInfo = new RewardPanelInfo();
                _rewardInfo.confirmCallback = Exit;
                _rewardInfo.content = "是否退出本局游戏并返回主界面？";
                _rewardInfo.isInRoom = true;
                _rewardInfo.isShowScore = true;
            }
            ModuleManager.Show(ModuleType.REWARD_PANEL, _rewardInfo);
        }
        else
        {
            Exit();
        }
    }
    private void Exit() {
        // The listener is registered before the send so the reply has a handler when it arrives.
        SocketManager.AddCmdListener(MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.Send(MsgTypeCmd.ActCloseSocket);
    }

    private void OnExitConfirm(object obj) {
        // The listener is removed first so a second ActCloseSocket reply does not rerun the
        // teardown.
        SocketManager.RemoveCmdListener(MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        Hide();
        SocketManager.Close(false);
        StageManager.Show(EnumStageType.UI);

    }

    private void OnContinue() {
        SocketManager.Send(MsgTypeCmd.ReLife);
        Hide();
    }

    private void Hide() {
        TimeManager.OnTimer -= OnRelifeCountDown;
        gameObject.SetActive(false);
    }

    public void OnDestroy() {
        TimeManager.OnTimer -= OnRelifeCountDown;
        SocketManager.RemoveCmdListener(MsgTypeCmd.ActCloseSocket, OnExitConfirm);
    }

}

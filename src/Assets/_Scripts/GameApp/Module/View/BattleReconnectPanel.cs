/*
 * Offers to resume a survival-mode battle that is still running and rejoins it on confirm. OnShow
 * keeps the RetCheckConnect passed as module data. OnReconnect writes its Sceneid and the
 * unlimited-time mode into the shared BattleModel, then starts LoginManager.TryInRoom on
 * MainEntry.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;
using Protocols;
using DG.Tweening;

public class BattleReconnectPanel : AppModule
{
    Text _infoTxt;
    Button _closeBtn;
    Button _reconnectBtn;

    RetCheckConnect _info;

    protected override void OnInit()
    {
        base.OnInit();

        _infoTxt = transform.FindChild("Text").GetComponent<Text>();
        _closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
        _reconnectBtn = transform.FindChild("SuretBtn").GetComponent<Button>();

        _closeBtn.onClick.AddListener(Hide);
        _reconnectBtn.onClick.AddListener(OnReconnect);
    }

    protected override void OnShow()
    {
        base.OnShow();

        _info = data as RetCheckConnect;
        _infoTxt.text = "检测到你有一场生存模式仍在进行，是否恢复战斗？";
    }

    void OnReconnect()
    {
        // _info is set only in OnShow, so this handler relies on the panel having been shown with
        // a RetCheckConnect as its data.
        SingletonBase<BattleModel>.Instance.mapID = _info.Sceneid;
        SingletonBase<BattleModel>.Instance.battleMode = BattleModeType.UNLIMIT_TIME;

        MainEntry.Instance.StartCoroutine(LoginManager.TryInRoom());
    }   

    protected override void OnHide()
    {
        base.OnHide();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}

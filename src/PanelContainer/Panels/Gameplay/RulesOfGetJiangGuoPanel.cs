/*
 * Shows rule text read once from RulesConfig and pops the background in from 0.8 scale each time
 * it is shown. The close listener is added in OnShow and removed in OnHide, which OnDestroy also
 * calls.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RulesOfGetJiangGuoPanel : AppModule
{
    private Transform _bg;
    private Text _ruleDetails;
    private Button closeBtn;

    protected override void OnInit()
    {
        _bg = transform.FindChild("bg");
        _ruleDetails = transform.FindChild("bg/rule/details").GetComponent<Text>();
        _ruleDetails.text = RulesConfig.get("rule_of_cherry");
        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
    }

    protected override void OnShow()
    {
        base.OnShow();

        // Any running background tween is completed and killed before the new pop-in starts.
        _bg.DOKill(true);
        _bg.DOScale(0.8f, 0.3f).From();

        closeBtn.onClick.AddListener(onClose);
    }

    private void onClose()
    {
        //这么写纯粹是为了屏蔽提示弹窗
        ModuleManager.DispathcEvent("hide", ModuleType.RULESOFJIANGUO_PANEL);
        Destroy();
    }

    protected override void OnHide()
    {
        base.OnHide();
        closeBtn.onClick.RemoveListener(onClose);
    }

    protected override void OnDestroy()
    {
        OnHide();
        base.OnDestroy();
    }
}

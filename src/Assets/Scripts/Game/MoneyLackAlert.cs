/*
 * A popup that tells the player a currency is short and offers one action. The public methods
 * choose the message, button labels and callback. The private show lazily builds the UI through
 * init, plays a scale-in tween and stores the callback. The ok button then runs that callback and
 * hides the popup.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoneyLackAlert : MonoBehaviour
{

    private Transform _mainPanel;
    private Text _message;
    private Button _okBtn;
    private Button _noBtn;
    private Action _okAction;
    private bool _hasInit;

    // Update is called once per frame
    void Update()
    {

    }

    void show()
    {
        init();
        this.gameObject.SetActive(true);
        // DOKill(true) finishes any running tween first. The From tween then animates from 0.8 up
        // to the real scale, so repeated shows do not start from a half-scaled panel.
        _mainPanel.DOKill(true);
        _mainPanel.DOScale(0.8f, 0.4f).From();
    }

    /// <summary>
    /// Texts and the callback are set after show(), because init must have cached the Text and
    /// Button fields first.
    /// </summary>
    void show(string msg, string okStr, string noStr, Action okAction)
    {
        show();
        _message.text = msg;
        _okBtn.GetComponentInChildren<Text>().text = okStr;
        _noBtn.GetComponentInChildren<Text>().text = noStr;
        _okAction = okAction;

    }
    static Action fx;
    static Action fy;
    public void showLackOfMoneyFor(int itemid)
    {

        ShopItemDef def = ShopItemConfig.GetDef(itemid);

        // The item's cost currency picks the message: id 2001 gives the mushroom prompt and 2002
        // gives the cherry prompt. Any other id only shows a toast.
        if (def.cost_money_id == 2001)
        {
            showLackOfMushroomMsg();
        }
        else if (def.cost_money_id == 2002)
        {
            showLackOfCherryMsg();
        }
        else
        {
            PopManager.ShowSimpleItem("网络错误", POP_TYPE.COMMON);
        }
    }
    public void showLackOfMushroomMsg()
    {

        this.show("小蘑菇不足，无法兑换，是否通过分享免费获得小蘑菇？", "去分享", "不了", () =>
         {
             ModuleManager.Show(ModuleType.SHARE_PANEL);
         });

    }
    public void showLackOfCherryMsg()
    {
        this.show("小浆果不足，无法兑换，是否查看小浆果获取规则", "看规则", "不了", () =>
         {
             ShopUI.Instance.shopRuleUI.show();
         });
    }


    void init()
    {
        // This guard makes the button listeners get added only once. Without it, each show would
        // add another listener and the ok action would run several times per click.
        if (_hasInit)
        {
            return;
        }
        _hasInit = true;

         _mainPanel = this.transform.FindChild("mainPanel");

        _message = this.transform.FindChild("mainPanel/Text").GetComponent<Text>();
        _okBtn = this.transform.FindChild("mainPanel/ok").GetComponent<Button>();
        // Ok runs whatever action the latest show stored and then closes the popup. No closes it
        // without running the action.
        _okBtn.onClick.AddListener(() =>
        {
            if (_okAction != null)
            {
                _okAction();
            }
            this.gameObject.SetActive(false);
        });
        _noBtn = this.transform.FindChild("mainPanel/no").GetComponent<Button>();
        _noBtn.onClick.AddListener(() =>
        {
            this.gameObject.SetActive(false);
        });
    }



}

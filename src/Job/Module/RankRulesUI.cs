/*
 * Rules popup. The first show builds it once and fills the text from the "rule_of_rank" config
 * entry. A click on the root hides it.
 */
using DataLocal;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RankRulesUI : MonoBehaviour
{
    bool _hasInit = false;
    private void init()
    {
        if (_hasInit)
        {
            return;
        }
        _hasInit = true;

        _bg = transform.FindChild("bg");
        _ruleDetails = transform.FindChild("bg/rule/details").GetComponent<Text>();

        _ruleDetails.text = RulesConfig.get("rule_of_rank");

        EventTriggerListener.Get(gameObject).onClick = (GameObject go) =>
        {
            gameObject.SetActive(false);
        };
        EventTriggerListener.Get(_bg.gameObject);
    }

    /************ UI ************/
    Transform _bg;

    Text _ruleDetails;

    public void show()
    {
        init();
        gameObject.SetActive(true);
        // Completes any running tween first, then scales the background up from 0.8 over 0.3
        // seconds.
        _bg.DOKill(true);
        _bg.DOScale(0.8f, 0.3f).From();
    }

}

/*
 * Shows one rank-list row of name, score and rank text for a player or a team. Awake caches the
 * three text fields and the score text's starting colour. normalColor returns that colour so a
 * caller can restore it after SetTextColor.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DataLocal;
using usercmd;

public class RankListItem : MonoBehaviour
{
    Text _nameTxt;
    Text _scoreTxt;
    Text _rankTxt;

    Color _normalColor;



    public void Awake()
    {
        _nameTxt = gameObject.transform.FindChild("TxtName").GetComponent<Text>();
        _scoreTxt = gameObject.transform.FindChild("TxtScore").GetComponent<Text>();
        _rankTxt = gameObject.transform.FindChild("TxtRank").GetComponent<Text>();
        _normalColor = _scoreTxt.color;
    }
    public Color normalColor 
    { 
        get
        {
            return _normalColor;
        }
    }

    public void SetData(usercmd.MsgPlayer data)
    {
        uint s = data.curexp;
        _nameTxt.text = data.name;
        _scoreTxt.text = StringUtil.NumToKString(data.curexp);
    }

    /// <summary>
    /// Uses the team name from TeamConfig when one exists, otherwise the raw Tname value, with the
    /// member count in parentheses after it. The score is cast to uint for the compact formatter.
    /// </summary>
    public void SetTeamData(RetTeamRankList.TeamRank teamRank)
    {
        string name = teamRank.Tname.ToString();
        TeamDef team = TeamConfig.GetTeamDef(teamRank.Tname);
        if (team != null)
        {
            name = team.name;
        }
        _nameTxt.text = name + "(" + teamRank.Num + ")";
        _scoreTxt.text = StringUtil.NumToKString((uint)teamRank.Score);
    }

    public void SetTextColor(Color color)
    {
        _nameTxt.color = color;
        _scoreTxt.color = color;
        _rankTxt.color = color;
    }

    public void SetIsActive(bool value)
    {
        gameObject.SetActive(value);
    }
}

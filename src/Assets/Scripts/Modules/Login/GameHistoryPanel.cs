/*
 * Lists a player's past-season honors as a grid of cards. Show subscribes to the honor-list event
 * and requests the list. OnGetHonorList sizes the container for rows of four and clones the hidden
 * template once per honor, wrapping each clone in RankHonorItem. Hide unsubscribes and destroys
 * every card it created, so each Show starts from an empty container. RankHonorItem fills one
 * card's season title, rank name, stars and emblem from one honor record.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using usercmd;

public class GameHistoryPanel : IProfilePanel
{
    private Transform mainTran;

    private GameObject honorItem;
    private List<RankHonorItem> itemList;
    //父物体
    private Transform itemParent;

    public GameHistoryPanel(Transform obj, bool isMine = true)
    {
        mainTran = obj;
        honorItem = obj.FindChild("HonorItem").gameObject;
        // The template stays inactive in the hierarchy and is only used as the source for clones.
        honorItem.SetActive(false);
        itemList = new List<RankHonorItem>();
        itemParent = mainTran.FindChild("ScrollView/ItemContainer");
    }

    //设置是不是本人
    public void SetIsMine(bool b)
    {
    }

    public void Show()
    {
        mainTran.gameObject.SetActive(true);
        ProfileManager.AddEventListener("getUserHonorList", OnGetHonorList);
        ProfileManager.GetUserHonor(ProfileManager.playerID);
    }

    private void OnGetHonorList(BaseEvent e)
    {
        RetHonorList info = e.EventObj as RetHonorList;

        int count = info.Honors.Count;
        // Rows of four cards, each 270 high with a 6 gap between rows. Example: 9 honors gives
        // ceil(2.25) = 3 rows, so 3*270 + 2*6 = 822.
        int yCount = (int)Mathf.Ceil(count / 4f);
        UIUtil.SetSize(itemParent.gameObject.GetComponent<RectTransform>(), 100, 270 * yCount + (yCount - 1) * 6);
        for (int i = 0; i < count; i++)
        {
            GameObject go = GameObject.Instantiate(honorItem);
            go.SetActive(true);
            go.transform.SetParent(itemParent, false);

            RankHonorItem item = new RankHonorItem(go);
            item.SetInfo(info.Honors[i]);

            itemList.Add(item);
        }
    }

    public void Hide()
    {
        mainTran.gameObject.SetActive(false);
        ProfileManager.RemoveEventListener("getUserHonorList", OnGetHonorList);

        // Destroys the cloned card objects. The template is not in this list, so it survives.
        foreach (RankHonorItem item in itemList)
        {
            item.Destroy();
        }
        itemList.Clear();
    }

    public void Destroy()
    {
        Hide();
        itemList.Clear();
    }
}

/// <summary>
/// Drives one honor card. Every star slot starts hidden and unlit, and only SetInfo turns slots on,
/// so each instance must wrap a fresh clone.
/// </summary>
public class RankHonorItem
{
    //最外层
    private Transform trans;
    //星星
    private Transform Stars;
    //头像框
    private Image Icon;
    //标题
    private Text titleTxt;
    //称号
    private Text rankTxt;
    //星星数
    private Text startNumTxt;
    //星星
    private List<Transform> startList;

    public RankHonorItem( GameObject obj)
    {
        trans = obj.transform;

        Icon = trans.FindChild("kuang").GetComponent<Image>();
        Stars = trans.FindChild("kuang/Stars");
        titleTxt = trans.FindChild("bg/Text").GetComponent<Text>();
        rankTxt = trans.FindChild("kuang/Text").GetComponent<Text>();
        startNumTxt = Stars.FindChild("startNumTxt").GetComponent<Text>();

        startList = new List<Transform>();
        // As in GameDataPanel, the card prefab must contain STAR_0 to STAR_4 under kuang/Stars.
        for (int i = 0; i < 5; i++)
        {
            Transform star = trans.FindChild("kuang/Stars/STAR_" + i);
            star.FindChild("Image").gameObject.SetActive(false);
            startList.Add(star);
            star.gameObject.SetActive(false);
        }
    }

    public void SetInfo(RetHonorList.HonorUser info)
    {
        // Builds the title "第N赛季" from the season number.
        titleTxt.text = "第" + info.Season + "赛季";

        RankStarDef conf = ConfigManager.GetRankConf((int)info.Level);
        //设置称号
        if (conf != null)
        {
            rankTxt.text = conf.name;
        }

        int starLength = startList.Count;
        // Lights the first Scores slots. A Scores value above five logs an error and stops at the
        // last slot instead of indexing past the list.
        for (int i = 0; i < info.Scores; i++)
        {
            if (i >= starLength)
            {
                Debug.LogError("RetHonorList.HonorUser score error:" + info.Scores);
                break;
            }
            Transform star = startList[i];
            star.FindChild("Image").gameObject.SetActive(true);
        }
        // SetRankView repeats the lighting with the same bound and also handles visibility, the
        // count text, position and emblem.
        SetRankView(info);
    }

    //设置称号
    private void SetRankView(RetHonorList.HonorUser info)
    {
        // The star group shifts right by half a spacing per missing star, with integer division.
        // Example: 2 stars gives 3*33/2 = 49.
        int sx = 0;
        int raceD = 33;

        RankStarDef conf = ConfigManager.GetRankConf((int)info.Level);

        if (conf == null)
            return;
        rankTxt.text = conf.name;

        int star = conf.Star;

        Transform showStar = null;
        Transform light = null;

        // Up to five stars: that many slots are shown. More than five: one lit star with an
        // "x{Scores}" count, placed as for three stars at 49.
        if (star <= 5)
        {
            for (int i = 0; i < star; i++)
            {
                showStar = startList[i];
                showStar.gameObject.SetActive(true);
            }
            for (int i = 0; i < info.Scores && i < startList.Count; i++)
            {
                light = startList[i];
                light.FindChild("Image").gameObject.SetActive(true);
            }

            startNumTxt.gameObject.SetActive(false);
            Stars.transform.localPosition = new Vector3(sx + (5 - star) * raceD / 2, Stars.transform.localPosition.y);
        }
        else
        {
            showStar = startList[0];
            showStar.gameObject.SetActive(true);
            showStar.FindChild("Image").gameObject.SetActive(true);
            startNumTxt.gameObject.SetActive(true);
            startNumTxt.text = "x" + info.Scores;
            Stars.transform.localPosition = new Vector3(sx + 3 * raceD / 2, Stars.transform.localPosition.y);
        }

        Icon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.COMMON, AssetPathUtil.GetUI("RankIcons/" + conf.index));
    }

    public void Destroy()
    {
        // The list is nulled, so SetInfo must not be called after Destroy.
        GameObject.Destroy(trans.gameObject);
        startList.Clear();
        startList = null;
    }
}

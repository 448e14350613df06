/*
 * Lists a player's recent matches, newest at the top by way of a reversed list. Show hides the
 * template, subscribes to the match-list event and requests the list. OnGetMatchList sizes the
 * container, clones the template once per match and positions each row by hand. Hide unsubscribes
 * and destroys every row. MatchSingleItem fills one row from one match record.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using usercmd;

public class GameRecentPanel : IProfilePanel
{
    private Transform mainTran;

    private GameObject MatchItem;
    private Transform ItemContainer;
    private List<MatchSingleItem> itemList;

    public GameRecentPanel(Transform obj)
    {
        mainTran = obj;
        ItemContainer = obj.FindChild("ItemSprite/ItemContainer");
        MatchItem = ItemContainer.transform.FindChild("MatchItem").gameObject;
        itemList = new List<MatchSingleItem>();
    }

    //设置是不是本人
    public void SetIsMine(bool b)
    {
    }

    public void Show()
    {
        MatchItem.SetActive(false);
        mainTran.gameObject.SetActive(true);
        ProfileManager.AddEventListener("getMatchList", OnGetMatchList);
        ProfileManager.GetMatchList(ProfileManager.playerID);
    }

    private void OnGetMatchList(BaseEvent e)
    {
        RetMatchList info = e.EventObj as RetMatchList;
        // Reverses the received list in place, so its last entry is drawn in the top row.
        info.Datas.Reverse();
        int count = info.Datas.Count;
        // Each row is 70 high plus 5 spare. Example: 10 matches gives 705.
        UIUtil.SetSize(ItemContainer.GetComponent<RectTransform>(), 100, count * 70 + 5);
        for (int i = 0; i < count; i++)
        {
            GameObject go = GameObject.Instantiate(MatchItem);
            go.SetActive(true);
            go.transform.SetParent(ItemContainer, false);

            MatchSingleItem item = new MatchSingleItem(go);
            item.SetInfo(info.Datas[i]);
            itemList.Add(item);
            // Rows are placed by hand at y = -70 * i, so the container's height formula must use
            // the same 70.
            go.transform.localPosition = new Vector3(0, -70 * i, 0);
        }
    }

    public void Hide()
    {
        mainTran.gameObject.SetActive(false);
        ProfileManager.RemoveEventListener("getMatchList", OnGetMatchList);

        foreach (MatchSingleItem item in itemList)
        {
            item.Destroy();
        }

        itemList.Clear();
    }

    public void Destroy()
    {
        Hide();
    }
}

public class MatchSingleItem
{
    private GameObject go;
    private HeadIcon headIcon;
    private Text timeTxt;
    private Text nameTxt;
    private Text modeTxt;
    private Text rankTxt;
    private Text scoreTxt;
    private Text animalTxt;

    public MatchSingleItem(GameObject obj)
    {
        go = obj;
        // The text fields are looked up as children of the headicon object, not of the row root.
        headIcon = obj.transform.FindChild("headicon").gameObject.AddComponent<HeadIcon>(); 
        timeTxt = headIcon.transform.FindChild("timeTxt").GetComponent<Text>();
        nameTxt = headIcon.transform.FindChild("nameTxt").GetComponent<Text>();
        modeTxt = headIcon.transform.FindChild("modeTxt").GetComponent<Text>();
        rankTxt = headIcon.transform.FindChild("rankTxt").GetComponent<Text>();
        scoreTxt = headIcon.transform.FindChild("scoreTxt").GetComponent<Text>();
        animalTxt = headIcon.transform.FindChild("animalTxt").GetComponent<Text>();
    }

    public void SetInfo(RetMatchList.MatchData data)
    {
        // Formatted elapsed time followed by "前".
        timeTxt.text = StringUtil.WXTimeFormat(data.Time) + "前";
        nameTxt.text = data.NickName;
        BattleDef battle = GameConfig.GetBattleDef(data.SceneID);
        // Space-survival maps get a fixed mode name. All other maps take their name from the
        // battle mode.
        if (battle.mapType == MapType.SPACE_SURVIVAL)
        {
            modeTxt.text = "宇宙大冒险";
        }
        else
        {
            modeTxt.text = BattleModeType.GetName(battle.mode);
        }
        rankTxt.text = data.Rank.ToString();
        scoreTxt.text = StringUtil.NumToKString(data.Score);
        animalTxt.text = SingletonBase<AnimalExConfig>.Ins.GetBy(data.AnimalID).Name;
        headIcon.ShowIcon(data.PassIcon, data.Icon);
    }

    public void Destroy()
    {
        GameObject.Destroy(go);
    }
}

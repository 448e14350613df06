/*
 * Shows twelve animal achievement cards in three sections of four: honor, best and ancient. Each
 * card shows a count read from one UserInfo field. Show subscribes to the detail event and then
 * either requests the data or draws the cached ProfileManager.UserInfo. SetUserInfo clones the
 * hidden template into each section's Parent, sizes each Parent and its box's LayoutElement, then
 * sizes the shared content to the sum. Hide and the detail event both empty the three parents, so
 * new cards are not stacked onto old ones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using usercmd;

public class GameHonorPanel : IProfilePanel
{
    private Transform mainTran;
    private GameObject honorItem;

    //父物体
    private Transform allItemParent;//相当于ScrollView的content
    /// <summary>
    /// Section boxes whose LayoutElement minHeight is set. Their Parent children hold the cards.
    /// </summary>
    private Transform honorItemBox;
    private Transform bestItemBox;
    private Transform ancientItemBox;
    private Transform honorItemParent;
    private Transform bestItemParent;
    private Transform ancientItemParent;

    RetSnsDetailInfo UserInfo;

    public GameHonorPanel(Transform obj, bool isMine = true)
    {
        mainTran = obj;
        honorItem = obj.FindChild("Scroll View/Viewport/HonorItem").gameObject;
        honorItem.SetActive(false);
        allItemParent = mainTran.FindChild("Scroll View/Viewport/Content");
        honorItemBox = allItemParent.FindChild("HonorItems");
        bestItemBox = allItemParent.FindChild("BestItems");
        ancientItemBox = allItemParent.FindChild("AncientItems");
        honorItemParent = honorItemBox.FindChild("Parent");
        bestItemParent = bestItemBox.FindChild("Parent");
        ancientItemParent = ancientItemBox.FindChild("Parent");
    }

    //设置是不是本人
    public void SetIsMine(bool b)
    {
    }

    public void Show()
    {
        mainTran.gameObject.SetActive(true);
        ProfileManager.AddEventListener("getUserDetailInfo", OnGetUserDetailInfo);

        if (ProfileManager.UserInfo == null)
        {
            ProfileManager.GetUserDetailInfo(ProfileManager.playerID);
        }
        else
        {
            UserInfo = ProfileManager.UserInfo;
            SetUserInfo();
        }
    }

    //收到网络数据
    private void OnGetUserDetailInfo(BaseEvent e)
    {
        UIUtil.RemoveAllChildren(honorItemParent, true);
        UIUtil.RemoveAllChildren(bestItemParent, true);
        UIUtil.RemoveAllChildren(ancientItemParent, true);
        RetSnsDetailInfo info = e.EventObj as RetSnsDetailInfo;
        UserInfo = info;
        SetUserInfo();
    }

    //设置界面数据
    private void SetUserInfo()
    {
        // Each row of four cards is 230 high. The ids are paired by index with the score fields on
        // the next line, so both arrays must stay the same length and in the same order.
        int itemH = 230;
        uint[] animalIds = new uint[] { 12, 1012, 1112, 1212 };
        uint[] scores = new uint[] { UserInfo.AniElephant, UserInfo.AniWhale, UserInfo.AniEagle, UserInfo.AniScorpio };

        List<GameHonorInfo> itemList = new List<GameHonorInfo>();
        for(int i = 0;i < animalIds.Length; i++)
        {
            itemList.Add(new GameHonorInfo() { animalID = animalIds[i], score = scores[i] });
        }
        // Four ids give ceil(4/4) = 1 row, so the Parent is 230 high and its box gets a minHeight
        // of 280.
        int parentHeight = (int)Mathf.Ceil(animalIds.Length / 4f) * itemH;
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject go = GameObject.Instantiate(honorItem);
            go.SetActive(true);
            go.transform.SetParent(honorItemParent, false);

            HonorGameOjbect item = new HonorGameOjbect(go.transform);
            item.SetInfo(itemList[i]);
        }
        UIUtil.SetSize(honorItemParent.GetComponent<RectTransform>(), 0, parentHeight);
        honorItemBox.GetComponent<LayoutElement>().minHeight = parentHeight + 50;

        // The same list is reused for the next section. It must be cleared, or the earlier entries
        // would be drawn again.
        itemList.Clear();

        animalIds = new uint[] { 13, 1013, 1113, 1213 };
        scores = new uint[] { UserInfo.AniPanda, UserInfo.AniMermaid, UserInfo.AniPhoenix, UserInfo.AniSpider };
        for (int i = 0; i < animalIds.Length; i++)
        {
            itemList.Add(new GameHonorInfo() { animalID = animalIds[i], score = scores[i] });
        }
        int parentHeight1 = (int)Mathf.Ceil(animalIds.Length / 4f) * itemH;
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject go = GameObject.Instantiate(honorItem);
            go.SetActive(true);
            go.transform.SetParent(bestItemParent, false);

            HonorGameOjbect item = new HonorGameOjbect(go.transform);
            item.SetInfo(itemList[i]);
        }
        UIUtil.SetSize(bestItemParent.GetComponent<RectTransform>(), 0, parentHeight1);
        bestItemBox.GetComponent<LayoutElement>().minHeight = parentHeight1 + 50;

        itemList.Clear();
        animalIds = new uint[] { 14, 1014, 1114, 1214 };
        scores = new uint[] { UserInfo.AniQiLin, UserInfo.NineSnake, UserInfo.Dragon, UserInfo.XuKong };
        for (int i = 0; i < animalIds.Length; i++)
        {
            itemList.Add(new GameHonorInfo() { animalID = animalIds[i], score = scores[i] });
        }
        int parentHeight2 = (int)Mathf.Ceil(animalIds.Length / 4f) * itemH;
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject go = GameObject.Instantiate(honorItem);
            go.SetActive(true);
            go.transform.SetParent(ancientItemParent, false);

            HonorGameOjbect item = new HonorGameOjbect(go.transform);
            item.SetInfo(itemList[i]);
        }
        UIUtil.SetSize(ancientItemParent.GetComponent<RectTransform>(), 0, parentHeight2);
        ancientItemBox.GetComponent<LayoutElement>().minHeight = parentHeight2 + 50;

        // With three one-row sections: 230*3 + 150 = 840.
        UIUtil.SetSize(allItemParent.GetComponent<RectTransform>(), 0, parentHeight + parentHeight1 + parentHeight2 + 150);
    }

    public void Hide()
    {
        mainTran.gameObject.SetActive(false);
        ProfileManager.RemoveEventListener("getUserDetailInfo", OnGetUserDetailInfo);

        // Emptying the parents here keeps a later Show that draws cached data from adding a second
        // set of cards.
        UIUtil.RemoveAllChildren(honorItemParent, true);
        UIUtil.RemoveAllChildren(bestItemParent, true);
        UIUtil.RemoveAllChildren(ancientItemParent, true);
    }

    public void Destroy()
    {
        Hide();

    }
}

/// <summary>
/// Fills one achievement card. The constructor adds a HeadIcon component, so each instance must
/// wrap a freshly cloned card.
/// </summary>
public class HonorGameOjbect
{
    private Text titleText;
    private Text numText;
    private HeadIcon img;
    private Button btn;
    public HonorGameOjbect(Transform obj)
    {
        titleText = obj.FindChild("TitleText").GetComponent<Text>();
        img = obj.FindChild("Image").gameObject.AddComponent<HeadIcon>();
        numText = obj.FindChild("Text").GetComponent<Text>();
        btn = obj.FindChild("Image").GetComponent<Button>();
    }

    public void SetInfo(GameHonorInfo info)
    {
        AnimalEx conf = SingletonBase<AnimalExConfig>.Instance.GetBy(info.animalID);
        titleText.text = conf.Name;
        uint showImg = SingletonBase<AnimalExConfig>.Instance.GetHeadIcon(info.animalID);
        // A zero count marks the achievement as not reached: the button is disabled, the text
        // reads "未达成", and the icon id is offset by 900000 before display.
        if (info.score == 0)
        {
            //未完成
            btn.interactable = false;
            numText.text = "未达成";
            showImg = 900000 + showImg;
        }
        else
        {
            //已完成
            btn.interactable = true;
            numText.text = "x" + info.score;
        }
        img.ShowIcon(string.Empty, showImg);
    }

}

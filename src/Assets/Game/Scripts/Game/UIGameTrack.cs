/*
 * Drives the map-route screen. Awake creates the four routes (Land, Ocean, Sky, Desert, indexed
 * 0–3 in the same order as the Tag1–Tag4 toggles and lock icons), the tab group, one red dot per
 * tab and the animal info panel, then registers with PlayerDataGameTrack and asks it for
 * achievement data. Refresh updates which routes are unlocked and which animals are reached or
 * claimable, then selects the first tab. Choosing an animal elsewhere only sets CURRENTCHOOSE;
 * LateUpdate picks it up, opens the info panel and clears it so the panel opens once per choice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGameTrack : MonoBehaviour
{
    List<GameTrackLine> LINES = new List<GameTrackLine>();
    List<Image> LockIcon = new List<Image>();

    Image OceanLock;

    UICheckTagGroup TAGGROUP;

    GameTrackLine CurrentOpen;
    GameTrackAnimalInfo m_ANIMALINFO;
    public GameTrackAnimalInfo ANIMALINFO
    {
        get
        {
            return m_ANIMALINFO;
        }

        set
        {
            m_ANIMALINFO = value;
        }
    }

    GameTrackLine CurrentLine;

    void LateUpdate()
    {
        if (PlayerDataGameTrack.Ins.CURRENTCHOOSE != null)
        {
            ANIMALINFO.Open(PlayerDataGameTrack.Ins.CURRENTCHOOSE);
            PlayerDataGameTrack.Ins.CURRENTCHOOSE = null;
        }
    }

    /// <summary>
    /// Clears the shared player-data state when this screen is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        PlayerDataGameTrack.Ins.Clear();
    }

    /// <summary>
    /// Must equal the number of routes, tags and lock icons, since the same index is used across
    /// LINES, LockIcon and toggleRedPointList.
    /// </summary>
    private readonly int maxToggleCount = 4;
    private List<RedPoint> toggleRedPointList = new List<RedPoint>();

    void Awake()
    {
        LINES.Add(transform.Find("Bg/Land").gameObject.AddComponent<GameTrackLine>());
        LINES.Add(transform.Find("Bg/Ocean").gameObject.AddComponent<GameTrackLine>());
        LINES.Add(transform.Find("Bg/Sky").gameObject.AddComponent<GameTrackLine>());
        LINES.Add(transform.Find("Bg/Desert").gameObject.AddComponent<GameTrackLine>());

        LINES[0].Online(GameTrackLine.Type.Land, this);
        LINES[1].Online(GameTrackLine.Type.Ocean, this);
        LINES[2].Online(GameTrackLine.Type.Sky, this);
        LINES[3].Online(GameTrackLine.Type.Desert, this);

        TAGGROUP = transform.Find("Index").gameObject.AddComponent<UICheckTagGroup>();

        LockIcon.Add(transform.Find("Index/Tag1/Lock").GetComponent<Image>());
        LockIcon.Add(transform.Find("Index/Tag2/Lock").GetComponent<Image>());
        LockIcon.Add(transform.Find("Index/Tag3/Lock").GetComponent<Image>());
        LockIcon.Add(transform.Find("Index/Tag4/Lock").GetComponent<Image>());

        for (int i = 0; i < maxToggleCount; i++)
        {
            var go = transform.Find("Index/Tag" + (i + 1)).gameObject;
            var redPoint = SingletonInstance<RedPointManager>.Instance.AddRedPoint(go);
            toggleRedPointList.Add(redPoint);
        }

        ANIMALINFO = transform.Find("AnimalInfo").gameObject.AddComponent<GameTrackAnimalInfo>();
        ANIMALINFO.Online();

        TAGGROUP.TagOnChoose = IndexOnChoose;

        // Setup and the data request in Open come last, after all routes and the info panel exist.
        PlayerDataGameTrack.Ins.Setup(this);
        Open();
    }

    /// <summary>
    /// A locked route only shows a hint and keeps the current route; index 0 has no hint text but
    /// still returns. While isDataReady is false a locked route opens like an unlocked one.
    /// Otherwise the previous route is hidden before the new one is shown and its points refreshed.
    /// </summary>
    void IndexOnChoose(int index, bool state)
    {
        GameTrackLine line = LINES[index];

        if (line.Lock && PlayerDataGameTrack.Ins.isDataReady)
        {
            if (index == 1)
            {
                PopManager.ShowSimpleItem("丛林地图中任意模式达到鳄鱼及以上解锁海洋地图");
            }
            else if (index == 2)
            {
                PopManager.ShowSimpleItem("海洋地图中任意模式达到魔鬼鱼及以上解锁天空地图");
            }
            else if (index == 3)
            {
                PopManager.ShowSimpleItem("融合主题中任意模式下达到鳄鱼、魔鬼鱼或海鸥即可解锁");
            }

            return;
        }

        if (CurrentLine != null)
        {
            CurrentLine.Open(false);
        }

        CurrentLine = line;
        CurrentLine.Open(true);

        TAGGROUP.Next();
    }

    /// <summary>
    /// Every point's CheckRedPoint is called rather than stopping at the first hit, so each point's
    /// own dot is updated too; a locked route's tab dot is always hidden.
    /// </summary>
    public void CheckToggleRedPoint()
    {
        for (int i = 0; i < maxToggleCount; i++)
        {
            GameTrackLine line = LINES[i];
            var redPoint= toggleRedPointList[i];
            if (line.Lock)
            {
                redPoint.Hide();
                continue;
            }

            bool flag = false;
            for (int j = 0; j < line.POINTS.Count; j++)
            {
                GameTrackPoint point = line.POINTS[j];
                if (point.CheckRedPoint())
                {
                    flag = true;
                }
            }

            if (flag)
            {
                redPoint.Show();
            }
            else
            {
                redPoint.Hide();
            }
        }
    }

    public void Open()
    {
        PlayerDataGameTrack.Ins.RequestAchive();

        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    public void Refresh()
    {
        CheckLock();
        CheckAnimal();
        CheckIndex();
    }

    public void HideAnimalInfo()
    {
        ANIMALINFO.Close();
    }

    public void CheckLock()
    {
        for (int i = 0; i < LINES.Count; i++)
        {
            Image img = LockIcon[i];
            GameTrackLine line = LINES[i];

            // Route types are one higher than MapSelectorType values: Land 1 → 0, Ocean 2 → 1, Sky
            // 3 → 2, Desert 5 → 4.
            MapSelectorType type = (MapSelectorType)(line.type - 1);
            bool result = MapUnlockConditon.GetToggleUnlockable(type);
            line.Complete = result;
            if (line.Complete)
            {
                img.gameObject.SetActive(false);
                line.Lock = false;
            }
            else
            {
                img.gameObject.SetActive(true);
                line.Lock = true;
            }
        }

        foreach (AnimalEx ex in AnimalExConfig.Ins.ANIMALTOTAL.Values)
        {
            MapSelectorType type = (MapSelectorType)(ex.Type - 1);
            // An animal counts as reached when its ID is at most the highest achieved ID for its
            // map; e.g. a max of 3 marks IDs up to 3 present and the rest not.
            uint max = MapUnlockConditon.GetMaxAchieveTypeId(type);

            if (ex.ID <= max)
                ex.Present = true;
            else
                ex.Present = false;

        }

        TAGGROUP.Choose(0);
    }

    /// <summary>
    /// Unlike Present, CanHave is only ever set to true here, never back to false.
    /// </summary>
    public void CheckAnimal()
    {
        foreach (AnimalEx ex in AnimalExConfig.Ins.ANIMALTOTAL.Values)
        {
            MapSelectorType type = (MapSelectorType)(ex.Type - 1);

            uint max = MapUnlockConditon.GetMaxAchieveTypeId(type);

            if (ex.ID <= max)
            {
                ex.CanHave = true;
            }
        }
    }

    public void CheckIndex()
    {
        TAGGROUP.Choose(0);
    }
}

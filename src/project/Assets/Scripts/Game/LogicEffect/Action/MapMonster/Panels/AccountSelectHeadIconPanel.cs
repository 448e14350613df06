/*
 * Lets the player browse the head icons they have unlocked, grouped into tabs by map type, plus an
 * optional photo tab. OnShow sorts LoginManager.activedHeadIconList and buckets each id into
 * iconIdMap by its configured head icon type, then opens the starting tab. Each tab toggle calls
 * TurnTab, which sizes a pool of HeadIconItem cells cloned from the scene template and shows one
 * cell per id. The EventDispatcher passed in as module data goes to every cell and to
 * HeadIconView. A CloseAccountSelectHeadIconPanel event on that dispatcher, like the close button,
 * tears the panel down through OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AccountSelectHeadIconPanel : AppModule
{
    /// <summary>
    /// HeadIconItem raises this on the shared dispatcher after a successful icon change, which
    /// closes this panel.
    /// </summary>
    public static readonly string CloseAccountSelectHeadIconPanel = "CloseAccountSelectHeadIconPanel";
    private GameObject closeBtn;
    private int headIconIndex;
    private readonly int maxHeadIcon = 30;
    /// <summary>
    /// Pool of icon cells. Entry 0 is the template found in the scene and later entries are clones.
    /// Cells are hidden rather than destroyed when a tab needs fewer.
    /// </summary>
    private List<HeadIconItem> loadHeadIconList;
    private HeadIconItem loadHeadIcon;
    private readonly string defaultHeadIconName = "HeadIcon";
    private GridLayoutGroup gridLayoutGroup;
    private RectTransform gridLayoutGroupRect;
    private EventDispatcher eventDispatcher;
    private Toggle photoToggle;
    private Toggle forestToggle;
    private Toggle seaToggle;
    private Toggle skyToggle;
    private Toggle desertToggle;
    private uint currentToggleType = (uint)MapType.JUNGLE;
    /// <summary>
    /// Unlocked actor ids keyed by map type. It is rebuilt in OnShow and cleared in OnHide, and
    /// while the panel is shown only the four keys set in OnShow exist.
    /// </summary>
    private Dictionary<uint, List<uint>> iconIdMap;
    private float gridHeight;
    private Transform scrollView;
    private HeadIconView headIconView;
    private Transform headIconTran;

    protected override void OnInit()
    {
        base.OnInit();
        loadHeadIconList = new List<HeadIconItem>();
        iconIdMap = new Dictionary<uint, List<uint>>();
        closeBtn = transform.FindChild("CloseBtn").gameObject;
        gridLayoutGroup = transform.FindChild("Scroll View/Viewport/Content").GetComponent<GridLayoutGroup>();
        gridLayoutGroupRect = transform.FindChild("Scroll View/Viewport/Content").GetComponent<RectTransform>();
        scrollView = transform.FindChild("Scroll View");
        headIconTran = transform.FindChild("HeadIconView");

        // The template cell is a child already placed under the grid content. Clones are parented
        // next to it so the GridLayoutGroup lays them out.
        GameObject loadHeadIconItem = transform.FindChild("Scroll View/Viewport/Content/" + defaultHeadIconName).gameObject;
        loadHeadIcon = loadHeadIconItem.AddComponent<HeadIconItem>();
        loadHeadIcon.Init();
        loadHeadIconList.Add(loadHeadIcon);

        photoToggle = transform.FindChild("ToggleGroup/PhotoBtn").GetComponent<Toggle>();
        // Without a photo URL the photo tab is hidden, and OnShow opens the forest tab instead.
        if (Initiator.instance.PhotoCndUrl == string.Empty)
        {
            photoToggle.gameObject.SetActive(false);
        }
        forestToggle = transform.FindChild("ToggleGroup/ForestBtn").GetComponent<Toggle>();
        seaToggle = transform.FindChild("ToggleGroup/SeaBtn").GetComponent<Toggle>();
        skyToggle = transform.FindChild("ToggleGroup/SkyBtn").GetComponent<Toggle>();
        desertToggle = transform.FindChild("ToggleGroup/DesertBtn").GetComponent<Toggle>();

        headIconView = new HeadIconView(headIconTran);
    }

    protected override void OnShow()
    {
        base.OnShow();
        // The opener may pass an EventDispatcher as module data. Otherwise a private one is made,
        // so the cells still have a dispatcher to raise events on.
        eventDispatcher = data as EventDispatcher;
        if (eventDispatcher == null)
        {
            eventDispatcher = new EventDispatcher();
        }
        // Fresh empty buckets are made on each show, because OnHide clears the dictionary.
        iconIdMap[(uint)MapType.JUNGLE] = new List<uint>();
        iconIdMap[(uint)MapType.SEA] = new List<uint>();
        iconIdMap[(uint)MapType.SKY] = new List<uint>();
        iconIdMap[(uint)MapType.INSECT] = new List<uint>();
        eventDispatcher.AddEventListener(CloseAccountSelectHeadIconPanel, onHideBy);
        headIconIndex = (int)LoginManager.headIconIndex;
        gameObject.SetActive(true);
        EventTriggerListener.Get(closeBtn).onClick = onClose;
        // Sorts the shared LoginManager list in place, ascending, so each tab lists its ids in
        // numeric order.
        LoginManager.activedHeadIconList.Sort((uint x, uint y) =>
        {
            return x.CompareTo(y);
        });

        // Buckets each id by the type AnimalExConfig gives it. For example, ids 3, 7 and 12 with
        // types JUNGLE, SEA and JUNGLE give JUNGLE [3, 12] and SEA [7].
        for (int i = LoginManager.activedHeadIconList.Count, j = 0; j < i; j++)
        {
            uint actorId = LoginManager.activedHeadIconList[j];
            uint type = SingletonBase<AnimalExConfig>.Instance.GetHeadIconType(actorId);
            iconIdMap[type].Add(actorId);
        }

        // The first tab is switched on and then opened by calling its handler directly, because
        // the onValueChanged listeners are only attached below.
        if (Initiator.instance.PhotoCndUrl == string.Empty)
        {
            forestToggle.isOn = true;
            onTurnForestTab(true);
        }
        else
        {
            photoToggle.isOn = true;
            onTurnPhotoTab(true);
        }

        photoToggle.onValueChanged.AddListener(onTurnPhotoTab);
        forestToggle.onValueChanged.AddListener(onTurnForestTab);
        seaToggle.onValueChanged.AddListener(onTurnSeaTab);
        skyToggle.onValueChanged.AddListener(onTurnSkyTab);
        desertToggle.onValueChanged.AddListener(onTurnDesertTab);
    }

    /// <summary>
    /// The desert toggle is bound to the INSECT map type. Like the other tab handlers, it ignores
    /// the false value sent when a toggle turns off.
    /// </summary>
    private void onTurnDesertTab(bool arg0)
    {
        if (arg0)
        {
            TurnTab((uint)MapType.INSECT);
        }
    }

    /// <summary>
    /// Undoes OnShow. Toggle listeners are removed before the toggles are reset to off, so no tab
    /// handler runs during teardown. Every pooled cell is then hidden, which also drops its
    /// listeners and releases its loaded icon.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        iconIdMap.Clear();
        photoToggle.onValueChanged.RemoveListener(onTurnPhotoTab);
        forestToggle.onValueChanged.RemoveListener(onTurnForestTab);
        seaToggle.onValueChanged.RemoveListener(onTurnSeaTab);
        skyToggle.onValueChanged.RemoveListener(onTurnSkyTab);
        desertToggle.onValueChanged.RemoveListener(onTurnDesertTab);
        forestToggle.isOn = false;
        if (eventDispatcher != null)
        {
            eventDispatcher.RemoveEventListener(CloseAccountSelectHeadIconPanel, onHideBy);
        }
        gameObject.SetActive(false);
        for (int i = 0; i < loadHeadIconList.Count; i++)
        {
            HeadIconItem loadHeadIconItem = loadHeadIconList[i];
            loadHeadIconItem.Hide();
        }
        photoToggle.isOn = false;
        headIconView.Hide();
    }

    /// <summary>
    /// The close button and the close event both come here, so closing runs OnHide before the base
    /// teardown.
    /// </summary>
    protected override void OnDestroy()
    {
        OnHide();
        base.OnDestroy();
    }

    /// <summary>
    /// Switches from the photo view back to the grid and resizes the pool to the bucket's count.
    /// Cell i then shows the bucket's i-th actor id, and any cells past that count are hidden by
    /// CheckAddHeadIconItem.
    /// </summary>
    private void TurnTab(uint toggleType)
    {
        scrollView.gameObject.SetActive(true);
        headIconTran.gameObject.SetActive(false);
        headIconView.Hide();
        int itemsCount = iconIdMap[toggleType].Count;
        CheckAddHeadIconItem(itemsCount);
        for (int i = 0; i < itemsCount; i++)
        {
            HeadIconItem loadHeadIconItem = loadHeadIconList[i];
            loadHeadIconItem.Show(eventDispatcher, iconIdMap[toggleType][i]);
        }
    }

    private void onTurnSkyTab(bool arg0)
    {
        if (arg0)
        {
            TurnTab((uint)MapType.SKY);
        }
    }

    private void onTurnSeaTab(bool arg0)
    {
        if (arg0)
        {
            TurnTab((uint)MapType.SEA);
        }
    }

    private void onTurnForestTab(bool arg0)
    {
        if (arg0)
        {
            TurnTab((uint)MapType.JUNGLE);
        }
    }

    /// <summary>
    /// The photo tab swaps the grid for HeadIconView, which gets the same dispatcher as the cells.
    /// </summary>
    private void onTurnPhotoTab(bool arg0)
    {
        if (arg0)
        {
            scrollView.gameObject.SetActive(false);
            headIconTran.gameObject.SetActive(true);
            headIconView.Show(eventDispatcher);
        }
    }

    /// <summary>
    /// Makes the pool at least itemsCount long by cloning the template, or hides the surplus cells.
    /// It then sets the content height from the number of rows.
    /// </summary>
    private void CheckAddHeadIconItem(int itemsCount)
    {
        if (loadHeadIconList.Count < itemsCount)
        {
            int subCount = itemsCount - loadHeadIconList.Count;
            for (int i = 0; i < subCount; i++)
            {
                GameObject loadHeadIconItem = GameObject.Instantiate(loadHeadIcon.gameObject);
                HeadIconItem loadHeadIconItemCd = loadHeadIconItem.GetComponent<HeadIconItem>();
                // Setting the parent this way keeps the world transform, so local scale is reset
                // to one afterwards.
                loadHeadIconItemCd.transform.parent = loadHeadIcon.transform.parent;
                loadHeadIconItemCd.transform.localScale = Vector3.one;
                loadHeadIconItemCd.Init();
                loadHeadIconList.Add(loadHeadIconItemCd);
            }
        }
        else if (loadHeadIconList.Count > itemsCount)
        {
            int subCount = loadHeadIconList.Count - itemsCount;
            for (int i = itemsCount; i < loadHeadIconList.Count; i++)
            {
                HeadIconItem loadHeadIconItem = loadHeadIconList[i];
                loadHeadIconItem.Hide();
            }
        }

        gridHeight = gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y;
        Vector3 gridLayoutSizeV = gridLayoutGroupRect.sizeDelta;
        // Rows assume five cells per row. For example, 12 items give 12 / 5 = 2.4, rounded up to 3
        // rows. With a cell height of 100 and spacing of 10, the content becomes 330 high, so the
        // scroll view reaches the last row.
        float line = itemsCount / 5f;
        int lines = Mathf.CeilToInt(line);
        gridLayoutSizeV.y = lines * gridHeight;
        gridLayoutGroupRect.sizeDelta = gridLayoutSizeV;
    }

    private void onHideBy(BaseEvent obj)
    {
        OnDestroy();
    }

    private void onClose(GameObject go)
    {
        OnDestroy();
    }
}

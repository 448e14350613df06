/*
 * Shows a help window with six toggle tabs. Each tab gets a LoadUIHelperTab that, the first time
 * its toggle turns on, loads the page prefab named UIHelperTab plus the tab index and places it
 * under UIHelperTab; after that the page is only shown or hidden. Awake turns the first toggle on
 * at the end, which loads and shows page 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIHelper : MonoBehaviour
{
    GameObject MAINROOT;

    ToggleGroup GROUP;

    List<Toggle> INDEXES = new List<Toggle>();

    private List<LoadUIHelperTab> loadUIHelperTabList = new List<LoadUIHelperTab>();
    private readonly int maxTabCount = 6;

    void Awake()
    {
        MAINROOT = this.gameObject;

        for (int i = 1; i <= maxTabCount; i++)
        {
            INDEXES.Add(MAINROOT.transform.Find("Index/Tag" + i).GetComponent<Toggle>());
        }

        var tabParent = MAINROOT.transform.Find("UIHelperTab").gameObject;

        for(int i = 0;i < maxTabCount; i++)
        {
            var loadTab = new LoadUIHelperTab();
            loadTab.Init(INDEXES[i],tabParent,i);
            loadUIHelperTabList.Add(loadTab);
            loadTab.Show();
        }

        loadUIHelperTabList[0].ShowFirstToggle();
    }

    public void Hide()
    {
        MAINROOT.SetActive(false);
    }

    public void Open()
    {
        MAINROOT.SetActive(true);
    }
}

class LoadUIHelperTab
{
    public Toggle toggleTab;
    public GameObject parent;
    public int index;
    public GameObject page;
    private bool isShow = false;
    private readonly Vector3 positon = new Vector3();

    public void Init(Toggle toggleTab, GameObject parent, int index)
    {
        this.toggleTab = toggleTab;
        this.parent = parent;
        this.index = index;
        // Setting isOn before the listener is attached changes the toggle without loading
        // anything.
        toggleTab.isOn = false;
        isShow = false;
    }

    public void Show()
    {
        toggleTab.isOn = false;
        toggleTab.onValueChanged.AddListener(onTurnPage);
    }

    /// <summary>
    /// 第一个toggle 目标调用，其他的脚本默认
    /// </summary>
    public void ShowFirstToggle()
    {
        // Unity fires onValueChanged only when isOn actually changes, so this loads the page only
        // if the toggle was off.
        toggleTab.isOn = true;
    }

    private void onTurnPage(bool arg0)
    {
        isShow = arg0;
        if (isShow)
        {
            ShowTab();
        }
        else
        {
            HideTab();
        }

    }

    public void Hide()
    {
        toggleTab.onValueChanged.RemoveListener(onTurnPage);
    }

    private void ShowTab()
    {
        if (page == null)
        {
            string path = AssetPathUtil.GetUI("UIHelperTab"+ index);
            ResourceManager.GetResource(path, OnGetAppModule);
        }
        else
        {
            page.SetActive(true);
        }
    }

    private void HideTab()
    {

        if (page != null)
        {
            page.SetActive(false);
        }
    }

    /// <summary>
    /// The page is created shown or hidden according to isShow when the load returns, so turning
    /// the tab off before then leaves it hidden.
    /// </summary>
    private void OnGetAppModule(object content)
    {
        page = GameObject.Instantiate(content as GameObject);
        page.transform.SetParent(parent.transform, false);
        RectTransform go = page.GetComponent<RectTransform>();
        go.localScale = Vector3.one;
        (page.transform as RectTransform).anchoredPosition = Vector2.zero;
        (page.transform as RectTransform).sizeDelta = Vector3.zero;
        page.SetActive(isShow);
    }
}

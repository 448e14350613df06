/*
 * Shows the team chat as one scrolling list that keeps at most MAX_COUNT cells. AddTeamMessage
 * takes a cell from GetChatMessageCell, moves it to the bottom and fills it as an own message or
 * another player's. It grows the content for new cells only. The title shows the leader name from
 * ChatManager, read in the constructor and again whenever UpdateTitle is called. Clear destroys
 * every pooled cell and resets the content height, after which cells are created anew.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeamChatView
{
    #region International Variables

    public Transform transform;
    public RectTransform rectTransform;
    private RectTransform teamChatView;
    /// <summary>
    /// Holds cells in order of use. The head is the oldest and is recycled once the pool reaches
    /// MAX_COUNT.
    /// </summary>
    private Queue<ChatMessageCell> pool;
    private uint MAX_COUNT = 50;
    /// <summary>
    /// 队伍聊天界面标题
    /// </summary>
    private Text teamChatTitle;
    private AutoScrollRect scrollRect;
    #endregion

    #region Constructors & Destructors
    public TeamChatView(Transform t)
    {
        pool = new Queue<ChatMessageCell>();
        transform = t;
        this.rectTransform = transform.GetComponent<RectTransform>();
        // The view root gets its own vertical-only scrolling. scrollRect keeps a reference to it
        // for adding cells and for positioning.
        var sr = transform.gameObject.AddComponent<AutoScrollRect>();
        sr.horizontal = false;
        sr.viewport = transform.FindChild("Viewport").GetComponent<RectTransform>();
        sr.content = transform.FindChild("Viewport/Content").GetComponent<RectTransform>();
        this.scrollRect = sr;

        teamChatTitle = transform.FindChild("TeamChatTitle").GetComponent<Text>();
        AddEventListeners();
        UpdateTitle();
    }

    #endregion

    #region User interface

    internal void SendMessage(string msg)
    {
        ChatManager.Instance.SendTeamMessage(msg);
    }

    public void AddTeamMessage(ChatMessageVO vo)
    {
        ChatMessageCell cell = null;
        var reused = GetChatMessageCell(out cell);

        cell.transform.SetParent(scrollRect.content);
        // Placing the cell last makes a recycled one, formerly the oldest at the top, appear as
        // the newest at the bottom.
        cell.transform.SetSiblingIndex(scrollRect.content.childCount - 1);

        // Own messages always scroll to the bottom. Received ones are marked read if the view is
        // active, and they scroll only if the user has not scrolled by hand.
        if (vo.type == ChatMessageVO.Type.TEAM_SEND)
        {
            cell.SetMyMessage(vo);
            if (!reused)
            {
                // A content height of 500, a cell of 80 and spacing of 10 give 590. Reused cells
                // keep the height already counted.
                var height = scrollRect.content.sizeDelta.y + cell.height + scrollRect.content.GetComponent<VerticalLayoutGroup>().spacing;
                scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, height);
            }
            scrollRect.verticalNormalizedPosition = 0;
        }
        else if (vo.type == ChatMessageVO.Type.TEAM_REV)
        {
            cell.SetOthersMessage(vo);
            if (transform.gameObject.activeSelf)
            {
                vo.unRead = false;
            }
            if (!reused)
            {
                var height = scrollRect.content.sizeDelta.y + cell.height + scrollRect.content.GetComponent<VerticalLayoutGroup>().spacing;
                scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, height);
            }
            if (!scrollRect.isManualScrolled)
            {
                scrollRect.verticalNormalizedPosition = 0;
            }
        }
    }
    internal void Show()
    {
        transform.gameObject.SetActive(true);
        // Opening the view jumps to the newest message.
        this.scrollRect.verticalNormalizedPosition = 0;
    }

    internal void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    internal void Update()
    {

    }

    internal void OnDestroy()
    {
    }

    internal void Clear()
    {
        // Emptying the pool makes the next messages create new cells, and the zero height lets
        // those cells grow the content from scratch.
        while (pool.Count > 0)
        {
            var cell = pool.Dequeue();
            cell.transform.SetParent(null);
            GameObject.Destroy(cell.gameObject);
        }
        scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, 0);
    }

    #endregion

    #region EventListener

    private void AddEventListeners()
    {
    }

    private void RemoveEventListeners()
    {
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// 获取cell
    /// </summary>
    /// <param name="cell"></param>
    /// <returns></returns>
    private bool GetChatMessageCell(out ChatMessageCell cell)
    {
        bool reused = false;
        // Up to 50 cells are created. After that the oldest is reused, and either way the cell is
        // moved to the tail.
        if (pool.Count >= MAX_COUNT)
        {
            cell = pool.Dequeue();
            reused = true;
        }
        else
        {
            cell = ChatMessageCell.Create(ChatPanel.WORLD_MESSAGE_PREFAB_INSTANCE);
            reused = false;
        }
        pool.Enqueue(cell);

        return reused;
    }

    internal void UpdateTitle()
    {
        // Builds the title from ChatManager's leader field, followed by a suffix meaning "'s
        // team".
        teamChatTitle.text = ChatManager.Instance.leader + "的队伍";
    }
    #endregion
}

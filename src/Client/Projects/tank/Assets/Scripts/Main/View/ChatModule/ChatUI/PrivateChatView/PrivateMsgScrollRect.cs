/*
 * Scrolls one friend's private messages and reuses at most MAX_COUNT message cells. AddMessage
 * takes a cell from GetCell, moves it to the bottom of the content and fills it. It grows the
 * content only when the cell is new, then sets hasNewMessage so Update scrolls to the newest
 * entry. Create adds this component to an active copy of the prefab, so Awake binds content and
 * viewport before any message is added.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PrivateMsgScrollRect : AutoScrollRect
{
    #region International Variables

    private static int MAX_COUNT = 50;
    public RectTransform rectTransform;
    /// <summary>
    /// Holds cells in order of use. The head is the oldest and is recycled once 50 exist.
    /// </summary>
    private Queue<PrivateChatMessageCell> pool = new Queue<PrivateChatMessageCell>();

    private bool hasNewMessage;//是否有新的聊天信息
    #endregion

    #region Static Builder & Destroyer

    public static PrivateMsgScrollRect Create(GameObject origin)
    {
        if (origin)
        {
            GameObject go = Instantiate<GameObject>(origin);
            go.SetActive(true);

            PrivateMsgScrollRect cell = go.AddComponent<PrivateMsgScrollRect>();
            return cell;
        }
        return null;
    }
    #endregion

    #region User interface
    protected override void Awake()
    {
        horizontal = false;
        content = transform.FindChild("Viewport/Content").GetComponent<RectTransform>();
        viewport = transform.FindChild("Viewport").GetComponent<RectTransform>();
        rectTransform = transform.GetComponent<RectTransform>();
    }

    protected override void Start()
    {
        transform.localScale = Vector3.one;
    }

    protected void Update()
    {
        base.Update();
        if (!hasNewMessage)
        {
            return;
        }

        // Both branches snap to the bottom and clear the flag, so any pending new message ends
        // with the list at its newest entry on the next Update.
        if (!this.isManualScrolled || this.isScrollToEnd)
        {
            this.verticalNormalizedPosition = 0;
            hasNewMessage = false;
        }
        else if (this.isManualScrolled && !this.isScrollToEnd)
        {
            this.verticalNormalizedPosition = 0;
            hasNewMessage = false;
        }
    }

    protected override void OnDestroy()
    {
        pool.Clear();
        base.OnDestroy();
    }
    internal void AddMessage(ChatMessageVO vo)
    {
        PrivateChatMessageCell cell = null;
        var reused = GetCell(out cell);

        cell.transform.SetParent(this.content);
        // The last sibling index moves a recycled cell, taken from the top, to the bottom of the
        // list.
        cell.transform.SetSiblingIndex(content.childCount - 1);//位置有调整
        cell.SetMessage(vo);
        if (!reused)
        {
            // Reused cells were already counted, so only new ones add height. A content height of
            // 500, a cell of 90 and spacing of 10 give 600.
            var height = content.sizeDelta.y + cell.height + content.GetComponent<VerticalLayoutGroup>().spacing;
            content.sizeDelta = new Vector2(content.sizeDelta.x, height);
        }

        if (vo.type == ChatMessageVO.Type.PRIVATE_SEND)// 如果自己发送则设置位置
            verticalNormalizedPosition = 0;

        hasNewMessage = true;
    }

    /// <summary>
    /// 获取cell
    /// </summary>
    /// <param name="cell"></param>
    /// <returns></returns>
    private bool GetCell(out PrivateChatMessageCell cell)
    {
        bool reused = false;
        // Below 50 cells a new one is made. At 50 the oldest is dequeued, and either way the cell
        // is enqueued at the tail.
        if (pool.Count >= MAX_COUNT)
        {
            cell = pool.Dequeue();
            reused = true;
        }
        else
        {
            cell = PrivateChatMessageCell.CreateMessageCell(ChatPanel.PRIVATE_MESSAGE_PREFAB_INSTANCE);
            reused = false;
        }

        pool.Enqueue(cell);
        return reused;
    }
    #endregion
}

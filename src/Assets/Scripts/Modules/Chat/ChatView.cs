/*
 * Drives a collapsible team-chat tip strip. Awake finds its child parts and leaves the strip
 * collapsed and inactive. Show and Hide bind or unbind the button and team-message listeners, and
 * tell ChatManager to hide or show the general chat preview. Incoming team messages and join or
 * leave notices fill the text and expand the strip. ExpanseChatTips and CloseChatTips animate
 * between a 146-wide collapsed state and a 550-wide expanded one, and isExpanse records which of
 * the two the close button triggers next.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

internal class ChatView : MonoBehaviour
{
    private Button chatBtn;
    private RectTransform chatJoinTipsBg;
    private Text chatJoinTipsText;
    private RectTransform rectTransform;
    private Button closeBtn;
    private Image rightImg;
    private Image leftImg;
    /// <summary>
    /// Set to true as soon as an expand starts and back to false as soon as a collapse starts, not
    /// when the tweens end.
    /// </summary>
    private bool isExpanse = false;

    private void Awake()
    {
        rectTransform = transform.GetComponent<RectTransform>();
        chatBtn = transform.GetComponent<Button>();
        chatJoinTipsBg = transform.FindChild("bg").GetComponent<Image>().rectTransform;
        chatJoinTipsText = transform.FindChild("Mask/Text").GetComponent<Text>();
        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
        rightImg = transform.FindChild("CloseBtn/RightImg").GetComponent<Image>();
        leftImg= transform.FindChild("CloseBtn/LeftImg").GetComponent<Image>();
        rightImg.gameObject.SetActive(true);
        leftImg.gameObject.SetActive(false);
        chatJoinTipsText.gameObject.SetActive(false);
        gameObject.SetActive(false);
        // Collapsed layout: root 146 wide, background 147 by 40, close button at local x 195.
        // Zero-duration tweens set the background and button, and these are the same values
        // CloseChatTips animates back to.
        rectTransform.sizeDelta = new Vector2(146, rectTransform.sizeDelta.y);
        chatJoinTipsBg.DOSizeDelta(new Vector2(147, 40), 0);
        closeBtn.transform.DOLocalMoveX(195f, 0);
    }

    internal void Show()
    {
        gameObject.SetActive(true);
        // Clearing before adding keeps repeated Show calls from stacking click handlers. The
        // team-message listener below is removed first for the same reason.
        chatBtn.onClick.RemoveAllListeners();
        chatBtn.onClick.AddListener(OpenTeamChatView);

        closeBtn.onClick.RemoveAllListeners();
        closeBtn.onClick.AddListener(OnCloseBtnClick);

        ChatManager.RemoveEventListener(ChatEvent.RECEIVE_TEAM_MESSAGE, OnReceiveTeamMessage);
        ChatManager.AddEventListener(ChatEvent.RECEIVE_TEAM_MESSAGE, OnReceiveTeamMessage);

        // The strip stands in for the general chat preview while it is shown; Hide dispatches the
        // opposite event.
        ChatManager.DispatchEvent(ChatEvent.HIDE_CHAT_PREVIEW, null);

    }

    internal void Hide()
    {
        gameObject.SetActive(false);
        chatBtn.onClick.RemoveAllListeners();
        closeBtn.onClick.RemoveAllListeners();
        ChatManager.RemoveEventListener(ChatEvent.RECEIVE_TEAM_MESSAGE, OnReceiveTeamMessage);
        ChatManager.DispatchEvent(ChatEvent.SHOW_CHAT_PREVIEW, null);
    }

    void OnCloseBtnClick()
    {
        if (isExpanse)
        {
            CloseChatTips();
        }
        else
        {
            ExpanseChatTips();
        }
    }

    void OpenTeamChatView()
    {
        ModuleManager.Show(ModuleType.CHAT_PANEL, ChatPanel.Status.TeamChat);
    }

    void OnReceiveTeamMessage(BaseEvent obj)
    {
        // Incoming messages are fitted at width 400, while ShowTeamChatTips(ChatMessageVO) uses
        // 360.
        ChatUtil.SetPreviewText((ChatMessageVO)obj.EventObj, chatJoinTipsText, 400f);
        ExpanseChatTips();
    }

    internal void ShowTeamChatTips(ChatMessageVO vo)
    {
        // Only TEAM_REV messages expand the strip; messages of any other type are ignored.
        if(vo.type==ChatMessageVO.Type.TEAM_REV)
        {
            ChatUtil.SetPreviewText(vo, chatJoinTipsText, 360f);
            ExpanseChatTips();
        }
    }

    /// <summary>
    /// 显示聊天提示
    /// </summary>
    internal void ShowTeamChatTips(string who,bool isJoin)
    {
        // Join and leave notices that arrive while the strip is inactive are dropped rather than
        // queued.
        if(!gameObject.activeSelf)
        {
            return;
        }
        if(isJoin)
        {
            chatJoinTipsText.text = string.Format("【{0}】加入组队聊天", who);
        }
        else
        {
            chatJoinTipsText.text = string.Format("【{0}】退出组队聊天", who);
        }
        ExpanseChatTips();
    }

    void ExpanseChatTips()
    {
        isExpanse = true;
        // The button stays disabled until the text slide finishes, so a click cannot start a
        // collapse halfway through the animation.
        closeBtn.interactable = false;
        rectTransform.sizeDelta = new Vector2(550, rectTransform.sizeDelta.y);
        chatJoinTipsText.gameObject.SetActive(true);
        chatJoinTipsBg.gameObject.SetActive(true);
        // The text snaps to x -405 first, so every expand slides it in from the left over 0.3 even
        // if it was already shown. The background likewise restarts from 147 and grows to 550,
        // while the button moves from 195 to 598.
        chatJoinTipsText.rectTransform.DOLocalMoveX(-405f,0);
        chatJoinTipsBg.DOSizeDelta(new Vector2(147, 40f), 0);
        chatJoinTipsText.rectTransform.DOLocalMoveX(0f, 0.3f).OnComplete(()=> {
            rightImg.gameObject.SetActive(false);
            leftImg.gameObject.SetActive(true);
            closeBtn.interactable = true;
        });
        chatJoinTipsBg.DOSizeDelta(new Vector2(550, 40f), 0.3f);
        closeBtn.transform.DOLocalMoveX(598f, 0.3f);
    }

    void CloseChatTips()
    {
        isExpanse = false;
        closeBtn.interactable = false;
        chatJoinTipsText.rectTransform.DOLocalMoveX(-450f, 0.3f).OnComplete(() => {
            // Width, text visibility and arrows are restored only once the slide-out ends, so the
            // text stays visible while it moves to x -450.
            rectTransform.sizeDelta = new Vector2(146, rectTransform.sizeDelta.y);
            chatJoinTipsText.gameObject.SetActive(false);
            rightImg.gameObject.SetActive(true);
            leftImg.gameObject.SetActive(false);
            closeBtn.interactable = true;
        });
        chatJoinTipsBg.DOSizeDelta(new Vector2(147, 40), 0.3f);
        closeBtn.transform.DOLocalMoveX(195f,0.3f);
    }

}

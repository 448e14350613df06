/*
 * Shows the text of the latest world, private or team chat message on a lobby preview button,
 * shows or hides that button on chat-manager events, and opens the chat panel with the message
 * when clicked. The constructor subscribes every handler. This plain class has no Unity life cycle
 * of its own, so its owner must call OnDestroy to unsubscribe them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大厅的聊天预览：显示最新收到的一条消息，点击打开聊天面板
/// </summary>
public class ChatPreviewPanel
{
	private Transform transform;
	private Text previewText;
	private Button previewBtn;
	private ChatMessageVO newestMessage;

	public ChatPreviewPanel(Transform t)
	{
		transform = t;
		previewText = transform.FindChild("Text").GetComponent<Text>();
		previewBtn = transform.GetComponent<Button>();
		previewText.text = string.Empty;

		previewBtn.onClick.AddListener(OnPreviewClick);
		ChatManager.AddEventListener(ChatEvent.RECEIVE_WORLD_MESSAGE, OnReceiveMessage);
		ChatManager.AddEventListener(ChatEvent.RECEIVE_PRIVATE_MESSAGE, OnReceiveMessage);
		ChatManager.AddEventListener(ChatEvent.RECEIVE_TEAM_MESSAGE, OnReceiveMessage);
		ChatManager.AddEventListener(ChatEvent.SHOW_CHAT_PREVIEW, OnShowPreview);
		ChatManager.AddEventListener(ChatEvent.HIDE_CHAT_PREVIEW, OnHidePreview);
	}

	private void OnReceiveMessage(BaseEvent evt)
	{
		// Each of the three receive events overwrites the stored message, so the preview text and
		// a later click both use whichever message arrived last.
		newestMessage = (ChatMessageVO)evt.EventObj;
		ChatUtil.SetPreviewText(newestMessage, previewText, 400f);
	}

	private void OnShowPreview(BaseEvent evt)
	{
		transform.gameObject.SetActive(true);
	}

	private void OnHidePreview(BaseEvent evt)
	{
		transform.gameObject.SetActive(false);
	}

	private void OnPreviewClick()
	{
		// Before any message arrives, newestMessage is still null and is passed on as it is.
		ModuleManager.Show(ModuleType.CHAT_PANEL, newestMessage);
	}

	public void OnDestroy()
	{
		previewBtn.onClick.RemoveListener(OnPreviewClick);
		ChatManager.RemoveEventListener(ChatEvent.RECEIVE_WORLD_MESSAGE, OnReceiveMessage);
		ChatManager.RemoveEventListener(ChatEvent.RECEIVE_PRIVATE_MESSAGE, OnReceiveMessage);
		ChatManager.RemoveEventListener(ChatEvent.RECEIVE_TEAM_MESSAGE, OnReceiveMessage);
		ChatManager.RemoveEventListener(ChatEvent.SHOW_CHAT_PREVIEW, OnShowPreview);
		ChatManager.RemoveEventListener(ChatEvent.HIDE_CHAT_PREVIEW, OnHidePreview);
	}
}

/*
 * One cell in the head icon grid. Show maps an actor id to a head icon id through AnimalExConfig,
 * loads the matching HeadIcons UI asset, and copies its sprite into the cell's Image when it
 * arrives. Clicking sends a SetIcon request for that icon. On the reply the icon is stored in
 * LoginManager, UpdateAccount is raised there, and CloseAccountSelectHeadIconPanel is raised on
 * the dispatcher given to Show. Hide undoes the button, timeout, HTTP and resource registrations.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class HeadIconItem : MonoBehaviour
{
    private readonly string defaultHeadIconName = "HeadIcon (";
    private readonly string defaultHeadIconNameRight = ")";

    public RectTransform imageRect;
    public Image image;
    private uint headIconIndex;
    private string url;
    private EventDispatcher eventDispatcher;
    private uint iconId;
    private Button selectBtn;

    /// <summary>
    /// Must run before Show or Hide, which use the cached button, image and rect.
    /// </summary>
    public void Init()
    {
        image = gameObject.GetComponent<Image>();
        imageRect = gameObject.GetComponent<RectTransform>();
        selectBtn = gameObject.GetComponent<Button>();
    }

    public void Show(EventDispatcher eventDispatcher, uint actorId)
    {
        this.eventDispatcher = eventDispatcher;
        iconId = SingletonBase<AnimalExConfig>.Instance.GetHeadIcon(actorId);
        // The image stays hidden until TweenImage reveals it.
        imageRect.gameObject.SetActive(false);
        url = AssetPathUtil.GetUI("HeadIcons/" + iconId);
        ResourceManager.GetResource(url, OnGetMyIcon, false);
        gameObject.SetActive(true);
        selectBtn.onClick.AddListener(onSelectHeadIcon);
    }

    private void onSelectHeadIcon()
    {
        onSelectHeadIcon(null);
    }

    public void Hide()
    {
        selectBtn.onClick.RemoveListener(onSelectHeadIcon);
        SetTimeout.Clear(TweenImage);
        HttpManager.RemoveCmdListener(usercmd.MsgType.SetIcon, onSetIconScuess);
        // Releases with the same url and callback used to request the asset, so this pair must
        // match the one in Show.
        ResourceManager.Release(url, OnGetMyIcon, false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Pops the image in from 0.3 to 0.95 scale over 0.1 seconds with a bounce, and makes the image
    /// itself clickable as well.
    /// </summary>
    private void TweenImage()
    {
        if (imageRect != null)
        {
            imageRect.gameObject.SetActive(true);
            imageRect.localScale = new Vector2(0.3f, 0.3f);
            imageRect.DOScale(0.95f, 0.1f).SetEase(Ease.OutBounce);
            EventTriggerListener.Get(imageRect.gameObject).onClick = onSelectHeadIcon;
        }
    }

    /// <summary>
    /// The response listener is added for each request and removed in onSetIconScuess or Hide. Form
    /// fields: u is the player id, i the chosen icon id, and p an empty string.
    /// </summary>
    private void onSelectHeadIcon(GameObject go)
    {
        headIconIndex = iconId;
        HttpManager.AddCmdListener(usercmd.MsgType.SetIcon, onSetIconScuess);
        WWWForm wwwForm = HttpManager.CreateWWWForm(usercmd.MsgType.SetIcon);
        wwwForm.AddField("u", LoginManager.playerId.ToString());
        wwwForm.AddField("i", headIconIndex.ToString());
        wwwForm.AddField("p", string.Empty);
        HttpManager.Request(wwwForm, EnumHTTPHead.Message);
    }

    private void onSetIconScuess(BaseEvent obj)
    {
        // headPassIcon and headIconIndex are updated before UpdateAccount is raised, so refreshing
        // listeners such as AccountSettingPanel read the new values.
        LoginManager.headPassIcon = string.Empty;
        HttpManager.RemoveCmdListener(usercmd.MsgType.SetIcon, onSetIconScuess);
        PopManager.ShowSimpleItem("设置头像成功", POP_TYPE.ONLY_TEXT, 1.5f);
        LoginManager.headIconIndex = headIconIndex;
        LoginManager.DispatchEvent("UpdateAccount", null);
        eventDispatcher.DispatchEvent(AccountSelectHeadIconPanel.CloseAccountSelectHeadIconPanel, null);
    }

    /// <summary>
    /// The loaded asset is a prefab with a SpriteRenderer. A temporary instance is made to read its
    /// sprite and is then destroyed.
    /// </summary>
    private void OnGetMyIcon(object obj)
    {
        GameObject tempItem = GameObject.Instantiate((GameObject)obj) as GameObject;
        if (image != null)
        {
            image.sprite = tempItem.GetComponent<SpriteRenderer>().sprite;
        }
        UnityEngine.Object.Destroy(tempItem);
    }
}

/*
 * A sheet of share-target buttons used by both share panels. Each button calls
 * ShareSDKCenterPlugins for its platform. If Show got no image path, it shares the player's invite
 * text and link; otherwise it shares the image file at that path. Awake builds one reusable move
 * tween that Show plays forward and Hide plays backward.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SharePanel : MonoBehaviour
{
    private Button Mask;
    private Button WXFriendQzon;
    private Button WXFriend;
    private Button QQ;
    private Button QQZone;
    private Button SinaWeibo;

    private string imagePath;

    void Awake()
    {
        // Starts at local y -200. The tween below moves it to y 250 over 0.3 seconds.
        transform.localPosition = new Vector3(0, -200, 0);

        Mask = transform.FindChild("Common/Mask").GetComponent<Button>();
        // Tapping the background mask closes the sheet.
        Mask.onClick.AddListener(Hide);

        WXFriendQzon = transform.FindChild("Buttons/WXFriendQZone").GetComponent<Button>();
        WXFriendQzon.onClick.AddListener(OnClickWXFriendQzonEvent);

        WXFriend = transform.FindChild("Buttons/WXFriend").GetComponent<Button>();
        WXFriend.onClick.AddListener(OnClickWXFriendEvent);

        QQ = transform.FindChild("Buttons/QQ").GetComponent<Button>();
        QQ.onClick.AddListener(OnClickQQvent);

        QQZone = transform.FindChild("Buttons/QQZone").GetComponent<Button>();
        QQZone.onClick.AddListener(OnClickQQZonevent);

        SinaWeibo = transform.FindChild("Buttons/SinaWeibo").GetComponent<Button>();
        SinaWeibo.onClick.AddListener(OnSinaWeibo);

        // SetAutoKill(false) keeps the tween alive after it finishes, so DOPlayForward and
        // DOPlayBackwards can replay it on each Show and Hide.
        transform.DOLocalMoveY(250, 0.3f, false).SetAutoKill(false).SetLoops(1, LoopType.Restart);
        SinaWeibo.gameObject.SetActive(true);
    }

    void OnSinaWeibo()
    {
        if(string.IsNullOrEmpty(imagePath))
        {
            ShareSDKCenterPlugins.Instance.Share(LoginManager.playerId, LoginManager.Account, cn.sharesdk.unity3d.PlatformType.SinaWeibo);
        }
        else
        {
            ShareSDKCenterPlugins.Instance.ShareImage(cn.sharesdk.unity3d.PlatformType.SinaWeibo, imagePath);
        }
        
    }

    void OnClickQQZonevent()
    {
        if (string.IsNullOrEmpty(imagePath))
        {
            ShareSDKCenterPlugins.Instance.Share(LoginManager.playerId, LoginManager.Account, cn.sharesdk.unity3d.PlatformType.QZone);
        }
        else
        {
            ShareSDKCenterPlugins.Instance.ShareImage(cn.sharesdk.unity3d.PlatformType.QZone, imagePath);
        }

    }

    /// <summary>
    /// The default empty path means a link share. The stored path is read by every button handler
    /// when tapped.
    /// </summary>
    public void Show(string imagePath = "")
    {
        this.imagePath = imagePath;


        gameObject.SetActive(true);
        transform.DOPlayForward();
    }

    public void Hide()
    {
        // The object is deactivated right after the reverse play starts.
        transform.DOPlayBackwards();
        gameObject.SetActive(false);
    }

   
    

    /// <summary>
    /// Same pattern as the other buttons, aimed at WeChatMoments: an empty path shares the link,
    /// and a set path shares the image file.
    /// </summary>
    private void OnClickWXFriendQzonEvent()
    {
        if (string.IsNullOrEmpty(imagePath))
        {
            ShareSDKCenterPlugins.Instance.Share(LoginManager.playerId, LoginManager.Account, cn.sharesdk.unity3d.PlatformType.WeChatMoments);
        }
        else
        {
            ShareSDKCenterPlugins.Instance.ShareImage(cn.sharesdk.unity3d.PlatformType.WeChatMoments, imagePath);
        }
    }

    private void OnClickWXFriendEvent()
    {
        if (string.IsNullOrEmpty(imagePath))
        {
            ShareSDKCenterPlugins.Instance.Share(LoginManager.playerId, LoginManager.Account, cn.sharesdk.unity3d.PlatformType.WeChat);
        }
        else
        {
            ShareSDKCenterPlugins.Instance.ShareImage(cn.sharesdk.unity3d.PlatformType.WeChat, imagePath);
        }
    }

    private void OnClickQQvent()
    {
        if (string.IsNullOrEmpty(imagePath))
        {
            ShareSDKCenterPlugins.Instance.Share(LoginManager.playerId, LoginManager.Account, cn.sharesdk.unity3d.PlatformType.QQ);
        }
        else
        {
            ShareSDKCenterPlugins.Instance.ShareImage(cn.sharesdk.unity3d.PlatformType.QQ, imagePath);
        }
    }
}

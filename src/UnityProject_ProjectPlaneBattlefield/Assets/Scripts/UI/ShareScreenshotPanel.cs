/*
 * Captures the current screen, waits for the file to appear on disk, shows it, then opens the
 * share sheet with that image. OnShow hides the content and asks for a capture. After 0.3 seconds
 * ShowContent reveals the panel and starts CheckScreenshotExists, which polls every 0.1 seconds
 * for up to 20 tries. Whether the file loads or polling gives up, StartShare defers Share to the
 * next frame. OnHide stops the timers and destroys the loaded texture.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using System.IO;

public class ShareScreenshotPanel : AppModule
{
    private Button closeBtn;
    private RawImage screenshot;

    private string imagePath;
    private GameObject content;

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the name suffix runs from 1 to 9999999.
    /// </summary>
    private readonly int maxImageIndex = 10000000;

    private string imageName;

    private int currentCheckScreenshotExists = 0;
    /// <summary>
    /// With the 0.1 second interval, 20 checks is about two seconds after ShowContent. The
    /// immediate call there counts as the first check.
    /// </summary>
    private readonly int maxCheckScreenshotExists = 20;

    private SharePanel m_SharePanel;
    private GameObject backGround;

    protected override void OnInit()
    {
        base.OnInit();
        content = transform.FindChild("Content").gameObject;
        backGround = transform.FindChild("BackGround").gameObject;
        closeBtn = transform.FindChild("Content/CloseBtn").gameObject.GetComponent<Button>();
        screenshot = transform.FindChild("Content/Screenshot").GetComponent<RawImage>();
        m_SharePanel = transform.FindChild("Content/SharePanel").gameObject.AddComponent<SharePanel>();
    }

    protected override void OnShow()
    {
        base.OnShow();
        m_SharePanel.Hide();
        // Reset so each showing gets the full number of checks.
        currentCheckScreenshotExists = 0;
        content.SetActive(false);
        backGround.SetActive(false);
        CaptureScreenshot();
        // Clears any interval left from an earlier showing before ShowContent starts a new one.
        SetInterval.Clear(CheckScreenshotExists);
        SetTimeout.Start(ShowContent, 0.3f);

        var path = AssetPathUtil.GetEffectPath("UI004");
        // The loaded effect is instantiated and destroyed after one second.
        ResourceManager.GetResource(path, onGetEffect);
        closeBtn.onClick.AddListener(onClose);
    }

    private void onGetEffect(object obj)
    {
        GameObject go = Instantiate(obj as GameObject);
        go.name = "ScreenShotEffect";
        Destroy(go, 1f);
    }

    private void CaptureScreenshot()
    {
        imageName = "ClScreenshot" + Random.Range(1, maxImageIndex);
        // Unity writes the file later, not during this call, which is why the existence check
        // polls. On mobile it lands in persistentDataPath; elsewhere it lands in the project
        // folder, which is dataPath minus "/Assets".
        Application.CaptureScreenshot(imageName);

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            imagePath = Application.persistentDataPath;
        }
        else
        {
            imagePath = Application.dataPath.Replace("/Assets", null);
        }
        imagePath = Path.Combine(imagePath, imageName);
        Debug.Log("imagePath " + imagePath);
    }

    private byte[] LoadFromCacheDirect()
    {
        using (Stream s = File.OpenRead(imagePath))
        {
            // Reads the whole file into a buffer sized to the stream length.
            byte[] bytes = new byte[s.Length];
            s.Read(bytes, 0, (int)s.Length);
            return bytes;
        }
    }

    private void ShowContent()
    {
        content.SetActive(true);
        backGround.SetActive(true);
        // Starts the interval, then checks once right away.
        SetInterval.Start(CheckScreenshotExists, 0.1f);
        CheckScreenshotExists();
        content.transform.DOKill(true);
        content.transform.DOScale(0.8f, 0.5f).From();
    }

    private void StartShare()
    {
        // Share runs on the next frame rather than inside the timer callback.
        MainEntry.RunInNextFrame(Share);
    }

    private void Share()
    {
        m_SharePanel.Show(imagePath);
        ShareSDKCenterPlugins.Instance.ShareImage(imagePath);
    }

    private void CheckScreenshotExists()
    {
        currentCheckScreenshotExists++;
        if (File.Exists(imagePath))
        {
            SetInterval.Clear(CheckScreenshotExists);
            byte[] data = LoadFromCacheDirect();
            if (data != null)
            {
                // The 1x1 size is a placeholder. LoadImage resizes the texture to the decoded
                // image.
                Texture2D tx = new Texture2D(1, 1, TextureFormat.ARGB32, false);
                tx.LoadImage(data);
                screenshot.texture = tx;

                StartShare();
            }
            else
            {
                PopManager.ShowSimpleItem("截屏分享失败，请稍后再试。", POP_TYPE.NORMAL);
                StartShare();
            }
        }
        else if (currentCheckScreenshotExists >= maxCheckScreenshotExists)
        {
            SetInterval.Clear(CheckScreenshotExists);
            PopManager.ShowSimpleItem("截屏分享失败，请稍后再试。", POP_TYPE.NORMAL);
            StartShare();
        }
    }

    private void onClose()
    {
        Destroy();
    }

    protected override void OnHide()
    {
        base.OnHide();
        SetInterval.Clear(CheckScreenshotExists);
        SetTimeout.Clear(ShowContent);
        closeBtn.onClick.AddListener(null);
        if (screenshot.texture != null)
        {
            // The texture made in CheckScreenshotExists is destroyed here, because Unity textures
            // are not freed by dropping the reference.
            Destroy(screenshot.texture);
            screenshot.texture = null;
        }
    }

    protected override void OnDestroy()
    {
        // Runs the OnHide cleanup before the base teardown.
        OnHide();
        base.OnDestroy();
    }
}

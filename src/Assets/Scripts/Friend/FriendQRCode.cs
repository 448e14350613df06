/*
 * Shows the back camera feed in a RawImage and, while the panel runs, reads a QR code from a fixed
 * 300 by 300 crop of the frame every half second. Any decoded text is handed to the QRCodeScan
 * singleton with a "1|" prefix. OnInit picks and starts the camera once, and Open and Close resume
 * and stop it together with the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendQRCode : AppModule
{
    private Button closeBtn;
    private RawImage img;//播放相机的图片
    private WebCamTexture CamTexure;//当前摄像头

    private int StartX;//截取摄像头起始X
    private int StartY;//截取摄像头起始Y
    private int Width;//截取宽度
    private int Height;//截取高度
    private bool isFront;//是否手机前置摄像头

    /// <summary>
    /// Countdown in seconds to the next decode attempt: the first attempt comes after about 1
    /// second, and later ones every 0.5 seconds.
    /// </summary>
    float delaytime = 1.0f;
    bool CanScaner = true;

    protected override void OnInit()
    {
        closeBtn = transform.FindChild("Button").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnHide);

        img = transform.FindChild("RawImage").GetComponent<RawImage>();
        CamTexure = null;

        // The camera is requested at half of the image's layout size.
        int w = (int)(img.GetComponent<RectTransform>().sizeDelta.x) / 2;
        int h = (int)(img.GetComponent<RectTransform>().sizeDelta.y) / 2;

        // Centres the 300 by 300 crop in the requested w by h frame: with a 1000 by 800 image, w
        // is 500 and h is 400, so StartX is 100 and StartY is 50.
        StartX = w / 2 - 150;
        StartY = h / 2 - 150;

        Width = 300;
        Height = 300;


        if (WebCamTexture.devices.Length > 0)
        {
            // Prefers the first device that is not front-facing; if there is none, the first
            // listed device is used and isFront is set to true.
            for (int i = 0; i < WebCamTexture.devices.Length; i++)
            {
                if (!WebCamTexture.devices[i].isFrontFacing)
                {
                    CamTexure = new WebCamTexture(WebCamTexture.devices[i].name, w, h);
                    img.texture = CamTexure;
                    CamTexure.anisoLevel = 1;
                    CamTexure.filterMode = FilterMode.Point;
                    CamTexure.Play();
                    isFront = false;
                    break;
                }
            }

            if (CamTexure == null)
            {
                if (WebCamTexture.devices.Length > 0)
                {
                    CamTexure = new WebCamTexture(WebCamTexture.devices[0].name, w, h);
                    img.texture = CamTexure;
                    CamTexure.anisoLevel = 1;
                    CamTexure.filterMode = FilterMode.Point;
                    CamTexure.Play();
                    isFront = true;
                }
                else
                {
                    Debug.Log("没有摄像头！");
                }
            }
        }
        else//没有检测到摄像头
        {
            Debug.Log("没有摄像头！");
        }
    }

    protected override void OnShow()
    {
        GameObject parent = GameObject.Find("QRCanvas");
        if (parent != null)
        {
            transform.SetParent(parent.transform, false);
        }
        Open();
    }

    protected override void OnHide()
    {
        Close();
    }

    public void Update()
    {
        if (!CanScaner)
        {
            return;
        }

        if (delaytime < 0)
        {
            delaytime = 0.5f;

            if (CamTexure != null)
            {
                //解析二维码  主线程调用
                ShareTool.Instance.ReadQRCode(CamTexure.GetPixels(StartX, StartY, Width, Height), Width, Height, (string text) =>
                {
                    SingletonBase<QRCodeScan>.Ins.Save("1|" + text);
                });
            }
        }

        delaytime -= Time.deltaTime;
    }

    public void Open()
    {
        gameObject.SetActive(true);
        if (CamTexure != null)
        {
            CamTexure.Play();
        }
    }

    public void Close()
    {
        if (CamTexure != null)
        {
            // Stopping the camera on close releases it while the panel is hidden, and Open calls
            // Play again.
            CamTexure.Stop();
        }
        gameObject.SetActive(false);
    }
}

/*
 * Lazily created singleton for sharing. It builds the personal share URL from the CDN base, the
 * player ID and the escaped account. It renders QR codes into sprites with an optional centred
 * logo and decodes QR codes from raw pixel arrays. The shortening path stores the long URL
 * unchanged in ShortUrl, then calls back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

public class ShareTool : MonoBehaviour
{
    private const int QR_SIZE = 256;

    private static ShareTool _instance;

    public static ShareTool Instance
    {
        get
        {
            // Unity's null check also treats a destroyed instance as missing, so a new persistent
            // object is made then.
            if (_instance == null)
            {
                GameObject go = new GameObject("ShareTool");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<ShareTool>();
            }
            return _instance;
        }
    }

    public string ShortUrl { get; private set; }

    public string PlayerAccount
    {
        get { return LoginManager.Account; }
    }

    //个人分享页：官网分享页带上玩家id和账号
    public string PersonalShareUrl
    {
        // Only the account is URL-escaped; the player ID is appended as is.
        get { return Initiator.instance.cdnUrl + "cl/index_ms_az.html?id=" + LoginManager.playerId + "&Account=" + Uri.EscapeDataString(LoginManager.Account); }
    }

    public Sprite CreateQRCode(string text)
    {
        return CreateQRCode(text, null);
    }

    //生成二维码，logo 画在中间（最高容错）
    public Sprite CreateQRCode(string text, Texture2D logo)
    {
        var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H } };
        BitMatrix matrix = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, QR_SIZE, QR_SIZE, hints);
        Color[] pixels = new Color[QR_SIZE * QR_SIZE];
        for (int y = 0; y < QR_SIZE; y++)
        {
            for (int x = 0; x < QR_SIZE; x++)
            {
                // ZXing rows run top-down while Unity pixel arrays start at the bottom, so y = 0
                // lands at index 255 * 256 + x.
                pixels[(QR_SIZE - 1 - y) * QR_SIZE + x] = matrix[x, y] ? Color.black : Color.white;
            }
        }
        if (logo != null)
        {
            Color[] logoPixels = logo.GetPixels();
            // The logo is a fifth of the code: 256 / 5 = 51 pixels, starting at (256 - 51) / 2 =
            // 102 on both axes.
            int size = QR_SIZE / 5;
            int start = (QR_SIZE - size) / 2;
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    // Nearest-neighbour scaling in integer steps: for a 102-pixel logo, y = 10
                    // reads logo row 10 * 102 / 51 = 20.
                    Color c = logoPixels[y * logo.height / size * logo.width + x * logo.width / size];
                    int i = (start + y) * QR_SIZE + start + x;
                    // Alpha blend over the QR pixel: opaque logo pixels replace it and transparent
                    // ones keep it.
                    pixels[i] = pixels[i] * (1 - c.a) + c * c.a;
                }
            }
        }
        Texture2D texture = new Texture2D(QR_SIZE, QR_SIZE, TextureFormat.ARGB32, false);
        texture.SetPixels(pixels);
        texture.Apply();
        return Sprite.Create(texture, new Rect(0, 0, QR_SIZE, QR_SIZE), new Vector2(0.5f, 0.5f));
    }

    //解析二维码，像素自下而上
    public void ReadQRCode(Color[] pixels, int w, int h, Action<string> onResult)
    {
        byte[] gray = new byte[w * h];
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                Color c = pixels[(h - 1 - y) * w + x];
                // Rows are flipped back to top-down, and r, g and b are averaged into a 0–255
                // byte, so white becomes 255.
                gray[y * w + x] = (byte)((c.r + c.g + c.b) / 3 * 255);
            }
        }
        Result result = new BarcodeReaderGeneric().Decode(new RGBLuminanceSource(gray, w, h, RGBLuminanceSource.BitmapFormat.Gray8));
        // When decoding fails, onResult is never called.
        if (result != null)
        {
            onResult(result.Text);
        }
    }

    public void LongUrlToShort(Action cb)
    {
        // The wrapper runs synchronously, so ShortUrl is set before cb runs.
        LongUrlToShort((string url) =>
        {
            ShortUrl = url;
            cb();
        }, PersonalShareUrl);
    }

    //没有短链服务，直接用长链接
    public void LongUrlToShort(Action<string> cb, string longUrl)
    {
        cb(longUrl);
    }
}

/*
 * Contact tab. Ten pre-placed group rows are filled in order from QQConfig.qqDefList, and unused
 * rows are hidden. The URL text is filled by a shortening callback, and the copy button opens
 * whatever that text holds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class Contact : MonoBehaviour
{
    private List<JoinQQGroupView> joinQQGroupViewList;
    private Text urlTxt;
    private Button copyBtn;

    private readonly int maxQQGroupCount = 10;

    public void Awake()
    {
        joinQQGroupViewList = new List<JoinQQGroupView>();
        // The hierarchy must contain children "QQGroup (0)" through "QQGroup (9)".
        for (int i = 0; i < maxQQGroupCount; i++)
        {
            GameObject o = transform.FindChild("Scroll View/Viewport/Content/QQGroup (" + i + ")").gameObject;
            JoinQQGroupView joinQQGroupView = o.AddComponent<JoinQQGroupView>();
            joinQQGroupViewList.Add(joinQQGroupView);
        }
        urlTxt = transform.FindChild("URLTxt").GetComponent<Text>();
        copyBtn = transform.FindChild("CopyBtn").GetComponent<Button>();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        for (int i = 0; i < maxQQGroupCount; i++)
        {
            JoinQQGroupView joinQQGroupView = joinQQGroupViewList[i];
            // E.g. 3 configs show rows 0–2 and hide rows 3–9; configs beyond the tenth are never
            // shown.
            if (i < QQConfig.qqDefList.Count)
            {
                joinQQGroupView.Show(QQConfig.qqDefList[i]);
            }
            else
            {
                joinQQGroupView.Hide();
            }
        }
        // Added on each Show and removed in Hide, so the listener does not pile up.
        copyBtn.onClick.AddListener(onGotoTieba);
        // The short URL arrives through ShowShortUrl; until it does, onGotoTieba opens the current
        // text of urlTxt.
        ShareTool.Instance.LongUrlToShort(ShowShortUrl, QQConfig.tiebaUrl);
    }

    private void ShowShortUrl(string url)
    {
        urlTxt.text = url;
    }

    private void onGotoTieba()
    {
        Application.OpenURL(urlTxt.text);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        copyBtn.onClick.RemoveListener(onGotoTieba);
    }
}

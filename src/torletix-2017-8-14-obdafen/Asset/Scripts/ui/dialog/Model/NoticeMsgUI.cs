/*
 * Wraps a notice panel built from an existing object: Online finds its Mask/Text label and
 * CloseBtn, wires the button to hide the panel and starts it hidden, after which Open sets the
 * text and shows it.
 */
using UnityEngine.UI;
using UnityEngine;

public class NoticeMsgUI {

    public GameObject TRoot;
    public Text NoticeWords;
    public Button BtnClose;

    public NoticeMsgUI(GameObject _TRoot) {
        TRoot = _TRoot;
    }

    public void Online() {

        NoticeWords = TRoot.transform.Find("Mask/Text").GetComponent<Text>();
        BtnClose = TRoot.transform.Find("CloseBtn").GetComponent<Button>();
        BtnClose.onClick.AddListener(CloseOnClick);

        TRoot.SetActive(false);
    }

    public void Update()
    {
        
    }

    public void Open(string _txt) {
        NoticeWords.text = _txt;
        TRoot.SetActive(true);
    }

    public void Close() {
        TRoot.SetActive(false);
    }

    void CloseOnClick() {
        Close();
    }

}

/*
 * Scrolls a single text line from right to left inside a banner. Open places the text at the right
 * bound and shows it, and each Update while VISIBLE moves it left by Speed units per real second,
 * wrapping it back to the right once it passes the left bound.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScrollMsgUI {

    public GameObject TRoot;
    public Text Words;
    public bool VISIBLE;

    public float Left = -940;
    public float Right = 940;
    public float Speed = 100;

    public ScrollMsgUI(GameObject _TRoot) {
        TRoot = _TRoot;
    }

    public void Update() {
        if (VISIBLE) { CheckScroll(); }
    }

    public void Online() {
        Words = TRoot.transform.Find("Words").GetComponent<Text>();
        TRoot.SetActive(false);
    }

    void CheckSize(Text _textArea) {
        // Bounds are recomputed each step from the text's own width; e.g. a width of 600 gives
        // Left -600 and Right 600.
        Left = _textArea.rectTransform.rect.width*-1;
        Right = _textArea.rectTransform.rect.width;
    }
    /// <summary>
    /// 打开显示消息,有一个定时动作
    /// </summary>
    /// <param name="_txt"></param>
    public void Open(string _txt) {
        VISIBLE = true;
        Words.text = _txt;
        Words.rectTransform.localPosition = new Vector3(Right, 0, 0); ;
        TRoot.SetActive(true);
    }

    /// <summary>
    /// 关闭显示消息
    /// </summary>
    public void Close() {
        VISIBLE = false;
        TRoot.SetActive(false);
    }

    void CheckScroll(){
        CheckSize(Words);
        Vector3 _postion = Words.rectTransform.localPosition;
        _postion += Vector3.left * Time.unscaledDeltaTime * Speed;
        //超出边界重置位置
        if (_postion.x < Left) {
            _postion = new Vector3(Right, 0, 0); ;
        }
        Words.rectTransform.localPosition = _postion;

    }
}

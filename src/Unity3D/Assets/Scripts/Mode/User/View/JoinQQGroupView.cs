/*
 * One group row. Show stores the config, fills the texts and chooses the button image by state. A
 * click refuses groups whose state is at or above the full threshold; otherwise it calls the
 * JoinQQGroup method on the current Android activity with the group key and shows a prompt if that
 * call returns false.
 */
using UnityEngine;
using UnityEngine.UI;

internal class JoinQQGroupView : MonoBehaviour
{
    private Text titleTxt;
    private Text qqTxt;
    private Text stateTxt;
    private Button joinBtn;
    private Image unInteractable;
    private Image interactable;
    private QQDef qqConf;
    /// <summary>
    /// States at or above this value are treated as full.
    /// </summary>
    private readonly int qqIsFullState = 3;

    public void Awake()
    {
        titleTxt = transform.FindChild("TitleTxt").GetComponent<Text>();
        qqTxt = transform.FindChild("QQNumTxt").GetComponent<Text>();
        stateTxt = transform.FindChild("QQGroupStateTxt").GetComponent<Text>();
        joinBtn = transform.FindChild("JointBtn").GetComponent<Button>();
        interactable = joinBtn.transform.GetComponent<Image>();
        unInteractable = joinBtn.transform.FindChild("unInteractable").GetComponent<Image>(); 
    }

    public void Show(QQDef qqConf)
    {
        gameObject.SetActive(true);
        this.qqConf = qqConf;
        titleTxt.text = "丛林大作战官方 " + qqConf.index + " 群：";
        qqTxt.text = this.qqConf.num.ToString();
        stateTxt.text = GeneralUtils.GetQQState(qqConf.state);
        // Removing before adding leaves exactly one listener however often Show runs.
        joinBtn.onClick.RemoveListener(OnAddQQGroup);
        joinBtn.onClick.AddListener(OnAddQQGroup);
        // E.g. state 2 shows the normal image while state 3 or more shows the greyed one; the
        // button stays clickable and the handler shows the full prompt.
        if (qqConf.state >= qqIsFullState)
        {
            unInteractable.enabled = true;
            interactable.enabled = false;
        }
        else
        {
            unInteractable.enabled = false;
            interactable.enabled = true;
        }
    }

    private void OnAddQQGroup()
    {
        if (qqConf.state >= qqIsFullState)
        {
            PopManager.ShowSimpleItem("本群已满，请加入其他QQ群", POP_TYPE.TEXT, 1.5f);
            return;
        }
        // Uses Unity's Android Java bridge through UnityPlayer.currentActivity, so this path needs
        // Android and an activity that defines JoinQQGroup.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        bool b = jo.Call<bool>("JoinQQGroup", qqConf.key);
        if (!b)
        {
            PopManager.ShowSimpleItem("未安装手机QQ或安装的版本不支持", POP_TYPE.TEXT, 1.5f);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

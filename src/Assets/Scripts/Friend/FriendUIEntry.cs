/*
 * Checks the FriendDataEntry singleton every frame for a new-follower notification. When one is
 * present, it pops an animated banner with the count, lights the badge on LoginPanel.BtnRelation
 * and then calls Clear on the data. The banner's check button opens the relation panel on the fans
 * tab.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FriendUIEntry : AppModule
{
    public Image Info;
    RectTransform TROOT;
    public Text TxtContent;
    public Button BtnCheck;
    UIScale SCALER = new UIScale();
    private void LateUpdate()
    {
        if(SingletonBase<FriendDataEntry>.Ins.NEWINFO != null)
        {
            ShowInfo(true, SingletonBase<FriendDataEntry>.Ins.NEWINFO.RedNum);
            SCALER.Open();
            if(LoginPanel.BtnRelation != null)
            {
                LoginPanel.BtnRelation.ShowPoint(true, SingletonBase<FriendDataEntry>.Ins.NEWINFO.RedNum);
            }
            SingletonBase<FriendDataEntry>.Ins.Clear();
        }
        SCALER.Update();
    }

    protected override void OnInit()
    {
        TROOT = transform.Find("Info").gameObject.GetComponent<RectTransform>();
        SCALER.Online(TROOT, 0.8f, 1.0f);
        Info = transform.Find("Info").GetComponent<Image>();
        TxtContent = transform.Find("Info/Content").GetComponent<Text>();
        BtnCheck = transform.Find("Info/BtnCheck").GetComponent<Button>();
        BtnCheck.onClick.AddListener(JumpToPageFans);
        ShowInfo(false);
        // Registers this panel with FriendDataEntry before the location update is requested.
        SingletonBase<FriendDataEntry>.Ins.Setup(this);
        //GPS功能（接入）
        SingletonBase<GPSInfo>.Ins.RequestUpdateLocation();
        base.OnInit();
    }

    protected override void OnShow()
    {
        base.OnShow();
    }
    protected override void OnHide()
    {
        base.OnHide();
    }

    public void ShowInfo(bool show, uint num = 0)
    {
        // A count of zero hides the banner even when show is true; the label is still set, for
        // example to "0位新粉丝".
        if(num == 0)
        {
            show = false;
        }
        Info.gameObject.SetActive(show);
        TxtContent.text = num.ToString() + "位新粉丝";
    }

    public void JumpToPageFans() 
    {
        Debug.Log("跳转到粉丝界面");
        ShowInfo(false);
        SCALER.Close();
        LoginPanel.BtnRelation.ShowPoint(false);
        // Index 1 makes FriendUIRelation.OpenFirstPage select the second tab, which holds
        // FriendPageFans.
        SingletonBase<FriendManagerData>.Ins.DEFAULTINDEX = 1;
        SingletonBase<FriendPageFansData>.Ins.ChangeSort(SortType2.TypeB, false);
        ModuleManager.Show(ModuleType.FRIEND_RELATION, null);
    }
}

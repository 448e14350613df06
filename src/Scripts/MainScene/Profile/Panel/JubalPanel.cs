/*
 * A report dialog module. OnShow takes a JubalInfo from the module data and shows its name. The
 * send button posts an AddReport form with the info's category and pid plus the chosen report
 * type, then shows a confirmation and closes. The dropdown value is zero-based while rtype is
 * one-based, so option 0 is sent as 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using usercmd;

public class JubalPanel : AppModule
{
    Dropdown dropDown;
    JubalInfo info;
    int index;
    
    Text nameTxt;

    Button closeBtn;
    Button sendBtn;
    
    protected override void OnInit()
    {
        base.OnInit();
        dropDown = transform.FindChild("DropDownObject/Dropdown").GetComponent<Dropdown>();
        dropDown.onValueChanged.AddListener(OnIndexChange);
        nameTxt = transform.FindChild("NameText/Text").GetComponent<Text>();
        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
        sendBtn = transform.FindChild("SendBtn").GetComponent<Button>();
        
        closeBtn.onClick.AddListener(Hide);
        sendBtn.onClick.AddListener(SendHandler);
    }
    protected override void OnShow()
    {
        base.OnShow();
        // The module data must be a JubalInfo, because the direct cast throws otherwise.
        info = (JubalInfo)data;
        nameTxt.text = info.Name;
    }

    private void OnIndexChange(int i)
    {
        index = i + 1;
    }

    private void SendHandler()
    {
        WWWForm form = HttpManager.CreateWWWForm(MsgType.AddReport);
        form.AddField("class", info.Category);
        form.AddField("rid", info.pid);
        index = dropDown.value + 1;
        form.AddField("rtype", index);
        HttpManager.Request(form, EnumHTTPHead.Message);
        // The success notice appears right after the request is issued, without waiting for a
        // reply.
        PopManager.ShowSimpleItem("已成功举报该用户");
        Hide();
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Hide();
    }
}

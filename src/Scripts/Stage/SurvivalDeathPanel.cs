/*
 * Death panel that shows the killer's name and the LifeNum from the MsgDeath passed as data. A
 * killId of 0 shows a fixed text instead of a killer's name. Continue sends ReLife over the socket
 * and hides the panel.
 */
using UnityEngine.UI;
using usercmd;

public class SurvivalDeathPanel : AppModule
{
    private Text _txtStrikeName;
    private Text _txtLifeNum;

    protected override void OnInit()
    {
        base.OnInit();
        _txtStrikeName = transform.FindChild("TxtStrikeName").GetComponent<Text>();
        _txtLifeNum = transform.FindChild("TxtLifeNum").GetComponent<Text>();
        transform.FindChild("BtnContinue").GetComponent<Button>().onClick.AddListener(OnContinue);
    }

    protected override void OnShow()
    {
        base.OnShow();
        MsgDeath msg = data as MsgDeath;
        _txtStrikeName.text = msg.killId == 0 ? "你渴死了" : "你被 " + msg.killName + " 吃了";
        _txtLifeNum.text = msg.LifeNum.ToString();
    }

    private void OnContinue()
    {
        SocketManager.Send(MsgTypeCmd.ReLife);
        Hide();
    }
}

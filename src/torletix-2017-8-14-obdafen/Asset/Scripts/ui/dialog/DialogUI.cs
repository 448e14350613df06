/*
 * Hosts the global server notice banner. Init attaches this component to the DialogUI object on
 * the top UI layer. Awake subscribes to MaintainNotice on the team socket, builds the ScrollMsgUI
 * from the ScrollDialog child and then requests the current notice, and Update drives the banner's
 * scrolling each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class DialogUI : MonoBehaviour //全局服务器消息交互
{

    #region  系统消息
    public enum Message
    {
        None = 0,
        Open,
        Close
    };

    #endregion

    #region  目前状态
    public enum Status
    {
        Login = 0,
        Game,
        GameOver
    }


    #endregion

    #region 

    public ScrollMsgUI SCROLLMSGUI;

    #endregion

    public static void Init() {
        GameObject dialogUI = LayerManager.topUILayer.Find("DialogUI").gameObject;
        dialogUI.AddComponent<DialogUI>();
    }

    void Awake() {

        // The listener is added before the request is sent so the reply to that request is
        // handled.
        TeamSocketManager.AddCmdListener<RetMaintainNotice>(TeamCmd.MaintainNotice, ServerOpenDialog);

        GameObject SCROLLMSG = transform.Find("ScrollDialog").gameObject;
        SCROLLMSGUI = new ScrollMsgUI(SCROLLMSG);
        SCROLLMSGUI.Online();

        TeamSocketManager.Send(TeamCmd.MaintainNotice);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		if(SCROLLMSGUI!=null){
            SCROLLMSGUI.Update();
        }
	}

    void CheckTopLayer() {
        transform.SetAsLastSibling();
    }

    public void ServerOpenDialog(object obj) {
        if (obj == null) {
            Debug.LogError("服务器回调空返回 null 消息体");
            return;
        }
        RetMaintainNotice data = obj as RetMaintainNotice;
        // MsgType maps onto Message: 1 opens the banner with the given text, 2 closes it, and 0 or
        // any other value does nothing.
        switch ((Message)data.MsgType) {
            case Message.None:
                break;
            case Message.Open:
                SCROLLMSGUI.Open(data.Text);
                break;
            case Message.Close:
                SCROLLMSGUI.Close();
                break;
        }
    }


}

/*
 * Fills one row of the end-of-match result list from an EndPlayer record. The row shows the rank,
 * name, account, score and the animal's name, and offers a follow button. Awake looks up the child
 * objects by path and must run before Online, which stores the record, refreshes the texts and
 * shows the head icon. Pressing follow sends a request with RefreshUI as its callback, so the row
 * redraws itself after the reply.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class UICardResult : MonoBehaviour
{
    private Text rankTxt;           //排名
    private Text nameTxt;           //昵称
    private Text accountTxt;        //账号名
    private Text lengthTxt;         //长度
    private Text killTxt;           //击杀

    private Button BtnFollow;
    private Text TxtFollow;

    EndPlayer DATA;
    Color SelfColor;
    Color NormalColor;
    private HeadIcon _imgHead;
    private string _url;
    public void Awake()
    {
        rankTxt = transform.FindChild("TxtRank").GetComponent<Text>();
        nameTxt = transform.FindChild("TxtName").GetComponent<Text>();
        accountTxt = transform.FindChild("TxtAccount").GetComponent<Text>();
        lengthTxt = transform.FindChild("TxtLength").GetComponent<Text>();
        killTxt = transform.FindChild("TxtKill").GetComponent<Text>();

        BtnFollow = transform.FindChild("Image").GetComponent<Button>();
        BtnFollow.onClick.AddListener(OnFollow);
        TxtFollow = transform.FindChild("Image/Text").GetComponent<Text>();

        SelfColor = new Color(0, 0.6f, 0);
        // 0x4C / 255 is about 0.298 for each channel, giving a dark gray.
        NormalColor = new Color(0x4C / 255.0f, 0x4C / 255.0f, 0x4C / 255.0f);

        _imgHead = transform.FindChild("ImgHead").gameObject.AddComponent<HeadIcon>();
    }

    public void Online(EndPlayer _data)
    {
        DATA = _data;
        RefreshUI();
        _imgHead.ShowIcon(_data.PassIcon,_data.Icon,_data.Id);
    }

    public void RefreshUI()
    {
        rankTxt.text = DATA.Rank.ToString();
        nameTxt.text = DATA.Name.ToString();
        accountTxt.text = DATA.UName.ToString();
        // The length field shows the record's Score.
        lengthTxt.text = DATA.Score.ToString();

        // The button is disabled once the player is already followed.
        BtnFollow.interactable = !DATA.IsFollow;
        if (DATA.IsFollow)
            TxtFollow.text = "已关注";
        else
            TxtFollow.text = "+关注";

        // killTxt shows the name of the LevelConfig entry for the player's animal, with fixed text
        // when no entry exists.
        LevelDef def = LevelConfig.GetDef(DATA.AnimalId);
        if (def != null)
        {
            killTxt.text = def.name;
        }
        else
        {
            killTxt.text = "兔子";
        }

        // The local player's row gets a green name and no follow button.
        if (DATA.Id == SingletonBase<BattleModel>.Instance.myID)
        {
            nameTxt.color = SelfColor;
            BtnFollow.gameObject.SetActive(false);
        }
        else
        {
            nameTxt.color = NormalColor;
            BtnFollow.gameObject.SetActive(true);
        }
    }

    void OnFollow()
    {
        // RefreshUI is passed as the callback, so the button state updates after the follow
        // request.
        SingletonBase<FriendDataFollowCommon>.Ins.RequestFollow(DATA, RefreshUI);
    }
}

/*
 * Renders one team member slot in one of two layouts. The Self layout is for the local player and
 * has an editable nickname and a random-name button. The Other layout is for everyone else and
 * shows a kick button when TeamPanel marks the local player as leader. Show picks the layout by
 * comparing the member Id with LoginManager.playerId, and stores the Id and account that the kick
 * confirmation uses later. Name edits are checked locally and sent with ChangeName; they are
 * copied into LoginManager and PlayerPrefs only when the server's ChangeName reply arrives.
 */
using System.Collections.Generic;
using gprotocol;
using UnityEngine;
using UnityEngine.UI;

internal class TeamPlayerView : MonoBehaviour
{
    private readonly int playerMaxStar = 5;
    private GameObject self;
    private GameObject other;

    private Text teamName;
    private Image teamIcon;
    private GameObject boy;
    private GameObject girl;
    private Text otherTeamName;
    private Text otherTeamName2;
    private Image otherTeamIcon;
    private GameObject otherBoy;
    private GameObject otherGirl;
    private Text rankName;
    private GameObject changeNameBtn;
    private GameObject fireBtn;
    private ulong id;
    /// <summary>
    /// True when this slot belongs to the local player; it decides which of the two child layouts
    /// is active.
    /// </summary>
    public bool isSelf;
    private InputField teamLeaderInputName;
    private string cacheName = string.Empty;

    /// <summary>
    /// Star images under Rank in the Other layout, one for each possible star.
    /// </summary>
    private List<GameObject> starList;
    string account;
    private HeadIcon selfShowPlayerProfileUtil;
    private HeadIcon otherShowPlayerProfileUtil;

    private void Awake()
    {
        self = transform.FindChild("Self").gameObject;
        other = transform.FindChild("Other").gameObject;

        teamName = self.transform.FindChild("TeamName").GetComponent<Text>();
        teamIcon = self.transform.FindChild("HeadIcon").GetComponent<Image>();
        // The HeadIcon child both supplies the Image and receives an added HeadIcon component,
        // which Show passes the icon data to.
        selfShowPlayerProfileUtil = self.transform.FindChild("HeadIcon").gameObject.AddComponent<HeadIcon>();
        boy = self.transform.FindChild("Boy").gameObject;
        girl = self.transform.FindChild("Girl").gameObject;
        teamLeaderInputName = self.transform.FindChild("NameInputField/InputField").GetComponent<InputField>();
        changeNameBtn = self.transform.FindChild("changeNameBtn").gameObject;

        otherTeamName = other.transform.FindChild("TeamName").GetComponent<Text>();
        otherTeamName2 = other.transform.FindChild("TeamName2").GetComponent<Text>();        
        otherTeamIcon = other.transform.FindChild("HeadIcon").GetComponent<Image>();
        otherShowPlayerProfileUtil = other.transform.FindChild("HeadIcon").gameObject.AddComponent<HeadIcon>();
        otherBoy = other.transform.FindChild("Boy").gameObject;
        otherGirl = other.transform.FindChild("Girl").gameObject;
        rankName = other.transform.FindChild("Rank").GetComponent<Text>();
        fireBtn = other.transform.FindChild("FireBtn").gameObject;

        starList = new List<GameObject>();
        for (int i = 0; i < playerMaxStar; i++)
        {
            GameObject star = other.transform.FindChild("Rank/star (" + i + ")/Image").gameObject;
            starList.Add(star);
        }
    }    

    public void Show(usercmd.RetTeamInviteList.MemberData memberData)
    {
        gameObject.SetActive(true);
        //存储玩家信息
        isSelf = memberData.Id == LoginManager.playerId;
        id = memberData.Id;
        account = memberData.Account;
        if (isSelf)
        {
            self.SetActive(true);
            other.SetActive(false);

            TeamSocketManager.AddCmdListener<usercmd.RetChangeName>(usercmd.TeamCmd.ChangeName, onChangeName);
            EventTriggerListener.Get(changeNameBtn).onClick = onGetRandomNickName;
            teamLeaderInputName.onEndEdit.AddListener(OnNameEndEidtor);
            teamLeaderInputName.text = memberData.Name;
            teamName.text = memberData.Account;
            // A nonzero Sex shows the boy marker and zero shows the girl marker, so exactly one of
            // the two is visible.
            boy.gameObject.SetActive(memberData.Sex != 0);
            girl.gameObject.SetActive(!(memberData.Sex != 0));
            selfShowPlayerProfileUtil.ShowIcon(memberData.PassIcon, memberData.Icon, id);
        }
        else
        {
            self.SetActive(false);
            other.SetActive(true);

            // Only a leader sees the kick button on other members. The handler is assigned here
            // and uses the stored id when the kick goes out.
            if (TeamPanel.isTeamLeader)
            {
                fireBtn.gameObject.SetActive(true);
                EventTriggerListener.Get(fireBtn).onClick = onFirePlayer;
            }
            else
            {
                fireBtn.gameObject.SetActive(false);
            }
            otherTeamName.text = memberData.Account;
            otherTeamName2.text = memberData.Name;
            otherBoy.gameObject.SetActive(memberData.Sex != 0);
            otherGirl.gameObject.SetActive(!(memberData.Sex != 0));
            otherShowPlayerProfileUtil.ShowIcon(memberData.PassIcon, memberData.Icon, id);
        }

        // Rank text and stars sit under the Other layout, so they are visible only on other
        // members' slots, even though they are set for every member.
        RankStarDef star = ConfigManager.GetRankConf((int)memberData.Level);
        rankName.text = star.name;

        for (int i = 0; i < playerMaxStar; i++)
        {
            GameObject go = starList[i];
            // Scores sets how many stars are lit. Scores 3 lights stars 0 to 2 and hides 3 and 4;
            // values of 5 or more light all five.
            if (i < memberData.Scores)
            {
                go.SetActive(true);
            }
            else
            {
                go.SetActive(false);

            }
        }
    }

    void onFirePlayer(GameObject go)
    {
        // Passes FirePlayer to a two-button alert that names the stored account; the kick request
        // sends the id saved by Show.
        WithBackgroundAlert.Show("是否确认将“"+account+"”移出队伍", FirePlayer, EnumAlertStyle.WithTwoButton);
    }

    void FirePlayer()
    {
        usercmd.ReqTeamKickUser reqKick = new usercmd.ReqTeamKickUser();
        reqKick.Id = id;
        TeamSocketManager.Send(usercmd.TeamCmd.TeamKickUser, reqKick);
    }

    void onChangeName(object obj)
    {
        // Runs on the server's ChangeName reply and takes the name from the input field, not from
        // the reply. The update, the LOCAL_NAME save and the UpdateName event happen only when the
        // name actually differs.
        if(LoginManager.Name!= teamLeaderInputName.text )
        {
            LoginManager.Name = teamLeaderInputName.text ;
            PlayerPrefs.SetString("LOCAL_NAME", LoginManager.Name);
            LoginManager.DispatchEvent("UpdateName");
        }        
    }

    void OnNameEndEidtor(string str)
    {
        // Empty names and names caught by DirtyWordConfig are rejected with a popup, the field is
        // reset to the current LoginManager.Name, and nothing is sent.
        if (string.IsNullOrEmpty(str))
        {
            PopManager.ShowSimpleItem("昵称不能为空");
            teamLeaderInputName.text = LoginManager.Name;
            return;
        }
        else if (DirtyWordConfig.CheckIsDirtyWord(str))
        {
            PopManager.ShowSimpleItem("请不要在昵称中输入敏感的词汇哦!");
            teamLeaderInputName.text = LoginManager.Name;
            return;
        }
        else
        {
            // LoginManager.Name is left unchanged here; onChangeName updates it once the reply
            // arrives.
            usercmd.ReqChangeName reqChange = new usercmd.ReqChangeName();
            reqChange.Name = teamLeaderInputName.text;
            TeamSocketManager.Send(usercmd.TeamCmd.ChangeName, reqChange);            
        }
    }

    private void onGetRandomNickName(GameObject go)
    {
        usercmd.ReqChangeName reqChange = new usercmd.ReqChangeName();
        // The generated name is written to the field before sending, so onChangeName finds it
        // there when the reply arrives.
        reqChange.Name = StringUtil.GetName();
        teamLeaderInputName.text = reqChange.Name;
        TeamSocketManager.Send(usercmd.TeamCmd.ChangeName, reqChange);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        // The field is null when Awake has not run, as for a component added to an inactive object
        // and hidden straight away.
        if (teamLeaderInputName != null)
        {
            teamLeaderInputName.onEndEdit.RemoveListener(OnNameEndEidtor);
        }
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.ChangeName, onChangeName);
    }
}

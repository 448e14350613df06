/*
 * Shows one leaderboard row: rank, avatar, name, two stat columns, optional rank-star views and a
 * follow toggle. Init must run once before showRanckCard, because it caches the child widgets.
 * NotSelf must be set before Init, because it decides whether the follow toggle is looked up and
 * wired. showRanckCard binds a GlobalRankCardData and chooses which columns to fill.
 * refreshFollowState redraws the toggle and fan counts from that same object, which the follow
 * callback changes in place after a successful request.
 */
using DataLocal;
using pbmsg;
using UnityEngine;
using UnityEngine.UI;

public class GlobalRankCard : MonoBehaviour
{
    /// <summary>
    /// The data currently shown. The follow handler and the profile button read it when clicked, so
    /// a later showRanckCard call changes what they act on.
    /// </summary>
    public GlobalRankCardData _data;
    private Transform playerCard;
    private Text rankText;
    private GameObject headIcon;
    private Image friendType;
    private Text playerName;
    private Text score_or_incFans;
    private Text animal_or_fans;
    private Toggle followToggle;
    private Text followText;
    /// <summary>
    /// Defaults to true. The player's own card sets it to false, so its follow toggle is never
    /// wired or refreshed.
    /// </summary>
    private bool notSelf = true;

    private HeadIcon showPlayerProfileUtil;
    private GeneralRankStarView generalRankStarView;
    private GeneralRankStarView totalGeneralRankStarView;

    public bool NotSelf
    {
        get { return notSelf; }
        set { notSelf = value; }
    }

    public void Init()
    {
        playerCard = transform.FindChild("playerCard");

        // The star views are added at runtime to existing child objects. Game-rank data shows them
        // and every other kind hides them.
        generalRankStarView = playerCard.FindChild("Rank").gameObject.AddComponent<GeneralRankStarView>();
        totalGeneralRankStarView = playerCard.FindChild("TotalRank").gameObject.AddComponent<GeneralRankStarView>();

        rankText = playerCard.FindChild("rankText").GetComponent<Text>();
        headIcon = playerCard.FindChild("headIcon").gameObject;
        showPlayerProfileUtil = headIcon.AddComponent<HeadIcon>();
        friendType = playerCard.FindChild("headIcon/friendType").GetComponent<Image>();
        playerName = playerCard.FindChild("playerName").GetComponent<Text>();
        score_or_incFans = playerCard.FindChild("score_or_incFans").GetComponent<Text>();
        animal_or_fans = playerCard.FindChild("animal_or_fans").GetComponent<Text>();

        // 个人信息卡按钮
        Button ShowPlayerProfilebtn = playerCard.FindChild("ClickBg").GetComponent<Button>();
        ShowPlayerProfilebtn.onClick.AddListener(ShowPlayerPrifile);

        if (NotSelf)
        {
            // 关注按钮
            followToggle = playerCard.FindChild("followBtn").GetComponent<Toggle>();
            followText = playerCard.FindChild("followBtn").GetComponentInChildren<Text>();
            // cardData is captured when the click happens, so a late reply updates the entry it
            // was sent for. If that entry is already followed, the click only re-applies the shown
            // state. Otherwise a successful reply marks it followed and adds one to both fan
            // counts before redrawing. A failed reply redraws the unchanged state.
            EventTriggerListener.Get(followToggle.gameObject).onClick = (GameObject go) =>
            {
                GlobalRankCardData cardData = _data;
                if (cardData.isFollowed)
                {
                    refreshFollowState();
                }
                else
                {
                    GlobalRankUI.requestFollow(cardData.id, cardData.userName, () =>
                    {
                        cardData.isFollowed = true;
                        cardData.incFans++;
                        cardData.totalFans++;
                        refreshFollowState();
                    }, refreshFollowState);
                }
            };
        }

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Game-rank data shows both star views and blanks the text columns. Fan data shows the weekly
    /// gain and the total fans. Other data shows the score and the animal. After that, a rank below
    /// 1 or above 100 replaces the number with the off-list label. A rank below 1 also blanks
    /// game-rank columns and puts "--" in score columns, but fan counts stay. For example, a score
    /// entry with rank 0 shows the label and "--" twice.
    /// </summary>
    public void showRanckCard(int rank, GlobalRankCardData data)
    {
        gameObject.SetActive(true);

        _data = data;
        showPlayerProfileUtil.ShowIcon(data.photo, data.avatar, _data.id);
        rankText.text = rank.ToString();
        playerName.text = data.userName;

        if (_data.isGameRankData)
        {
            generalRankStarView.Show((int) _data.currentRankLv, (int) _data.currentRankScore);
            totalGeneralRankStarView.Show((int) _data.totalRankLv, (int) _data.totalRankScore);
            score_or_incFans.text = string.Empty;
            animal_or_fans.text = string.Empty;
        }
        else
        {
            if (data.isFans)
            {
                score_or_incFans.text = data.incFans.ToString();
                animal_or_fans.text = data.totalFans.ToString();
            }
            else
            {
                score_or_incFans.text = data.score.ToString();
                animal_or_fans.text = data.animal;
            }

            generalRankStarView.Hide();
            totalGeneralRankStarView.Hide();
        }

        if (NotSelf)
        {
            refreshFollowState();
        }
        if (rank < 1)
        {
            rankText.text = "榜外";
            if (_data.isGameRankData)
            {
                score_or_incFans.text = string.Empty;
                animal_or_fans.text = string.Empty;
            }
            else if (!data.isFans)
            {
                score_or_incFans.text = "--";
                animal_or_fans.text = "--";
            }
        }
        if (rank > 100)
        {
            rankText.text = "榜外";
        }
    }

    /// <summary>
    /// The toggle is hidden on the local player's own entry. isOn is false when the entry is
    /// already followed and true when it is not, each with its matching label. The fan columns are
    /// rewritten here so that a successful follow shows the new counts at once.
    /// </summary>
    public void refreshFollowState()
    {
        if (_data.id == LoginManager.playerId)
        {
            followToggle.gameObject.SetActive(false);

            return;
        }

        followToggle.gameObject.SetActive(true);

        if (_data.isFollowed)
        {
            followToggle.isOn = false;
            followText.text = "已关注";
        }
        else
        {
            followToggle.isOn = true;
            followText.text = "+关注";
        }

        if (_data.isFans)
        {
            score_or_incFans.text = _data.incFans.ToString();
            animal_or_fans.text = _data.totalFans.ToString();
        }
    }


    void ShowPlayerPrifile()
    {
        // A null binding or an id of 0 opens no profile.
        if (_data != null && _data.id > 0)
        {
            ProfileManager.ShowPanel(_data.id);
        }
    }
}

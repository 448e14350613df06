/*
 * Runs a looping, swipeable carousel of vehicle detail cards next to the mushroom and cherry
 * counters. Three DetailAvatar cards sit in the left, center and right slots of a "Scroll" object,
 * and a drag moves the scroll. On release it tweens toward the neighbor slot; when the tween
 * completes, or a 0.35 s backup timer fires, SetNewVehicleModel rotates the cards, snaps
 * everything back and rebinds each card to the previous, current and next model. Show(list)
 * supplies the models and subscribes to static VehiclePanel and LoginManager events that Hide
 * unsubscribes, so the two calls must stay paired. The center card hides while a child panel is
 * open and reappears when it closes.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using usercmd;
using UnityEngine.EventSystems;
using DG.Tweening;

internal class Vehicle : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private readonly int maxStarCount = 7;

    private Button infoBtn;
    private bool isInit = true;
    private Toggle dot;

    private VehicleModel currentVehicleModel;
    private List<Toggle> dotList;
    /// <summary>
    /// False from release until the slide settles, which blocks new drags mid-animation;
    /// SetNewVehicleModel sets it back to true.
    /// </summary>
    private bool iSCanDrag = true;
    private Vector3 startDragPoint;
    private Vector3 endDragPoint;
    private List<VehicleModel> vehicleModelMap;
    /// <summary>
    /// Index into vehicleModelMap of the centered model; it wraps around at both ends.
    /// </summary>
    private int currentVehicleIndex;
    private int notShowVehicleIndex1 = 0;
    private int notShowVehicleIndex2 = 0;
    private DetailAvatar currentAvatar;
    private DetailAvatar notShowingAvatar1;
    private DetailAvatar notShowingAvatar2;
    /// <summary>
    /// Cards in slot order left, center, right. After each slide this list is rotated, and card i
    /// is placed at scrollAvatarInitPostion[i].
    /// </summary>
    private List<DetailAvatar> detailAvatarList;
    /// <summary>
    /// Model indices matching detailAvatarList entry by entry, rebuilt by every SetNewVehicleModel.
    /// </summary>
    private List<int> detailAvatarModelIndexList;
    private GameObject scroll;
    private RectTransform scrollRectTransform;
    private List<GameObject> scrollAvatarList;
    /// <summary>
    /// Slot positions read from the LeftAvatar, Avatar and RightAvatar children; index 1 is the
    /// center slot.
    /// </summary>
    private List<Vector3> scrollAvatarInitPostion;
    private Vector3 scrollInitPostion;
    private Vector3 lastScrollPostion;
    private Tweener tweener;

    private Text _mushroomText;
    private Button _mushroomAddBtn;
    private Text _cherryText;
    private Button _cherryAddBtn;

	private bool isLeftScroll;
	private bool isRightScroll;

	public void Awake()
    {
        detailAvatarList = new List<DetailAvatar>();
        detailAvatarModelIndexList = new List<int>();
        scroll = transform.FindChild("Scroll").gameObject;
        scrollRectTransform = scroll.GetComponent<RectTransform>();
        scrollInitPostion = scroll.transform.localPosition;
        lastScrollPostion = scrollInitPostion;
        // Avatar1, Avatar2 and Avatar3 receive their DetailAvatar at runtime and are listed as
        // left, center and right.
        currentAvatar = scroll.transform.FindChild("Avatar2").gameObject.AddComponent<DetailAvatar>();
        notShowingAvatar1 = scroll.transform.FindChild("Avatar1").gameObject.AddComponent<DetailAvatar>();
        notShowingAvatar2 = scroll.transform.FindChild("Avatar3").gameObject.AddComponent<DetailAvatar>();
        detailAvatarList.Add(notShowingAvatar1);
        detailAvatarList.Add(currentAvatar);
        detailAvatarList.Add(notShowingAvatar2);
        scrollAvatarList = new List<GameObject>();
        scrollAvatarInitPostion = new List<Vector3>();
        GameObject avatarGameObject = scroll.transform.FindChild("LeftAvatar").gameObject;
        scrollAvatarInitPostion.Add(avatarGameObject.transform.localPosition);
        scrollAvatarList.Add(avatarGameObject);
        avatarGameObject = scroll.transform.FindChild("Avatar").gameObject;
        scrollAvatarInitPostion.Add(avatarGameObject.transform.localPosition);
        scrollAvatarList.Add(avatarGameObject);
        avatarGameObject = scroll.transform.FindChild("RightAvatar").gameObject;
        scrollAvatarInitPostion.Add(avatarGameObject.transform.localPosition);
        scrollAvatarList.Add(avatarGameObject);
        dotList = new List<Toggle>();
        infoBtn = transform.FindChild("InfoBtn").GetComponent<Button>();
        // Dot1 is the template that Show(list) clones for each further model.
        dot = transform.FindChild("DotGroup/Dot1").GetComponent<Toggle>();
        dot.interactable = false;
        dotList.Add(dot);

        Transform mTransform = transform.FindChild("mushroom");
        Transform cTransform = transform.FindChild("cherry");

        _mushroomText = mTransform.GetComponentInChildren<Text>();
        _mushroomAddBtn = mTransform.FindChild("showSharePanelBtn").GetComponent<Button>();
        _mushroomAddBtn.gameObject.SetActive(true);

        _cherryText = cTransform.GetComponentInChildren<Text>();
        _cherryAddBtn = cTransform.FindChild("showCherryRuleBtn").GetComponent<Button>();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (iSCanDrag)
        {
            startDragPoint = eventData.pressPosition;
            SetTimeout.Clear(InitScrollRect);
            if (tweener != null)
            {
                // Detaching the completion callback keeps an earlier tween from rebinding the
                // cards after a new drag has begun.
                tweener.OnComplete(null);
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (currentVehicleModel != null && iSCanDrag)
        {
            Vector2 currentDragPoint = eventData.position;
            float moveX = currentDragPoint.x - startDragPoint.x;
            // Follows the finger at one world unit per 100 pixels of horizontal drag; for example,
            // a 250 px drag shifts the scroll 2.5 units from its start.
            scroll.transform.position = scrollInitPostion + new Vector3(moveX / 100, 0, 0);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (currentVehicleModel != null && iSCanDrag)
        {
            Vector2 endDragPoint = eventData.position;
            float moveX = endDragPoint.x - startDragPoint.x;

            GameObject animationTree = null;
            Vector3 convertPostion = scrollAvatarInitPostion[1];
            float disposePositionX = 0;

			isLeftScroll = false;
			isRightScroll = false;

			// Dragging right brings in the previous model from the left slot, and dragging left
			// brings in the next from the right slot. The flags tell SetNewVehicleModel which way
			// to rotate the cards.
			if (moveX > 0)
            {
                currentVehicleIndex--;
                animationTree = scrollAvatarList[0];
				isRightScroll = true;
				// Tween distance is the stored center x minus the neighbor's current x, so the
				// scroll moves the neighbor onto the center slot.
				disposePositionX = convertPostion.x - animationTree.transform.position.x;
            }
            else if (moveX < 0)
            {
                currentVehicleIndex++;
                animationTree = scrollAvatarList[2];
				isLeftScroll = true;
				disposePositionX = convertPostion.x - animationTree.transform.position.x;
			}
            // A release with no horizontal movement leaves the index and the cards unchanged.
            if (moveX != 0)
            {
                iSCanDrag = false;
                tweener = scrollRectTransform.DOMoveX(scroll.transform.position.x + disposePositionX, 0.3f);
                tweener.OnComplete(onInitScrollRect);
                // Wraps the index: with 4 models, 4 becomes 0 and -1 becomes 3.
                currentVehicleIndex = currentVehicleIndex < vehicleModelMap.Count ? currentVehicleIndex : 0;
                currentVehicleIndex = currentVehicleIndex >= 0 ? currentVehicleIndex : vehicleModelMap.Count - 1;
                // Backup timer: if onInitScrollRect has not run within 0.35 s, InitScrollRect does
                // the same work, and whichever runs first stops the other.
                SetTimeout.Start(InitScrollRect, 0.35f);
            }
        }
    }

    private void onInitScrollRect()
    {
        SetTimeout.Clear(InitScrollRect);
        SetNewVehicleModel();
        UpdateView();
    }

    private void InitScrollRect()
    {
        // Detaching completion keeps the tween from running SetNewVehicleModel a second time.
        tweener.OnComplete(null);
        SetNewVehicleModel();
        UpdateView();
    }

    private void SetNewVehicleModel()
    {
        iSCanDrag = true;
        currentVehicleModel = vehicleModelMap[currentVehicleIndex];
        int index1 = currentVehicleIndex - 1;
        int index2 = currentVehicleIndex + 1;
        // Neighbor indices wrap like the current index. With one model, all three cards show model
        // 0; with two, both neighbors of index 0 are index 1.
        index1 = index1 < vehicleModelMap.Count ? index1 : 0;
        index1 = index1 >= 0 ? index1 : vehicleModelMap.Count - 1;
        index2 = index2 < vehicleModelMap.Count ? index2 : 0;
        index2 = index2 >= 0 ? index2 : vehicleModelMap.Count - 1;
        detailAvatarModelIndexList.Clear();
        detailAvatarModelIndexList.Add(index1);
        detailAvatarModelIndexList.Add(currentVehicleIndex);
        detailAvatarModelIndexList.Add(index2);

		// On a left scroll the old left card moves to the end, so the former right card, already
		// showing the new current model, becomes center; a right scroll does the reverse. A card
		// whose model is unchanged skips rebinding in DetailAvatar.Show.
		if (isLeftScroll)
        {
            DetailAvatar animateionTree = detailAvatarList[0];
            detailAvatarList.RemoveAt(0);
            detailAvatarList.Add(animateionTree);
        }
        else if (isRightScroll)
        {
            DetailAvatar animateionTree = detailAvatarList[detailAvatarList.Count - 1];
            detailAvatarList.RemoveAt(detailAvatarList.Count - 1);
            detailAvatarList.Insert(0, animateionTree);
        }

        // Snaps the scroll back and puts each card on its slot in the same step, so the swap is
        // not seen.
        scroll.transform.position = scrollInitPostion;
        for (var i = 0; i < detailAvatarList.Count; i++)
        {
            DetailAvatar detailAvatar = detailAvatarList[i];
            detailAvatar.transform.localPosition = scrollAvatarInitPostion[i];
            int modelIndex = detailAvatarModelIndexList[i];
            VehicleModel vehicleModel = vehicleModelMap[modelIndex];
            detailAvatar.Show(vehicleModel, vehicleModelMap, isInit);
        }
        currentAvatar = detailAvatarList[1];
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Show(List<VehicleModel> vehicleModelMap)
    {
        this.vehicleModelMap = vehicleModelMap;

        int len = dotList.Count;
        // Dots are only added here, never removed, so dotList always holds at least one dot per
        // model.
        for (var i = len; i < vehicleModelMap.Count; i++)
        {
            GameObject dotGameObject = Instantiate(dot.gameObject);
            dotGameObject.transform.SetParent(dot.transform.parent);
            dotGameObject.transform.localScale = Vector3.one;
            Toggle dot1 = dotGameObject.GetComponent<Toggle>();
            dotList.Add(dot1);
        }

        currentVehicleIndex = 0;
        // With isInit true, the first binding wires the card buttons and delays their renders; it
        // is set false after UpdateView, so later slides do neither.
        isInit = true;
        SetNewVehicleModel();

        gameObject.SetActive(true);

        // Every listener added here is removed in Hide; calling Show twice without Hide in between
        // adds them twice.
        infoBtn.onClick.AddListener(onShowNotice);

        VehiclePanel.onShowMakerHandler += VehiclePanel_onShowMakerHandler;
        VehiclePanel.onShowAvatarHandler += VehiclePanel_onShowAvatarHandler;
        VehiclePanel.onHideChildViewHandler += VehiclePanel_onHideChildViewHandler;

        _mushroomAddBtn.onClick.AddListener(onShowGetMushroom);
        _cherryAddBtn.onClick.AddListener(onShowGetCherry);

        LoginManager.jiangguo.OnValueChange += Jiangguo_OnValueChange;
        LoginManager.mushRoom.OnValueChange += Mogu_OnValueChange;

        isInit = true;
        UpdateView();
        isInit = false;
    }

    /// <summary>
    /// Opening the avatar view, the maker view, the notice or the share and rules panels hides the
    /// center card. VehiclePanel_onHideChildViewHandler or the panel's "hide" event shows it again.
    /// </summary>
    private void VehiclePanel_onShowAvatarHandler(int id)
    {
        currentAvatar.Hide();
    }

    private void VehiclePanel_onShowMakerHandler(VehicleModel vehicleModel)
    {
        currentAvatar.Hide();
    }

    private void Mogu_OnValueChange()
    {
        _mushroomText.text = LoginManager.mushRoom.Value.ToString();
    }

    private void Jiangguo_OnValueChange()
    {
        _cherryText.text = LoginManager.jiangguo.Value.ToString();
    }

    private void onShowGetMushroom()
    {
        currentAvatar.Hide();
        // The "hide" listener fires once: it removes itself when the share panel closes.
        ModuleManager.AddEventListener("hide", onHideShareGamePanel);
        ModuleManager.Show(ModuleType.SHARE_PANEL, null);
    }

    private void onHideShareGamePanel(BaseEvent obj)
    {
        ModuleManager.RemoveEventListener("hide", onHideShareGamePanel);
        currentAvatar.Show();
    }

    private void onShowGetCherry()
    {
        currentAvatar.Hide();
        ModuleManager.AddEventListener("hide", onHideRulesOfPanel);
        ModuleManager.Show(ModuleType.RULESOFJIANGUO_PANEL, null);
    }

    private void onHideRulesOfPanel(BaseEvent obj)
    {
        ModuleManager.RemoveEventListener("hide", onHideRulesOfPanel);
        currentAvatar.Show();
    }

    private void onShowNotice()
    {
        currentAvatar.Hide();
        VehiclePanel.FireShowNoticeHandler();
    }

    private void VehiclePanel_onHideChildViewHandler(bool isHideByMakerSucess)
    {
        currentAvatar.Show();
    }

    private void UpdateView()
    {
        Jiangguo_OnValueChange();
        Mogu_OnValueChange();
        if (currentVehicleModel != null)
        {
            // Checks the dot for the current index, which Show(list) guarantees exists.
            Toggle isShowDot = dotList[currentVehicleIndex];
            isShowDot.isOn = true;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        SetTimeout.Clear(InitScrollRect);
        LoginManager.jiangguo.OnValueChange -= Jiangguo_OnValueChange;
        LoginManager.mushRoom.OnValueChange -= Mogu_OnValueChange;
        ModuleManager.RemoveEventListener("hide", onHideRulesOfPanel);
        ModuleManager.RemoveEventListener("hide", onHideShareGamePanel);
        VehiclePanel.onShowAvatarHandler -= VehiclePanel_onShowAvatarHandler;
        VehiclePanel.onShowMakerHandler -= VehiclePanel_onShowMakerHandler;
        VehiclePanel.onHideChildViewHandler -= VehiclePanel_onHideChildViewHandler;

        // Hide(true) clears each card's listeners and model, so the next Show rebinds every card.
        for (var i = 0; i < detailAvatarList.Count; i++)
        {
            DetailAvatar detailAvatar = detailAvatarList[i];
            detailAvatar.Hide(true);
        }
        infoBtn.onClick.RemoveListener(onShowNotice);
        _mushroomAddBtn.onClick.RemoveListener(onShowGetMushroom);
        _cherryAddBtn.onClick.RemoveListener(onShowGetCherry);
    }
}

/*
 * Three-step phone number change flow whose steps live in the children named One, Two and Three.
 * Show opens step one and subscribes to step events on the given dispatcher. Step one's next opens
 * step two, and step two's next opens step three with the event's payload. Step three's next, or a
 * ChangePhoneNumHide event, closes the whole panel through Hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePhoneNumPanel : MonoBehaviour
{
    private ChangePhoneNumStepOne changePhoneNumStepOne;
    private ChangePhoneNumStepTwo changePhoneNumStepTwo;
    private ChangePhoneNumStepThree changePhoneNumStepThree;
    private EventDispatcher eventDispatcher;

    /// <summary>
    /// The dispatcher is kept so Hide can later unsubscribe the same handlers.
    /// </summary>
    public void Show(EventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;
        changePhoneNumStepOne.Show(eventDispatcher);
        changePhoneNumStepTwo.Hide();
        changePhoneNumStepThree.Hide();
        this.gameObject.SetActive(true);
        eventDispatcher.AddEventListener(AccountRegisterEvent.ChangePhoneNumHide, onHide);
        eventDispatcher.AddEventListener(AccountRegisterEvent.ChangePhoneNumStepOneOfNext, onStepOneOfNext);
        eventDispatcher.AddEventListener(AccountRegisterEvent.ChangePhoneNumStepTwoOfNext, onStepTwoOfNext);
        eventDispatcher.AddEventListener(AccountRegisterEvent.ChangePhoneNumStepThreeOfNext, onStepThreeOfNext);
    }

    private void onStepThreeOfNext(BaseEvent obj)
    {
        Hide();
    }

    private void onStepTwoOfNext(BaseEvent obj)
    {
        changePhoneNumStepOne.Hide();
        changePhoneNumStepTwo.Hide();
        changePhoneNumStepThree.Show(eventDispatcher, obj.EventObj);
    }

    private void onStepOneOfNext(BaseEvent obj)
    {
        changePhoneNumStepOne.Hide();
        changePhoneNumStepTwo.Show(eventDispatcher);
        changePhoneNumStepThree.Hide();
    }

    private void onHide(BaseEvent obj)
    {
        Hide();
    }

    /// <summary>
    /// Unsubscribes before deactivating, so a later Show does not add a second copy of each
    /// handler. The null check covers Hide being called before the first Show, as
    /// AccountSettingPanel.OnInit does.
    /// </summary>
    public void Hide()
    {
        if (eventDispatcher != null)
        {
            eventDispatcher.RemoveEventListener(AccountRegisterEvent.ChangePhoneNumHide, onHide);
            eventDispatcher.RemoveEventListener(AccountRegisterEvent.ChangePhoneNumStepOneOfNext, onStepOneOfNext);
            eventDispatcher.RemoveEventListener(AccountRegisterEvent.ChangePhoneNumStepTwoOfNext, onStepTwoOfNext);
            eventDispatcher.RemoveEventListener(AccountRegisterEvent.ChangePhoneNumStepThreeOfNext, onStepThreeOfNext);
        }
        this.gameObject.SetActive(false);
        changePhoneNumStepOne.Hide();
        changePhoneNumStepTwo.Hide();
        changePhoneNumStepThree.Hide();
    }

    /// <summary>
    /// Adds the step components at runtime. Show and Hide both depend on these fields.
    /// </summary>
    void Awake()
    {
        this.changePhoneNumStepOne = transform.FindChild("One").gameObject.AddComponent<ChangePhoneNumStepOne>();
        this.changePhoneNumStepTwo = transform.FindChild("Two").gameObject.AddComponent<ChangePhoneNumStepTwo>();
        this.changePhoneNumStepThree = transform.FindChild("Three").gameObject.AddComponent<ChangePhoneNumStepThree>();
    }
}

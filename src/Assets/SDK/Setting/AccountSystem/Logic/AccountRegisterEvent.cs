/// <summary>
/// Event type for the phone-change flow; its string constants name the step transitions and the
/// hide request that the step panels dispatch through an EventDispatcher.
/// </summary>
class AccountRegisterEvent : BaseEvent
{
    public AccountRegisterEvent(string type, object evtObj = null) : base(type, evtObj) { }

    public static readonly string ChangePhoneNumStepOneOfNext = "ChangePhoneNumStepOneOfNext";
    public static readonly string ChangePhoneNumStepTwoOfNext = "ChangePhoneNumStepTwoOfNext";
    public static readonly string ChangePhoneNumStepThreeOfNext = "ChangePhoneNumStepThreeOfNext";

    public static readonly string ChangePhoneNumHide = "ChangePhoneNumStepOneOfHide";
}

/// <summary>
/// Four sign states, numbered 0 to 3 in the order they are declared.
/// </summary>
public enum SignStatus
{
    signable,
    alreadySign,
    OutOfDate,
    noMatchDate,
}

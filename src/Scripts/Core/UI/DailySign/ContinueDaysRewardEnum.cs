/// <summary>
/// Reward tiers whose numeric values equal their day counts: 7, 14 and 28.
/// </summary>
public enum ContinueDaysRewardEnum
{
    Day7 = 7,
    Day14 = 14,
    Day28 = 28,
}

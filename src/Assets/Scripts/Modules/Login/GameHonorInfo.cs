/// <summary>
/// Pairs an animalID with a score as plain data, with no logic.
/// </summary>
public class GameHonorInfo
{
    public uint animalID;
    public uint score;
}

/*
 * Contract for the in-battle HUD: exposes its sub-widgets and takes calls to update life, skill
 * cooldowns, time, messages, death and result screens, team members, the feed button and the radar
 * position.
 */
using UnityEngine;
using usercmd;

public interface IBattleUI
{
    UIDiveInWater DiveManager { get; }
    UIBarExp ExpBar { get; }
    EmotionUI EmoManager { get; }
    PingUI pingUI { get; }
    NewEatUI EvoTips { get; }
    UIBarAir AirBar { get; }
    UIBarWater WaterBar { get; }

    void Show();
    void Hide();
    /// <summary>
    /// A plain method, so it runs only when the holder of the interface calls it.
    /// </summary>
    void Update();
    void Dispose();
    void ChangeAnimal(uint level);
    void SetLife(int life);
    void ShowSkillCD(float cdTime, uint skillIndex = 0);
    void ShowTime(uint time);
    void ShowPop(string txt);
    void ShowWarning(string txt);
    void ShowDeathUI(MsgDeath data);
    void ShowResultUI(MsgEndRoom data);
    void RemoveTeamMember(ulong uid);
    void SwitchFeedBtn(bool value);
    void UpdateMyPosInRadar(Vector3 pos);
}

/*
 * Keeps the battle-server connection alive and measures its latency. Setup registers login and
 * disconnect handlers. A login subscribes to heartbeat replies, starts a 5-second repeating tick
 * and seeds _lastResponse. Each tick sends a heartbeat, or tears the connection down once 30
 * seconds pass without a reply. The tick and the reply handler share _lastSend and _isWaiting to
 * compute the ping shown in the battle UI.
 */
using UnityEngine;

public class BattleHeartBeatListener
{
    static float _lastResponse;
    static float _lastSend;
    static bool _isWaiting;

	public static void Setup()
	{
		SocketManager.AddCmdListener(usercmd.MsgTypeCmd.Login, OnBattleServerLogin);
        SocketManager.AddEventListener("Disconnect", OnBattleServerDisConnect);
    }

    public static void Clear()
    {
        SetInterval.Clear(OnInterval);
    }

    static void OnBattleServerLogin(object obj)
    {
        SocketManager.AddCmdListener(usercmd.MsgTypeCmd.HeartBeat, OnHeartBeatResponse);
        SetInterval.Start(OnInterval, 5, true);
        // Seeding the reply time here keeps the first tick from comparing against a stale value
        // and dropping the new connection at once.
        _lastResponse = Time.time;
    }

    static void OnBattleServerDisConnect(BaseEvent evt)
    {
        SetInterval.Clear(OnInterval);
        if (!StageManager.IsSwitching)
        {
            // 回大厅场景
            StageManager.Show(EnumStageType.UI);
        }
        PopManager.ShowSimpleItem("网络无法连接，请检查网络设置", POP_TYPE.OK, 1.5f);

    }

    static void OnInterval()
    {
        // Example: last reply at 100s and a tick at 135s gives 35 > 30, so the connection is
        // closed and the lobby stage is shown.
        if (Time.time - _lastResponse > 30)
        {
            Debug.LogError("Battle Server Lose Connnect....");

            SetInterval.Clear(OnInterval);
            SocketManager.Close(false);

            // 回大厅场景
            StageManager.Show(EnumStageType.UI);
        }
        else 
        {
            // The send time is recorded only when no heartbeat is outstanding, so ping is measured
            // from the first unanswered send.
            if (!_isWaiting)
            {
                _lastSend = Time.time;
                _isWaiting = true;
            }
            else
            {
                // While still waiting, the displayed ping keeps growing with the time since that
                // first unanswered send.
                var battle = StageManager.CurrentStage as BattleStage;
                var bui = battle != null ? battle.BattleUI : null;
                if (bui != null && bui.pingUI != null)
                {
                    bui.pingUI.SetPing(Time.time - _lastSend);
                }
            }
            SocketManager.Send(usercmd.MsgTypeCmd.HeartBeat);
        }
    }

    static void OnHeartBeatResponse(object obj)
    {
        _lastResponse = Time.time;
        _isWaiting = false;

        var battle = StageManager.CurrentStage as BattleStage;
        var bui = battle != null ? battle.BattleUI : null;
        if (bui != null && bui.pingUI != null)
        {
            // A reply clears the waiting flag, so the next tick starts a fresh measurement.
            bui.pingUI.SetPing(_lastResponse - _lastSend);
        }
    }
}

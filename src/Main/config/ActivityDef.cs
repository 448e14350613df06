/** 活动表定义 */

using System;
using System.Collections.Generic;

/// <summary>
/// Reads one activity record from a ByteArray, field by field in a set order. It splits the comma
/// lists into icon names and prerequisite task ids, and turns the reward text into an id and a
/// count. IsOpen then reports whether server time falls inside the start and end times.
/// </summary>
public class ActivityDef 
{
    public uint id;
    public string name;
    public string desc;
    public string tip;
    public uint type;
    public uint typeValue;
    public uint reward;
    public uint rewardCount;
    public string startTime;
    public string endTime;
    public string showTime;
    public List<string> iconList;
    public List<uint> pretaskList;

    /// <summary>
    /// Read order and widths must stay exactly as they are, because ActivityConfig.Parse reads
    /// records back to back from one buffer.
    /// </summary>
    public void Read(ByteArray buf)
    {
        id = buf.ReadUnsignedInt();
        name = buf.ReadUTFByte(32);
        desc = buf.ReadUTFByte(256);
        tip = buf.ReadUTFByte(64);
        type = buf.ReadUnsignedInt();

        iconList = new List<string>();
        // Empty pieces are dropped, so "a,,b" gives the icons a and b.
        string[] icons = buf.ReadUTFByte(32).Split(',');
        for (int i = 0, count = icons.Length; i < count; ++i)
            if (!String.IsNullOrEmpty(icons[i]))
                iconList.Add(icons[i]);

        typeValue = buf.ReadUnsignedInt();

        string[] rewards = buf.ReadUTFByte(32).Split('-');     // 每日签到年历特殊处理 1021-01|1021-02|1021-03|1021-04
        // For "1021-01", reward becomes 1021 and rewardCount becomes 1. Text without '-' leaves
        // both at 0. Parts after the second are ignored.
        if (rewards.Length > 1)
        {
            reward = UInt32.Parse(rewards[0]);
            rewardCount = UInt32.Parse(rewards[1]);
        }

        startTime = buf.ReadUTFByte(32);
        endTime = buf.ReadUTFByte(32);
        showTime = buf.ReadUTFByte(64);

        pretaskList = new List<uint>();
        string[] tasks = buf.ReadUTFByte(32).Split(',');
        // The task string has already been read, so returning here still leaves the buffer at the
        // next record. Records with id 0 keep an empty pretaskList.
        if (this.id == 0)
            return;
        for (int i = 0, count = tasks.Length; i < count; ++i)
            if (!String.IsNullOrEmpty(tasks[i]))
                pretaskList.Add(UInt32.Parse(tasks[i]));
    }

    // 如果奖励是活动专属装扮
    public bool rewardIsAvatar { get { return reward > 100000; } }

    /// <summary>
    /// Both bounds are inclusive. Convert.ToDateTime throws if either time string cannot be parsed.
    /// </summary>
    public bool IsOpen
    {
        get
        {
            DateTime endTimeDateTime = Convert.ToDateTime(endTime);
            double endDoubleTime = LocalTime.GetSeconds(endTimeDateTime); // 直接用LocalTime计算

            DateTime startTimeDateTime = Convert.ToDateTime(startTime);
            double startDoubleTime = LocalTime.GetSeconds(startTimeDateTime);

            return TimeManager.ServerTime >= startDoubleTime && TimeManager.ServerTime <= endDoubleTime;
        }
    }
}

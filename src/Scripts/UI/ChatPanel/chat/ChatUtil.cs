/*
 * Static chat helpers: a one-line preview with a red channel tag, cut to a given width, the
 * channel names it uses, and three converters that copy the same six fields from different profile
 * records into a usercmd.UserDetail.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天工具
/// </summary>
public class ChatUtil
{
    /// <summary>
    /// Slot 0 is the channel name inside a red rich-text colour tag, slot 1 is the sender's account
    /// and slot 2 is the message.
    /// </summary>
    public static string CHAT_PREVIEW_TEXT = "<color=#FF0000FF>[{0}]</color>[{1}]:{2}";
    public static string DOTS = "...";
    public static string CHANNEL_NAME_PRIVATE = "私聊";
    public static string CHANNEL_NAME_WORLD = "世界";
    public static string CHANNEL_NAME_TEAM = "团队";
    public static string CHANNEL_NAME_SYSTEM = "系统";

    /// <summary>
    /// 设置预览文本，超出宽度时截断
    /// </summary>
    public static void SetPreviewText(ChatMessageVO vo, Text text, float limit)
    {
        // The preview is built one character at a time, measuring preferredWidth after each. The
        // first character that brings the width to the limit or beyond ends the loop and gets the
        // dots appended, so the result can be wider than the limit. Text that never reaches the
        // limit gets no dots.
        text.text = string.Empty;
        string preview = string.Format(CHAT_PREVIEW_TEXT, GetChannelNameByType(vo.type), vo.sender.Account, vo.message);
        for (int i = 0; i < preview.Length; i++)
        {
            text.text += preview[i];
            if (text.preferredWidth >= limit)
            {
                text.text += DOTS;
                break;
            }
        }
    }

    /// <summary>
    /// Types without a case, such as the send types, return an empty name, which shows as "[]" in
    /// the preview.
    /// </summary>
    private static string GetChannelNameByType(ChatMessageVO.Type type)
    {
        switch (type)
        {
            case ChatMessageVO.Type.PRIVATE_REV:
            case ChatMessageVO.Type.PRIVATE_SYSTEM:
                return CHANNEL_NAME_PRIVATE;
            case ChatMessageVO.Type.TEAM_REV:
                return CHANNEL_NAME_TEAM;
            case ChatMessageVO.Type.WORLD_REV:
                return CHANNEL_NAME_WORLD;
            case ChatMessageVO.Type.SYSTEM:
                return CHANNEL_NAME_SYSTEM;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Only Account, Id, Sex, PassIcon, Icon and State are copied; every other UserDetail field
    /// keeps its default value.
    /// </summary>
    public static usercmd.UserDetail RetSnsDetailInfo_To_UserDetail(usercmd.RetSnsDetailInfo info)
    {
        usercmd.UserDetail detail = new usercmd.UserDetail();
        detail.Account = info.Account;
        detail.Id = info.Id;
        detail.Sex = info.Sex;
        detail.PassIcon = info.PassIcon;
        detail.Icon = info.Icon;
        detail.State = info.State;
        return detail;
    }

    public static usercmd.UserDetail RelationUser_To_UserDetail(usercmd.RelationUser info)
    {
        usercmd.UserDetail detail = new usercmd.UserDetail();
        detail.Account = info.Account;
        detail.Id = info.Id;
        detail.Sex = info.Sex;
        detail.PassIcon = info.PassIcon;
        detail.Icon = info.Icon;
        detail.State = info.State;
        return detail;
    }

    public static usercmd.UserDetail FanUser_To_UserDetail(usercmd.RetFansList.FanUser info)
    {
        usercmd.UserDetail detail = new usercmd.UserDetail();
        detail.Account = info.Account;
        detail.Id = info.Id;
        detail.Sex = info.Sex;
        detail.PassIcon = info.PassIcon;
        detail.Icon = info.Icon;
        detail.State = info.State;
        return detail;
    }
}

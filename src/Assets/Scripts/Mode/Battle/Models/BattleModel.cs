/*
 * Singleton holding the current battle's state: the local player's info, the map ID and derived
 * map type, rank, score and per-map best scores. Players are indexed twice, by player id and by
 * ball id, and AddPlayer, RemovePlayer and ResetPlayerInfo keep both maps in step. Setting MyInfo
 * or TreeData raises an event. Clear drops players, grids, tree data and all listeners, but keeps
 * the best scores and map fields.
 */
using System.Collections.Generic;

using UnityEngine;
using usercmd;

public class BattleModel : SingletonBase<BattleModel>
{
    int _battleMode;
    int _mapType;
    usercmd.MsgPlayer _myInfo;

    /// <summary>
    /// Default map ID. _mapType stays 0 until the mapID setter runs.
    /// </summary>
    uint _mapID=1001;
    uint _myRank;
    uint _myTeamID;
  
    uint _leftRewardMoney;
    uint _myTicket;

    uint _currScore;

    public uint teamNoticCD;
    public float startTime;
    List<usercmd.MessageNotifyRefreshTree.TreeData> _treeData;

    List<Vector2> _grids;
    Dictionary<ulong, usercmd.MsgPlayer> _playerList;
    Dictionary<uint, usercmd.MsgPlayer> _playerBallDic;
    Dictionary<uint, uint> _highestScoreDic;

    public BattleModel()
    {
        _grids = new List<Vector2>();
        _playerList = new Dictionary<ulong, MsgPlayer>();
        _playerBallDic = new Dictionary<uint, MsgPlayer>();
        _highestScoreDic = new Dictionary<uint, uint>();
        // Seeds a zero best score for each configured map, so MaxScore finds an entry for those
        // IDs.
        foreach (var item in GameConfig.MapIDList)
        {
            _highestScoreDic.Add(item, 0);
        }
    }



    public uint MyTeamID
    {
        get { return _myTeamID; }
        set { _myTeamID = value; }
    }
    public MsgPlayer MyInfo
    {
        set
        {
            // Registers the player in both lookup maps before storing it, so lookups by id or ball
            // id find the local player right away.
            AddPlayer(value); 
            _myInfo = value;
            DispatchEvent(BaseEvent.UPDATE);
        }
        get
        {
            return _myInfo;
        }
    }
    public ulong myID
    {
        get
        {
            if (_myInfo == null)
                return 0;
            return _myInfo.id;
        }
    }
    public int battleMode
    {
        get
        {
            return _battleMode;
        }
        set
        {
            _battleMode = value;
        }
    }
    public uint mapID
    {
        get
        {
            return _mapID;
        }
        set
        {
            _mapID = value;
            // Setting the map ID also refreshes mapType from GameConfig. Assigning mapType
            // directly overrides it until the next mapID set.
            _mapType = GameConfig.GetMapType(_mapID);
        }
    }
    public int mapType
    {
        get
        {
            return _mapType;
        }
        set
        {
            _mapType = value;
        }
    }
    public uint myRank
    {
        get
        {
            return _myRank;
        }
        set
        {
            _myRank = value;
        }
    }
    public uint leftRewardMoney
    {
        get
        {
            return _leftRewardMoney;
        }
        set
        {
            _leftRewardMoney = value;
        }
    }
    public uint myTicket
    {
        get
        {
            return _myTicket;
        }
        set
        {
            _myTicket = value;
        }
    }

    public uint CurrScore
    {
        get { return _currScore; }
        set { _currScore = value; }
    }

    public uint MaxScore
    {
        get
        {
            // Reads with the indexer and has no fallback, unlike GetHighestScore. The current map
            // must have been seeded in the constructor or set through SetHighestScore.
            return _highestScoreDic[_mapID];
        }
    }

    public void SetHighestScore(uint mapID, uint score)
    {
        // Adds a missing map ID, or overwrites an existing score without comparing, so the caller
        // decides whether the new score is higher.
        _highestScoreDic[mapID] = score;
    }

    public uint GetHighestScore(uint mapID)
    {
        if (_highestScoreDic.ContainsKey(mapID))
        {
            return _highestScoreDic[mapID];
        }
        return 0;
    }

    public void AddPlayer(MsgPlayer player)
    {
        // A known id overwrites both entries. Removing an entry under a previous ball id is left
        // to ResetPlayerInfo.
        if (_playerList.ContainsKey(player.id))
        { 
            _playerList[player.id] = player;
            _playerBallDic[player.ballId] = player;
        }
        else
        {
            _playerList.Add(player.id, player);
            _playerBallDic.Add(player.ballId, player);
        }
        
    }
    public void RemovePlayer(ulong id)
    {
        MsgPlayer player;
        _playerList.TryGetValue(id, out player);
        // For an unknown id, TryGetValue leaves player null and nothing is removed.
        if (player != null)
        {
            _playerList.Remove(id);
            _playerBallDic.Remove(player.ballId);
        }
    }

    public void ResetPlayerInfo(uint oldBallID, MsgPlayer player)
    {
        if (_playerBallDic.ContainsKey(oldBallID))
        {
            _playerBallDic.Remove(oldBallID);
        }
        // Add throws if the new ball id is still mapped. The player-id map is not touched here.
        _playerBallDic.Add(player.ballId, player);
    }

    public MsgPlayer GetPlayerInfoByBallID(uint ballID)
    {
        MsgPlayer player;
        _playerBallDic.TryGetValue(ballID, out player);
        return player;
    }

    public MsgPlayer GetPlayerInfoByID(ulong id)
    {
        MsgPlayer player;
        _playerList.TryGetValue(id, out player);
        return player;
    }

    public bool HasPlayer(uint ballID)
    {
        MsgPlayer player;
        return _playerBallDic.TryGetValue(ballID, out player);
    }

    public uint GetBallID(ulong playerID)
    {
        MsgPlayer player;
        _playerList.TryGetValue(playerID, out player);
        if (player == null)
            return 0;
        return player.ballId;
    }


    public bool IsMyBall(uint ballID)
    {
        // Compares against the local player's ball, so MyInfo must be set first.
        return _myInfo.ballId == ballID;
    }

     

    public List<usercmd.MessageNotifyRefreshTree.TreeData> TreeData
    {
        get { return _treeData; }
        set { _treeData = value; DispatchEvent(BattleEvent.TREE_UPDATE); }
    }


    public void Clear()
    {
       
        if (_treeData != null)
        {
            _treeData = null;
        }
        // Also removes every event listener, so listeners must register again for the next battle.
        RemoveAllEventListender();
        _grids.Clear();
        _playerList.Clear();
        _playerBallDic.Clear();
    }
}

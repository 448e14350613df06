/*
 * Singleton that only writes each analysis key it receives to the Unity console.
 */
using UnityEngine;

public class GameAnalysisMgr : SingletonBase<GameAnalysisMgr>
{
    public void AddAnalysis(string key)
    {
        Debug.Log("analysis: " + key);
    }
}

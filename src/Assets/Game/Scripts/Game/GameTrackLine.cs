/*
 * Runs one map route of up to 14 selectable points. Online tags each of Btn1–Btn14 with a
 * GameTrackPoint and binds to them, in config order, the animals whose Type equals this route's
 * type. Open(true) shows the route and refreshes every point, and the first time the route is
 * shown the two page backgrounds and then the points are revealed one by one. Lock and Complete
 * start true and are set from outside by UIGameTrack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameTrackLine : MonoBehaviour
{
    /// <summary>
    /// Values match the animal Type numbers in config; 4 is skipped, so an animal of Type 4 matches
    /// no route.
    /// </summary>
    public enum Type { Land = 1, Ocean = 2, Sky = 3, Desert = 5 }

    UIGameTrack MANAGER;
    Toggle m_Index;

    bool m_Lock = true;
    bool m_Complete = true;

    public List<GameTrackPoint> POINTS = new List<GameTrackPoint>();

    public bool Lock
    {
        get
        {
            return m_Lock;
        }

        set
        {
            m_Lock = value;
        }
    }

    public bool Complete
    {
        get
        {
            return m_Complete;
        }

        set
        {
            m_Complete = value;
        }
    }

    [HideInInspector]
    Type m_type = Type.Land;

    public Type type
    {
        get
        {
            return m_type;
        }

        set
        {
            m_type = value;
        }
    }

    public Toggle INDEX
    {
        get
        {
            return m_Index;
        }

        set
        {
            m_Index = value;
        }
    }

    List<Image> BG = new List<Image>();

    public void Online(Type _type, UIGameTrack _MANAGER)
    {
        type = _type;
        MANAGER = _MANAGER;

        POINTS.Add(transform.Find("Viewport/Content/Btn1").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn2").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn3").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn4").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn5").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn6").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn7").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn8").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn9").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn10").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn11").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn12").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn13").gameObject.AddComponent<GameTrackPoint>());
        POINTS.Add(transform.Find("Viewport/Content/Btn14").gameObject.AddComponent<GameTrackPoint>());

        BG.Add(transform.Find("Viewport/Content/Page1").GetComponent<Image>());
        BG.Add(transform.Find("Viewport/Content/Page2").GetComponent<Image>()); ;

        // count is both the next free point and the number bound so far; once 14 animals are
        // bound, further matching ones are only logged and get no point.
        int count = 0;
        foreach (AnimalEx animal in AnimalExConfig.Ins.ANIMALTOTAL.Values)
        {
            // Casting the int lets it compare against this route's enum value; e.g. an animal with
            // Type 5 lands on the Desert route.
            Type tar = (Type)animal.Type;
            if (tar == type)
            {
                if (count < POINTS.Count)
                {
                    POINTS[count].Online(animal, this);
                    count++;
                }
                else
                {
                    Debug.Log("到达上限: " + count);
                }

            }
        }
    }

    public void Open(bool result)
    {
        gameObject.SetActive(result);

        if (result)
        {
            Refresh();
        }
    }

    public void Refresh()
    {
        for (int i = 0; i < POINTS.Count; i++)
        {
            GameTrackPoint point = POINTS[i];
            point.Refresh();
        }

        // Started on MainEntry rather than on this component, so the reveal keeps running even if
        // this route's GameObject is deactivated.
        MainEntry.Instance.StartCoroutine(FirstPresent());
    }

    bool first = true;

    /// <summary>
    /// Shows each background, then each point, 0.05 seconds apart: 2 + 14 steps take about 0.8
    /// seconds. first is cleared only at the end, so later Refresh calls start the coroutine but it
    /// does nothing.
    /// </summary>
    IEnumerator FirstPresent()
    {
        if (first)
        {
            for (int i = 0; i < BG.Count; i++)
            {
                Image img = BG[i];
                img.gameObject.SetActive(true);
                yield return new WaitForSeconds(.05f);
            }

            for (int i = 0; i < POINTS.Count; i++)
            {
                GameTrackPoint point = POINTS[i];
                point.gameObject.SetActive(true);
                yield return new WaitForSeconds(.05f);
            }

            first = false;
        }
    }
}

/*
 * Small helpers that wrap Unity object creation, destruction and transform setting, plus a parser
 * that pulls four fields out of a semicolon-separated GPS string.
 */
using UnityEngine;

public class FriendTool : SingletonBase<FriendTool>
{
    public GameObject Copy(GameObject target)
    {
        GameObject g = GameObject.Instantiate(target);
        return g;
    }

    public void SetParent(Transform target,Transform newParent)
    {
        // A null target is ignored here, while SetLocalPosition and SetLocalScale expect a
        // non-null transform.
        if (target == null)
        {
            return;
        }
        target.SetParent(newParent);
    }

    public void SetLocalPosition(Transform target,Vector3 localPosition)
    {
        target.localPosition = localPosition;
    }

    public void SetLocalScale(Transform target, Vector3 localScale)
    {
        target.localScale = localScale;
    }

    public string[] CheckGPSString(string gpsString)
    {
        string test = string.Empty;
        string[] data = new string[0];
        if (gpsString != null && gpsString != string.Empty)
        {
            string[] arr = gpsString.Split(';');
            // A null or empty input, or one with fewer than seven parts, returns an empty array.
            // For example, "a;b;c;d;e;f;g" returns {c, b, e, g}, so element 2 comes before element
            // 1.
            if (arr.Length >= 7)
            {
                string jingdu = arr[1];
                string weidu = arr[2];
                string city2 = arr[4];
                string citycode2 = arr[6];

                data = new[] { weidu, jingdu, city2, citycode2 };
            }
        }
        return data;
    }


    public void Destroy(GameObject target)
    {
        GameObject.Destroy(target);
    }
}

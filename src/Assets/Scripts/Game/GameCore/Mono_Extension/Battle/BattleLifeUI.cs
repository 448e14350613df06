/*
 * Shows a life count either as two icons or as a text counter. Awake caches the children that
 * SetLife uses, so it must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleLifeUI : MonoBehaviour
{
    private List<GameObject> _lifeList;
    private Text _lifeCountTxt;

    public void Awake()
    {
        _lifeList = new List<GameObject>();
        for (int i = 1; i <= 2; i++)
            _lifeList.Add(transform.FindChild("LifeImg" + i).gameObject);

        _lifeCountTxt = transform.FindChild("Textnum").GetComponent<Text>();
    }

    public void SetLife(int count)
    {
        // Above 3, both icons are hidden and the number is printed instead, so 5 gives x5.
        if (count > 3)
        {
            for (int i = 0; i < 2; i++)
                _lifeList[i].SetActive(false);

            _lifeCountTxt.text = "x" + count;
        }
        else
        {
            for (int i = 0; i < 2; i++)
            {
                // Icon i shows when count exceeds i + 1: a count of 3 shows both icons, 2 shows
                // only the first, and 1 or less shows none.
                if (count > i + 1)
                    _lifeList[i].SetActive(true);
                else
                    _lifeList[i].SetActive(false);
            }

            _lifeCountTxt.text = string.Empty;
        }
    }

    public void OnDestroy()
    {

    }
}

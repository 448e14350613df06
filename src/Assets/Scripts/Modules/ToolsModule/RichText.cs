/*
 * Text component that replaces quad tags in its text with emoji GameObjects. Whenever vertices are
 * marked dirty, UpdateQuadImage re-parses the text, deactivates the previous emoji, takes one per
 * tag from a per-name pool and records the vertex index of each tag's character. OnPopulateMesh
 * then places each emoji at that vertex and collapses the glyph under it. Both lists are filled in
 * the same loop, so entry i of each belongs to the same tag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System;

public class RichText : Text
{
	private static readonly Regex IMAGE_REGEX = new Regex(@"<quad name=(.+?) size=(\d*.?\d+%?) width=(\d*.?\d+%?) />");
	private readonly List<int> imagesVertxtIndex = new List<int>();
	private readonly List<GameObject> emotions = new List<GameObject>();

	/// <summary>
	/// One pool per sprite name. Any inactive object in a list counts as free.
	/// </summary>
	private readonly Dictionary<string, List<GameObject>> emoPool = new Dictionary<string, List<GameObject>>();

	private void Awake()
	{
		supportRichText = true;
	}

	public void Update()
	{
		
	}

	public override void SetVerticesDirty()
	{
		base.SetVerticesDirty();
		UpdateQuadImage();
	}

	/// <summary>
	/// 更新emoji，忽略Regex findall可能的异常，and so on.
	/// </summary>
	public void UpdateQuadImage()
	{
		//每次SetVerticesDirty清空
		while(emotions.Count > 0){
			emotions[0].SetActive(false);
			emotions.RemoveAt(0);
		}

		//clear cache
		imagesVertxtIndex.Clear();

		//根据正则表达式在文本中找到特殊标记<quad name=face1 size=50 width=1 />
		foreach (Match match in IMAGE_REGEX.Matches(text))
		{
			var picIndex = match.Index;

			// Assumes four vertices per character. A tag starting at character 5 gives 5*4+3 = 23,
			// the last vertex of that character.
			var endIndex = picIndex*4 + 3; //vertex索引,一个字符4个顶点

			imagesVertxtIndex.Add(endIndex);

			//匹插表达式<quad name=face1 size=50 width=1 />组
			var spriteName = match.Groups[1].Value;
			// The size, minus any percent sign, becomes the x and y scale, so size=50 gives a
			// scale of 50 by 50.
			var spriteSize = float.Parse(match.Groups[2].Value.TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture);

			//从对象池获取缓存数据
			if(!emoPool.ContainsKey(spriteName))
				emoPool.Add(spriteName, new List<GameObject>());

			GameObject go;
			if(emoPool[spriteName].Count == 0)
			{
				go = GameObject.Instantiate(ResourceManager.GetResource(AssetPathUtil.GetEmo(spriteName))) as GameObject;
				emoPool[spriteName].Add(go);
			}
			else
			{
				go = emoPool[spriteName].Find(p => !p.activeSelf);
				if(go == null)
				{
					// Every pooled copy is active, so a new one is cloned from the first.
					go = GameObject.Instantiate(emoPool[spriteName][0]) as GameObject;
					emoPool[spriteName].Add(go);
				}
			}

			go.SetActive(true);
			go.layer = gameObject.layer;		//设置对象层

			go.transform.SetParent(rectTransform);

			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = new Vector3(spriteSize,spriteSize,1);

			//缓存对象
			emotions.Add(go);

		}
	}

	protected override void OnPopulateMesh(VertexHelper toFill)
	{
		base.OnPopulateMesh(toFill);

		var vert = new UIVertex();
		for (var i = 0; i < imagesVertxtIndex.Count; i++)
		{
			var endIndex = imagesVertxtIndex[i];

				//根据vertex字符串索引摆放emoji的位置

			var size = emotions[i].transform.localScale;

			// A tag whose vertex lies beyond the built mesh keeps its emoji where UpdateQuadImage
			// left it, at the local origin.
			if (endIndex < toFill.currentVertCount)
			{
				toFill.PopulateUIVertex(ref vert, endIndex);
				emotions[i].transform.localPosition = new Vector3(vert.position.x + size.x/2, vert.position.y + size.y/2, 0);

				//抹去原来的字符
				toFill.PopulateUIVertex(ref vert, endIndex - 1);
				Vector2 pos = vert.position;
				// Moves vertices endIndex down to endIndex-2 onto the position of endIndex-1; for
				// endIndex 23 that is 23, 22 and 21. The quad then has no area, so the glyph is
				// not drawn.
				for (int j = endIndex, m = endIndex - 3; j > m; j--)
				{
					toFill.PopulateUIVertex(ref vert, endIndex);
					vert.position = pos;
					toFill.SetUIVertex(vert, j);
				}
			}
		}

	}
}

/*
 * Spawns pickup prefabs for a drop-rule id. Start copies the inspector list into a dictionary
 * keyed by typeid. DropItem then rolls each entry of the rule on its own and spawns every winner:
 * the first at the drop point, and the rest evenly spaced on a circle of radius 0.4 around it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DropItemInfo
{
	public UnityEngine.Object dropItem;
	public int typeid = 1;
}

public class DropItemManager : MonoBehaviour
{
	public static DropItemManager Instance;

	public List<DropItemInfo> dropList = new List<DropItemInfo>();
	private Dictionary<int, DropItemInfo> dropdic = new Dictionary<int, DropItemInfo>();

	// Use this for initialization
	void Start()
	{
		Instance = this;
		InitDic();
	}

	void InitDic()
	{
		int i = 0;
		for (i = 0; i < dropList.Count; i++)
		{
			DropItemInfo info = dropList[i];
			if (info != null)
			{
				// Dictionary.Add throws on a repeated typeid, so each typeid may appear only once
				// in dropList. The exception would stop the build partway through.
				dropdic.Add(info.typeid, info);
			}
		}
	}

	
	public void DropItem(int dropId, Vector3 dropPos)
	{
		DropRule rule = DropRulesData.GetData(dropId);
		if (rule == null) return;
		int randomValue = 0;
		List<DropItemData> listDrops = new List<DropItemData>();
		foreach(DropItemData data in rule.dropItems)
		{
			randomValue = UnityEngine.Random.Range(0, 10000);
			// The roll runs from 0 to 9999 and the test is <=, so odds of 5000 win 5001 of 10000
			// rolls, and odds of 0 still win 1 roll in 10000.
			if(randomValue <= data.odds)
			{
				listDrops.Add(data);
			}
		}

		if(listDrops.Count > 0)
			GenerateDropItems(listDrops, dropPos);
	}

	// 掉落道具
	void GenerateDropItems(List<DropItemData> listDrops, Vector3 dropPos)
	{

		DropItemData data = listDrops[0];
		if (data != null)
		{
			GenerateItemInScene(data.typeId, dropPos);
			listDrops.RemoveAt(0);
		}

		if(listDrops.Count > 0)
		{
			float dis = 0.4f;
			float valueRad = 0;
			// The angle step splits the circle among the remaining items. For example, with 4 of
			// them the step is π/2, which places them right, above, left and below the drop point.
			float valueRange = Mathf.PI * 2 / listDrops.Count;
			Vector3 basePos = dropPos;
			for(int i = 0; i < listDrops.Count; ++i)
			{
				data = listDrops[i];
				if(data != null)
				{
					dropPos.x = Mathf.Cos(valueRad) * dis + basePos.x;
					dropPos.y = Mathf.Sin(valueRad) * dis + basePos.y;
					GenerateItemInScene(data.typeId, dropPos);
					valueRad += valueRange;
				}
			}
		}
	}

	void GenerateItemInScene(int typeid, Vector3 dropPos)
	{
		// A typeid with no entry in the dictionary spawns nothing.
		DropItemInfo info = GetDropItemInfo(typeid);
		if (info != null)
		{
			UnityEngine.Object.Instantiate(info.dropItem, dropPos, new Quaternion());
		}
	}

	DropItemInfo GetDropItemInfo(int typeid)
	{
		if (dropdic.ContainsKey(typeid))
		{
			return dropdic[typeid];
		}
		return null;
	}
}

/*
 * Loads each configuration table from an XML text asset under the Resources path "Config/" and
 * hands the parsed tree to that table's static Init. InitAllData loads the general tables once,
 * guarded by a flag. InitEnemy has no guard and reloads the spawn tables on every call, choosing
 * the endless or the pass table from Global.IsEndless. A missing or empty asset is logged and
 * passed on as null.
 */
using UnityEngine;

//配置表管理：从 Resources/Config/<表名>.xml 读取所有配置
public static class ConfigManager
{
	private static bool inited = false;

	public static void InitAllData()//读取所有配置表（只读一次）
	{
		if (inited)
			return;
		TaskItemData.Init(LoadConfig("TaskItemData"));
		PassSectionData.Init(LoadConfig("PassSectionData"));
		HeroTypeData.Init(LoadConfig("HeroTypeData"));
		HeroLevelData.Init(LoadConfig("HeroLevelData"));
		PassMenuInfoData.Init(LoadConfig("PassMenuInfoData"));
		ItemTypeData.Init(LoadConfig("ItemTypeData"));
		ActioneGetData.Init(LoadConfig("ActioneGetData"));
		PassInfo.Init(LoadConfig("PassInfo"));
		MosterinfoData.Init(LoadConfig("MosterinfoData"));
		DropRulesData.Init(LoadConfig("DropRulesData"));
		PathData.Init(LoadConfig("PathData"));
		// The flag is set even if some tables came back null, so a later call does not retry them.
		inited = true;
	}

	public static void InitEnemy()//读取刷怪配置：闯关或无尽，及boss
	{
		if (Global.IsEndless)
		{
			GeneratorsData.InitEnemys(LoadConfig("EndlessGenerators"));
		}
		else
		{
			GeneratorsData.InitEnemys(LoadConfig("PassGenerators"));
		}
		GeneratorsData.InitBoss(LoadConfig("BossGenerators"));
	}

	private static XMLNode LoadConfig(string name)
	{
		TextAsset asset = Resources.Load<TextAsset>("Config/" + name);
		// A null result reaches the table's Init, and the Init methods shown return at once on
		// null without marking themselves loaded.
		if (asset == null || string.IsNullOrEmpty(asset.text))
		{
			Debug.Log("config missing: " + name);
			return null;
		}
		return new XMLParser().Parse(asset.text);
	}
}

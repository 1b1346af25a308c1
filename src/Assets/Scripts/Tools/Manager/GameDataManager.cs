/*
 * Holds the player's persistent SaveData and the current run's GameInfo as static state. Init
 * creates an empty save keyed to the device identifier and loads the XML save file from a folder
 * chosen per platform. The loaded file is used only when its key matches. StartGame builds a fresh
 * GameInfo for each run, which InitHero and SaveGameResult then read. SaveGameResult records a
 * higher score before writing the file.
 */
using System.Xml.Serialization;
using UnityEngine;
public static class GameDataManager
{
  
	private static SaveData saveData;//存档数据
	public static GameInfo gameInfo;
	private static string dataFileName = "DowData.dat";
	private static DataFileUtil xs = new DataFileUtil();
	private static bool inited = false;
	public static void Init()//游戏开始加载存档数据
	{
		// Init runs its body once. Later calls from Monstergenerate.Awake, StartGame or SaveData
		// return at once.
		if (inited)
			return;
		saveData = new SaveData();
		saveData.key = SystemInfo.deviceUniqueIdentifier;
		Load();
		inited = true;
	}
	private static void Save()
	{
		if (!inited)
			return;
		saveData.FormatSaveData();
		string dataPath = GetDataPath() + "/" + dataFileName;
		string XmlStream = xs.SerializeObject(saveData, typeof(SaveData));
		xs.CreateXML(dataPath, XmlStream);
	}

    public static SaveData getSaveData()
    {
        return saveData;
    } 
	public static void SaveData()//游戏结束保存存档数据
	{
		if (!inited)
			Init();
		Save();
	}
	private static void Load()//游戏进入先读取存档数据
	{
		string dataPath = GetDataPath() + "/" + dataFileName;
		if (xs.hasFile(dataPath))
		{
			string XmlData = xs.LoadXML(dataPath);
			SaveData loadData = xs.DeserializeObject(XmlData, typeof(SaveData)) as SaveData;
			// A file with another key is ignored and the fresh empty save stays in use. The next
			// Save writes over that file.
			if (loadData.key == saveData.key)//检测本地存档
			{
				saveData = loadData;
				saveData.FormatLoadData();
			}
		}
		else
		{
			// inited is set early because Save returns while it is false. A missing file is
			// therefore written out at once with the fresh save.
			if (saveData != null)
			{
				inited = true;
				Save();
			}
		}
	}

	/// <summary>
	/// 获取存档文件路径 后面跟文件名
	/// </summary>
	/// <returns></returns>
	private static string GetDataPath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On iOS, the path drops the last five characters of dataPath and then its last
			// segment, and appends /Documents.
			string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			path = path.Substring(0, path.LastIndexOf('/'));
			return path + "/Documents";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return Application.persistentDataPath;
		}
		else
		{
			//保存路径
			return Application.dataPath;
		}
	}

	/// <summary>
	/// 获取对应选项的飞机预制物名字
	/// </summary>
	/// <returns></returns>
	public static string GetHeroPrefab()
	{
		uint gradeIndex = saveData.heroGrade;
		uint herotypeindex = saveData.CurHero;
		HeroInfo destHeroInfo = HeroTypeData.GetHeroInfo(herotypeindex, gradeIndex);
		if (destHeroInfo != null)
		{
			return destHeroInfo.heroPrefab;
		}
		return string.Empty;
	}

	public static void InitHero()
	{
		uint heroIndex = saveData.CurHero;
		// gameInfo must already exist, so StartGame has to run before this.
		gameInfo.SetHeroInfo((int)heroIndex, (int)saveData.GetHeroLevel(heroIndex), (int)saveData.GetheroGrade(heroIndex));
	}

	public static void StartGame()
	{
		Init();
		gameInfo = new GameInfo();
		gameInfo.StartNewGame();
	}

	public static bool Reborn()
	{
		// Revival spends Global.RebirthNum[0] gold, and the result reports whether UseGold
		// succeeded.
		if (saveData.UseGold(Global.RebirthNum[0]))
		{
			return true;
		}
		else
		{
			return false;
		}
	}//复活
	/// <summary>
	/// 保存游戏结果
	/// </summary>
	/// <returns></returns>
	public static bool SaveGameResult()
	{
		if (gameInfo == null)
			return false;
		bool rt = false;
		// Only a strictly higher score replaces HighScore. The save is written either way, and the
		// result tells whether a record was set.
		if (saveData.HighScore < gameInfo.score)
		{
			saveData.HighScore = gameInfo.score;
			rt = true;
		}
		SaveData();
		return rt;
	}//游戏结束保存大本数据
}

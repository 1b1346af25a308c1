/*
 * Holds the player's persistent profile. Public fields are the saved form, with the hero, item,
 * buff, star, action and task arrays kept as comma-terminated strings. FormatSaveData writes the
 * private arrays into those strings and FormatLoadData parses them back, so saving must follow
 * edits and loading must run before the getters return stored values. Hero upgrades and activation
 * check costs from HeroLevelData or HeroTypeData and spend Money and Gold through UseMoney and
 * UseGold. The constructor sets defaults for a new profile.
 */
using UnityEngine;
using System;

public class SaveData {
	public string key;
	public string UserName;
	public int Gold;
	public int Money;
	public uint CurHero;
	public int HighScore;
	public string roleStatesStr;
	public string roleLevelsStr;
	public string roleGradesStr;
	public string roleBuffsStr;
	public string itemsStr;		//道具状态
	public string roleStarStr; 	//小鸟等级
	public string roleActionStr;//临时道具状态
	public string roleActionItemsStr;//临时道具数量
	public string roleTaskStatesStr;//任务状态
	public string roleTaskNumsStr;//任务状态数量
	public uint Seation;//章节
	public uint Pass;//关卡
	public uint getDayIndex;
	public string getDayTimeMark;
	public string LastLoginMark;

	public int	ActionNum;//有几个临时道具
	public int  FirstGame;//是否是第一次进游戏
	public int  PromActionNum;//提升道具
	public int  BoxNum;//箱子数量
	//-------- form here doesn't need save
	private int HeroCount = 6;
	/// <summary>
	/// The first two heroes start active.
	/// </summary>
	private uint[] roleStates = new uint[] { 1, 1, 0, 0, 0, 0,0,0,0, 0 };
	private uint[] roleLevels = new uint[] { 1, 1, 1, 1, 1, 1,1,1, 1, 1 };
	private uint[] roleGrades = new uint[] { 1, 1, 1, 1, 1, 1,1,1, 1, 1 };
	uint [ ] roleItems = new uint[5];
	uint [ ] roleBuffs = new uint[5];

	uint [ ] roleActions = new uint[5];//存在几个道具

	uint [ ] roleActionItems = new uint[5];//道具数量

	uint[]	roleTaskStates = new uint[10];//任务状态
	uint [ ] roleTaskNums =new uint[10];//任务数量

	uint [ ] roleStars = new uint [80];//小鸟数量
	public SaveData() {
		FirstGame = 1;
		UserName = "UserName_123";
		Money = 1000;
		Gold  = 20;
		CurHero = 1;
		itemsStr	= string.Empty;

		roleStatesStr	= string.Empty;
		roleLevelsStr	= string.Empty;
		roleGradesStr	= string.Empty;
		roleBuffsStr	= string.Empty;
		roleActionStr	= string.Empty;//临时道具
		roleTaskNumsStr	= string.Empty;

		roleTaskStatesStr = string.Empty;//任务状态

		Seation = 1;
		Pass = 1;
		getDayIndex = 0;
		getDayTimeMark = string.Empty;
		// The "d" format follows the current culture; the value is only compared with a string
		// built the same way.
		LastLoginMark = DateTime.Now.Date.ToString("d");
		roleStarStr = string.Empty;
		HighScore = 0;
		ActionNum = 0;
		PromActionNum=0;
		roleActionItemsStr = string.Empty;
		BoxNum = 0;
	}
	public int GetHeroMaxLevel() {
		int maxLevel = 0;
		// Scans entries 0 through 8 and keeps the largest level.
		for (int heroIndex = 0; heroIndex < roleLevels.Length - 1; heroIndex++) {
			if (roleLevels[heroIndex] >= maxLevel) {
				maxLevel = (int)roleLevels[heroIndex];
			}
		}
		return maxLevel;
	}
	public int GetActionFirst(int Num) {
		// Returns the index of the first action slot equal to Num, or 99 when none matches, e.g.
		// {0,3,3,0,0} with Num 3 gives 1.
		int i = 0;
		for (int heroIndex = 0; heroIndex <  roleActions.Length;heroIndex++) {
			if (roleActions[heroIndex] == Num) {
				i = heroIndex;
				break;
			} else {
				i = 99;
			}
		}
		return i;
	}

	public uint GetHeroLevel(uint heroIndex) {
		return roleLevels[heroIndex];
	}

	public bool UseMoney(int useMoney) {
		// Spends only when the balance covers the full amount; otherwise nothing changes.
		if (Money >= useMoney) {
			Money -= useMoney;
			return true;
		}
		return false;
	}

	public bool UseGold(int useGold) {
		if (Gold >= useGold) {
			Gold -= useGold;
			return true;
		}
		return false;
	}
	/// <summary>
	/// 提升英雄等级
	/// </summary>
	/// <param name="heroIndex">Hero index.</param>
	public bool AddHeroLevel(uint heroIndex) {
		uint curLevel = roleLevels[heroIndex];
		uint grade = roleGrades[heroIndex];
		HeroLevelData curLevelData = HeroLevelData.GetData(heroIndex, curLevel);
		// Gold is checked before UseMoney so money isn't taken when the gold payment would then
		// fail; && stops at the first false.
		if (!HeroTypeData.IsMaxLevel(heroIndex, grade, curLevel) 
			&& Gold >= curLevelData.needGold
			&& UseMoney(curLevelData.needMoney) 
			&& UseGold(curLevelData.needGold)) {
			curLevel += 1;
			roleLevels[heroIndex] = curLevel;
			return true;
		}
		return false;
	}
	/// <summary>
	/// 提升英雄突破阶段
	/// </summary>
	/// <param name="heroIndex">Hero index.</param>
	public bool UpdateHeroGrade(uint heroIndex) {
		uint grade = roleGrades[heroIndex];
		HeroInfo curData = HeroTypeData.GetHeroInfo(heroIndex, grade);
		// Same cost-check order as AddHeroLevel, using the grade's costs.
		if (!HeroTypeData.IsMaxGrade(heroIndex,grade)
			&& Gold >= curData.needGold
			&& UseMoney(curData.needmoney) 
            && UseGold(curData.needGold)) {
			grade += 1;
			roleGrades[heroIndex] = grade;
			return true;
		}
		return false;
	}

	public void SetCurHero(uint heroIndex) {
		CurHero = heroIndex;
	}

	public uint heroGrade {
		get {
			// Indexes by CurHero, so CurHero must be below 10.
			return roleGrades[CurHero];
		}
	}

	public uint GetheroGrade(uint heroIndex) {
		return roleGrades[heroIndex];
	}

	public  bool IsHeroActived(uint heroIndex){
		if (roleStates [heroIndex] == 0) {
			return false;
		} else {
			return true;
		}
	}
	//激活人物
	public bool SetHeroActived(uint heroIndex) {
		HeroTypeData heroTypeData = HeroTypeData.GetData(heroIndex);
		// Same order: gold is checked first, then money and gold are spent.
		if (Gold >= heroTypeData.BuyHeroGold && UseMoney(heroTypeData.BuyHeroMoney) && UseGold(heroTypeData.BuyHeroGold)) {
			roleStates[heroIndex] = 1; 
			return true;
		}
		return false;
	}
	/// <summary>
	/// 将数据格式化为存储的字符串
	/// </summary>
	public void FormatSaveData() {
		roleStatesStr = string.Empty;
		roleLevelsStr = string.Empty;
		roleGradesStr = string.Empty;
		for (int i = 0; i < HeroCount; i++) {
			// Each value is followed by a comma, e.g. "1,1,0,0,0,0,", which splits into seven
			// pieces with an empty last one.
			roleStatesStr += roleStates[i].ToString() + ",";
			roleLevelsStr += roleLevels[i].ToString() + ",";
			roleGradesStr += roleGrades[i].ToString() + ",";
		}

		itemsStr = string.Empty;
		for (int j = 0; j < 5; j++) {
			itemsStr += roleItems[j].ToString() + ",";
		}

		roleBuffsStr = string.Empty;
		for (int i = 0; i < 5; i++) {
			roleBuffsStr += roleBuffs[i].ToString() + ",";
		}

		roleStarStr = string.Empty;
		for (int i = 0; i < 80; i++) {
			roleStarStr += roleStars[i].ToString() + ",";
		}

		roleActionStr = string.Empty;//临时道具
		for (int i=0;i<5;i++){
			roleActionStr += roleActions[i].ToString() + ",";
		}

		roleActionItemsStr = string.Empty;
		for (int i=0;i<5;i++){
			roleActionItemsStr += roleActionItems[i].ToString() + ",";
		}

		roleTaskStatesStr = string.Empty;
		for(int i=0;i<10;i++){
			roleTaskStatesStr +=roleTaskStates[i].ToString()+",";
		}

		roleTaskNumsStr = string.Empty;
		for(int i=0;i<10;i++){
			roleTaskNumsStr += roleTaskNums[i].ToString()+",";
		}
	}

	/// <summary>
	/// 将格式化的字符串新读取到游戏数据
	/// </summary>
	public void FormatLoadData() {
		string[] roleStates = roleStatesStr.Split(','); 
		string[] roleLevels = roleLevelsStr.Split(',');
		string[] roleGrades = roleGradesStr.Split(',');

		// Dropping the trailing empty piece gives the hero count, e.g. 7 pieces gives 6. An empty
		// string gives 0, so no hero data loads.
		int len = roleStates.Length - 1;
		for (int i = 0; i < len; i++) {
			this.roleStates[i] = Convert.ToUInt32(roleStates[i]); 
			this.roleLevels[i] = Convert.ToUInt32(roleLevels[i]);
			this.roleGrades[i] = Convert.ToUInt32(roleGrades[i]);
		}

		string[] Items = itemsStr.Split(',');

		// The other arrays read fixed counts, so each string must hold at least that many numbers
		// or indexing or conversion throws.
		for (int j = 0; j < 5; j++) {
			roleItems[j] = Convert.ToUInt32(Items[j]);
		}

		string[] BuffStates = roleBuffsStr.Split(',');
		for (int i = 0; i < 5; i++) {
			roleBuffs[i] = Convert.ToUInt32(BuffStates[i]);
		}

		string[] Stars = roleStarStr.Split(',');
		for (int i = 0; i < 80; i++) {
			roleStars[i] = Convert.ToUInt32(Stars[i]);
		}

		string[] Actions = roleActionStr.Split(',');
		for (int i=0;i<5;i++){
			roleActions[i] = Convert.ToUInt32(Actions[i]);
		}


		string[] ActionItems = roleActionItemsStr.Split(',');
		for (int i=0;i<5;i++){
			roleActionItems[i] = Convert.ToUInt32(ActionItems[i]);
		}

		string[] TaskStates = roleTaskStatesStr.Split(',');
		for (int i=0;i<10;i++){
			this.roleTaskStates[i] = Convert.ToUInt32(TaskStates[i]);
		}

		string[] TaskNums = roleTaskNumsStr.Split(',');
		for (int i=0;i<10;i++){
			roleTaskNums[i] = Convert.ToUInt32(TaskNums[i]);
		}

		if (IsLastDayLogin()) {
		}
	}
	/// <summary>
	/// 获取任务状态
	/// </summary>
	/// <returns>The role task states.</returns>
	public uint GetroleTaskStates (int ItemID){
		return roleTaskStates[ItemID];
	}

	/// <summary>
	/// 设置任务状态
	/// </summary>
	/// <param name="state">State.</param>
	public void SetroleTaskStates (int ItemID,int state){
		// Adds to the current state instead of replacing it; in the default unchecked context a
		// negative state wraps, so -1 subtracts 1.
		roleTaskStates[ItemID] += (uint)state;
	}

	/// <summary>
	/// 获取角斗魂数量
	/// </summary>
	/// <returns>The role task nums.</returns>
	public uint GetroleTaskNums (int ItemID){
		return roleTaskNums[ItemID];
	}

	/// <summary>
	/// 设置角斗魂数量
	/// </summary>
	/// <param name="num">Number.</param>
	public void SetroleTaskNums (int ItemID,int state){
		// Adds like SetroleTaskStates; SetTaskNums below overwrites instead.
		roleTaskNums[ItemID] += (uint)state;
	}

	/// <summary>
	/// 直接设置角斗魂
	/// </summary>
	/// <param name="ItemID">Item I.</param>
	/// <param name="state">State.</param>
	public void SetTaskNums (int ItemID,int state){
		roleTaskNums[ItemID] = (uint)state;
	}

	/// <summary>
	/// 得到临时道具状态
	/// </summary>
	/// <returns>The actionstate.</returns>
	public uint GetActionstate(int ItemID){
		return roleActions[ItemID];
	}
	/// <summary>
	/// 设置临时道具状态
	/// </summary>
	/// <param name="state">State.</param>
	public void SetActionstate(int ItemID,int state){
		roleActions[ItemID] = (uint)state;
	}

	/// <summary>
	/// 得到临时道具数量
	/// </summary>
	/// <returns>The action items.</returns>
	public uint GetActionItems(int ItemID){
		return roleActionItems[ItemID];
	}
	/// <summary>
	/// 设置临时道具数量
	/// </summary>
	/// <param name="Num">Number.</param>
	public void SetActionItems(int ItemID,int Num){
		// Passing 0 resets the count; any other value is added to it.
		if(Num == 0){
			roleActionItems[ItemID] = (uint)Num;
		}else{
			roleActionItems[ItemID] += (uint)Num;
		}
	}

	public uint GetItemNum (int ItemID) {
		return roleItems[ItemID];
	}

	public uint GetBuffNum (int ItemID) {
		return roleBuffs[ItemID];
	}

	public uint GetStarNum (int ItemID) {
		return roleStars[ItemID];
	}

	public void SetItemNum (int ItemID,uint Num) {
		roleItems[ItemID] = Num;
	}

	public void SetStarNum (int ItemID,uint Num) {
		roleStars[ItemID] = Num;
	}

	public void SetBuffNum (int ItemID) {
		// Caps the buff count at 999.
		if (roleBuffs[ItemID] >= 999) {
			return;
		}
		roleBuffs[ItemID] ++;
	}

	public void SetUsed (int ItemID) {
		roleBuffs[ItemID] --;
	}

	public void SetDayRewardGeted() {
		// Cycles 0-6: claiming at index 6 makes 7, which resets to 0. The claim date is also
		// stamped.
		getDayIndex += 1;
		getDayTimeMark = DateTime.Now.Date.ToString("d");
		if (getDayIndex >= 7) {
			getDayIndex = 0;
		}
	}

	private bool IsLastDayLogin() {
		string todayMark = DateTime.Now.Date.ToString("d");
		// True whenever the stored login date string differs from today's.
		if (LastLoginMark.Equals(todayMark)) {
			return false;
		}
		return true;
	}

	public uint GetDayReward() {
		return getDayIndex;
	}

	public bool GetDayRewardState(int dayIndex) {
		// True for every dayIndex up to getDayIndex, e.g. index 2 gives true for 0, 1 and 2.
		if (getDayIndex < dayIndex) {
			return false;
		}
		return true;
	}
}

/*
 * Shows how many of each of the five evolution materials the player owns against what the hero's
 * current grade requires, and counts how many are met. The verdict label and Global.IsChane are
 * written only while Global.Isgrade is true; otherwise both keep their earlier values.
 */
using UnityEngine;
using System.Collections.Generic;

public class TakeawayWindow : MonoBehaviour {

	public UILabel term;
	public List<UILabel> ItemLabel = new List<UILabel>();
	
	// Use this for initialization
	void Start () {
		
	}

	public void UpdateTakeaway(uint HeroIndex){
		int HeroItem = 0;
	

		uint grade = GameDataManager.getSaveData().GetheroGrade(HeroIndex);

		HeroInfo info = HeroTypeData.GetHeroInfo(HeroIndex,grade);

		for(int i = 0 ; i<5;i++){
			// The required count is converted to uint so it can be compared with the owned count.
			uint tNum = System.Convert.ToUInt32 ( info.needCounts[i]);
			ItemLabel[i].text = GameDataManager.getSaveData().GetItemNum(i) +"/"+ info.needCounts[i];	
			if( GameDataManager.getSaveData().GetItemNum(i) < tNum)
			{
				
				// NGUI colour tags tint only the owned number, so a shortfall such as 2 of 5
				// stands out.
				ItemLabel[i].text = "[-][ff6633]"+GameDataManager.getSaveData().GetItemNum(i) + "[-]/" + info.needCounts[i];
			}
			else
			{
				ItemLabel[i].color = Color.white;
				HeroItem ++;
			}
		}

		if(HeroItem < 5 &&Global.Isgrade){
			term.text = "Insufficient condition";
			term.color = Color.red;

			Global.IsChane = false;
		}
		else if(HeroItem == 5&&Global.Isgrade){
						term.text = "Can evolve";
						term.color = Color.white;
			            Global.IsChane = true;	
		}
	
	}
}

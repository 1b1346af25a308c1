/*
 * Static level-indexed tuning tables: six-entry damage and power arrays for three variants, and a
 * five-entry hero power array.
 */
using UnityEngine;
public class HeroDamageDefines{
	public static int[] damageLevelAdjust = new int[]{1,1,1,1,1,1};//性能最低的是都是1
	public static int[] fzdamageLevelAdjust = new int[]{1,1,1,1,1,1};
	public static int[] LjdamageLevelAdjust = new int[]{1,1,1,1,1,1};
	public static int[] damagePowerAdjust = new int[]{5,5,5,5,5,5};
	public static int[] fzdamagePowerAdjust = new int[]{5,5,5,5,5,5};
	public static int[] LjdamagePowerAdjust = new int[]{5,5,5,5,5,5};
	public static int[] HeroPowerAdust = new int[]{1,2,3,4,8};//性能最低的是都是1
}

/*
 * A coroutine that yields one WaitForSeconds and then calls the action; if the coroutine is
 * stopped before the wait ends, the action is never called.
 */
using System.Collections;
using UnityEngine;

//通用工具
public class GeneralUtil
{
	/// <summary>
	/// 延迟执行：等待seconds秒（受timeScale影响）后执行action，用StartCoroutine启动
	/// </summary>
	public static IEnumerator DelayToInvokeDo(System.Action action, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		action();
	}
}

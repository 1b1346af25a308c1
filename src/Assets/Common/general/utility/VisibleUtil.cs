/*
 * Works in world units of the main camera, taken as orthographic: the visible box is centred on
 * the camera's x and y, reaches orthographicSize above and below, and is widened by the screen's
 * aspect ratio. The direction, distance and angle helpers leave the camera out and use only x and
 * y, so z never affects their results.
 */
using UnityEngine;

//屏幕可见区域工具（正交相机）
public class VisibleUtil
{
	/// <summary>
	/// 是否在屏幕内：可见区域每边缩进margin，margin为负时向外扩大
	/// </summary>
	public static bool IsInScreen(Vector3 position, Vector2 margin)
	{
		Camera cam = Camera.main;
		float halfHeight = cam.orthographicSize;
		float centerX = cam.transform.position.x;
		float centerY = cam.transform.position.y;
		// Example: orthographicSize 5 on a 1080×1920 screen gives halfWidth 5 × 1080 / 1920 =
		// 2.8125 units.
		float halfWidth = halfHeight * (float)Screen.width / (float)Screen.height;
		if (position.x < centerX - halfWidth + margin.x || position.x > centerX + halfWidth - margin.x)
			return false;
		if (position.y < centerY - halfHeight + margin.y || position.y > centerY + halfHeight - margin.y)
			return false;
		return true;
	}

	/// <summary>
	/// 屏幕像素转世界单位
	/// </summary>
	public static Vector2 getWorldSize(Vector2 screenPixels)
	{
		// One pixel covers the full visible height divided by the pixel height: size 5 on a
		// 1000-pixel-high screen gives 0.01, so 100 pixels make 1 unit.
		float scale = 2f * Camera.main.orthographicSize / (float)Screen.height;
		return new Vector2(screenPixels.x * scale, screenPixels.y * scale);
	}

	//平面方向（z为0）
	public static Vector3 getDir2D(Vector3 from, Vector3 to)
	{
		return new Vector3(to.x - from.x, to.y - from.y, 0);
	}

	//平面距离
	public static float getDistance2D(Vector3 a, Vector3 b)
	{
		float dx = b.x - a.x;
		float dy = b.y - a.y;
		return (float)System.Math.Sqrt(dx * dx + dy * dy);
	}

	/// <summary>
	/// 朝向角度：子弹沿自身向下（Vector3.down）移动时指向目标的z轴角度
	/// </summary>
	public static float getLookAngle(Vector3 from, Vector3 to)
	{
		float dx = to.x - from.x;
		float dy = to.y - from.y;
		// Passing dx and -dy makes a target straight below give 0 and a target straight to the
		// right (dx 1, dy 0) give 90, which turns local down onto that direction.
		return (float)(System.Math.Atan2(dx, -dy) * 180.0 / System.Math.PI);
	}
}

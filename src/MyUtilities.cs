using UnityEngine;

public class MyUtilities
{
		
	/// <summary>
	/// Splits targetScale into equal steps per click: (3,6,9) with 3 gives (1,2,3), and 0 clicks
	/// yields infinite or NaN components.
	/// </summary>
	public static Vector3 GetScalingFactor(int wanterClick, Vector3 targetScale)
	{
		Vector3 factor = new Vector3();
		factor.x = targetScale.x /wanterClick;
		factor.y = targetScale.y /wanterClick;
		factor.z = targetScale.z /wanterClick;
		
		return factor;
	}
	
	public static Vector3 GetRandomPosition(float minX, float maxX, float minY, float maxY)
	{
		float randomX = Random.Range(minX, maxX);
		float randomY = Random.Range(minY, maxY);
		
		// z stays 0, so the point lies on the z=0 plane.
		Vector3 position = new Vector3();
		position.x = randomX;
		position.y = randomY;
				
		return position;
	}
}

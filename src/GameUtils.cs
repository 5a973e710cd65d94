/*
 * Static helpers for placing objects on a circle and turning them to face a point. PlaceObject
 * sets a local position on a circle of the given radius, then calls UpdateRotation. UpdateRotation
 * turns the heading toward the world origin into degrees with GetRotationDegreeByDirection and
 * adds SPRITE_ROT_OFFSET. PlaceObject counts degrees clockwise from +y, while CalculateHeading
 * counts them counterclockwise from +x.
 */
using UnityEngine;

public static class GameUtils
{
	/// <summary>
	/// Public and not const, so changing it shifts the z angle set by every later UpdateRotation
	/// call.
	/// </summary>
	public static float SPRITE_ROT_OFFSET = -90;
	
	public static int GetRandomCircleDegree()
	{
		return Random.Range(0, 360);
	}

	/// <summary>
	/// After Abs, 180 to 359 folds to 360 minus the value. So 200 gives 160, and 300 gives 60.
	/// </summary>
	public static float CalculateHalfCircleUnit(float rotation)
	{
		rotation = Mathf.Abs(rotation);

		// Values of 360 or more after Abs come back unchanged, so -450 gives 450.
		if(rotation >= 180 && rotation < 360)
		{
			return 360 - rotation;
		}
		return rotation;
	}

	public static void PlaceObject(Transform trans, float deg, float radius)
	{	
		Vector2 circlePos = Vector2.zero;

		// Sine on x and cosine on y put 0 degrees at +y and turn clockwise: deg 90 with radius 2
		// gives (2, 0).
		circlePos.x = Mathf.Sin(Mathf.Deg2Rad * deg) * radius;
		circlePos.y = Mathf.Cos(Mathf.Deg2Rad * deg) * radius;

		trans.localPosition = circlePos;

		UpdateRotation(trans);
	}

	public static void UpdateRotation(Transform trans)
	{
		UpdateRotation(trans, Vector2.zero);
	}

	public static void UpdateRotation(Transform trans, Vector2 target)
	{
		Vector3 rotation = Vector3.zero;
		// The heading comes from the world position, but the angle is written to localEulerAngles.
		// For an object at (0, 2) aiming at the origin, the heading is (0, -2), Atan2 gives -90
		// and z becomes -180.
		Vector2 heading = target - (Vector2)trans.position;
		float angle = GetRotationDegreeByDirection(heading);
		rotation.z = angle + SPRITE_ROT_OFFSET;
		trans.localEulerAngles = rotation;
	}

	public static float GetRotationDegreeByDirection(Vector2 dir)
	{
		return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
	}

	public static Vector2 CalculateHeading(float deg)
	{
		Vector2 heading = Vector2.zero;
		// Here 90 degrees gives (0, 1), whereas PlaceObject puts 90 degrees on +x.
		heading.x = Mathf.Cos(deg * Mathf.Deg2Rad);
		heading.y = Mathf.Sin(deg * Mathf.Deg2Rad);
		return heading;
	}
}

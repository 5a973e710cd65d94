using UnityEngine;
using System.Collections;

public static class CoroutineUtil
{
	/// <summary>
	/// Waits in real time, so it still ends at a time scale of zero.
	/// </summary>
	public static IEnumerator WaitForRealSeconds(float seconds)
	{
		float end = Time.realtimeSinceStartup + seconds;

		while (Time.realtimeSinceStartup < end)
		{
			yield return null;
		}
	}
}

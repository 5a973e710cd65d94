/*
 * Checks GameUtils.PlaceObject and its angle helpers on one placed object.
 */
using UnityEngine;
using Xunit;

public class GameUtilsTests
{
	[Fact]
	public void PlacesOnCircleFacingCentreAndFoldsAngles()
	{
		Transform placed = Scenes.Make<CirclePlacer>().transform;
		GameUtils.PlaceObject(placed, 90, 2);

		// At 90 degrees and radius 2 the object is expected at (2, 0) to four decimals, turned 90
		// degrees about z.
		Assert.Equal(2, placed.position.x, 4);
		Assert.Equal(0, placed.position.y, 4);
		Assert.Equal(90, placed.localEulerAngles.z, 3);
		// CalculateHalfCircleUnit is expected to map 200 and -200 to 160, and 300 to 60.
		Assert.Equal(160, GameUtils.CalculateHalfCircleUnit(200));
		Assert.Equal(60, GameUtils.CalculateHalfCircleUnit(300));
		Assert.Equal(160, GameUtils.CalculateHalfCircleUnit(-200));
		// A heading built from 37 degrees should turn back into 37 degrees.
		Assert.Equal(37, GameUtils.GetRotationDegreeByDirection(GameUtils.CalculateHeading(37)), 3);
	}
}

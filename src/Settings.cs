/*
 * Holds only constant tuning values: enemy-count multipliers for one to four players, and four
 * ascending score fractions, from 0.25 to 1.0, that bound the star levels.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public const float enemyCountMultiplierOnePlayer = 1f;
	public const float enemyCountMultiplierTwoPlayer = 1.2f;
	public const float enemyCountMultiplierThreePlayer = 1.4f;
	public const float enemyCountMultiplierFourPlayer = 1.5f;

	// Star Score Levels
	public const float starScoreLevelOne = 0.25f; // Between 0%
	public const float starScoreLevelTwo = 0.65f; // Between 25%
	public const float starScoreLevelThree = 0.90f; // Between 65%
	public const float starScoreLevelFour = 1.0f; // Perfect; Greater than 90%
}

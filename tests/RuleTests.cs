/*
 * Checks game rules directly, without a level: tap time grading, end of game, running averages and
 * the top score comparison.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// Each case sits at a grade bound: 0.2999 displays as 0.300 but still grades Incredible, 2.0
	/// gets no label, and 0 shows dashes.
	/// </summary>
	[Theory]
	[InlineData(0f, "--------")]
	[InlineData(0.1f, "Ex Human\n0.100")]
	[InlineData(0.2999f, "Incredible\n0.300")]
	[InlineData(0.3f, "Good\n0.300")]
	[InlineData(0.5f, "0.500")]
	[InlineData(2f, "2.000")]
	[InlineData(2.001f, "Very Bad\n2.001")]
	public void TapTimesAreGradedAtTheirBounds(float time, string shown)
	{
		var go = new GameObject("time");
		var mesh = go.AddComponent<TextMesh>();
		go.AddComponent<TextColorFader>().CommentTime(time);
		Assert.Equal(shown, mesh.text);
	}

	[Fact]
	public void GameEndsWhenEitherPlayerReachesTheRoundsAndAveragesAreTrueMeans()
	{
		StaticHelper.rounds = 2;
		StaticHelper.ClearAll();
		StaticHelper.currentRounds[0] = 1;
		Assert.False(StaticHelper.GameEndCondition());
		StaticHelper.currentRounds[1] = 2;
		Assert.True(StaticHelper.GameEndCondition());
		StaticHelper.ClearAll();
		// With a round count of 0, the first time is returned as is and the count rises to 1.
		Assert.Equal(0.4f, StaticHelper.CalculateAVG(0.4f, 0));
		Assert.Equal(1, StaticHelper.currentRounds[0]);
		StaticHelper.currentRounds[0] = 2;
		// These values fit a running mean whose count already includes the new time: (0.4·1+0.6)/2
		// = 0.5, then (0.5·2+0.8)/3 = 0.6.
		Assert.Equal(0.5f, StaticHelper.CalculateAVG(0.6f, 0), 5);
		StaticHelper.currentRounds[0] = 3;
		Assert.Equal(0.6f, StaticHelper.CalculateAVG(0.8f, 0), 5);
	}

	[Fact]
	public void TopIsOnlyAboveTheStoredScore()
	{
		TopScore.Top = 3;
		Assert.Equal(3, TopScore.Top);
		// A score equal to the stored top does not count as a new top.
		Assert.False(TopScore.IsTop(3));
		Assert.True(TopScore.IsTop(4));
	}
}

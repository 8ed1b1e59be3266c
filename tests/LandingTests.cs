/*
 * Checks the first screen after the scene starts: Landing is shown alone, and one frame after its
 * LogIn handler, only the LogIn screen is shown.
 */
using Xunit;

public class LandingTests : GameTest
{
	public LandingTests(GameFixture fixture) : base(fixture) { }

	[Fact]
	public void SceneStartsOnLandingAndLogInShowsTheLogInScreen()
	{
		Assert.Equal("Landing", Play.Screen);
		Assert.True(Play.Shown("Landing"));
		Assert.False(Play.Shown("LogIn"));

		Play.Get<UILanding>("UI/Landing").LogIn();
		Play.Frames(1);

		Assert.Equal("LogIn", Play.Screen);
		Assert.True(Play.Shown("LogIn"));
		Assert.False(Play.Shown("Landing"));
	}
}

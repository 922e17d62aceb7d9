/*
 * Runs the sleep scene, level 2, reached through play, and the share and back-key handling that
 * every scene has. The notification plugin and URL opening only print, so the tests search the
 * captured output, which builds up across every Launch in a test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Jobs 14 to 18: the sleep scene, level 2, and what every scene shares.
public class SleepTests : GameTest
{
	static void Sleep(int stage)
	{
		Launch(stage);
		Tap("playroomenter", "goingsleeping");
	}

	[Fact]
	public void YoungestBabySitsUntilPutToSleepWithATwoHourReminder()
	{
		// Stage 0 sits until ToSleep is tapped, with the timer held full, and asks for a 7200 s
		// reminder on entry.
		Sleep(0);
		Assert.NotNull(Shown("babysit"));
		Assert.NotNull(Shown("sleepbutton"));
		Assert.Contains("sendNotification(Virtual Baby, Test Title, Baby is hungry, 7200)", Output);
		Engine.Run(13);
		Assert.Equal(1, Fill("timerimage"));
		Tap("ToSleep");
		Assert.NotNull(Shown("babysleep"));
		Assert.Null(Shown("babysit"));
		Assert.Null(Shown("sleepbutton"));
		Engine.Run(1);
		Assert.True(Fill("timerimage") < 1);
	}

	[Fact]
	public void OlderBandsSleepAtOnceAndOnlyTheBabyIsReminded()
	{
		Sleep(5);
		Assert.NotNull(Shown("babysleep"));
		Assert.Null(Shown("sleepbutton"));
		Assert.Contains("Baby is hungry, 14400)", Output);
		// The output still holds stage 5's reminder, so a single match means the toddler sent
		// none.
		Sleep(10);
		Assert.NotNull(Shown("toddlersleep"));
		Assert.Null(Shown("babysleep"));
		Assert.Single(Regex.Matches(Output, "sendNotification"));
	}

	[Fact]
	public void RestedBabyIsHungryOnceAndGoesToFood()
	{
		Sleep(5);
		Engine.Run(12.4);
		Assert.Null(Shown("foodtext"));
		Engine.Run(5);
		Assert.Equal("Baby is hungry! \n Need Food", Words("foodtext"));
		Assert.Equal("Feed The Baby", Words("foodbutton"));
		// The text appears between 12.4 and 17.4 s. The output should still hold only one
		// checkage5 line after all those frames.
		Assert.Single(Regex.Matches(Output, "checkage5"));
		Tap("gotofood");
		Assert.Equal("Baby Needs Food", Words("popup"));
	}

	[Fact]
	public void RestedToddlerIsSentToTheGardenWhichIsNotInThisBuild()
	{
		Sleep(10);
		Engine.Run(12.6);
		Assert.Equal("Toddler need to go garden", Words("foodtext"));
		Assert.NotNull(Shown("gardenbutton"));
		Tap("goinggarden");
		// The engine finds no level 3, prints that and keeps the sleep scene, so sendtoplay can
		// still leave it.
		Assert.Contains("level 3 is not in this build", Output);
		Assert.NotNull(Shown("sleepareacontroller"));
		Tap("sendtoplay");
		Assert.NotNull(Shown("Playareacontroller"));
	}

	[Fact]
	public void EverySceneSharesAnEscapedFeedDialogAddress()
	{
		Launch(0);
		Tap("FBShare", "playroomenter", "FBShare", "goingsleeping", "FBShare");
		// Console lines may end in a carriage return before the newline, which TrimEnd removes
		// below.
		var addresses = Output.Split('\n').Where(l => l.StartsWith("open URL: ")).ToList();
		Assert.Equal(3, addresses.Count);
		Assert.All(addresses, a => Assert.Contains("/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3D", a));
		// The URL escaping turns spaces into + and & into %26, so the caption of one space becomes
		// a single +.
		Assert.All(addresses, a => Assert.EndsWith("&name=My+Beautiful+Baby&caption=+&description=Hey+check+out+this+great+new+App+%26+be+a+great+parent.&redirect_uri=https%3A%2F%2Fwww.facebook.com", a.TrimEnd()));
	}

	[Fact]
	public void BackKeySavesAndQuitsInEveryScene()
	{
		Launch(0);
		// Each Launch restarts the engine, which clears Quitted before the next check.
		Engine.Press(KeyCode.Escape);
		Assert.True(Engine.Quitted);
		Launch(0);
		Tap("playroomenter");
		Engine.Press(KeyCode.Escape);
		Assert.True(Engine.Quitted);
		Assert.Equal("2", Saved("startgame"));
		Launch(0);
		Tap("playroomenter", "goingsleeping");
		// The 3 is set only in memory, so reading it from the file shows the back key saved before
		// quitting.
		PlayerPrefs.SetInt("startgame", 3);
		Engine.Press(KeyCode.Escape);
		Assert.True(Engine.Quitted);
		Assert.Equal("3", Saved("startgame"));
	}

	[Fact]
	public void StarPulsesDownToAboutSevenTenthsAndBack()
	{
		Launch(0);
		Tap("foodchoose", "buttonone");
		Engine.Run(10.2);
		// 80 frames cover 1.6 s of the pulse.
		var sizes = Enumerable.Range(0, 80).Select(_ => { Engine.Frame(); return Shown("star").transform.localScale.x; }).ToList();
		Assert.InRange(sizes.Min(), 0.68f, 0.7f);
		Assert.InRange(sizes.Max(), 1f, 1.02f);
		Assert.True(sizes.Last() < 1);
	}
}

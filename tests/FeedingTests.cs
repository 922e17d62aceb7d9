/*
 * Runs the feeding scene, level 0, on the stubbed engine. Each test either starts with no
 * preferences file, which the base constructor deletes, or writes one through Launch. It then taps
 * buttons by their public method name and advances time in 0.02 s frames with Engine.Run. Finally
 * it checks what is shown, the texts, sprites and scales, and what was saved to the file or
 * printed to the captured console.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 1 to 7: the feeding scene, level 0.
public class FeedingTests : GameTest
{
	[Fact]
	public void FirstLaunchSeedsEveryKeyAndShowsTheInformationUntilClosed()
	{
		// No preferences file exists at this point, so this is a first launch rather than a
		// returning one.
		Engine.Start(Scenes.Levels);
		Assert.NotNull(Shown("information_text"));
		Assert.Null(Shown("popup"));
		Tap("closeinf");
		Assert.Null(Shown("information_text"));
		Assert.Equal("Baby Needs Food", Words("popup"));
		Assert.NotNull(Shown("foodbutton"));
		// Saved reads the file, not memory, so these checks expect the quit to have written the
		// seeded keys.
		Engine.Quit();
		Assert.Equal("1", Saved("startgame"));
		Assert.Equal("5", Saved("checkage"));
		Assert.Equal("0", Saved("purchasetoy8"));
	}

	[Fact]
	public void ReturningLaunchShowsHungerByBandWhenDueOrBackFromSleep()
	{
		Launch(0);
		Assert.Null(Shown("information_text"));
		Assert.Equal("Baby Needs Food", Words("popup"));
		Launch(10);
		Assert.Equal("Toddler Needs Food", Words("popup"));
		Assert.Equal("Feed the Toddler", Words("foodbutton"));
		// A foodtimer of long.MaxValue means food is not yet due, so there is no popup. Going
		// through play and sleep and back to food must still bring up the hunger popup.
		Launch(0, "foodtimer=" + long.MaxValue);
		Assert.Null(Shown("popup"));
		Tap("playroomenter", "goingsleeping", "gotofood");
		Assert.Equal("Baby Needs Food", Words("popup"));
		Assert.NotNull(Shown("foodbutton"));
	}

	[Fact]
	public void EveryFifthDayMovesTheStageAndFifteenStartsAgain()
	{
		// A gamedatetime of 0 makes the day due. Age 3 becomes 4 with no stage change. Age 4 wraps
		// to 0 and adds 5 to the stage, so 0 becomes 5, 5 becomes 10, and 10 starts again at 0.
		Launch(0, "gamedatetime=0", "gametrueage=3");
		Assert.Equal(0, firstFood.totaltime);
		Assert.Equal(4, PlayerPrefs.GetInt("gametrueage"));
		// The next day is stored in whole seconds (ticks divided by TicksPerSecond), about 24
		// hours ahead.
		Assert.InRange(long.Parse(PlayerPrefs.GetString("gamedatetime")), DateTime.Now.AddHours(23).Ticks / TimeSpan.TicksPerSecond, DateTime.Now.AddHours(25).Ticks / TimeSpan.TicksPerSecond);
		Launch(0, "gamedatetime=0", "gametrueage=4");
		Assert.Equal(5, firstFood.totaltime);
		Assert.Equal(0, PlayerPrefs.GetInt("gametrueage"));
		Assert.Equal("(1, 1, 1)", Scale("baby"));
		Launch(5, "gamedatetime=0", "gametrueage=4");
		Assert.Equal("toddlersprite", Sprite("baby"));
		Assert.Equal("(0.7, 0.7, 1)", Scale("baby"));
		Engine.Quit();
		Assert.Equal("10", Saved("gametotaltime"));
		Launch(10, "gamedatetime=0", "gametrueage=4");
		Assert.Equal(0, firstFood.totaltime);
	}

	[Fact]
	public void ClockHandsShowTheTime()
	{
		var now = DateTime.Now;
		Launch(0);
		// For example, at 3:20 the minute hand is -120 and the hour hand is -90 - 10 = -100. The
		// minute / 2 uses integer division.
		Assert.Equal(-now.Minute * 6, Shown("minutesfinger").transform.localEulerAngles.z);
		Assert.Equal(-now.Hour * 30 - now.Minute / 2, Shown("hourfinger").transform.localEulerAngles.z);
	}

	[Fact]
	public void FeedingEmptiesTheTimerThenCheersAndReminds()
	{
		// Bought banana, which is food four, hides inapptext4, while the unbought apple keeps
		// inapptext3.
		Launch(0, "purchasefoodbanana=1");
		Tap("foodchoose");
		Assert.NotNull(Shown("inapptext3"));
		Assert.Null(Shown("inapptext4"));
		Tap("buttontwo");
		// After 5 s of 250 frames the timer is about half full, so it empties in about 10 s. The
		// star shows by 10.2 s.
		Engine.Run(5);
		Assert.InRange(Fill("timerimage"), 0.4f, 0.6f);
		Assert.Null(Shown("star"));
		Engine.Run(5.2);
		Assert.NotNull(Shown("star"));
		Assert.NotNull(Shown("playroombutton"));
		Assert.Equal("happybaby", Sprite("baby"));
		Assert.Equal("Baby Needs Food Four Times In a Day", Words("popup"));
		// 7200 seconds is the two hours that foodtimer is then set ahead by.
		Assert.Contains("sendNotification(Virtual Baby, Baby is Hungry, Time to give your Son food, 7200)", Output);
		Assert.False(Shown("babyfoodone").GetComponent<SpriteRenderer>().enabled);
		Engine.Run(1.5);
		Assert.Null(Shown("babyfoodone"));
		Assert.InRange(long.Parse(PlayerPrefs.GetString("foodtimer")), DateTime.Now.AddMinutes(119).Ticks / TimeSpan.TicksPerSecond, DateTime.Now.AddHours(2).Ticks / TimeSpan.TicksPerSecond);
	}

	[Fact]
	public void DrinkBackFromSleepKeepsTheBottleAndSendsNoReminder()
	{
		Launch(10);
		Tap("playroomenter", "goingsleeping", "gotofood", "foodchoose", "buttonone");
		Engine.Run(10.2);
		Assert.Equal("happytoddler", Sprite("baby"));
		Assert.True(Shown("babyfoodone").GetComponent<SpriteRenderer>().enabled);
		Assert.DoesNotContain("Time to give", Output);
	}

	[Fact]
	public void UnboughtFoodAsksTheStoreAndBoughtFoodFeeds()
	{
		Launch(0, "purchasefoodapple=1");
		Tap("foodchoose", "buttonfive");
		// The base constructor sets AnswersPaid to false, so the stub answers unpaid and nothing
		// is saved.
		Assert.Contains("store: purchase purchasefoodicecream: not paid", Output);
		Assert.Null(Shown("babyfoodone"));
		Assert.NotNull(Shown("foodchooser"));
		Tap("buttonthree");
		Assert.Equal("foodspriteapple", Sprite("babyfoodone"));
	}

	[Fact]
	public void PaidAnswerSavesTheFlagSoTheFoodFeeds()
	{
		StoreKit.AnswersPaid = true;
		Launch(0);
		Tap("foodchoose", "buttonseven");
		// Buy saves the file at once on a paid answer. The first tap only buys, and the second one
		// feeds.
		Assert.Equal("1", Saved("purchasefoodpretzel"));
		Assert.Null(Shown("babyfoodone"));
		Tap("buttonseven");
		Assert.Equal("foodspritepretzel", Sprite("babyfoodone"));
	}

	[Fact]
	public void PlayroomEnterLoadsThePlayArea()
	{
		Launch(0);
		Tap("playroomenter");
		Assert.Null(Shown("firstFood"));
		Assert.NotNull(Shown("Playareacontroller"));
	}
}

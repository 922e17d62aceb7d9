/*
 * Runs the play area, level 1, entered from the feeding scene through Play. Stage 0 is the
 * youngest baby, 5 the older baby and 10 the toddler. The tests check the baby's scale and sprite,
 * the startgame count, the timed toilet, garden and sleep prompts, and where toys are held, set
 * down or shown as unbought. Time advances in 0.02 s frames, so Run(4.9) is 245 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 8 to 13: the play area, level 1, reached from the feeding scene.
public class PlayAreaTests : GameTest
{
	static void Play(int stage, params string[] keys)
	{
		Launch(stage, keys);
		Tap("playroomenter");
	}

	/// <summary>
	/// Unlike Shown, this also counts hidden objects, so false means the object was removed from
	/// the scene.
	/// </summary>
	static bool InScene(string name) => Engine.Objects.Any(g => g.name == name);

	[Fact]
	public void YoungestBabyLosesTheGardenAndTiresAfterFiveSeconds()
	{
		Play(0);
		Assert.Equal("(0.65, 0.65, 1)", Scale("baby"));
		Assert.Equal("(0.05, -1.56, 0)", Shown("spritesheet").transform.position.ToString());
		Assert.False(InScene("GardenBackground") || InScene("gardenbuttonobj") || InScene("foodbutton"));
		// Launch writes startgame=1, and entering as the youngest baby expects it raised to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("startgame"));
		Engine.Run(4.9);
		Assert.Equal("spritebaby", Sprite("baby"));
		// At 4.9 s the baby is not yet tired and by 5.1 s it is, so it tires at about 5 s.
		Engine.Run(0.2);
		Assert.Equal("babytired", Sprite("baby"));
	}

	[Fact]
	public void OlderBabyTiresAfterEightSecondsAndToddlerKeepsTheGarden()
	{
		// The later startgame=2 overrides Launch's 1, and the older baby expects 3. The toddler,
		// starting from 1, keeps 1.
		Play(5, "startgame=2");
		Assert.Equal(3, PlayerPrefs.GetInt("startgame"));
		Assert.Equal("(0.8125, 0.8125, 1)", Scale("baby"));
		Assert.False(InScene("GardenBackground"));
		Engine.Run(5.1);
		Assert.Equal("spritebaby", Sprite("baby"));
		Engine.Run(3);
		Assert.Equal("babytired", Sprite("baby"));
		Play(10);
		Assert.Equal(1, PlayerPrefs.GetInt("startgame"));
		Assert.True(InScene("GardenBackground") && InScene("foodbutton"));
		Engine.Run(9);
		Assert.Equal("spritetoddler", Sprite("baby"));
	}

	[Fact]
	public void ToysAreHeldScaledByBandOrSitOnTheDropPoint()
	{
		Play(0, "purchasetoy7=1");
		// Toy7 is bought, so its inapptext4 is hidden while the unbought toy6 and toy8 show
		// inapptext3 and inapptext5.
		Tap("OpenChoose");
		Assert.NotNull(Shown("inapptext3"));
		Assert.Null(Shown("inapptext4"));
		Assert.NotNull(Shown("inapptext5"));
		Tap("Toy1");
		Assert.Equal("(0.1, 0.1, 1)", Scale("spritesheet"));
		Tap("Toy2");
		Assert.Equal("(0.2, 0.2, 1)", Scale("spritesheet"));
		Tap("Toy4");
		// Toy1 and Toy2 are held at scales 0.1 and 0.2. Toy4 is not held: the held sprite hides
		// and it sits at a drop point that differs by stage.
		Assert.Null(Shown("spritesheet"));
		Assert.Equal("toysprite4", Sprite("sittingtoys"));
		Assert.Equal("(1.31, -0.67, 0)", Shown("toysputarea").transform.position.ToString());
		Play(10);
		Tap("Toy4");
		Assert.Equal("(1.035, -0.05, 0)", Shown("toysputarea").transform.position.ToString());
	}

	[Fact]
	public void BoughtToySitsAndUnboughtToyAsksTheStore()
	{
		Play(0, "purchasetoy6=1");
		Tap("OpenChoose", "Toy6");
		Assert.Equal("toysprite6", Sprite("sittingtoys"));
		Assert.Null(Shown("inapptext3"));
		Tap("OpenChoose", "Toy8");
		// The stub answers unpaid, so the sitting toy stays toy6.
		Assert.Contains("store: purchase purchasetoy8: not paid", Output);
		Assert.Equal("toysprite6", Sprite("sittingtoys"));
	}

	[Fact]
	public void BabyCriesAndSmilesButTheToddlerKeepsItsSprite()
	{
		Play(0);
		Tap("BabyCryies");
		Assert.Equal("babytired", Sprite("baby"));
		Tap("BabySmiles");
		Assert.Equal("spritebaby", Sprite("baby"));
		Play(10);
		Tap("BabyCryies");
		Assert.Equal("spritetoddler", Sprite("baby"));
		Tap("gotofood");
		Assert.NotNull(Shown("firstFood"));
	}

	[Fact]
	public void BabyDayGoesToTheToiletThenToSleep()
	{
		Play(0);
		// The toilet prompt comes between 12.4 and 12.6 s. The toilet lasts about 5 s, then the
		// sleep prompt comes about 12.6 s later.
		Engine.Run(12.4);
		Assert.Null(Shown("babytext"));
		Engine.Run(0.2);
		Assert.Equal("Baby need to go Toilet", Words("babytext"));
		Tap("babytoilet");
		Assert.NotNull(Shown("toiletarea"));
		Assert.Null(Shown("toiletbutton"));
		Engine.Run(5.1);
		Assert.Null(Shown("toiletarea"));
		Assert.NotNull(Shown("toychoosebutton"));
		Assert.Null(Shown("sleepbutton"));
		Engine.Run(12.6);
		Assert.Equal("Baby need to go Sleep", Words("babytext"));
		Tap("goingsleeping");
		Assert.NotNull(Shown("sleepareacontroller"));
	}

	[Fact]
	public void ToddlerDayGoesToTheGardenWithItsToyThenToiletThenSleep()
	{
		Play(10);
		Tap("OpenChoose", "Toy2");
		// The toddler's day adds the garden first. The held Toy2 is carried there at its held
		// scale of 0.2.
		Engine.Run(12.6);
		Assert.Equal("Toddler need to go Garden", Words("babytext"));
		Assert.Equal("Garden", Words("gardenbuttonobj"));
		Tap("gardenarea");
		Assert.NotNull(Shown("GardenBackground"));
		Assert.Equal("Play Area", Words("gardenbuttonobj"));
		Assert.Equal("toysprite2", Sprite("toddlergardentoyshand"));
		Assert.Equal("(0.2, 0.2, 1)", Scale("toddlergardentoyshand"));
		Engine.Run(12.6);
		Assert.Equal("Toddler need to go Toilet", Words("babytext"));
		Tap("babytoilet");
		Engine.Run(5.1);
		Assert.Equal("Toddler need to go Sleep", Words("babytext"));
		Assert.NotNull(Shown("sleepbutton"));
	}

	[Fact]
	public void GardenSetsDownASittingToySwapsToysAndASecondTapGoesBack()
	{
		Play(10);
		Tap("Toy3");
		Engine.Run(12.6);
		Tap("gardenarea");
		// Toy3 was set down before the garden, so it shows on the ground with nothing in hand.
		// Choosing Toy1 or Toy4 in the garden swaps which of the two shows.
		Assert.Equal("toysprite3", Sprite("toddlergardentoysgroung"));
		Assert.Null(Shown("toddlergardentoyshand"));
		Tap("Toy1");
		Assert.Equal("toysprite1", Sprite("toddlergardentoyshand"));
		Assert.Equal("(0.1, 0.1, 1)", Scale("toddlergardentoyshand"));
		Assert.Null(Shown("toddlergardentoysgroung"));
		Tap("Toy4");
		Assert.Equal("toysprite4", Sprite("toddlergardentoysgroung"));
		Assert.Equal("(0.55, 0.09, -0.5)", Shown("groundtoyholder").transform.position.ToString());
		Tap("gardenarea");
		Assert.Null(Shown("GardenBackground"));
		Assert.Equal("Garden", Words("gardenbuttonobj"));
		Assert.NotNull(Shown("toychoosebutton"));
	}
}

// The example host: does the engine host's part for the game in src/. It builds in code the objects
// of the three scenes, each named after the field it fills, loads level 0 and turns the commands
// typed on standard input into button taps, waits and the back key, printing what the game shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Indexed by level number: Engine.Start builds entry 0, the feeding scene, and
	/// Application.LoadLevel(n) builds entry n; a number outside 0 to 2 leaves the current scene
	/// standing.
	/// </summary>
	public static readonly Action[] Levels = { FeedingScene, PlayScene, SleepScene };

	/// <summary>
	/// A null parent makes a root object, which Show starts from. An object made inactive is hidden
	/// along with all its children, because Show and the engine check activeInHierarchy.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	// A hidden popup or button, with its words in a child.
	static GameObject Labelled(string name)
	{
		// The parent starts inactive but its text child is active, so the words show only once the
		// game activates the parent. The tests' Words reads the text through
		// GetComponentInChildren.
		var made = Obj(name, null, false);
		Obj(name + "text", made).AddComponent<Text>();
		return made;
	}

	/// <summary>
	/// Returns the component rather than the object, so callers can fill a field with it directly
	/// or reach its object through .gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

	// Blank placeholder art, named after the field it fills.
	static void Sprites(object controller)
	{
		// Reads the controller's public fields of type Sprite by reflection. If the game sets a
		// renderer from babysprite1, for example, Show prints sprite=babysprite1. Fields of other
		// types are left alone.
		foreach (var field in controller.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite)))
			field.SetValue(controller, new Sprite(field.Name));
	}

	/// <summary>
	/// Built after the scene's controller. Tap calls the first enabled behaviour that has a public
	/// method of the tapped name, so the controller wins any name clash and the Buy methods are
	/// reached only here.
	/// </summary>
	static void InApp() => Add<StorekitProductHandler>("InApp").gameObject.tag = "InApp";

	static void FeedingScene()
	{
		var c = Add<firstFood>("firstFood");
		Sprites(c);
		c.babygameobject = Obj("babygameobject");
		c.babygameobject.AddComponent<Animator>();
		// Sprites(c) has already filled babysprite1; if the two lines swapped, this renderer would
		// start with no sprite and print "none".
		Add<SpriteRenderer>("baby", c.babygameobject).sprite = c.babysprite1;
		c.babyfoodone = Obj("babyfoodone", null, false);
		c.babyfoodone.AddComponent<Animator>();
		c.babyfoodone.AddComponent<SpriteRenderer>();
		c.hourfinger = Obj("hourfinger").transform;
		c.minutesfinger = Obj("minutesfinger").transform;
		c.popup = Labelled("popup");
		c.foodbutton = Labelled("foodbutton");
		c.timerimage = Add<Image>("timerimage");
		c.star = Obj("star", null, false);
		c.star.AddComponent<Scaling>();
		c.playroombutton = Obj("playroombutton", null, false);
		c.information_text = Obj("information_text", null, false);
		c.foodchooser = Obj("foodchooser", null, false);
		// The "buy" labels stand over the paid foods in the chooser.
		c.inapptext3 = Obj("inapptext3", c.foodchooser);
		c.inapptext4 = Obj("inapptext4", c.foodchooser);
		c.inapptext5 = Obj("inapptext5", c.foodchooser);
		c.inapptext6 = Obj("inapptext6", c.foodchooser);
		c.inapptext7 = Obj("inapptext7", c.foodchooser);
		InApp();
	}

	static void PlayScene()
	{
		var c = Add<Playareacontroller>("Playareacontroller");
		Sprites(c);
		c.baby = Obj("baby");
		c.baby.AddComponent<SpriteRenderer>();
		c.babytext = Obj("babytext", null, false);
		c.textbaby = Add<Text>("textbaby", c.babytext);
		c.toiletarea = Obj("toiletarea", null, false);
		c.timerimage = Add<Image>("timerimage", c.toiletarea);
		c.toiletbutton = Obj("toiletbutton", null, false);
		c.sleepbutton = Obj("sleepbutton", null, false);
		// The held toy, in the baby's hands from the start; the sitting toy stands on the drop point.
		c.spritesheet = Add<SpriteRenderer>("spritesheet");
		// Takes toysprite1, which is set only because Sprites(c) ran above.
		c.spritesheet.sprite = c.toysprite1;
		c.toytrans = c.spritesheet.transform;
		c.toysputarea = Obj("toysputarea").transform;
		c.sittingtoys = Add<SpriteRenderer>("sittingtoys", c.toysputarea.gameObject, false);
		c.totaltimerimage = Add<Image>("totaltimerimage");
		c.GardenBackground = Obj("GardenBackground", null, false);
		c.toddlergardentoyshand = Add<SpriteRenderer>("toddlergardentoyshand", c.GardenBackground, false);
		// The renderer sits inactive under an active holder inside the hidden garden; the field
		// keeps its GameObject, not the renderer.
		c.toddlergardentoysgroung = Add<SpriteRenderer>("toddlergardentoysgroung", Obj("groundtoyholder", c.GardenBackground), false).gameObject;
		c.gardenbuttonobj = Obj("gardenbuttonobj", null, false);
		c.gardenbutton = Add<Text>("gardenbutton", c.gardenbuttonobj);
		c.tvchoosebutton = Obj("tvchoosebutton", null, false);
		c.toychoosebutton = Obj("toychoosebutton", null, false);
		c.foodbutton = Obj("foodbutton", null, false);
		c.firsttimetv = Obj("firsttimetv", null, false);
		c.choosetoybutton = Obj("choosetoybutton", null, false);
		c.inapptext3 = Obj("inapptext3", c.choosetoybutton, false);
		c.inapptext4 = Obj("inapptext4", c.choosetoybutton, false);
		c.inapptext5 = Obj("inapptext5", c.choosetoybutton, false);
		c.toy3image = Add<Image>("toy3image", c.choosetoybutton);
		c.toy4image = Add<Image>("toy4image", c.choosetoybutton);
		c.toy5image = Add<Image>("toy5image", c.choosetoybutton);
		InApp();
	}

	static void SleepScene()
	{
		var c = Add<sleepareacontroller>("sleepareacontroller");
		Sprites(c);
		c.foodbutton = Labelled("foodbutton");
		c.foodtext = Labelled("foodtext");
		c.playbutton = Obj("playbutton", null, false);
		c.babysit = Obj("babysit", null, false);
		c.babysleep = Obj("babysleep", null, false);
		c.toddlersleep = Obj("toddlersleep", null, false);
		c.sleepbutton = Obj("sleepbutton", null, false);
		c.time = Obj("time");
		c.timerimage = Add<Image>("timerimage", c.time);
		c.gardenbutton = Obj("gardenbutton", null, false);
	}

	// Each object the scene shows, one a line, with its sprite, text, fill, scale, place and turn.
	public static void Show()
	{
		// Starts only from root objects, and the recursion reaches the children, so each shown
		// object is printed once.
		foreach (var root in Engine.Objects.Where(g => g.transform.parent == null)) Show(root, "");
	}

	static void Show(GameObject shown, string indent)
	{
		// Returning here skips the whole subtree under a hidden object.
		if (!shown.activeInHierarchy) return;
		var line = indent + shown.name;
		var sprite = shown.GetComponent<SpriteRenderer>();
		// "none" means the renderer has no sprite; "(off)" marks a disabled renderer on an object
		// that is still shown.
		if (sprite != null) line += " sprite=" + (sprite.sprite?.name ?? "none") + (sprite.enabled ? "" : " (off)");
		var text = shown.GetComponent<Text>();
		if (text != null) line += " text=\"" + text.text + "\"";
		var image = shown.GetComponent<Image>();
		// The fill prints with at most three decimals and a dot: 0.33333 prints as 0.333 and 1
		// prints as 1.
		if (image != null) line += " fill=" + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture);
		var t = shown.transform;
		// Default values are left out by comparing their printed form, so only a scale, place or
		// turn the game changed appears.
		if (t.localScale.ToString() != "(1, 1, 1)") line += " scale=" + t.localScale;
		if (t.position.ToString() != "(0, 0, 0)") line += " at=" + t.position;
		if (t.localEulerAngles.ToString() != "(0, 0, 0)") line += " turn=" + t.localEulerAngles;
		Console.WriteLine(line);
		// Walks a copied list of the children.
		foreach (var child in t.children.ToList()) Show(child.gameObject, indent + "  ");
	}
}

public static class Program
{
	public static void Main()
	{
		// Saved preferences are read and level 0 is built before the first command is read.
		Engine.Start(Scenes.Levels);
		string line;
		// Reading stops at the end of input or once the game has quit, for example when "back"
		// leads to a quit.
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
		{
			// Splits into at most two trimmed words: "tap  Foo Bar" gives "tap" and "Foo Bar". A
			// blank line gives none and is skipped without an echo.
			var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			// "wait 1.5" runs Math.Round(1.5 / 0.02) = 75 frames, and "wait 0.005" runs none. The
			// number is parsed with a dot as its decimal point, and an unreadable number prints
			// the help line.
			if (words[0] == "tap" && words.Length == 2) Engine.Tap(words[1]);
			else if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Engine.Run(seconds);
			else if (words[0] == "back") Engine.Press(KeyCode.Escape);
			else if (words[0] == "show") Scenes.Show();
			else Console.WriteLine("commands: tap NAME, wait SECONDS, back, show");
		}
		// Closing the game at the end of the input.
		if (!Engine.Quitted) Engine.Quit();
	}
}

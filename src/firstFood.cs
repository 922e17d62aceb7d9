/*
 * Runs a feeding scene whose state persists in PlayerPrefs across launches. OnEnable seeds the
 * keys on a first run, loads the age stage and the next-feeding time, sets the clock hands,
 * advances the age once per day change, and shows the hunger popup when food is due. The player
 * then goes through foodchoose, a food button, firstfood and the emptytimer countdown. At the end
 * of the countdown it stores a due time two hours ahead, schedules a notification and shows the
 * follow-up popup. totaltime and returngame are static, so the sleep scene reads and sets them
 * between scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class firstFood : MonoBehaviour {
	
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	/// <summary>
	/// Due time of the next feeding in whole seconds, computed as DateTime ticks divided by
	/// TicksPerSecond; it is kept as a string under "foodtimer".
	/// </summary>
	private long timer;
	
	public GameObject babygameobject;
	private Transform babypar, baby;
	private Animator babyanim;
	private SpriteRenderer babysprite;
	
	
	public GameObject babyfoodone;
	private Animator bottleanim;
	public Sprite babysprite1,toddlersprite,happybaby,happytoddler;
	
	
	public Transform hourfinger;
	public Transform minutesfinger;

	public GameObject popup;
	private Text messagetext;
	
	public GameObject foodbutton;
	
	public Image timerimage;
	public GameObject star;
	
	public GameObject playroombutton;
	private bool showpopup = true;
	
	public GameObject information_text;
	/// <summary>
	/// Count of day changes since the last age step, stored as "gametrueage"; it runs from 0 to 4
	/// and resets when it reaches 5.
	/// </summary>
	int checkingdate;
	private string linkParameter1 = "https://play.google.com/store/apps/details?id=com.galtetro.virtualbaby";
	private string nameParameter1 = "My Beautiful Baby";
	private string captionParameter1 = " ";
	private string redirectParameter1 = "https://www.facebook.com";
	/// <summary>
	/// True for foods whose sprite is hidden once eaten; buttonone clears it and the other buttons
	/// set it.
	/// </summary>
	private bool solid;
	/// <summary>
	/// Age stage, stepped 0, 5, 10, 15 by Checkgameage; below 10 counts as baby and 10 to 14 as
	/// toddler. It is static so sleepareacontroller can read it without an instance.
	/// </summary>
	public static int totaltime;
	/// <summary>
	/// Static flag that sleepareacontroller sets on enable; it survives scene loads, forces the
	/// hunger popup in OnEnable and stops emptytimer from scheduling a notification.
	/// </summary>
	public static bool returngame;
	
	public GameObject foodchooser;
	private SpriteRenderer foodsprite;
	public Sprite foodspriteone,foodspritetwo,foodspriteapple,foodspritebanana,foodspriteicecream,foodspritepancakes,foodspritepretzel;
	private bool purchasefood;
	
	public  GameObject inapptext3, inapptext4, inapptext5, inapptext6, inapptext7;
	private string linkParameter2;
	private int emptyticks;
	
	
	void OnEnable()
	{
		// GetInt returns 0 for a missing key, so a fresh install takes this branch and writes
		// defaults for the keys read later; Convert.ToInt64 below needs "foodtimer" and the date
		// keys to hold numeric strings.
		if (PlayerPrefs.GetInt ("startgame") == 0) {
			
			PlayerPrefs.SetInt("startgame",1);
			PlayerPrefs.SetInt("foodcontroller",0);
			PlayerPrefs.SetString("foodtimer","0");
			PlayerPrefs.SetInt("foodnumber",0);
			PlayerPrefs.SetInt("gametotaltime",0);
			PlayerPrefs.SetInt("checkage",5);
			PlayerPrefs.SetString("gamedaytime","0");
			PlayerPrefs.SetString("gamedatetime","0");
			PlayerPrefs.SetInt("purchasefood",0);
			PlayerPrefs.SetInt("purchasetoy",0);
			PlayerPrefs.SetInt("gametrueage",0);
			information_text.SetActive(true);
			// Clearing showpopup keeps the hunger popup off until the information text is closed
			// through closeinf.
			showpopup = false;
			PlayerPrefs.SetInt("purchasefoodapple",0);
			PlayerPrefs.SetInt("purchasefoodbanana",0);
			PlayerPrefs.SetInt("purchasefoodicecream",0);
			PlayerPrefs.SetInt("purchasefoodpancakes",0);
			PlayerPrefs.SetInt("purchasefoodpretzel",0);
			PlayerPrefs.SetInt("purchasetoy6",0);
			PlayerPrefs.SetInt("purchasetoy7",0);
			PlayerPrefs.SetInt("purchasetoy8",0);
		}
		else
		{
			// On later runs the information panel is removed at once, and the field is nulled so
			// nothing refers to the destroyed object.
			DestroyImmediate(information_text);
			information_text = null;
		}
		
		babypar = babygameobject.GetComponent<Transform>();
		babyanim = babygameobject.GetComponent<Animator>();
		// GetComponentsInChildren includes the object's own Transform at index 0, so index 1 is
		// its first descendant, the part that Checkgameage rescales.
		baby = babygameobject.GetComponentsInChildren<Transform>()[1];
		
		babysprite = babygameobject.GetComponentInChildren<SpriteRenderer>();
		checkingdate = PlayerPrefs.GetInt ("gametrueage");
		bottleanim =babyfoodone.GetComponent<Animator>();
		foodsprite =babyfoodone.GetComponent<SpriteRenderer>();
		
		Debug.Log (PlayerPrefs.GetInt("gametotaltime"));
		Debug.Log (totaltime);
		// This must be loaded before Checkgameage, which steps and saves this value.
		totaltime = PlayerPrefs.GetInt("gametotaltime");
		
		// On a first run this is 0, which is always in the past, so food is due at once.
		timer = Convert.ToInt64(PlayerPrefs.GetString("foodtimer"));
		CheckTime();
		Checkgameage();
		
		// Both sides are seconds since year 1; a timer stored 7200 s ahead at the last feeding
		// falls below now once two hours pass, and the popup opens.
		if(returngame || timer < DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond)
		{
			if(showpopup)
			{
				popup.SetActive(true);
				foodbutton.SetActive(true);
				messagetext = popup.GetComponentInChildren<Text>();
				
				if( totaltime < 10)
					messagetext.text = "Baby Needs Food";
				else 
					messagetext.text = "Toddler Needs Food";
			}
		}
		// Runs whether or not the popup opened, and retexts the popup and the food button for the
		// toddler stage.
		if (totaltime < 15 && totaltime > 9) {
			messagetext = popup.GetComponentInChildren<Text>();
			messagetext.text = "Toddler Needs Food";
			
			Text buttontext = foodbutton.GetComponentInChildren<Text>();
			buttontext.text = "Feed the Toddler";
			
		}

	}
	public void FBShare(){
		linkParameter2= "Hey check out this great new App & be a great parent."; 
		ShareToFacebook(linkParameter1, nameParameter1, captionParameter1, linkParameter2 ,redirectParameter1);
	}
	/// <summary>
	/// Each value is URL-escaped before concatenation, so spaces and the ampersand in the
	/// description do not break the query string.
	/// </summary>
	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter){
		
		Application.OpenURL (FACEBOOK_URL + 
		                     "?app_id=" + FACEBOOK_APP_ID + 
		                     "&link=" + WWW.EscapeURL(linkParameter) +
		                     "&name=" + WWW.EscapeURL(nameParameter)+ 
		                     "&caption=" + WWW.EscapeURL(captionParameter)+ 
		                     "&description=" + WWW.EscapeURL(descriptionParameter) + 
		                     "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
	}

	


	/// <summary>
	/// Handler for closing the first-run information; it shows the hunger popup that OnEnable held
	/// back. The baby text fits because a first run is still at stage 0.
	/// </summary>
	public void closeinf(){
		DestroyImmediate(information_text);
		information_text = null;
		
		popup.SetActive(true);
		foodbutton.SetActive(true);
		messagetext = popup.GetComponentInChildren<Text>();
		messagetext.text = "Baby Needs Food";
		
	}
	/// <summary>
	/// Advances the age once per day change and applies the size and sprite for the current stage.
	/// "gamedatetime" holds the second after which the next day change counts. Passing it bumps
	/// checkingdate and moves the mark one day ahead, so several missed days still add only one.
	/// </summary>
	void Checkgameage(){
		long timedaytime = Convert.ToInt64(PlayerPrefs.GetString("gamedaytime"));
		long datetime = Convert.ToInt64(PlayerPrefs.GetString("gamedatetime"));
		
		if(datetime < DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond)
		{
			Debug.Log ("date change"+ checkingdate);
			checkingdate++;
			
			// Every fifth counted day moves totaltime one stage, for example from 0 to 5; any
			// value other than 0, 5 or 10 is left unchanged here.
			if(checkingdate == 5)
			{
				if(totaltime == 0)
				{
					totaltime = 5;
				}
				else if(totaltime == 5)
				{
					totaltime = 10;
				}
				else if(totaltime == 10)
				{
					totaltime = 15;
				}
				checkingdate = 0;
			}
			datetime = DateTime.Now.AddDays(1).Ticks/System.TimeSpan.TicksPerSecond;
			PlayerPrefs.SetInt("gametrueage",checkingdate);
			PlayerPrefs.SetInt("gametotaltime",totaltime);
			
		}
		// This is written even without a day change, in which case it just stores the old mark
		// again.
		PlayerPrefs.SetString("gamedatetime",Convert.ToString(datetime));
		// The stage picks scale and sprite: under 5 a smaller baby with food at 0.15, under 10 a
		// full-size baby with food at 0.2, under 15 the toddler sprite at 0.7.
		if(totaltime < 5)
		{
			baby.localScale = new Vector3(0.8f, 0.8f, 1);
			babysprite.sprite = babysprite1;
			babyfoodone.transform.localScale = new Vector3(0.15f,0.15f,0.15f);
			
		}
		else if(totaltime < 10)
		{
			baby.localScale = new Vector3(1, 1 , 1);
			babysprite.sprite = babysprite1;
			babyfoodone.transform.localScale = new Vector3(0.2f,0.2f,0.2f);			
		}
		else if(totaltime < 15)
		{
			baby.localScale = new Vector3(0.7f, 0.7f, 1);
			babysprite.sprite = toddlersprite;
			babyfoodone.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
		}
		else
		{
			
			// From 15 up the stage wraps to 0 in memory only; OnDisable saves it later.
			totaltime = 0;
		}
		// "gamedaytime" is read and written back unchanged.
		PlayerPrefs.SetString("gamedaytime",Convert.ToString(timedaytime));
		
	}
	/// <summary>
	/// Sets the analog clock hands from local time; negative Z angles turn them clockwise, 6
	/// degrees per minute and 30 per hour.
	/// </summary>
	private void CheckTime()
	{
		long Minute = DateTime.Now.TimeOfDay.Minutes;
		minutesfinger.transform.localEulerAngles = new Vector3(0,0,-Minute*6);
		
		// Minute is a long, so Minute/2 is integer division before the float conversion: 45
		// minutes add 22 degrees, not 22.5.
		float hourcalc = Minute/2;
		Minute = DateTime.Now.TimeOfDay.Hours;
		// Hours run from 0 to 23; at 14:30 the angle is -420 - 15 = -435, which gives the same
		// pose as -75, the 2:30 position.
		hourfinger.transform.localEulerAngles = new Vector3(0,0,-Minute*30 - hourcalc);
	}
	/// <summary>
	/// Swaps the popup for the food chooser and destroys the food button, so the button cannot
	/// reopen the chooser in this scene. It then hides the in-app label of each food already
	/// bought.
	/// </summary>
	public void foodchoose()
	{
		foodbutton.SetActive(false);
		popup.SetActive(false);
		foodchooser.SetActive(true);
		DestroyImmediate(foodbutton);
		foodbutton = null;
		
		

		if(PlayerPrefs.GetInt("purchasefoodapple") == 1)
		{
			inapptext3.SetActive(false);
		}
		if(PlayerPrefs.GetInt("purchasefoodbanana") == 1)
		{
			inapptext4.SetActive(false);
		}
		if(PlayerPrefs.GetInt("purchasefoodicecream") == 1)
		{
			inapptext5.SetActive(false);
		}
		if(PlayerPrefs.GetInt("purchasefoodpancakes") == 1)
		{
			inapptext6.SetActive(false);
		}
		if(PlayerPrefs.GetInt("purchasefoodpretzel") == 1)
		{
			inapptext7.SetActive(false);
		}
	}
	/// <summary>
	/// The first two foods are free; buttonone leaves solid false, so its sprite stays visible
	/// after the countdown.
	/// </summary>
	public void buttonone()
	{
		firstfood(1);
		solid = false;
		
	}
	public void buttontwo()
	{
		firstfood(2);
		// solid is set after firstfood returns; this order works because emptytimer reads it only
		// once the fill has drained.
		solid = true;
	}
	/// <summary>
	/// Paid foods feed only when their flag is exactly 1; at 0 the purchase is requested from the
	/// StorekitProductHandler on the object tagged InApp, and any other value does nothing.
	/// buttonfour to buttonseven repeat this for their own keys.
	/// </summary>
	public void buttonthree()
	{
		if(PlayerPrefs.GetInt("purchasefoodapple") == 1)
		{
			inapptext3.SetActive(false);
			firstfood(3);
			solid = true;
		}
		else if(PlayerPrefs.GetInt("purchasefoodapple") == 0)
		{
			var storeobj = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
			storeobj.BuyFoodThree();
		}
	}
	public void buttonfour()
	{
		if(PlayerPrefs.GetInt("purchasefoodbanana") == 1)
		{
			inapptext4.SetActive(false);
			firstfood(4);
			solid = true;
		}
		else if(PlayerPrefs.GetInt("purchasefoodbanana") == 0)
		{
			var storeobj = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
			storeobj.BuyFoodFour();
		}
	}
	public void buttonfive()
	{
		if(PlayerPrefs.GetInt("purchasefoodicecream") == 1)
		{
			inapptext5.SetActive(false);
			firstfood(5);
			solid = true;
		}
		else if(PlayerPrefs.GetInt("purchasefoodicecream") == 0)
		{
			var storeobj = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
			storeobj.BuyFoodFive();
		}
	}
	public void buttonsix()
	{
		if(PlayerPrefs.GetInt("purchasefoodpancakes") == 1)
		{
			inapptext6.SetActive(false);
			firstfood(6);
			solid = true;
		}
		else if(PlayerPrefs.GetInt("purchasefoodpancakes") == 0)
		{
			var storeobj = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
			storeobj.BuyFoodSix();
		}
	}
	public void buttonseven()
	{
		if(PlayerPrefs.GetInt("purchasefoodpretzel") == 1)
		{
			inapptext7.SetActive(false);
			firstfood(7);
			solid = true;
		}
		else if(PlayerPrefs.GetInt("purchasefoodpretzel") == 0)
		{
			var storeobj = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
			storeobj.BuyFoodSeven();
		}
	}
	/// <summary>
	/// Starts one feeding: it destroys the chooser, shows the food with the sprite for the given
	/// button (values outside 1 to 7 match no case), then starts emptytimer. During the meal the
	/// baby's animation stops and its rotation is zeroed.
	/// </summary>
	private void  firstfood(int button)
	{
		foodchooser.SetActive(false);
		DestroyImmediate(foodchooser);
		foodchooser = null;
		
		switch(button)
		{
		case 1:
			babyfoodone.SetActive(true);
			foodsprite.sprite = foodspriteone;
			bottleanim.enabled = true;
			break;
		case 2:
			babyfoodone.SetActive(true);
			bottleanim.enabled = true;
			foodsprite.sprite = foodspritetwo;
			break;
		case 3:
			babyfoodone.SetActive(true);
			bottleanim.enabled = true;
			foodsprite.sprite = foodspriteapple;
			// For toddlers the apple is shrunk, overriding the 0.2 scale that Checkgameage set.
			if(totaltime>9)
				babyfoodone.transform.localScale = new Vector3(0.1f,0.1f,1);
			break;
		case 4:
			babyfoodone.SetActive(true);
			bottleanim.enabled = true;
			foodsprite.sprite = foodspritebanana;
			break;
		case 5:
			babyfoodone.SetActive(true);
			bottleanim.enabled = true;
			foodsprite.sprite = foodspriteicecream;
			break;
		case 6:
			babyfoodone.SetActive(true);
			bottleanim.enabled = true;
			foodsprite.sprite = foodspritepancakes;
			break;
		case 7:
			babyfoodone.SetActive(true);
			bottleanim.enabled = true;
			foodsprite.sprite = foodspritepretzel;
			break;
		}
		
		timerimage.fillAmount = 1;
		
		// Calls emptytimer every 0.025 s until it cancels itself.
		InvokeRepeating("emptytimer",0,0.025f);
		
		babyanim.enabled = false;
		babypar.localEulerAngles = new Vector3(0,0,0);
	}
	public void playroomenter()
	{
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Each call drains 0.0025 of the fill, so about 400 calls, roughly ten seconds at 0.025 s,
	/// empty it; the call that reaches zero ends the feeding.
	/// </summary>
	private void emptytimer()
	{
		emptyticks++;
		timerimage.fillAmount -= 0.0025f;
		
		if(timerimage.fillAmount <= 0)
		{
			if(solid==true)
				foodsprite.enabled=false;
			
			// The trigger fires while the animator is still on; disableanimator turns it off 1.2 s
			// later and destroys the food object.
			bottleanim.SetTrigger("feedingon");
			CancelInvoke("emptytimer");
			
			
			Invoke("disableanimator",1.2f);
			// Shows the food button again after 7200 s, but only if this scene is still loaded by
			// then.
			Invoke("repeatinganim",7200f);
			// When the player has come back from the sleep scene, no notification is scheduled
			// here.
			if(!returngame)
			foodtimer("Time to give your Son food",7200);			
			
			// The next feeding is due two hours from now, as the reminder says.
			timer = DateTime.Now.AddHours(2).Ticks/System.TimeSpan.TicksPerSecond;
			// This is stored at once, so the next OnEnable finds that food is not yet due.
			PlayerPrefs.SetString("foodtimer",Convert.ToString(timer));
			
			foodfed();
			
			star.SetActive(true);
			
			babyanim.enabled = true;
			babypar.localEulerAngles = new Vector3(0,0,0);
			
			changespritetohappy();
			
		}
	}
	
	/// <summary>
	/// Stage 15 and above keeps the current sprite.
	/// </summary>
	private void changespritetohappy()
	{
		if(totaltime<10)
			babysprite.sprite = happybaby;
		else if(totaltime <15)
			babysprite.sprite = happytoddler;
	}
	/// <summary>
	/// Called by Invoke from emptytimer; once babyfoodone is destroyed, the food object is gone for
	/// the rest of this scene.
	/// </summary>
	private void disableanimator()
	{
		bottleanim.SetTrigger("feedingoff");
		bottleanim.enabled = false;
		babyfoodone.SetActive(false);
		DestroyImmediate(babyfoodone);
		babyfoodone = null;
		
	}
	private void repeatinganim()
	{
		foodbutton.SetActive(true);
	}
	
	/// <summary>
	/// Shows the playroom button and reuses the popup for the feeding advice that matches the
	/// stage.
	/// </summary>
	private void foodfed()
	{
		playroombutton.SetActive(true);
		
		popup.SetActive(true);
		messagetext=popup.GetComponentInChildren<Text>();
		
		if(totaltime<10)
			messagetext.text = "Baby Needs Food Four Times In a Day";
		else if( totaltime< 15)
			messagetext.text = "Toddler Needs Food Four Times In a Day";
	}
	
	/// <summary>
	/// Only logs its three arguments.
	/// </summary>
	public static void timing(string title_name, string title_description, int number) { 
		
		Debug.Log(title_name);
		Debug.Log(title_description);
		Debug.Log(number);
		
    }
	
	/// <summary>
	/// Schedules an Android notification through a Java plugin; seconds is passed straight to the
	/// plugin.
	/// </summary>
	public static void foodtimer( string message, int seconds)
	{
		

		// CallStatic runs the static Java method, so the new object only names the class.
		AndroidJavaObject obj = new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");
		// Title and subtitle are fixed; only the message and the delay vary.
		obj.CallStatic("sendNotification", "Virtual Baby", "Baby is Hungry", message, seconds);
		Debug.Log(message + seconds);
	}
	
	private void Movetoplay(){
		
		Application.LoadLevel(0);
	}
	void Update()
	{
		// Escape saves PlayerPrefs through OnApplicationPause before quitting.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnApplicationPause();
			Application.Quit();
		}	
	}
	
	/// <summary>
	/// Writes PlayerPrefs to storage on pause and before the Escape quit.
	/// </summary>
	void OnApplicationPause ()
	{
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Leaving the scene writes totaltime back to storage, as does a day change.
	/// </summary>
	void OnDisable()
	{
		PlayerPrefs.SetInt("gametotaltime",totaltime);
		PlayerPrefs.Save();
	}
}

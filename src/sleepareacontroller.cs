/*
 * Runs a sleep scene whose layout follows the age stage read from firstFood.totaltime. OnEnable
 * shows a sitting baby, a sleeping baby or a sleeping toddler. It starts draining timerimage for
 * the sleeping stages and schedules a notification for the baby stages; a sitting baby waits for
 * ToSleep. Update drains the fill and, once it reaches zero, shows a single prompt: food for baby
 * stages, garden for the others. Enabling the scene sets firstFood.returngame, which makes the
 * food scene show its popup on return.
 */
using UnityEngine;
using UnityEngine.UI;


public class sleepareacontroller : MonoBehaviour {

		private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
		private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	public GameObject foodbutton,foodtext,playbutton;
		private Text foodtexttext,foodbuttontext;
		
		public GameObject babysit,babysleep,toddlersleep;
		
		public GameObject sleepbutton;
		public Sprite  babysits;
		
		/// <summary>
		/// Copy of firstFood.totaltime taken on enable: under 5 is a sitting baby, 5 to 9 a
		/// sleeping baby and 10 to 14 a toddler.
		/// </summary>
		int checkage;
		
		public GameObject time;
		public Image timerimage;
		/// <summary>
		/// The drain of timerimage runs only while this is true; it is set on enable for sleeping
		/// stages or by ToSleep.
		/// </summary>
		private bool timerstart;
		
		public GameObject gardenbutton;
		private string linkParameter2;
		/// <summary>
		/// Set once the fill reaches zero, so the prompt opens only a single time.
		/// </summary>
		private bool oncetimer;
		private string linkParameter1 = "https://play.google.com/store/apps/details?id=com.galtetro.virtualbaby";
		private string nameParameter1 = "My Beautiful Baby";
		private string captionParameter1 = " ";
		private string redirectParameter1 = "https://www.facebook.com";
		
		void OnEnable()
		{
			// A stage of 15 or more matches no branch below, so no sleep object changes.
			checkage = firstFood.totaltime;
			if(checkage<5)
			{
				babysleep.SetActive(false);
				babysit.SetActive(true);
				sleepbutton.SetActive(true);
				timerstart = false;
				// 7200 s is two hours; the 5-to-9 stage uses 14400 s, four hours, and the toddler
				// stage schedules no notification.
				sleeptimer("Baby is hungry",7200);
			}
			
			else if(checkage<10)
			{
				DestroyObject(babysit);
				babysit = null;
				babysleep.SetActive(true);
				sleepbutton.SetActive(false);
				DestroyObject(sleepbutton);
				sleepbutton = null;
				timerstart= true;
				sleeptimer("Baby is hungry",14400);
				
				
			}
			
			else if(checkage<15)
			{
				toddlersleep.SetActive(true);
				DestroyObject(babysit);
				babysit = null;
				babysleep.SetActive(false);
				Destroy(babysleep);
				sleepbutton.SetActive(false);
				DestroyObject(sleepbutton);
				timerstart= true;
				sleepbutton = null;
				
			}
			// This flag is static, so it holds when the food scene loads and forces its hunger
			// popup.
			firstFood.returngame = true;
			
		}
	public void FBShare(){
		linkParameter2= "Hey check out this great new App & be a great parent."; 
		ShareToFacebook(linkParameter1, nameParameter1, captionParameter1, linkParameter2 ,redirectParameter1);
	}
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
	/// The text depends on checkage; from 15 up the labels keep whatever text the scene gave them.
	/// </summary>
	private void hungerappear()
	{
		
			foodtext.SetActive(true);
			foodbutton.SetActive(true);
			foodtexttext =foodtext.GetComponentInChildren<Text>();
			foodbuttontext =foodbutton.GetComponentInChildren<Text>();
			if(checkage<10)
			{
				foodtexttext.text ="Baby is hungry! \n Need Food";
				foodbuttontext.text = "Feed The Baby";
			}
			else if(checkage<15)
			{
				foodtexttext.text ="Toddler is hungry! \n Need Food";
				foodbuttontext.text = "Feed The Toddler";
				
			}
	}
		
		public void ToSleep()
		{
			// Only the toddler stage takes this branch; any other stage swaps the sitting baby for
			// the sleeping one. Either way the sitting baby and the button are destroyed and the
			// drain starts.
			if(checkage>9 && checkage<15)
			{
				toddlersleep.SetActive(true);
			}
			else
			{
				babysit.SetActive(false);
				babysleep.SetActive(true);
			}
			sleepbutton.SetActive(false);
			DestroyObject(babysit);
			DestroyObject(sleepbutton);
			
			babysit = null;
			sleepbutton = null;
			timerstart = true;
		}
		public void sendtoplay()
		{
			
			Application.LoadLevel(1);
		}
		public void gotofood()
		{
			Application.LoadLevel(0);
		}
		

	/// <summary>
	/// Same plugin call as firstFood.foodtimer but with a different subtitle; seconds is the delay.
	/// </summary>
	private  void sleeptimer (string message, int seconds) {
		
		AndroidJavaObject obj = new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");
		obj.CallStatic("sendNotification", "Virtual Baby", "Test Title", message, seconds);
		Debug.Log(message + seconds);
		
	}
	private void Playfunction()
	{
		
		playbutton.SetActive(true);
		
	}

		void Update () {
			if(timerstart)
			{
				// Drains 0.08 per second, so a full fill of 1 empties in 12.5 s.
				timerimage.fillAmount -= 0.01f * Time.deltaTime * 8;
			}
			if(oncetimer != true)
			{
				if(timerimage.fillAmount <=0)
				{
					// oncetimer starts false, so this flips it to true and the block is skipped
					// from then on.
					oncetimer = !oncetimer;
					Debug.Log ("checkage" + checkage);
					// Baby stages get the hunger prompt; toddlers and above get the garden prompt.
					if(checkage<10)
					{
						hungerappear();
					}
					else{
						gardenappear();
					}
				}
			}
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				OnApplicationPause();
				Application.Quit();
				
			}
			
		}
		
		void gardenappear()
		{
			gardenbutton.SetActive(true);
			foodtext.SetActive(true);
			foodtexttext =foodtext.GetComponentInChildren<Text>();
			foodtexttext.text ="Toddler need to go garden";
		}
		/// <summary>
		/// Loads scene index 3; gotofood loads index 0 and sendtoplay index 1.
		/// </summary>
		public void goinggarden(){
			Application.LoadLevel(3);
		}
		void OnApplicationFocus()
		{
			Debug.Log("Focus");
		}

		/// <summary>
		/// Saves PlayerPrefs; Update also calls it before quitting.
		/// </summary>
		void OnApplicationPause()
		{
			PlayerPrefs.Save();
		}
}

/*
 * Runs the play-area scene of a baby care game. It first sets up the scene for the child's age,
 * then steps through a cycle of needs on a shared countdown bar. OnEnable reads
 * firstFood.totaltime once into checkage and places the baby and toy for one of three bands: under
 * 5, 5 to 9, or 10 to 14. For the two younger bands it also destroys the garden and food objects.
 * Update drains totaltimerimage and, using the checktoilet and timerstopped flags, prompts the
 * garden, toilet or sleep step, while handlers such as gardenarea, babytoilet and the Toy methods
 * refill or pause that bar and swap toy sprites. Scaling is a separate component that makes its
 * object pulse in size.
 */
using UnityEngine;
using UnityEngine.UI;


public class Playareacontroller : MonoBehaviour
{
    /// <summary>
    /// Sent as app_id in the share URL built by ShareToFacebook.
    /// </summary>
    private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    /// <summary>
    /// Facebook feed dialog endpoint; ShareToFacebook appends the query string to it.
    /// </summary>
    private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";


    public GameObject baby;
    /// <summary>
    /// Filled in OnEnable from the baby object, so handlers that change the baby sprite depend on
    /// OnEnable having run first.
    /// </summary>
    SpriteRenderer babysprite;
    public Sprite spritebaby,spritetoddler;

    public GameObject babytext;
    public Text textbaby;

    public GameObject toiletarea;
    public GameObject toiletbutton;
    public GameObject sleepbutton;
    /// <summary>
    /// Position and scale of the held toy, set per age band in OnEnable and again by Toy1 and Toy2.
    /// </summary>
    public Transform toytrans;

    public Image timerimage;
    public Sprite babytired;

    public GameObject GardenBackground;
    public GameObject gardenbuttonobj;
    public Text gardenbutton;
    /// <summary>
    /// True while the garden background is shown; gardenarea flips it, and the Toy methods also
    /// place the toy in the garden while it is true.
    /// </summary>
    bool isingarden;
    public GameObject tvchoosebutton, toychoosebutton, foodbutton,firsttimetv;
    public SpriteRenderer spritesheet;
    public GameObject choosetoybutton;
    public Sprite toysprite1, toysprite2,toysprite3,toysprite4,toysprite5,toysprite6,toysprite7,toysprite8;

    /// <summary>
    /// Shows toys 3 to 8; after Toy1 to Toy5 or a purchased Toy6 to Toy8, only one of it and
    /// spritesheet is active.
    /// </summary>
    public SpriteRenderer sittingtoys;
    public GameObject inapptext3, inapptext4, inapptext5;
    public Image toy3image, toy4image, toy5image;
    public Image totaltimerimage;
    /// <summary>
    /// Age read once in OnEnable; under 5 and under 10 are the baby bands, 10 to 14 is the toddler
    /// band, and at 15 or more OnEnable changes no layout.
    /// </summary>
    int checkage;

    public SpriteRenderer toddlergardentoyshand;
    public GameObject toddlergardentoysgroung;
    public Transform toysputarea;
    /// <summary>
    /// These fields feed ShareToFacebook through FBShare; linkParameter2 is set in FBShare and sent
    /// as the description.
    /// </summary>
    string linkParameter1 = "https://play.google.com/store/apps/details?id=com.example.babyapp";
    string linkParameter2;
    string nameParameter1 = "My Beautiful Baby";
    string captionParameter1 = " ";
    string redirectParameter1 = "https://www.facebook.com";
    /// <summary>
    /// When true, Update does not drain totaltimerimage; gardenarea and timerup toggle it rather
    /// than set it, so each call reverses its current state.
    /// </summary>
    bool timerstopped;
    /// <summary>
    /// Selects the phase of the needs cycle in Update: false before the first prompt and true after
    /// it, and no code here sets it back to false.
    /// </summary>
    bool checktoilet;
    void OnEnable()
    {
        // Must run before the age branches below, since each of them sets babysprite.sprite.
        babysprite = baby.GetComponent<SpriteRenderer>();
        // The age is cached here; later branches compare against checkage, except leavetoilet,
        // which reads firstFood.totaltime again.
        checkage = firstFood.totaltime;
       
        if (checkage < 5)
        {
            // Moves the stored startgame step from 1 to 2 in the youngest band; any other stored
            // value is left alone.
            if (PlayerPrefs.GetInt("startgame") == 1)
            {
                PlayerPrefs.SetInt("startgame", 2);
            }
            toychoosebutton.SetActive(true);
            baby.transform.localScale = new Vector3(0.65f, 0.65f, 1);
            baby.transform.position = new Vector3(1.31f, -1.15f, 0);
            toytrans.position = new Vector3(0.05f, -1.56f, 0);
            toytrans.localScale = new Vector3(0.1f, 0.1f, 1);
            babysprite.sprite = spritebaby;
            // Nulling these fields makes the null checks in OpenChoose and babysleep skip the
            // destroyed objects in the baby bands.
            Destroy(gardenbuttonobj);
            gardenbuttonobj = null;
            gardenbutton = null;
            Destroy(foodbutton);
            foodbutton = null;
            Destroy(GardenBackground);
            GardenBackground = null;
            // Switches the baby to the tired sprite 5 seconds after the scene opens; the middle
            // band waits 8 seconds.
            Invoke("babytiredfunc", 5f);
          
        }
        else if (checkage < 10)
        {

            // Advances startgame from 2 to 3 and schedules deletefirsttv 5 seconds later, only
            // when the stored step is exactly 2.
            if (PlayerPrefs.GetInt("startgame") == 2)
            {
                PlayerPrefs.SetInt("startgame", 3);
                Invoke("deletefirsttv", 5f);
            }
            toychoosebutton.SetActive(true);
            baby.transform.localScale = new Vector3(0.8125f, 0.8125f, 1);
            baby.transform.position = new Vector3(1.31f, -1.15f, 0);
            babysprite.sprite = spritebaby;
            Destroy(foodbutton);
            foodbutton = null;
            toytrans.position = new Vector3(-0.34f, -1.66f, 0);
            toytrans.localScale = new Vector3(0.12f, 0.12f, 1);
            Destroy(gardenbuttonobj);
            gardenbuttonobj = null;
            gardenbutton = null;
            Destroy(GardenBackground);
            GardenBackground = null;
            Invoke("babytiredfunc", 8f);
        }
        else if (checkage < 15)
        {
            toychoosebutton.SetActive(true);
            baby.transform.localScale = new Vector3(1f, 1f, 1);
            baby.transform.position = new Vector3(1f, -1.15f, 0);
            babysprite.sprite = spritetoddler;
            toytrans.position = new Vector3(-0.53f, -1.15f, 0);
            toytrans.localScale = new Vector3(0.12f, 0.12f, 1);
        }
    }

    /// <summary>
    /// Sets the description text, then passes the stored link, name, caption and redirect to
    /// ShareToFacebook.
    /// </summary>
    public void FBShare()
    {
        linkParameter2 = "Hey check out this great new App & be a great parent.";
        
        
        ShareToFacebook(linkParameter1, nameParameter1, captionParameter1, linkParameter2, redirectParameter1);
    }
    void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter)
    {
        Application.OpenURL(FACEBOOK_URL +
            "?app_id=" + FACEBOOK_APP_ID +
            "&link=" + WWW.EscapeURL(linkParameter) +
            "&name=" + WWW.EscapeURL(nameParameter) +
            "&caption=" + WWW.EscapeURL(captionParameter) +
            "&description=" + WWW.EscapeURL(descriptionParameter) +
            "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
    }

    /// <summary>
    /// Swaps the toy button for the toy chooser and hides the food and garden buttons when they
    /// still exist. It also shows the purchase label for each of toys 6 to 8 whose stored flag is
    /// 0.
    /// </summary>
    public void OpenChoose()
    {
        toychoosebutton.SetActive(false);
        choosetoybutton.SetActive(true);
        // foodbutton is null in the two baby bands, so this check also guards gardenbuttonobj,
        // which OnEnable destroys in the same bands.
        if (foodbutton != null)
        {
            foodbutton.SetActive(false);
            gardenbuttonobj.SetActive(false);
        }
        if (PlayerPrefs.GetInt("purchasetoy6") == 0)
        {
            inapptext3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("purchasetoy7") == 0)
        {
            inapptext4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("purchasetoy8") == 0)
        {
            inapptext5.SetActive(true);
        }

      
    }
    /// <summary>
    /// Restores the normal baby sprite; toddlers are left unchanged because their sprite is
    /// spritetoddler.
    /// </summary>
    public void BabySmiles()
    {
        if (checkage < 10)
        {
            babysprite.sprite = spritebaby;
        }
    }
    /// <summary>
    /// Shows the tired sprite, only in the baby bands.
    /// </summary>
    public void BabyCryies()
    {
        if (checkage < 10)
        {
            babysprite.sprite = babytired;
        }
    }
    /// <summary>
    /// Toy1 and Toy2 use the spritesheet renderer and hide sittingtoys, while Toy3 to Toy8 do the
    /// reverse; gardenarea relies on which of the two is active.
    /// </summary>
    public void Toy1()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        spritesheet.gameObject.SetActive(true);
        sittingtoys.gameObject.SetActive(false);

        if (checkage < 5)
        {
            toytrans.localScale = new Vector3(0.1f, 0.1f, 1);
        }
        else if (checkage < 10)
        {
            toytrans.localScale = new Vector3(0.12f, 0.12f, 1);
        }
        else if (checkage < 15)
        {
            toytrans.localScale = new Vector3(0.12f, 0.12f, 1);
            if (isingarden)
            {
                // In the garden the toddler holds this toy at 0.1, the same hand scale gardenarea
                // uses for every spritesheet toy except toysprite2.
                toddlergardentoyshand.gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1);
                toddlergardentoyshand.gameObject.SetActive(true);
                toddlergardentoyshand.sprite = toysprite1;
                toddlergardentoysgroung.SetActive(false);
            }
        }
        spritesheet.sprite = toysprite1;
    }
    /// <summary>
    /// Same steps as Toy1 with the scales doubled, so 0.12 becomes 0.24 in the older bands and the
    /// held garden toy uses 0.2.
    /// </summary>
    public void Toy2()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        if (checkage < 5)
        {
            toytrans.localScale = new Vector3(0.2f, 0.2f, 1);
        }
        else if (checkage < 10)
        {
            toytrans.localScale = new Vector3(0.24f, 0.24f, 1);
        }
        else if (checkage < 15)
        {
            toytrans.localScale = new Vector3(0.24f, 0.24f, 1);
            if (isingarden)
            {
                toddlergardentoyshand.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 1);
                toddlergardentoyshand.gameObject.SetActive(true);
                toddlergardentoyshand.sprite = toysprite2;
                toddlergardentoysgroung.SetActive(false);
            }
        }
       
        spritesheet.sprite = toysprite2;
        spritesheet.gameObject.SetActive(true);
        sittingtoys.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows toysprite3 as a sitting toy; in the garden it goes on the ground at (-1.3, -1.9) and
    /// the held toy is hidden.
    /// </summary>
    public void Toy3()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        sittingtoys.sprite = toysprite3;
        spritesheet.gameObject.SetActive(false);
        sittingtoys.gameObject.SetActive(true);
        if (isingarden)
        {
            // Moves the parent of the ground toy, so the ground toy and anything else under that
            // parent move together.
            toddlergardentoysgroung.transform.parent.transform.position = new Vector3(-1.3f, -1.9f, -0.5f);
            toddlergardentoyshand.gameObject.SetActive(false);
            toddlergardentoysgroung.SetActive(true);
            SpriteRenderer spriteimage = toddlergardentoysgroung.GetComponent<SpriteRenderer>();
            spriteimage.sprite = toysprite3;
        }
    }

    /// <summary>
    /// Places the sitting toy area by age band before showing toysprite4. The toddler ground spot
    /// (0.55, 0.09) differs from the one used by Toy3, Toy5 and Toy6 to Toy8.
    /// </summary>
    public void Toy4()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        if (checkage < 5)
        {
            toysputarea.position = new Vector3(1.31f, -0.67f, 0);
        }
        else if (checkage < 10)
        {
            toysputarea.position = new Vector3(1.31f, -0.51f, 0);
        }
        else if (checkage < 15)
        {
            toysputarea.position = new Vector3(1.035f, -0.05f, 0);
            if (isingarden)
            {
                toddlergardentoysgroung.transform.parent.transform.position = new Vector3(0.55f, 0.09f, -0.5f);
                toddlergardentoyshand.gameObject.SetActive(false);
                toddlergardentoysgroung.SetActive(true);
                SpriteRenderer spriteimage = toddlergardentoysgroung.GetComponent<SpriteRenderer>();
                spriteimage.sprite = toysprite4;
            }
        }
        
        sittingtoys.sprite = toysprite4;
        spritesheet.gameObject.SetActive(false);
        sittingtoys.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same steps as Toy3, using toysprite5.
    /// </summary>
    public void Toy5()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        sittingtoys.sprite = toysprite5;
        spritesheet.gameObject.SetActive(false);
        sittingtoys.gameObject.SetActive(true);
        if (isingarden)
        {
            toddlergardentoysgroung.transform.parent.transform.position = new Vector3(-1.3f, -1.9f, -0.5f);
            toddlergardentoyshand.gameObject.SetActive(false);
            toddlergardentoysgroung.SetActive(true);
            SpriteRenderer spriteimage = toddlergardentoysgroung.GetComponent<SpriteRenderer>();
            spriteimage.sprite = toysprite5;
        }
    }

    /// <summary>
    /// Toy 6 is shown only when its stored purchase flag is 1. When the flag is 0, the purchase
    /// handler on the object tagged InApp is asked to buy it; any other value only closes the
    /// chooser.
    /// </summary>
    public void Toy6()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        if (PlayerPrefs.GetInt("purchasetoy6") == 1)
        {
            inapptext3.SetActive(false);
            gameObject.transform.localScale = new Vector3(0.24f, 0.24f, 1);
            sittingtoys.sprite = toysprite6;
            spritesheet.gameObject.SetActive(false);
            sittingtoys.gameObject.SetActive(true);
            if (isingarden)
            {
                toddlergardentoysgroung.transform.parent.transform.position = new Vector3(-1.3f, -1.9f, -0.5f);
                toddlergardentoyshand.gameObject.SetActive(false);
                toddlergardentoysgroung.SetActive(true);
                SpriteRenderer spriteimage = toddlergardentoysgroung.GetComponent<SpriteRenderer>();
                spriteimage.sprite = toysprite6;
            }
        }
        else if (PlayerPrefs.GetInt("purchasetoy6") == 0)
        {
            // Looks up the handler each time an unpurchased toy is picked.
            StorekitProductHandler sphand = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
            sphand.BuyToySix();
        }
    }

    /// <summary>
    /// Same purchase rule as Toy6, keyed on purchasetoy7 and toysprite7.
    /// </summary>
    public void Toy7()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        if (PlayerPrefs.GetInt("purchasetoy7") == 1)
        {
            inapptext4.SetActive(false);
            gameObject.transform.localScale = new Vector3(0.24f, 0.24f, 1);
            sittingtoys.sprite = toysprite7;
            spritesheet.gameObject.SetActive(false);
            sittingtoys.gameObject.SetActive(true);
            if (isingarden)
            {
                toddlergardentoysgroung.transform.parent.transform.position = new Vector3(-1.3f, -1.9f, -0.5f);
                toddlergardentoyshand.gameObject.SetActive(false);
                toddlergardentoysgroung.SetActive(true);
                SpriteRenderer spriteimage = toddlergardentoysgroung.GetComponent<SpriteRenderer>();
                spriteimage.sprite = toysprite7;
            }
        }
        else if (PlayerPrefs.GetInt("purchasetoy7") == 0)
        {
            StorekitProductHandler sphand = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
            sphand.BuyToySeven();
        }
    }

    /// <summary>
    /// Same purchase rule as Toy6, keyed on purchasetoy8 and toysprite8.
    /// </summary>
    public void Toy8()
    {
        toychoosebutton.SetActive(true);
        choosetoybutton.SetActive(false);
        if (PlayerPrefs.GetInt("purchasetoy8") == 1)
        {
            inapptext5.SetActive(false);
            gameObject.transform.localScale = new Vector3(0.24f, 0.24f, 1);
            sittingtoys.sprite = toysprite8;
            spritesheet.gameObject.SetActive(false);
            sittingtoys.gameObject.SetActive(true);
            if (isingarden)
            {
                toddlergardentoysgroung.transform.parent.transform.position = new Vector3(-1.3f, -1.9f, -0.5f);
                toddlergardentoyshand.gameObject.SetActive(false);
                toddlergardentoysgroung.SetActive(true);
                SpriteRenderer spriteimage = toddlergardentoysgroung.GetComponent<SpriteRenderer>();
                spriteimage.sprite = toysprite8;
            }
        }
        else if (PlayerPrefs.GetInt("purchasetoy8") == 0)
        {
            StorekitProductHandler sphand = GameObject.FindGameObjectWithTag("InApp").GetComponent<StorekitProductHandler>();
            sphand.BuyToyEight();
        }
    }

    void deletefirsttv()
    {
        
    }
    /// <summary>
    /// Toddler prompt shown when the first countdown ends. Unless the toilet button is up, it hides
    /// the toy and food buttons and shows the garden button, labelled with the place the toddler is
    /// not in.
    /// </summary>
    void toddlergarden()
    {
        if (!toiletbutton.activeInHierarchy)
        {
            toychoosebutton.SetActive(false);
            choosetoybutton.SetActive(false);
            // babytext is switched off and back on, and the branch below then sets its text.
            babytext.SetActive(false);
            foodbutton.SetActive(false);
            gardenbuttonobj.SetActive(true);

            babytext.SetActive(true);
            if (isingarden)
            {
                gardenbutton.text = "Play Area";
                textbaby.text = "Toddler need to go Play Area";
            }
            else if (!toiletbutton.activeInHierarchy && !toiletarea.activeInHierarchy)
            {
                gardenbutton.text = "Garden";
                textbaby.text = "Toddler need to go Garden";
            }
        }
    }
    /// <summary>
    /// Shows the food prompt when the toilet button is not up, hiding the other action buttons so
    /// food is the only choice.
    /// </summary>
    void toodlerfeed()
    {
        if (!toiletbutton.activeInHierarchy)
        {
            toychoosebutton.SetActive(false);
            choosetoybutton.SetActive(false);
            babytext.SetActive(false);
            toiletbutton.SetActive(false);
            gardenbuttonobj.SetActive(false);
            foodbutton.SetActive(true);
            babytext.SetActive(true);
            textbaby.text = "Toddler need Food";
        }
    }

    /// <summary>
    /// Toggles between garden and play area. Refilling the timer and flipping timerstopped restart
    /// the countdown in Update.
    /// </summary>
    public void gardenarea()
    {
        totaltimerimage.fillAmount = 1;
        timerstopped = !timerstopped;
        gardenbuttonobj.SetActive(false);
        babytext.SetActive(false);
        // Leaving the garden only hides its background; the toys keep the state they had in the
        // garden.
        if (isingarden)
        {
            Debug.Log("isingarden");
            GardenBackground.SetActive(false);
            gardenbutton.text = "Garden";
            isingarden = !isingarden;
            toychoosebutton.SetActive(true);
        }
        else if (!toiletbutton.activeInHierarchy && !toiletarea.activeInHierarchy)
        {
            // Entering the garden needs both the toilet button and the toilet area to be hidden.
            Debug.Log("notisingarden");
            GardenBackground.SetActive(true);
            gardenbutton.text = "Play Area";
            isingarden = !isingarden;
            toychoosebutton.SetActive(true);
            // Carries the current toy into the garden: a spritesheet toy goes into the toddler's
            // hand, and a sitting toy goes onto the ground.
            if (spritesheet.gameObject.activeInHierarchy)
            {
                toddlergardentoyshand.gameObject.SetActive(true);
                toddlergardentoyshand.sprite = spritesheet.sprite;
                toddlergardentoysgroung.SetActive(false);
                // toysprite2 is held at 0.2 and all others at 0.1, matching the hand scales set by
                // Toy1 and Toy2.
                if (toddlergardentoyshand.sprite == toysprite2)
                {
                    toddlergardentoyshand.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 1);
                }
                else
                {
                    toddlergardentoyshand.gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1);
                }
            }
            else
            {
                toddlergardentoysgroung.SetActive(true);
                toddlergardentoyshand.gameObject.SetActive(false);
                SpriteRenderer spriteimage = toddlergardentoysgroung.GetComponent<SpriteRenderer>();
                spriteimage.sprite = sittingtoys.sprite;
            }
        }
    }
    /// <summary>
    /// Scheduled by OnEnable for the baby bands only.
    /// </summary>
    void babytiredfunc()
    {
        babysprite.sprite = babytired;
    }

    /// <summary>
    /// Shows the toilet prompt. For ages 10 and up the text changes and the garden and food buttons
    /// are hidden; OnEnable destroys those objects only below 10.
    /// </summary>
    void toilet()
    {
        choosetoybutton.SetActive(false);
        toychoosebutton.SetActive(false);
        babytext.SetActive(false);
        babytext.SetActive(true);
        textbaby.text = "Baby need to go Toilet";
        toiletbutton.SetActive(true);
        if (checkage >= 10)
        {
            textbaby.text = "Toddler need to go Toilet";
            gardenbuttonobj.SetActive(false);
            foodbutton.SetActive(false);
        }
    }
    /// <summary>
    /// Swaps the toilet button for the toilet area; here only babytoilet calls it.
    /// </summary>
    void entertoilet()
    {
        babytext.SetActive(false);
        toiletbutton.SetActive(false);
        toiletarea.SetActive(true);
        toychoosebutton.SetActive(false);
    }
    /// <summary>
    /// Starts the toilet timer: timerup runs every 0.02 seconds and removes 0.004 of the bar, so a
    /// full bar empties after 250 calls, about 5 seconds.
    /// </summary>
    public void babytoilet()
    {
        entertoilet();
        timerimage.fillAmount = 1;
        InvokeRepeating("timerup", 0f, 0.02f);
    }
    void timerup()
    {
        timerimage.fillAmount -= 0.004f;
        // Once the bar is empty, the repeating call is cancelled first, so leavetoilet and the
        // next step run only once.
        if (timerimage.fillAmount <= 0f)
        {
            CancelInvoke("timerup");
            leavetoilet();
            // Toddlers go straight to the sleep prompt after the toilet. Babies get a full main
            // bar again and the countdown resumes, which in the second phase of Update ends in
            // babysleep.
            if (checkage > 9 && checkage < 15)
            {
                babysleep();
            }
            else
            {
                totaltimerimage.fillAmount = 1;
                timerstopped = !timerstopped;
            }
        }
    }
    /// <summary>
    /// Hides the toilet area and brings back the button for the next step: the garden button for
    /// toddler ages, the toy chooser button otherwise.
    /// </summary>
    void leavetoilet()
    {
        toiletarea.SetActive(false);
        if (firstFood.totaltime >= 10)
        {
            gardenbuttonobj.SetActive(true);
        }
        else
        {
            toychoosebutton.SetActive(true);
        }

    }
    /// <summary>
    /// Loads the scene at build index 0.
    /// </summary>
    public void gotofood()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Final prompt of the cycle: hides the other actions, cancels any pending garden or food
    /// prompt scheduled with Invoke, and shows the sleep button.
    /// </summary>
    void babysleep()
    {
        if (foodbutton != null)
        {
            foodbutton.SetActive(false);
        }
        babytext.SetActive(false);
        if (gardenbuttonobj != null)
        {
            gardenbuttonobj.SetActive(false);
        }
        CancelInvoke("toddlergarden");
        CancelInvoke("toodlerfeed");
        if (checkage >= 10)
        {
            foodbutton.SetActive(false);
            gardenbuttonobj.SetActive(false);
        }
        babytext.SetActive(true);
        textbaby.text = "Baby need to go Sleep";
        if (checkage >= 10)
        {
            textbaby.text = "Toddler need to go Sleep";
        }
        toychoosebutton.SetActive(false);
        choosetoybutton.SetActive(false);
        sleepbutton.SetActive(true);
        if (toiletbutton.activeInHierarchy)
        {
            toiletbutton.SetActive(false);
        }
    }
    /// <summary>
    /// Loads the scene at build index 2 once the sleep button is pressed.
    /// </summary>
    public void goingsleeping()
    {
        Application.LoadLevel(2);
    }

    // Update is called once per frame
    void Update()
    {
        // In the first phase an empty bar leads toddlers to the garden prompt and babies to the
        // toilet prompt. In the second phase toddlers get the toilet prompt and babies the sleep
        // prompt.
        if (!checktoilet)
        {
            // Counts down only when timerstopped is false and the game is not paused or slowed. At
            // 0.08 per second a full bar lasts 12.5 seconds.
            if (!timerstopped && Time.timeScale == 1)
            {
                totaltimerimage.fillAmount -= .08f * Time.deltaTime;
                if (totaltimerimage.fillAmount <= 0f)
                {
                    // checktoilet goes from false to true here, which keeps Update in the second
                    // phase from now on.
                    checktoilet = !checktoilet;
                    // Setting timerstopped stops the countdown until gardenarea or timerup refills
                    // the bar and flips it back.
                    timerstopped = true;
                    if (checkage > 9)
                    {
                        toddlergarden();
                    }
                    else
                    {
                        toilet();
                    }
                }
            }
        }
        else
        {
            // Uses the same drain rate as the first phase, so each phase lasts 12.5 seconds of
            // unpaused play after a full refill.
            if (!timerstopped && Time.timeScale == 1)
            {
                totaltimerimage.fillAmount -= .08f * Time.deltaTime;
                if (totaltimerimage.fillAmount <= 0f)
                {
                    if (checkage > 9)
                    {
                        toilet();
                    }
                    else
                    {
                        babysleep();
                    }

                    // Flipping timerstopped also pauses here; if it were already true this line
                    // would not be reached.
                    timerstopped = !timerstopped;
                }
            }
        }
        // Saves stored settings before quitting when Escape, which is also the Android back
        // button, is pressed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnApplicationPause();
            Application.Quit();
        }
    }
    /// <summary>
    /// Writes PlayerPrefs to disk; Update calls it before quitting.
    /// </summary>
    void OnApplicationPause()
    {
        PlayerPrefs.Save();
    }
}

/// <summary>
/// Makes its object pulse by changing localScale by 0.01 on every axis each frame. It shrinks until
/// x is below 0.7, then grows until x is above 1.
/// </summary>
public class Scaling : MonoBehaviour
{
    bool increasing;
    void Update()
    {
        // Starts by shrinking because increasing defaults to false. From a scale of 1 it takes
        // about 31 frames to pass 0.7, so the pulse speed depends on the frame rate.
        if (!increasing)
        {
            gameObject.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
            if (gameObject.transform.localScale.x < .7f)
            {
                increasing = !increasing;
            }
        }
        else
        {
            gameObject.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
            if (gameObject.transform.localScale.x > 1)
            {
                increasing = !increasing;
            }
        }
    }
}

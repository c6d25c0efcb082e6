/*
 * Runs the interactive tutorial scene. A page counter drives OnGUI, which draws instruction boxes
 * and two cards from TitleScript's shared deck, and checks clicks on card slots against
 * TitleScript.theMatch. A correct pick plays a match sound, moves marker squares over both
 * matching slots, and pauses a second with clicks disabled. It then advances the page and deals
 * new cards through SharedFunctions, with words, pictures or both enabled. Start sets up the
 * sizes, sound ranges and markers that OnGUI relies on, and Update recomputes the rows' world
 * heights every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HowToPlay : MonoBehaviour
{
	/// <summary>
	/// Set to 100 in Start to match the camera scale of 0.01 world units per pixel, so that pixel
	/// widths divide by it into world x positions.
	/// </summary>
	public float PixelsPerUnit;
    
    public int page;
    public GUISkin customSkin;
    public int picsAcross;

	public string fileName = "cards-csv.csv";
    
    public int buttonWidth;
    public int buttonHeight;
    public int textHeight;
    public float buttonFont;
    
    /// <summary>
    /// Set during the one-second pause after a correct pick or a skip; card and Skip clicks are
    /// ignored while it is true.
    /// </summary>
    public bool disableClicks = false;
    
    /// <summary>
    /// The counts and start indexes are fixed in Start; each end index is derived from them.
    /// </summary>
    public int numSoundsMatch;
    public int numSoundsNoMatch;
    public int numSoundsSkip;
    public int startSoundsMatch;
    public int endSoundsMatch;
    public int startSoundsNoMatch;
    public int endSoundsNoMatch;
    public int startSoundsSkip;
    public int endSoundsSkip;
    
    /// <summary>
    /// Passed with the index ranges above to TitleScript.PlayRandomSound.
    /// </summary>
    public AudioSource[] aSources;
    
    public Camera cam;
    public AudioSource aMusic;
    public float musicVolume;

    /// <summary>
    /// Marker squares that are found by name in Start and parked at x = -100 when hidden.
    /// </summary>
    public GameObject square1;
    public GameObject square2;
    public GameObject redSquare;
    public float adjust;
    public float spaceBetweenButtons;
    /// <summary>
    /// Holds one world x per card slot; index 0 is unused, so slot i reads entry i + 1.
    /// </summary>
    public float[] xLocation;
    /// <summary>
    /// Limits the achievement report to once per scene load; only Start resets it.
    /// </summary>
    public bool achievementReported = false;

    /// <summary>
    /// Lays out count picture buttons, centred with flexible space, from picNames starting at
    /// cardIndex; their click results are not read.
    /// </summary>
    public virtual void DisplayImage(int cardIndex, int count)
    {
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        for(int i = 0; i < count; i++)
        {
            GUILayout.Button((Texture)Resources.Load(TitleScript.picNames[cardIndex + i]), GUILayout.Width(buttonWidth + 5), GUILayout.Height(buttonHeight));
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
    }

    /// <summary>
    /// Works like DisplayImage but shows the names as text at textHeight.
    /// </summary>
    public virtual void DisplayText(int cardIndex, int count)
    {
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        for(int i = 0; i < count; i++)
        {
            GUILayout.Button(TitleScript.picNames[cardIndex + i], GUILayout.Width(buttonWidth + 5), GUILayout.Height(textHeight));
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
    }
    
	public virtual void Awake()
	{
		
	}
    
    public virtual void Start()
    {
        TitleScript.gameMode = "How To Play";
        
        PixelsPerUnit = 100;

        // An 850-pixel-wide screen gives 100-pixel square buttons.
        buttonWidth = (int)(Screen.width / 8.5f);
        buttonHeight = buttonWidth;
        // This also sizes the camera and sets first values for y1 and y2, which are used below to
        // park the markers.
        SharedFunctions.CheckDisplay(buttonWidth);
        
        // Each axis is scaled by buttonWidth / 110, for example 100 / 110 ≈ 0.91; localScale
        // returns a struct copy, so each change is written back.
        Vector3 scale = transform.localScale;
        scale.x = buttonWidth/110.0f;
        transform.localScale = scale;
        scale = transform.localScale;
        scale.y = buttonHeight/110.0f;
        transform.localScale = scale;
        
        cam = Camera.main;
        // The volume set in the editor is saved so the music toggle can restore it.
        aMusic = (AudioSource)cam.GetComponent(typeof(AudioSource));
        musicVolume = aMusic.volume;
        // Music always plays and is only muted when off, so toggling changes the volume without
        // restarting the track.
        if(TitleScript.isMusicOn)
        {
            aMusic.Play();
        }
        else
        {
            aMusic.volume = 0;
            aMusic.Play();
        }
        
        square1 = GameObject.Find("square-1");
        square2 = GameObject.Find("square-2");
        redSquare = GameObject.Find("redSquare");
        // For an 850-pixel screen, 850 / 8.25 ≈ 103.03, so adjust ≈ 0.0303 and slots sit about
        // 1.03 world units apart.
        adjust = ((Screen.width / 8.25f) - 100) / 100.0f;// just to fine tune
        spaceBetweenButtons = 1.0f + adjust;
        xLocation = new float[(TitleScript.numPicsOnCard)+1];
        // Centres the row around x = 0: with 4 slots and 100-pixel buttons, entry 1 is -(100 ×
        // 3.25 × 0.5) / 100 = -1.625, then about -0.59, 0.44 and 1.47.
        xLocation[1] = -(buttonWidth * (TitleScript.numPicsOnCard - 0.75f) * 0.5f) / PixelsPerUnit;
        for(int i = 2; i< (TitleScript.numPicsOnCard)+1; i++)
        {
            xLocation[i] = xLocation[i-1] + spaceBetweenButtons;
        }
        
        square1.transform.position = new Vector3(-100, TitleScript.y1, 0);
        square2.transform.position = new Vector3(-100, TitleScript.y2, 0);
        redSquare.transform.position = new Vector3(-100, TitleScript.y2, 0);
        
        // The ranges come out as match 13–21, no-match 22–44 and skip 45–52, each starting one
        // past the previous end.
        numSoundsMatch = 9;
        numSoundsNoMatch = 23;
        numSoundsSkip = 8;
        startSoundsMatch = 13;
        endSoundsMatch = startSoundsMatch + numSoundsMatch - 1;
        startSoundsNoMatch = endSoundsMatch + 1;
        endSoundsNoMatch = startSoundsNoMatch + numSoundsNoMatch - 1;
        startSoundsSkip = endSoundsNoMatch + 1;
        endSoundsSkip = startSoundsSkip + numSoundsSkip - 1;
        
        aSources = GetComponentsInChildren<AudioSource>();
        
        // Page 1 deals with whatever picsOn and wordsOn TitleScript already holds; only Correct
        // changes them here.
        page = 1;
        SharedFunctions.NewCardChoices();
        achievementReported = false;
    }

    public virtual void OnGUI()
    {
        // Font sizes follow the current width on each pass; an 800-pixel screen gives 20 for
        // buttons and 22 for labels and boxes.
        GUI.skin = customSkin;
        customSkin.button.fontSize = Screen.width / 40;
        customSkin.label.fontSize = Screen.width / 36;
        customSkin.box.fontSize = Screen.width / 36;
        
        GUILayout.BeginArea(new Rect(0, Screen.height * 0.85f, Screen.width * 0.2f, Screen.height * 0.1f));     
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // The icon shows the current state, the choice is saved as "yes" or "no", and the volume
        // switches between the saved level and zero.
        if(GUILayout.Button((Texture2D)Resources.Load(TitleScript.isMusicOn ? "MusicYes" : "MusicNo"), GUILayout.Width(buttonWidth * .5f), GUILayout.Height(buttonHeight * .5f)))
        {
            TitleScript.isMusicOn = !TitleScript.isMusicOn;
            PlayerPrefs.SetString("Music On", TitleScript.isMusicOn ? "yes" : "no");
            aMusic.volume = TitleScript.isMusicOn ? musicVolume : 0;
        }
        // Sound only flips the flag and saves it; no volume changes here.
        if(GUILayout.Button((Texture2D)Resources.Load(TitleScript.isSoundOn ? "SoundsYes" : "SoundsNo"), GUILayout.Width(buttonWidth * .5f), GUILayout.Height(buttonHeight * .5f)))
        {
            TitleScript.isSoundOn = !TitleScript.isSoundOn;
            PlayerPrefs.SetString("Sound On", TitleScript.isSoundOn ? "yes" : "no");
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.EndArea();
        
        GUILayout.BeginArea(new Rect((Screen.width * 0.2f), Screen.height * 0.9f, Screen.width * 0.6f, Screen.height * 0.1f));
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if(GUILayout.Button("Return to Main Menu"))
            Application.LoadLevel("TitleScene");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
        
        // Pages 1 to 3 share a layout and differ in text; page 4 adds the Skip row, and page 5 is
        // reached when Correct advances past 4.
        switch(page)
        {
            case 1:
                GUILayout.BeginArea (new Rect(0, 0, Screen.width, Screen.height * 0.3f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.Box("Welcome to Match Em!");
                GUILayout.Box("Only one Picture in the top row has a Match in the bottom row.");
                GUILayout.Box(TitleScript.selectText + " the Match.");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                GUILayout.BeginArea(new Rect(0, Screen.height * 0.3f, Screen.width, Screen.height * 0.55f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                DisplayCard(TitleScript.cardA, TitleScript.y1);
                // A spacer half a button tall separates the two card rows.
                GUILayout.Label(" ", GUILayout.Height(buttonHeight / 2));
                DisplayCard(TitleScript.cardB, TitleScript.y2);
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                break;
            case 2:
                GUILayout.BeginArea (new Rect(0, 0, Screen.width, Screen.height * 0.3f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.Box("Great job!");
                GUILayout.Box("Now try Words.");
                GUILayout.Box(TitleScript.selectText + " the Match.");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                GUILayout.BeginArea(new Rect(0, Screen.height * 0.3f, Screen.width, Screen.height * 0.55f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                DisplayCard(TitleScript.cardA, TitleScript.y1);
                GUILayout.Label(" ", GUILayout.Height(buttonHeight / 2));
                DisplayCard(TitleScript.cardB, TitleScript.y2);
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                break;
            case 3:
                GUILayout.BeginArea (new Rect(0, 0, Screen.width, Screen.height * 0.3f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.Box("You rock!");
                GUILayout.Box("Try a combination of Words and Pictures.");
                GUILayout.Box(TitleScript.selectText + " the Match. (It might be a Word and a Picture.)");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                GUILayout.BeginArea(new Rect(0, Screen.height * 0.3f, Screen.width, Screen.height * 0.55f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                DisplayCard(TitleScript.cardA, TitleScript.y1);
                GUILayout.Label(" ", GUILayout.Height(buttonHeight / 2));
                DisplayCard(TitleScript.cardB, TitleScript.y2);
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                break;
            case 4:
                GUILayout.BeginArea (new Rect(0, 0, Screen.width, Screen.height * 0.3f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.Box("Try to find Matches as fast as possible.");
                GUILayout.Box("If you can't find the Match, use the 'Skip' button.");
                GUILayout.Box("Using 'Skip' = 1-second penalty. Wrong answer = 3-second penalty.");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                GUILayout.BeginArea(new Rect(0, Screen.height * 0.3f, Screen.width, Screen.height * 0.55f));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                DisplayCard(TitleScript.cardA, TitleScript.y1);
                // This is started on each GUI pass; the coroutine runs synchronously up to its
                // first yield, so the Skip row is laid out between the cards in this pass.
                StartCoroutine(DisplayEmptyRow());
                DisplayCard(TitleScript.cardB, TitleScript.y2);
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
                break;
			case 5:
				if(!achievementReported)
				{
					TitleScript.ReportAchievement("CompleteTutorial");
					achievementReported = true;
				}
		        // These override the sizes set above for this pass only; 800 pixels gives 30 and
		        // 26.
		        customSkin.button.fontSize = Screen.width / 30;
		        customSkin.label.fontSize = Screen.width / 26;
		        customSkin.box.fontSize = Screen.width / 26;
				GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height * 0.85f));
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Box("Looks like you're ready.");
				GUILayout.Box("Match Em, version 1.01 by Tom Evrorex");
				GUILayout.BeginHorizontal();
		        GUILayout.FlexibleSpace();
				if(GUILayout.Button("Let's Match Em!", GUILayout.Width(buttonWidth * 2.5f), GUILayout.Height(buttonHeight * 1.5f)))
					Application.LoadLevel("TitleScene");
				// Deleting every PlayerPrefs key also clears the saved music and sound choices.
				if(GUILayout.Button("(reset all \nlocal data - \nscores, etc.)", GUILayout.Width(buttonWidth * 2.5f), GUILayout.Height(buttonHeight * 1.5f)))
					PlayerPrefs.DeleteAll();
		        GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
				break;
            default:
                print("page = " + page + ", Incorrect page level.");
                break;
        }
    }

    /// <summary>
    /// Draws numPicsOnCard square buttons from TitleScript.aDeck[cardNum, i]. Each slot's img is
    /// parsed as an index into picNames: word slots show the name and picture slots load the
    /// resource of that name. A click compares the index with the parsed theMatch. While
    /// disableClicks is set the buttons still draw, but clicks do nothing. yPos is the row's world
    /// height, so a wrong pick's red square lands on the clicked row.
    /// </summary>
    public virtual void DisplayCard(int cardNum, float yPos)
    {
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        for(int i = 0; i < TitleScript.numPicsOnCard; i++)
        {
            Location thisLocation = TitleScript.aDeck[cardNum,i];
            int img = int.Parse(thisLocation.img);
            if(thisLocation.isWord)
            {
                if(GUILayout.Button(TitleScript.picNames[img], GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight)))
                {
                    if(img == int.Parse(TitleScript.theMatch))
                    {if(!disableClicks) StartCoroutine(Correct());}
                    else
                    {if(!disableClicks) Incorrect(i, yPos);}
                }
            }
            else
            {
                if(GUILayout.Button((Texture2D)Resources.Load(TitleScript.picNames[img]), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight)))
                {
                    if(img == int.Parse(TitleScript.theMatch))
                    {if(!disableClicks) StartCoroutine(Correct());}
                    else
                    {if(!disableClicks) Incorrect(i, yPos);}
                }
            }
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
    }

    public virtual IEnumerator DisplayEmptyRow()
    {
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        bool skipClicked = GUILayout.Button("Skip", GUILayout.Width(buttonWidth * 2), GUILayout.Height(buttonHeight/2));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal(); // close the row in this GUI pass: the wait below resumes outside OnGUI
        // A skip gives the same highlight and pause as a correct pick but deals new cards without
        // advancing the page.
        if(skipClicked)
        {if(!disableClicks)
            {
                TitleScript.PlayRandomSound(aSources, startSoundsSkip, endSoundsSkip);
                SharedFunctions.HighlightMatch(redSquare, square1, square2, xLocation);
                disableClicks = true;
                yield return new WaitForSeconds(1.0f);
                SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
                disableClicks = false;
                SharedFunctions.NewCardChoices();
            }
        }
    }

    /// <summary>
    /// After the highlight and pause, the page number decides the next deal: page 2 shows words
    /// only, page 3 mixes both, and page 4 deals again with both kept. Page 5 deals nothing and
    /// shows the closing screen.
    /// </summary>
    public virtual IEnumerator Correct()
    {
		TitleScript.PlayRandomSound(aSources, startSoundsMatch, endSoundsMatch);
		SharedFunctions.HighlightMatch(redSquare, square1, square2, xLocation);
		disableClicks = true;
		yield return new WaitForSeconds(1.0f);
        SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
        disableClicks = false;
        
        page++;
        switch(page)
        {
            case 2:
                TitleScript.wordsOn = true;
                TitleScript.picsOn = false;
                SharedFunctions.NewCardChoices();
                break;
            case 3:
                TitleScript.wordsOn = true;
                TitleScript.picsOn = true;
                SharedFunctions.NewCardChoices();
                break;
            case 4:
                SharedFunctions.NewCardChoices();
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// This has no pause and no page change; only the red square moves to slot i + 1 on the clicked
    /// row.
    /// </summary>
    public virtual void Incorrect(int i, float yPos)
    {
        TitleScript.PlayRandomSound(aSources, startSoundsNoMatch, endSoundsNoMatch);
        SharedFunctions.HighlightWrong(i, yPos, redSquare, xLocation);
    }

    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Escape)) Application.LoadLevel("TitleScene");
        
        // A 600-pixel-high screen gives size 3, so one world unit spans 100 pixels, matching
        // PixelsPerUnit.
        float pixelRatio = 0.01f;//assuming size of original perspect camera
        Camera mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        mainCamera.orthographicSize = (Screen.height / 2f) * pixelRatio;
        // These replace the values CheckDisplay set. With 600 pixels and 100-pixel buttons, y1 =
        // (-45 + 75) / 100 + 0.04 = 0.34 and y2 = (-45 - 75) / 100 - 0.04 = -1.24.
        TitleScript.y1 = (((Screen.height * -0.075f) + (buttonWidth*0.75f)) / 100.0f) + 0.04f;
        TitleScript.y2 = (((Screen.height * -0.075f) - (buttonWidth*0.75f)) / 100.0f) - 0.04f;
        // This receives the music source and its saved volume.
        TitleScript.CheckAudioToggle(aMusic, musicVolume);
    }
}

/*
 * Runs a menu screen drawn as six rows of picture buttons, with letters placed among the pictures
 * to spell menu words. Clicking a row moves two highlight squares onto the same letter in a pair
 * of rows, then loads a scene or toggles a setting. Start reads the card CSV into the static
 * picNames and aDeck, loads the audio settings, starts the music and calls RandomLetterArray,
 * which fills letterArray and matchOnRow. Each frame, Update recomputes button size and the world
 * positions of columns and rows. OnGUI draws the rows through DisplayCard, whose clicks start the
 * ProcessClick coroutine. titleScreen chooses between the first menu page and the second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
public class TitleScript : MonoBehaviour {
	public GUISkin customSkin;
	public float PixelsPerUnit;
	public string fileName = "cards-csv.csv";
	public static int numPictures = 57;
	public static int numCards = 57;
	public static int numPicsOnCard = 8;
	public static int needToWin = 10;
	public static int lastSoundPlayed;
	public static bool picsOn;
	public static bool wordsOn;
	/// <summary>
	/// Centres of the two top-third rows, in world units; recomputed every Update and read by
	/// HighlightMatch.
	/// </summary>
	public static float y1;
	public static float y2;
	public static int cardA;
	public static int cardB;
	public static string theMatch;
	public static int matchAPosition;
	public static int matchBPosition;
	public static int wrongPenaltySeconds = 3;
	public static int skippedPenaltySeconds = 1;
	public static string gameMode;
	public int buttonWidth;
	public int buttonHeight;
	public static string[] picNames;
	/// <summary>
	/// Card table from the CSV, one row per card and numPicsOnCard symbols per card.
	/// </summary>
	public static Location[,] aDeck;
	public static int match10GamesPlayed;
	public static int rushGamesPlayed;
	public static int totalNumberMissed;
	public static int totalNumberSkipped;
	public bool titleScreen;
	public int numSoundsIntro;
	public int startSoundsIntro;
	public int endSoundsIntro;
	public AudioSource[] aSources;
	public static bool isMusicOn;
	public static bool isSoundOn;
	public Camera cam;
	public AudioSource aMusic;
	public float musicVolume;

	public GameObject square1;
	public GameObject square2;
	public float y3;
	public float y4;
	public float y5;
	public float y6;
	public float spaceBetweenButtons;
	/// <summary>
	/// World x of each button column; index 0 is left unused so that column c is stored at c+1.
	/// </summary>
	public float[] xLocation;
	public string lastClicked;
	public bool touchScreen;
	public static string selectText;
	
	/// <summary>
	/// The six displayed rows of numPicsOnCard cells. A one-character entry is drawn as a text
	/// button; any longer entry is the name of a texture resource.
	/// </summary>
	public string[,] letterArray;
	/// <summary>
	/// For each row, the column of the letter that the highlight squares cover when that row is
	/// chosen.
	/// </summary>
	public int[] matchOnRow;
	
	/// <summary>
	/// Loads the resource "cards-csv", not the file named by fileName. Column 0 of each of the
	/// first numCards lines becomes the picture name, and columns 1 to numPicsOnCard become the
	/// card's symbols. Fewer lines or fields throw an index error.
	/// </summary>
	public void ReadCSVFile() { 
		picNames = new string[numPictures];
		aDeck = new Location[numCards,numPicsOnCard];
	
		int i = 0;
		TextAsset csvFile = (TextAsset)Resources.Load ("cards-csv");
		string[] srcValues = csvFile.text.Split('\n');
		string srcValue = string.Empty;
		for (i=0; i<numCards; i++) {
			srcValue = srcValues[i];
			string[] values = srcValue.Split(',');
			picNames[i] = values[0];
			for (int j=1; j< (numPicsOnCard+1); j++) {
				aDeck[i,j-1] = new Location(values[j], false);
			}
		}
		// Allocated here because RandomLetterArray writes into it.
		matchOnRow = new int[6];
		RandomLetterArray();
	}
	
	/// <summary>
	/// Makes one world unit equal 100 screen pixels. For example, a 720-pixel-tall screen gives
	/// size 3.6, so the view spans 7.2 units.
	/// </summary>
	public void CheckDisplay() {
		float pixelsPerUnit = .01f;
		Camera mCam = GameObject.Find("MainCamera").GetComponent<Camera> ();
		mCam.orthographicSize = (Screen.height / 2.0f ) * pixelsPerUnit;
	}
	
	public void Update() {
		
		// On the first page Escape quits. On the second page it returns to the first, rebuilding
		// the letters and highlighting the top-row pair.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (titleScreen) {
				Application.Quit();
			} else {
				titleScreen = true;
				RandomLetterArray();
				HighlightMatch(matchOnRow[0], y1, matchOnRow[1], y2);
			}
			
		}
		CheckDisplay ();
		// Square buttons fit eight across and two per third of the height. For example, at
		// 1280x720 the width is 160 and the height gives 720/6-20=100, so the button is 100.
		buttonWidth = (int)Mathf.Min((Screen.width / numPicsOnCard), ((Screen.height)/3.0f / 2 -20));
		buttonHeight = buttonWidth;
		
		// A 100-pixel button is 1 unit wide, so the step between columns is 1.04 units, which
		// leaves a 0.04 gap.
		spaceBetweenButtons = buttonWidth/100f + .04f;
		
		xLocation = new float[numPicsOnCard+1];
		// The first column sits half a row-width left of centre. With 100-pixel buttons it is
		// -3.5-0.14=-3.64.
		xLocation[1] = -1*(buttonWidth * (numPicsOnCard-1) *0.5f) / PixelsPerUnit - .14f;
		for (int i = 2; i<(numPicsOnCard+1); i++) {
			xLocation[i] = xLocation[i-1] + spaceBetweenButtons;
		}
		// For a 720-pixel screen with 100-pixel buttons, y1=(240+50)/100+0.02=2.92 and y2=1.88.
		// The middle rows sit at ±0.52 and the bottom pair mirrors the top pair.
		y1 = (Screen.height / 3f + buttonWidth*0.5f) / 100 + .02f;
		y2 = (Screen.height / 3f - buttonWidth*0.5f) / 100 - .02f;
		y3 = (buttonWidth*0.5f) / 100 + .02f;
		y4 = -1 * (buttonWidth*0.5f) / 100 - .02f;
		y5 = (-1 * Screen.height / 3f + buttonWidth*0.5f) / 100 + .02f;
		y6 = (-1 * Screen.height / 3f - buttonWidth*0.5f) / 100 - .02f;
		
		// The highlight squares are sized for a 110-pixel button and scaled from there.
		float scaleFactor = buttonHeight / 110f;
		square1.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor) ;
		square2.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor) ;
		CheckAudioToggle(aMusic, musicVolume);
	}
	
	public void Start() {
		// Must be set before ReadCSVFile, because that call ends in RandomLetterArray, which
		// builds the first page only when titleScreen is true.
		titleScreen = true;
		lastSoundPlayed = -1;
		ReadCSVFile();
		
		//by default, music is on, unless the audio setting say it's off.
		string prefSetting = PlayerPrefs.GetString("Music On");
		// Any stored value other than "no", including an unset key, leaves the setting on.
		if (prefSetting == "no") isMusicOn = false; else isMusicOn = true;
		prefSetting = PlayerPrefs.GetString ("Sound On");
		if (prefSetting == "no") isSoundOn = false; else isSoundOn = true;
		match10GamesPlayed = PlayerPrefs.GetInt("Match 10 Games Played", 0);
		rushGamesPlayed =  PlayerPrefs.GetInt("30 Sec Games Played", 0);
		totalNumberMissed = PlayerPrefs.GetInt("Number Missed", 0);
		totalNumberSkipped = PlayerPrefs.GetInt("Number Skipped", 0);
		
		cam = Camera.main;
		aMusic = (AudioSource) cam.GetComponent(typeof(AudioSource));
		musicVolume = aMusic.volume;
		
		
		// Muted music is still played at volume 0, so the M toggle only has to change the volume.
		// musicVolume keeps the level to restore.
		if (isMusicOn) aMusic.Play(); else {
			aMusic.volume = 0;
			aMusic.Play();
		}
		
		PixelsPerUnit = 100f;
		CheckDisplay ();
		buttonWidth = 110;
		buttonHeight = 110;
		square1 = GameObject.Find ("square-1");
		square2 = GameObject.Find ("square-2");
		lastClicked = "top";
		// The squares start far off to the left, hidden until the first highlight.
		square1.transform.position = new Vector3(-100, y1, 0) ;
		square2.transform.position = new Vector3(-100, y2, 0) ;
		
		numSoundsIntro = 2;
		startSoundsIntro = 0;
		// The intro sounds are child audio sources 0 and 1.
		endSoundsIntro = startSoundsIntro + numSoundsIntro-1;
		aSources = GetComponentsInChildren<AudioSource>();
		PlayRandomSound(aSources, startSoundsIntro, endSoundsIntro);
		picsOn = true;
		wordsOn = false;
		// touchScreen is always false here, so selectText is "Click".
		touchScreen = false;
		if (touchScreen)
			selectText = "Touch";
		else
			selectText = "Click";
		
		
	}
	
	public void OnGUI() {
		GUI.skin = customSkin; //this is a skin object that I created.

		// Fonts scale with screen width; an 1800-pixel-wide screen gives size 100.
		customSkin.button.fontSize = Screen.width / 18;
		customSkin.label.fontSize = Screen.width / 18;
		customSkin.box.fontSize = Screen.width / 18;
		
		// The screen is split into three equal horizontal areas, each holding two rows centred by
		// flexible space. The tag passed to DisplayCard identifies the row for ProcessClick; the
		// bottom rows get separate tags so the pictures and words toggles can be told apart.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height/3));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		string[] displayLetterArray = new string[numPicsOnCard];
		for (int i=0; i < numPicsOnCard; i++) displayLetterArray[i] = letterArray[0,i];
		DisplayCard(displayLetterArray, "top");
		for (int i=0; i < numPicsOnCard; i++) displayLetterArray[i] = letterArray[1,i];
		DisplayCard(displayLetterArray, "top");
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, Screen.height/3, Screen.width, Screen.height/3));
		//vertical centering
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		for (int i=0; i < numPicsOnCard; i++) displayLetterArray[i] = letterArray[2,i];
		DisplayCard(displayLetterArray, "middle");
		for (int i=0; i < numPicsOnCard; i++) displayLetterArray[i] = letterArray[3,i];
		DisplayCard(displayLetterArray, "middle");
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, Screen.height/3*2, Screen.width, Screen.height/3));
		//vertical centering
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		for (int i=0; i < numPicsOnCard; i++) displayLetterArray[i] = letterArray[4,i];
		DisplayCard(displayLetterArray, "bottom 1");
		for (int i=0; i < numPicsOnCard; i++) displayLetterArray[i] = letterArray[5,i];
		DisplayCard(displayLetterArray, "bottom 2");
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// Every button in a row reports the same row tag, so which column was clicked does not matter.
	/// Textures are loaded by name on every GUI pass.
	/// </summary>
	public void DisplayCard(string[] displayLetterArray, string whichThird) {
		//horizontal centering
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		for (int i=0; i<numPicsOnCard; i++) {
			if (displayLetterArray[i].Length == 1) {  //if we're displaying a letter, use a text button. If we're displaying a picture, use an image button
				if (GUILayout.Button(displayLetterArray[i], GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
					lastClicked = whichThird;
					StartCoroutine(ProcessClick(whichThird));
				}
			} else {
				if (GUILayout.Button((Texture)Resources.Load(displayLetterArray[i]), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
					lastClicked = whichThird;
					StartCoroutine(ProcessClick(whichThird));
				}
			}
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
	}
	
	/// <summary>
	/// Each choice first highlights its pair of rows and pauses 0.4 seconds so the highlight is
	/// visible before the scene changes.
	/// </summary>
	public IEnumerator ProcessClick(string whichThird) {
		float menuPause = .4f;

		if (titleScreen) {
			if (whichThird == "top") {
				HighlightMatch(matchOnRow[0], y1, matchOnRow[1], y2);
				yield return new WaitForSeconds (menuPause);
				Application.LoadLevel("TitleScene");
			} else if (whichThird == "middle") {
				HighlightMatch(matchOnRow[2], y3, matchOnRow[3], y4);
				yield return new WaitForSeconds (menuPause);
				titleScreen = false;
				RandomLetterArray();
				HighlightMatch(matchOnRow[4], y5, matchOnRow[5], y6);
			} else if ( whichThird.Substring(0, 6) == "bottom" ) {
				HighlightMatch(matchOnRow[4], y5, matchOnRow[5], y6);
				yield return new WaitForSeconds (menuPause);
				Application.LoadLevel("HowToPlayScene");
			}
		} else {
			if (whichThird == "top") {
				HighlightMatch(matchOnRow[0], y1, matchOnRow[1], y2);
				yield return new WaitForSeconds (menuPause);
				Application.LoadLevel("GameScene");
			} else if (whichThird == "middle") {
				HighlightMatch(matchOnRow[2], y3, matchOnRow[3], y4);
				yield return new WaitForSeconds (menuPause);
				Application.LoadLevel("GameScene30Seconds");
			} else if ( whichThird.Substring(0, 6) == "bottom" ) {
				HighlightMatch(matchOnRow[4], y5, matchOnRow[5], y6);
				TogglePicsOrWords(whichThird);
			}
			
		}
	}
	
	/// <summary>
	/// Flips the clicked option and forces the other on, so pictures and words are never both off.
	/// From the start state (pictures on, words off), a click on bottom 1 gives pictures off and
	/// words on.
	/// </summary>
	public void TogglePicsOrWords(string whichThird) {
		if (whichThird == "bottom 1") {
			picsOn = !picsOn;
			if (!wordsOn) wordsOn = true;
		} else if (whichThird == "bottom 2") {
			wordsOn = !wordsOn;
			if (!picsOn) picsOn = true;
		} else Debug.Log ("in ProcessClick, bottom clicked but not bottom 1 or bottom 2."); //should never get here
		PicsAndWordsChecked();
		
		
	}
	
	/// <summary>
	/// Puts check or cross images in columns 0 and 7 of the bottom rows. On the second page PICS
	/// ends by column 5 and WORDS by column 6, so no letter is overwritten.
	/// </summary>
	public void PicsAndWordsChecked() {
		if (picsOn) {
			letterArray[4,0] = "_correct";
			letterArray[4,7] = "_correct";
		} else {
			letterArray[4,0] = "_incorrect";
			letterArray[4,7] = "_incorrect";
		}
		if (wordsOn) {
			letterArray[5,0] = "_correct";
			letterArray[5,7] = "_correct";
		} else  {
			letterArray[5,0] = "_incorrect";
			letterArray[5,7] = "_incorrect";
		}
	}
	
	public static void PlayRandomSound (AudioSource[] aSources, int start, int end) {
		if (isSoundOn) {
			// The integer Random.Range excludes its upper bound, so end+1 makes end selectable.
			// The result is redrawn until it differs from the previous sound.
			int randomNum = Random.Range(start, end+1);
			while (randomNum == lastSoundPlayed) {
				randomNum = Random.Range(start, end+1);
			}
			aSources[randomNum].Play();
			lastSoundPlayed = randomNum;
		}
	}
	
	
	/// <summary>
	/// The columns are 0-based letter positions, shifted by one to index xLocation.
	/// </summary>
	public void HighlightMatch(float column1, float yPos1, float column2, float yPos2) {
		square1.transform.position = new Vector3(xLocation[(int) (column1+1)], yPos1, 0);
		square2.transform.position = new Vector3(xLocation[(int) (column2+1)], yPos2, 0);
	}
	
	/// <summary>
	/// Draws without replacement by removing the chosen name, so no picture appears twice among the
	/// 48 cells.
	/// </summary>
	public string GetRandomPicture(List<string> localPicNames) {
		int randomNum = Random.Range(0, localPicNames.Count);
		string nextPicture = localPicNames[randomNum];
		localPicNames.RemoveAt(randomNum);
		return nextPicture;
	}
	
	public void RandomLetterArray() {
		if (picNames[0] != "apple")
			print ("in RandomLetterArray and picNames[0] is not apple, this seems to be a problem");
		
		List<string> localPicNames = new List<string>();
		for (int i = 0; i < numPictures; i++) {
			localPicNames.Add(picNames[i]);
		}
		
		letterArray = new string[6,numPicsOnCard];
		for (int i=0; i<6; i++) {
			for (int j=0; j<numPicsOnCard; j++) {
				letterArray[i, j] = GetRandomPicture(localPicNames);
			}
		}
		int randomNum;
		
		// Each word is placed at a random start that keeps it inside eight columns, and matchOnRow
		// records the shared letter for each pair. On the first page these are the M of MATCH and
		// EM, the A of PLAY and GAME, and the O of HOW and TO. Range(0,1) always returns 0, so TO
		// PLAY starts at column 0 and column 2 stays a picture.
		if (titleScreen) {
			randomNum = Random.Range(0, 4);
			letterArray[0, randomNum] = "M";
			letterArray[0, randomNum+1] = "A";
			letterArray[0, randomNum+2] = "T";
			letterArray[0, randomNum+3] = "C";
			letterArray[0, randomNum+4] = "H";
			matchOnRow[0] = randomNum;
			randomNum = Random.Range(0, 6);
			letterArray[1, randomNum] = "E";
			letterArray[1, randomNum+1] = "M";
			matchOnRow[1] = randomNum+1;
			randomNum = Random.Range(0, 4);
			letterArray[2, randomNum] = "P";
			letterArray[2, randomNum+1] = "L";
			letterArray[2, randomNum+2] = "A";
			letterArray[2, randomNum+3] = "Y";
			matchOnRow[2] = randomNum + 2;
			randomNum = Random.Range(0, 4);
			letterArray[3, randomNum] = "G";
			letterArray[3, randomNum+1] = "A";
			letterArray[3, randomNum+2] = "M";
			letterArray[3, randomNum+3] = "E";
			matchOnRow[3] = randomNum + 1;
			randomNum = Random.Range(0, 5);
			letterArray[4, randomNum] = "H";
			letterArray[4, randomNum+1] = "O";
			letterArray[4, randomNum+2] = "W";
			matchOnRow[4] = randomNum + 1;
			randomNum = Random.Range(0, 1);
			letterArray[5, randomNum] = "T";
			letterArray[5, randomNum+1] = "O";
			letterArray[5, randomNum+3] = "P";
			letterArray[5, randomNum+4] = "L";
			letterArray[5, randomNum+5] = "A";
			letterArray[5, randomNum+6] = "Y";
			matchOnRow[5] = randomNum + 1;
		} else {
			// On the second page the pairs meet on the A of MATCH and FAST, the S of 30SECOND and
			// RUSH, and the S of PICS and WORDS.
			randomNum = 0;
			letterArray[0, randomNum] = "M";
			letterArray[0, randomNum+1] = "A";
			letterArray[0, randomNum+2] = "T";
			letterArray[0, randomNum+3] = "C";
			letterArray[0, randomNum+4] = "H";
			letterArray[0, randomNum+6] = "1";
			letterArray[0, randomNum+7] = "0";
			matchOnRow[0] = randomNum + 1;
			randomNum = Random.Range(0, 4);
			letterArray[1, randomNum] = "F";
			letterArray[1, randomNum+1] = "A";
			letterArray[1, randomNum+2] = "S";
			letterArray[1, randomNum+3] = "T";
			matchOnRow[1] = randomNum+1;
			randomNum = 0;
			letterArray[2, randomNum] = "3";
			letterArray[2, randomNum+1] = "0";
			letterArray[2, randomNum+2] = "S";
			letterArray[2, randomNum+3] = "E";
			letterArray[2, randomNum+4] = "C";
			letterArray[2, randomNum+5] = "O";
			letterArray[2, randomNum+6] = "N";
			letterArray[2, randomNum+7] = "D";
			matchOnRow[2] = randomNum + 2;
			randomNum = Random.Range(0, 4);
			letterArray[3, randomNum] = "R";
			letterArray[3, randomNum+1] = "U";
			letterArray[3, randomNum+2] = "S";
			letterArray[3, randomNum+3] = "H";
			matchOnRow[3] = randomNum + 2;
			randomNum = Random.Range(1, 3);
			letterArray[4, randomNum] = "P";
			letterArray[4, randomNum+1] = "I";
			letterArray[4, randomNum+2] = "C";
			letterArray[4, randomNum+3] = "S";
			matchOnRow[4] = randomNum + 3;
			randomNum = Random.Range(1, 3);
			letterArray[5, randomNum] = "W";
			letterArray[5, randomNum+1] = "O";
			letterArray[5, randomNum+2] = "R";
			letterArray[5, randomNum+3] = "D";
			letterArray[5, randomNum+4] = "S";
			matchOnRow[5] = randomNum + 4;
			lastClicked = "bottom";
			PicsAndWordsChecked();
			
		}
	}
	
	/// <summary>
	/// M changes only the music volume and S only the flag that PlayRandomSound checks. Both store
	/// "yes" or "no" under the keys Start reads.
	/// </summary>
	public static void CheckAudioToggle(AudioSource aMusic, float musicVolume) {
		if (Input.GetKeyDown(KeyCode.M)) {
			isMusicOn = !isMusicOn;
			if (isMusicOn) {
				aMusic.volume = musicVolume;
				PlayerPrefs.SetString("Music On", "yes");
			} else {
				aMusic.volume = 0;
				PlayerPrefs.SetString("Music On", "no");
			}
		}
		
		if (Input.GetKeyDown(KeyCode.S)) {
			isSoundOn = !isSoundOn;
			if (isSoundOn) {
				PlayerPrefs.SetString("Sound On", "yes");
				
			} else {
				PlayerPrefs.SetString("Sound On", "no");
			}
		}
	}


	/// <summary>
	/// Only writes the score and leaderboard to the log.
	/// </summary>
	public static void ReportScore(/* Long */ object score, /*string*/ object leaderboardID) 
	{
		Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
	}

	public static void ReportAchievement(/*string*/ object achievementID) 
	{
		Debug.Log("Reporting achievement " + achievementID);
	}

	public static void InnerReportAchievement(/*string*/ object achievementID)
	{
	}


}

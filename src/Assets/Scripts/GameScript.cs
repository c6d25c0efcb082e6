/*
 * Runs a Match 10 round, in which the player clicks the card item equal to TitleScript.theMatch
 * until TitleScript.needToWin matches are made. Start sizes the buttons from the screen width,
 * loads the saved best score and lays out the sound index ranges. OnGUI then draws both cards each
 * frame and sends clicks to Correct, Incorrect or SkipClick. Correct and SkipClick are coroutines:
 * they highlight the match, set disableClicks for one second, then call
 * SharedFunctions.NewCardChoices for the next pair. Once gameOver is set, OnGUI switches to a
 * results screen that scores elapsed time plus skip and wrong penalties, where lower is better.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameScript : MonoBehaviour
{
  public GUISkin     customSkin;  
  public float       PixelsPerUnit;
  public int         buttonWidth;
  public int         buttonHeight;
  public float       wordPercent = 0.375f;
  /// <summary>
  /// Time.time at the last Initialization; timeElapsed is measured from it while the round runs.
  /// </summary>
  public float       startTime;
  /// <summary>
  /// Refreshed only in the playing branch of OnGUI, so it stops advancing once gameOver is set and
  /// the results screen uses the frozen value.
  /// </summary>
  public float       timeElapsed;
  public string      timeText;
  public int         numberCorrect;
  public int         numberIncorrect;  // Clicked a button on the correct line
  public int         numberSkipped;    // Skip button
  public bool        disableClicks;    // Can't click when red square is covering, or when game is over
  public bool        gameOver; 
  /// <summary>
  /// Lowest total score so far, where lower is better; it falls back to 100000 when nothing is
  /// saved, so any finished round beats it.
  /// </summary>
  public float       highScore;
  /// <summary>
  /// PlayerPrefs key for the best score, built in Start from the pics and words modes.
  /// </summary>
  public string      highScoreString;
  public int         gameOverMsgWidth;
  /// <summary>
  /// Counts per sound group; Start turns them into consecutive inclusive index ranges into
  /// aSources.
  /// </summary>
  public int         numSoundsBest;
  public int         numSoundsGameOver;
  public int         numSoundsMatch;
  public int         numSoundsNoMatch;
  public int         numSoundsSkip;
  public int         numSoundsStart;
  public int         numSoundsOneMore;
  public int         startSoundsBest;
  public int         endSoundsBest;
  public int         startSoundsGameOver;
  public int         endSoundsGameOver;
  public int         startSoundsMatch;
  public int         endSoundsMatch;
  public int         startSoundsNoMatch;
  public int         endSoundsNoMatch;
  public int         startSoundsSkip;
  public int         endSoundsSkip;
  public int         startSoundsStart;
  public int         endSoundsStart;
  public int         startSoundsOneMore;
  public int         endSoundsOneMore;
  /// <summary>
  /// AudioSources under this object, in the order GetComponentsInChildren returns them. The
  /// start/end ranges index straight into this array, so the child order must follow the group
  /// order Best, GameOver, Match, NoMatch, Skip, Start, OneMore.
  /// </summary>
  public AudioSource[] aSources;
  public Camera      cam;
  public AudioSource aMusic;
  /// <summary>
  /// Volume read from the camera's music source at start and restored when music is turned back on.
  /// </summary>
  public float       musicVolume;
  /// <summary>
  /// Limits the end-of-game sound, save and leaderboard report to a single run, although OnGUI
  /// draws the results branch every frame.
  /// </summary>
  public bool        gameOverSoundPlayed;
  public GameObject  square1;   // Highlight correct answer
  public GameObject  square2;
  public GameObject  redSquare; // Highlight that the answer was wrong
	public float       adjust;
  public float       spaceBetweenButtons;  // Used for positioning border squares
  /// <summary>
  /// Index 0 is unused; entries 1 to numPicsOnCard hold the world x positions for the highlight
  /// squares.
  /// </summary>
  public float[]     xLocation;            //    "                  "
  
	/// <summary>
	/// Escape returns to the title scene; each frame also re-checks the display and the music
	/// toggle.
	/// </summary>
	public void Update () {
		if (Input.GetKey( KeyCode.Escape ) ) Application.LoadLevel("TitleScene");
		
    SharedFunctions.CheckDisplay(buttonWidth);
    TitleScript.CheckAudioToggle(aMusic, musicVolume);	
	}
	
	/// <summary>
	/// Order matters here: aSources and aMusic must be found before Initialization runs, because it
	/// plays a start sound.
	/// </summary>
	public void Start () {
    TitleScript.gameMode = "Match 10 Fast";
    PixelsPerUnit = 100;
    SharedFunctions.CheckDisplay(buttonWidth);
    // The screen width divided by 8.5 gives the button size, so a width of 850 gives 100, and
    // buttons are square.
    buttonWidth = (int)( Screen.width / 8.5f);
    buttonHeight = buttonWidth;

    // Scales this object so the 110-unit squares match the button size, e.g. 100/110 ≈ 0.91 on
    // both axes.
    float newScalex = buttonWidth / 110f;  // 110 is the size of red square and others
    Vector3 scale = transform.localScale;
    scale.x = newScalex;
    transform.localScale = scale;
    float newScaley = buttonHeight / 110f;
    scale = transform.localScale;
    scale.y = newScaley;
    transform.localScale = scale;
		
	  // Each pics/words combination keeps its own best score; with both on the key is "Match 10
	  // High Score pics words".
	  highScoreString = "Match 10 High Score";
    if (TitleScript.picsOn)  highScoreString += " pics";
    if (TitleScript.wordsOn) highScoreString += " words";
    // GetFloat returns 0 for a missing key, which is why 0 is read as no saved score.
    float highScoreFloat = PlayerPrefs.GetFloat (highScoreString);
    if (highScoreFloat != 0) highScore = highScoreFloat;
    else                     highScore = 100000;

		gameOverMsgWidth = (int)(Screen.width * 0.5f);
    square1 = GameObject.Find("square-1");
    square2 = GameObject.Find("square-2");
    redSquare = GameObject.Find ("redSquare");
    // With a width of 850: 850/8.25 ≈ 103.03, so adjust ≈ 0.0303 and the highlight spacing is ≈
    // 1.03 world units.
    adjust = (((Screen.width / 8.25f)-100)/100);
    spaceBetweenButtons = 1.0f + adjust;  
    // Sized numPicsOnCard+1 so that positions can be indexed from 1.
    xLocation = new float[TitleScript.numPicsOnCard+1];
    // With buttonWidth 100 and 4 pictures: -100*3.25*0.5/100 = -1.625. Each later slot adds
    // spaceBetweenButtons to the one before it.
    xLocation[1] = (-buttonWidth*(TitleScript.numPicsOnCard-0.75f)*0.5f)/PixelsPerUnit;  // The 0.75 here is because the 1.0 on the literal below doesn't seem to be enough to fully position the box,
    for (int x=2; x<TitleScript.numPicsOnCard+1; x++)                                          // so I'm reducing it a bit here to move the borders in a bit towards the center of the card.
      xLocation[x] = xLocation[x-1] + spaceBetweenButtons;              
    // An x of -100 parks each square off-screen on its card's row until a highlight moves it.
    square1.transform.position = new Vector3( -100, TitleScript.y1, 0);  // Off-Screen
    square2.transform.position = new Vector3( -100, TitleScript.y2, 0);  // Off-Screen
    redSquare.transform.position = new Vector3(-100, TitleScript.y2, 0);  // Off-Screen

    // Watch start and end indices for different types of sounds
    numSoundsBest           = 5;
    numSoundsGameOver       = 6;
    numSoundsMatch          = 9;  
    numSoundsNoMatch        = 23;
    numSoundsSkip           = 8;
    numSoundsStart          = 6;
    numSoundsOneMore        = 2;
    // The ranges are inclusive: Best 0–4, GameOver 5–10, Match 11–19, NoMatch 20–42, Skip 43–50,
    // Start 51–56, OneMore 57–58, so indexes reach 58.
    startSoundsBest         = 0;                                  endSoundsBest = startSoundsBest + numSoundsBest - 1;
    startSoundsGameOver     = endSoundsBest + 1;                  endSoundsGameOver = startSoundsGameOver + numSoundsGameOver - 1;
    startSoundsMatch        = endSoundsGameOver + 1;              endSoundsMatch = startSoundsMatch + numSoundsMatch - 1;
    startSoundsNoMatch      = endSoundsMatch + 1;                 endSoundsNoMatch = startSoundsNoMatch + numSoundsNoMatch - 1;
    startSoundsSkip         = endSoundsNoMatch + 1;               endSoundsSkip = startSoundsSkip + numSoundsSkip - 1;
    startSoundsStart        = endSoundsSkip + 1;                  endSoundsStart = startSoundsStart + numSoundsStart - 1;
    startSoundsOneMore      = endSoundsStart + 1;                 endSoundsOneMore = startSoundsOneMore + numSoundsOneMore - 1;
    
		aSources = GetComponentsInChildren<AudioSource>();
    // Music lives on the MainCamera object, apart from the effect sources.
    cam = GameObject.Find("MainCamera").GetComponent<Camera>();	
		aMusic = (AudioSource)cam.GetComponent(typeof(AudioSource));
    musicVolume = aMusic.volume;
		
    // Music always plays; "off" just means volume 0, and the toggle switches the volume between 0
    // and musicVolume.
    if (TitleScript.isMusicOn == true) aMusic.Play();
    else {aMusic.volume = 0;  // Had to do it this brutal way, because Toggling audio didn't work on some browsers...
          aMusic.Play();}
		
		disableClicks = false;

    // Resets the counters and the timer, then deals the first pair of cards.
    Initialization();
    SharedFunctions.NewCardChoices();
	}

  /// <summary>
  /// Shared by Start and the Play Again button. It resets per-round state and restarts the clock,
  /// but keeps highScore.
  /// </summary>
  public void Initialization() {
    TitleScript.theMatch = "";
    numberCorrect = 0;
    numberIncorrect = 0;
    numberSkipped = 0;
    gameOver = false;
    gameOverSoundPlayed = false;
    startTime = Time.time;
    TitleScript.PlayRandomSound(aSources, startSoundsStart, endSoundsStart);
  }
	
	/// <summary>
	/// Runs on every GUI event; the gameOver flag chooses between the results screen and the
	/// playing screen.
	/// </summary>
	public void OnGUI() {
		GUI.skin = customSkin;
    if (gameOver) {
      // Font sizes follow the screen width, e.g. a width of 760 gives 20.
      customSkin.button.fontSize = (Screen.width/38);
      customSkin.label.fontSize = (Screen.width/38);
      customSkin.box.fontSize = (Screen.width/38);
      // Called every frame on the results screen, so no highlight from the last match stays
      // visible.
      SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
      
  		GUILayout.BeginArea (new Rect (0, Screen.height*0.86f, Screen.width*0.3f, Screen.height*0.1f));
  		GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// The music toggle saves the choice to PlayerPrefs as yes/no and applies it at once
			// through the music volume.
			if  (GUILayout.Button((Texture)Resources.Load (TitleScript.isMusicOn ? "MusicYes" : "MusicNo"), GUILayout.Width (buttonWidth*0.5f), GUILayout.Height(buttonHeight*0.5f))) {
        TitleScript.isMusicOn = !TitleScript.isMusicOn;
        PlayerPrefs.SetString("Music On", TitleScript.isMusicOn ? "yes" : "no");
        aMusic.volume = TitleScript.isMusicOn ? musicVolume : 0;}	
			// The sound toggle only flips the flag and saves it; no audio source is changed here.
			if  (GUILayout.Button((Texture)Resources.Load (TitleScript.isSoundOn ? "SoundsYes" : "SoundsNo"), GUILayout.Width (buttonWidth*0.5f), GUILayout.Height(buttonHeight*0.5f))) {
        TitleScript.isSoundOn = !TitleScript.isSoundOn;
        PlayerPrefs.SetString("Sound On", TitleScript.isSoundOn ? "yes" : "no");}	
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			
  		GUILayout.EndVertical ();
  		GUILayout.EndArea ();
  		
  		GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
  		GUILayout.BeginVertical();
      GUILayout.FlexibleSpace();
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      GUILayout.Box("GAME OVER!", GUILayout.Width(gameOverMsgWidth));
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      GUILayout.Box ("Time: " + timeText, GUILayout.Width (gameOverMsgWidth));
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      GUILayout.Box("Skipped: " + numberSkipped + " (" + (numberSkipped*TitleScript.skippedPenaltySeconds) + " second penalty)", GUILayout.Width (gameOverMsgWidth));
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      GUILayout.Box ("Wrong: " + numberIncorrect + " (" + (numberIncorrect*TitleScript.wrongPenaltySeconds) + " second penalty)", GUILayout.Width (gameOverMsgWidth));
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      // The score is seconds plus penalties, e.g. 40.0 s with 2 skips and 1 wrong adds
      // 2×skippedPenaltySeconds and 1×wrongPenaltySeconds; Correct uses the same formula.
      float totalScore = timeElapsed + (numberSkipped*TitleScript.skippedPenaltySeconds) + (numberIncorrect*TitleScript.wrongPenaltySeconds);
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      GUILayout.Box("Total Score: " + totalScore.ToString("F1"), GUILayout.Width (gameOverMsgWidth));
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      
      // Ties count as a new best. Because highScore becomes totalScore, this test stays true on
      // later frames, so the message stays up while gameOverSoundPlayed keeps the sound, save and
      // report to one time.
      if (totalScore <= highScore) {
        highScore = totalScore;
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Box ("New Low Score!");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
				
				// PLAY NEW BEST SOUND
				if (!gameOverSoundPlayed) {
					TitleScript.PlayRandomSound(aSources, startSoundsBest, endSoundsBest);
					gameOverSoundPlayed = true;
			    PlayerPrefs.SetFloat (highScoreString, highScore);
			    // The leaderboard ID follows the modes, e.g. "Match10PicsWords". The score is sent
			    // multiplied by 10, so 37.4 becomes 374.
			    string leaderboardID = "Match10" + (TitleScript.picsOn ? "Pics" : "") + (TitleScript.wordsOn ? "Words" : "");
			    TitleScript.ReportScore(highScore*10, leaderboardID);}
				
			}
      else {
				
				// PLAY GAME OVER SOUND
				if (!gameOverSoundPlayed) {
					// Not a new best, so a game-over sound plays once instead.
					TitleScript.PlayRandomSound(aSources, startSoundsGameOver, endSoundsGameOver);
					gameOverSoundPlayed = true;}
				}
				
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      // Already includes this round's score when it set a new best, since highScore was updated
      // above.
      GUILayout.Box("Best Score: " + highScore.ToString("F1"), GUILayout.Width (gameOverMsgWidth));
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
  
  		GUILayout.BeginHorizontal();
  		GUILayout.FlexibleSpace();
  		// Initialization sets gameOver back to false, which switches OnGUI to the playing layout
  		// on the next frame.
  		if (GUILayout.Button("Play Again!", GUILayout.Width (buttonWidth*2), GUILayout.Height(buttonHeight))) {
  			Initialization();
        SharedFunctions.NewCardChoices();}
  		GUILayout.FlexibleSpace();  		
  		GUILayout.EndHorizontal();
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      if (GUILayout.Button("Game design, programming, music: Sam Example (www.gamestudio.example)\n" + TitleScript.selectText + " for more information",  GUILayout.Width (buttonWidth*7.5f), GUILayout.Height(buttonHeight*0.70f))) {
        Application.OpenURL("http://www.gamestudio.example");}
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      if (GUILayout.Button("Return to Main Menu", GUILayout.Width(buttonWidth*3), GUILayout.Height(buttonHeight/2f))) {
        Application.LoadLevel("TitleScene");}
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      GUILayout.FlexibleSpace();
  		
  		GUILayout.EndVertical ();
  		GUILayout.EndArea ();} // end of if gameOver
		else {
      customSkin.button.fontSize = (Screen.width/38);
      customSkin.label.fontSize = (Screen.width/38);
      customSkin.box.fontSize = (Screen.width/38);
      GUI.skin = customSkin;
      // The upper three quarters hold card A, the Skip button, then card B, each drawn by
      // DisplayCard with its row's y position.
      GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height*0.75f));
      GUILayout.BeginVertical();
      GUILayout.FlexibleSpace();
      DisplayCard(TitleScript.cardA,TitleScript.y1);
      
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      if (GUILayout.Button("Skip", GUILayout.Width (buttonWidth*2), GUILayout.Height(buttonHeight/2))) {
        // Runs as a coroutine because it waits one second before dealing new cards.
        StartCoroutine(SkipClick());}
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
    
      DisplayCard(TitleScript.cardB,TitleScript.y2);
      GUILayout.EndVertical ();
      GUILayout.FlexibleSpace();
      GUILayout.EndArea ();  		
  
  		GUILayout.BeginArea (new Rect (Screen.width/4, Screen.height*0.6f, Screen.width/2, Screen.height*0.4f));
      GUILayout.FlexibleSpace();
      // Remaining counts down from needToWin.
      GUILayout.Box ("Matches: " + numberCorrect + "   Remaining: " + (TitleScript.needToWin - numberCorrect));
      GUILayout.Box ("Skipped: " + numberSkipped + "   Wrong: " + numberIncorrect);
      // Elapsed time is updated here in the drawing code, so it only advances while this branch
      // runs.
      timeElapsed = Time.time - startTime;
      timeText = timeElapsed.ToString("F1");
      GUILayout.Box ("Time: " + timeText);
      if (GUILayout.Button("Return to Main Menu", GUILayout.Height(60))) {
        Application.LoadLevel("TitleScene");}
      GUILayout.FlexibleSpace();
      GUILayout.EndArea (); 
    } // end of else (if gameOver == false)
	}

	/// <summary>
	/// Draws one row of square buttons for card cardNum. Each aDeck entry holds an image index as a
	/// string. Word entries show the name from picNames as text; the others load a texture of that
	/// name from Resources. A click on the entry equal to theMatch starts Correct. Any other click
	/// calls Incorrect with its column and the row's y, so the red square lands on it. Both are
	/// ignored while disableClicks is set.
	/// </summary>
	public void DisplayCard(int cardNum, float yPos) {
    int imgFind;
    GUILayout.BeginHorizontal();
    GUILayout.FlexibleSpace();
		for (int i = 0; i < TitleScript.numPicsOnCard; i++) {
				Location currentPos = TitleScript.aDeck[cardNum,i];
				imgFind = int.Parse(currentPos.img);
				if (currentPos.isWord) {
  				if (GUILayout.Button(TitleScript.picNames[imgFind], GUILayout.Width (buttonWidth), GUILayout.Height(buttonHeight))) {
  					if (imgFind == int.Parse(TitleScript.theMatch)) { if (!disableClicks) StartCoroutine(Correct());}
  					else {if (!disableClicks)Incorrect(i, yPos);}}}
				else {			
  				if (GUILayout.Button((Texture)Resources.Load (TitleScript.picNames[imgFind]), GUILayout.Width (buttonWidth), GUILayout.Height(buttonHeight))) {
  					if (imgFind == int.Parse(TitleScript.theMatch)) { if (!disableClicks) StartCoroutine(Correct());}
  					else {if (!disableClicks) Incorrect(i, yPos);}}}
		} 
    GUILayout.FlexibleSpace();
    GUILayout.EndHorizontal();
	}
	
	public void DisplayEmptyRow () {
	}

  /// <summary>
  /// Counts a skip, shows where the match was, and deals new cards after one second. disableClicks
  /// is set before the wait, so further skips or card clicks during that second do nothing. The
  /// lifetime skip total is saved and reports Skipped100 from 100 on.
  /// </summary>
  public IEnumerator SkipClick() {
    if (!disableClicks) {
      numberSkipped++;
      TitleScript.PlayRandomSound(aSources, startSoundsSkip, endSoundsSkip);
      SharedFunctions.HighlightMatch(redSquare, square1, square2, xLocation);
      disableClicks = true;

      TitleScript.totalNumberSkipped++;
      PlayerPrefs.SetInt("Number Skipped", TitleScript.totalNumberSkipped);  // Number skipped
      if (TitleScript.totalNumberSkipped >= 100) TitleScript.ReportAchievement("Skipped100");
      yield return new WaitForSeconds(1); // Leave red square for 1 second - but allow them to click on anything (basically just the skip button) during this time, although shouldn't matter because they're trying to skip.

      SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
      disableClicks = false;
      SharedFunctions.NewCardChoices();
      }
	}
	
	/// <summary>
	/// Reaching needToWin ends the round: it raises and saves the games-played counts, reports
	/// them, and awards time achievements such as Match10PicsIn30. The thresholds are cumulative,
	/// so a 28 s total reports 60, 45 and 30. Otherwise it plays the one-more sound when a single
	/// match remains, or a plain match sound. Either way the match stays highlighted for one second
	/// with clicks off, then new cards are dealt.
	/// </summary>
	public IEnumerator Correct() {
    numberCorrect++;
    if (numberCorrect == TitleScript.needToWin) {            
      // GAME OVER
      gameOver = true;
      TitleScript.match10GamesPlayed++;
      PlayerPrefs.SetInt("Match 10 Games Played", TitleScript.match10GamesPlayed);  // Number of Match 10 Games Played
      TitleScript.ReportAchievement("PlayMatch10");
      TitleScript.ReportScore(TitleScript.match10GamesPlayed, "Match10GamesPlayed");
      TitleScript.ReportScore(TitleScript.match10GamesPlayed+TitleScript.rushGamesPlayed, "GamesPlayed");   // TOTAL games played, Match 10 + Rush combined
      if ((TitleScript.rushGamesPlayed+TitleScript.match10GamesPlayed) >= 100) TitleScript.ReportAchievement("Complete100Games");
      
      // timeElapsed here is the value from the last playing frame of OnGUI.
      float totalScore = timeElapsed + (numberSkipped*TitleScript.skippedPenaltySeconds) + (numberIncorrect* TitleScript.wrongPenaltySeconds);
      string tempAchievementString = "Match10" + (TitleScript.picsOn ? "Pics" : "") + (TitleScript.wordsOn ? "Words" : "") + "In";
      if (totalScore <= 60) TitleScript.ReportAchievement(tempAchievementString + "60");
      if (totalScore <= 45) TitleScript.ReportAchievement(tempAchievementString + "45");
      if (totalScore <= 30) TitleScript.ReportAchievement(tempAchievementString + "30");      
      }
    else {
			if (numberCorrect == (TitleScript.needToWin-1)) TitleScript.PlayRandomSound(aSources, startSoundsOneMore, endSoundsOneMore);
			else TitleScript.PlayRandomSound(aSources, startSoundsMatch, endSoundsMatch);}
    SharedFunctions.HighlightMatch(redSquare, square1, square2, xLocation);
		disableClicks = true;
    yield return new WaitForSeconds(1); // Leave the highlight for 1 second

    SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
    disableClicks = false;
    SharedFunctions.NewCardChoices();
	}
	
	/// <summary>
	/// Unlike Skip and Correct, a wrong click has no delay and leaves clicks enabled, so each wrong
	/// click adds to numberIncorrect and its penalty. The lifetime miss count is saved and reports
	/// Missed100 at 100 or more.
	/// </summary>
	public void Incorrect(int i, float yPos) {
		TitleScript.PlayRandomSound(aSources, startSoundsNoMatch, endSoundsNoMatch);
    TitleScript.totalNumberMissed++;
    PlayerPrefs.SetInt("Number Missed", TitleScript.totalNumberMissed);  // Total number missed
    if (TitleScript.totalNumberMissed >= 100) TitleScript.ReportAchievement("Missed100");
    SharedFunctions.HighlightWrong(i, yPos, redSquare, xLocation);
		numberIncorrect++;
	}
	
  public void Main () {
  }
}

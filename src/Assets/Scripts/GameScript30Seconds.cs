/*
 * Runs a timed matching round in which two cards of pictures or words are drawn with
 * immediate-mode GUI every frame, and clicking the symbol the cards share scores a point. The
 * round ends when a 30-second deadline runs out, and misses and skips move that deadline earlier.
 * Start sizes the buttons from the screen width, loads the high score for the current pics/words
 * mode, lays out the sound index ranges and starts the music, then hands off to Initialization and
 * a first deal. OnGUI draws either the playing screen or the game-over screen, depending on
 * gameOver. Correct, SkipClick and TimesUp are coroutines that highlight the match, block clicks
 * for one second, then deal again or end the game, with deck and match state kept in TitleScript
 * static fields.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameScript30Seconds : MonoBehaviour
{
        /// <summary>
        /// Its button, label and box font sizes are overwritten on every OnGUI call to
        /// Screen.width/38, so sizes set in the inspector do not survive.
        /// </summary>
        public GUISkin customSkin;
        /// <summary>
        /// Set to 100 in Start and used to turn the pixel button width into world units for
        /// xLocation.
        /// </summary>
        public float PixelsPerUnit;
        /// <summary>
        /// Computed in Start as Screen.width/8.5 truncated to int, e.g. 1280 / 8.5 = 150.6, giving
        /// 150; buttonHeight is set equal to it.
        /// </summary>
        public int buttonWidth;
        public int buttonHeight;
        public float wordPercent = 0.375f;
        /// <summary>
        /// Absolute deadline on the Time.time clock, not a countdown, so penalties are applied by
        /// subtracting seconds from it.
        /// </summary>
        public float endTime;
        /// <summary>
        /// Recomputed on every playing-screen OnGUI call as endTime - Time.time and can go
        /// negative.
        /// </summary>
        public float timeRemaining;
        public string timeText;
        /// <summary>
        /// The only value that counts toward the total score and the score achievements; misses and
        /// skips cost time instead.
        /// </summary>
        public int numberCorrect;
        public int numberIncorrect;
        public int numberSkipped;
        /// <summary>
        /// While true, card clicks and Skip are ignored; it covers the one-second highlight pause
        /// in each coroutine.
        /// </summary>
        public bool disableClicks;
        /// <summary>
        /// Either empty or "***", drawn on both sides of the time text once five seconds or less
        /// remain.
        /// </summary>
        public string fiveSecondWarningText = "";
        public bool fiveSecondWarning;
        public bool gameOver;
        public int highScore;
        /// <summary>
        /// PlayerPrefs key for the best score, with a suffix for each enabled mode, e.g. "30
        /// Seconds High Score pics words".
        /// </summary>
        public string highScoreString;
        public int gameOverMsgWidth;
        /// <summary>
        /// The numSounds fields give how many clips each category has; the startSounds/endSounds
        /// pairs are the inclusive index ranges into aSources that Start derives from these counts.
        /// </summary>
        public int numSoundsBest;
        public int numSoundsGameOver;
        public int numSoundsMatch;
        public int numSoundsNoMatch;
        public int numSoundsSkip;
        public int numSoundsStart;
        public int numSoundsOneMore;
        public int numSounds5Seconds;
        public int startSoundsBest;
        public int endSoundsBest;
        public int startSoundsGameOver;
        public int endSoundsGameOver;
        public int startSoundsMatch;
        public int endSoundsMatch;
        public int startSoundsNoMatch;
        public int endSoundsNoMatch;
        public int startSoundsSkip;
        public int endSoundsSkip;
        public int startSoundsStart;
        public int endSoundsStart;
        public int startSoundsOneMore;
        public int endSoundsOneMore;
        public int startSounds5Seconds;
        public int endSounds5Seconds;
        /// <summary>
        /// Filled from this object's children, so the ranges above depend on the order of the child
        /// AudioSources.
        /// </summary>
        public AudioSource[] aSources;
        public Camera cam;
        public AudioSource aMusic;
        /// <summary>
        /// Inspector volume of the music, kept so that music can be muted by setting volume to 0
        /// and restored later.
        /// </summary>
        public float musicVolume;
        /// <summary>
        /// Guards the one-time end-of-game bookkeeping (stats, achievements, sound, high-score
        /// save), because OnGUI redraws the game-over screen many times.
        /// </summary>
        public bool gameOverSoundPlayed;
        public GameObject square1;
        public GameObject square2;
        public GameObject redSquare;
        /// <summary>
        /// Screen-width correction that turns into the world-space gap between adjacent button
        /// positions.
        /// </summary>
        public float adjust;
        public float spaceBetweenButtons;
        /// <summary>
        /// One-based array of world x positions, one per picture slot, passed to the highlight
        /// helpers; index 0 is never filled.
        /// </summary>
        public float[] xLocation;
        
        // Update is called once per frame
        public virtual void Update ()
        {
                // GetKey stays true while the key is held, so this check runs every frame, and
                // leaving for the title scene can happen at any point in the round.
                if (Input.GetKey(KeyCode.Escape))
                    Application.LoadLevel("TitleScene");

                // Re-run every frame so that display and audio settings changed mid-game take
                // effect.
                SharedFunctions.CheckDisplay(buttonWidth);
                TitleScript.CheckAudioToggle(aMusic, musicVolume);
        }
        
        // Use this for initialization
        public virtual void Start ()
        {
                // Mode label stored in a TitleScript static field.
                TitleScript.gameMode = "30 Second Rush";
				PixelsPerUnit = 100.0f;
                SharedFunctions.CheckDisplay(buttonWidth);
                // Buttons are square, with both sides derived from the screen width.
                buttonWidth = (int)(Screen.width/8.5f);
                buttonHeight = buttonWidth;

                // Scales this object so that a 110-unit base maps to the button size, e.g. a 150
                // px button gives a scale of 150/110, about 1.36, on both axes.
                Vector3 scale = transform.localScale;
                scale.x = buttonWidth/110.0f;
                transform.localScale = scale;
                scale = transform.localScale;
                scale.y = buttonHeight/110.0f;
                transform.localScale = scale;

                // The key depends on which of pics/words are on, so each mode combination keeps
                // its own high score.
                highScoreString = "30 Seconds High Score";
                if (TitleScript.picsOn)
                    highScoreString += " pics";
                if (TitleScript.wordsOn)
                    highScoreString += " words";

                // PlayerPrefs.GetFloat returns 0 for a missing key, so a first game starts with a
                // high score of 0.
                float highScoreTemp = PlayerPrefs.GetFloat(highScoreString);
                if (highScoreTemp != 0)
                        highScore = (int) highScoreTemp;
                else     
                        highScore = 0;
                // Fixed pixel width shared by the game-over message boxes.
                gameOverMsgWidth = 300;
                
                // GameObject.Find returns null when no object of that name is active, so the scene
                // must contain these three objects or the position assignments below throw.
                square1 = GameObject.Find("square-1");
                square2 = GameObject.Find("square-2");
                redSquare = GameObject.Find("redSquare");

                // e.g. Screen.width 1280 gives 1280/8.25 = 155.15, so adjust = 0.5515 and
                // spaceBetweenButtons = 1.5515 world units.
                adjust = (Screen.width/8.25f-100.0f)/100.0f;
                spaceBetweenButtons = 1f + adjust;

                // Sized numPicsOnCard+1 so that slots can be addressed 1..numPicsOnCard.
                xLocation = new float[TitleScript.numPicsOnCard+1];
                // Leftmost slot, placed so that the row is roughly centred; e.g. 4 pictures with
                // 150 px buttons give -150 * 3.25 * 0.5 / 100 = -2.4375, and the loop then adds
                // the spacing for each following slot.
                xLocation[1] = -buttonWidth * (TitleScript.numPicsOnCard-0.75f) * 0.5f/PixelsPerUnit;
                for(int x=2; x<=TitleScript.numPicsOnCard; x++) {
                     xLocation[x] = xLocation[x-1]+spaceBetweenButtons;
                }

                // Parks the highlight squares at x = -100, off-screen, until a highlight moves
                // them.
                square1.transform.position = new Vector3(-100, TitleScript.y1, 0);
                square2.transform.position = new Vector3(-100, TitleScript.y2, 0);
                redSquare.transform.position = new Vector3(-100, TitleScript.y2, 0);

                // These counts must match the number of child AudioSources in each category, in
                // child order.
                numSoundsBest = 5;
                numSoundsGameOver = 6;
                numSoundsMatch = 9;
                numSoundsNoMatch = 23;
                numSoundsSkip = 8;
                numSoundsStart = 6;
                numSoundsOneMore = 2;
                numSounds5Seconds = 5;
                
                // Each range starts one past the previous end, giving Best 0-4, GameOver 5-10,
                // Match 11-19, NoMatch 20-42, Skip 43-50, Start 51-56, OneMore 57-58, 5Seconds
                // 59-63, so 64 sources are expected.
                startSoundsBest = 0;
                endSoundsBest = startSoundsBest + numSoundsBest - 1;
                startSoundsGameOver = endSoundsBest + 1;
                endSoundsGameOver = startSoundsGameOver + numSoundsGameOver - 1;
                startSoundsMatch = endSoundsGameOver + 1;
                endSoundsMatch = startSoundsMatch + numSoundsMatch - 1;
                startSoundsNoMatch = endSoundsMatch + 1;
                endSoundsNoMatch = startSoundsNoMatch + numSoundsNoMatch - 1;
                startSoundsSkip = endSoundsNoMatch + 1;
                endSoundsSkip = startSoundsSkip + numSoundsSkip - 1;
                startSoundsStart = endSoundsSkip + 1;
                endSoundsStart = startSoundsStart + numSoundsStart - 1;
                startSoundsOneMore = endSoundsStart + 1;
                endSoundsOneMore = startSoundsOneMore + numSoundsOneMore - 1;
                startSounds5Seconds = endSoundsOneMore + 1;
                endSounds5Seconds = startSounds5Seconds + numSounds5Seconds - 1;
                
                aSources = GetComponentsInChildren<AudioSource>();


                // Music is the AudioSource on the object named "MainCamera".
                cam = GameObject.Find("MainCamera").GetComponent<Camera>();
                aMusic = cam.GetComponent(typeof(AudioSource)) as AudioSource;
                musicVolume = aMusic.volume;
                // When music is off the track still plays at volume 0, so the later toggles only
                // need to change the volume.
                if (TitleScript.isMusicOn)
                    aMusic.Play();
                else
                {
                    aMusic.volume = 0.0f;
                    aMusic.Play();
                }
                
                disableClicks = false;
                // Initialization clears theMatch, so a new deal has to follow it to set the match
                // again before any card can be clicked.
                Initialization();
                SharedFunctions.NewCardChoices();
        }


        /// <summary>
        /// Resets per-round state and sets the 30-second deadline from the current time; it is
        /// called both from Start and from Play Again.
        /// </summary>
        public virtual void Initialization ()
        {
                TitleScript.theMatch = "";
                numberCorrect = 0;
                numberIncorrect = 0;
                numberSkipped = 0;
                fiveSecondWarning = false;
                fiveSecondWarningText = "";
                gameOver = false;
                gameOverSoundPlayed = false;
                // The deadline is anchored to Time.time at this call, so time elapsed before the
                // call does not count.
                endTime = Time.time + 30.0f;
                // Picks a random clip from the Start range (indices 51-56).
                TitleScript.PlayRandomSound(aSources, startSoundsStart, endSoundsStart);
        }


        public virtual void OnGUI ()
        {
                GUI.skin = customSkin;
                // gameOver is only set by TimesUp, which switches the screen to the results view.
                if (gameOver == true)
                {
                        customSkin.button.fontSize = Screen.width/38;
                        customSkin.label.fontSize = Screen.width/38;
                        customSkin.box.fontSize = Screen.width/38;
                        // Runs on every GUI pass while the results are shown, keeping the
                        // highlight squares hidden.
                        SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
                        // Small area near the bottom-left that holds the music and sound toggle
                        // buttons.
                        GUILayout.BeginArea(new Rect(0,Screen.height*0.86f,Screen.width*0.3f,Screen.height*0.1f));
                        GUILayout.BeginVertical();
                        GUILayout.FlexibleSpace();
                        GUILayout.BeginHorizontal();
                        GUILayout.FlexibleSpace();
                        if(GUILayout.Button((Texture)Resources.Load(TitleScript.isMusicOn ? "MusicYes" : "MusicNo"), GUILayout.Width(buttonWidth*0.5f), GUILayout.Height(buttonHeight*0.5f)))
                        {
                            TitleScript.isMusicOn = !TitleScript.isMusicOn;
                            // Persists the setting as "yes" or "no".
                            PlayerPrefs.SetString("Music On", !TitleScript.isMusicOn ? "no" : "yes");
                            // Mutes or restores the music by volume rather than by stopping it, so
                            // playback position is kept.
                            aMusic.volume = !TitleScript.isMusicOn ? 0 : musicVolume;
                        }
                        if(GUILayout.Button((Texture)Resources.Load(TitleScript.isSoundOn ? "SoundsYes" : "SoundsNo"), GUILayout.Width(buttonWidth*0.5f), GUILayout.Height(buttonHeight*0.5f)))
                        {
                            TitleScript.isSoundOn = !TitleScript.isSoundOn;
                            PlayerPrefs.SetString("Sound On", !TitleScript.isSoundOn ? "no" : "yes");
                        }
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                        GUILayout.FlexibleSpace();
                        GUILayout.EndVertical();
                        GUILayout.EndArea();
                        GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
                        GUILayout.BeginVertical();
                        GUILayout.FlexibleSpace();
                        GUILayout.BeginHorizontal();
                        GUILayout.FlexibleSpace();
                        GUILayout.Box("GAME OVER!", GUILayout.Width(gameOverMsgWidth));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                        
                        // Score is the count of matches only; e.g. 9 correct and 4 misses gives 9.
                        int totalScore = numberCorrect;
                        GUILayout.BeginHorizontal();
                        GUILayout.FlexibleSpace();
                        GUILayout.Box("Total Score: " + totalScore, GUILayout.Width(gameOverMsgWidth));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                        // The >= means that a tie also shows "New High Score!", and the in-memory
                        // highScore is raised before the save below.
                        if (totalScore >= highScore)
                        {
                                highScore = totalScore;
                                GUILayout.BeginHorizontal();
                                GUILayout.FlexibleSpace();
                                GUILayout.Box("New High Score!");
                                GUILayout.FlexibleSpace();
                                GUILayout.EndHorizontal();
                        }

                        // Runs once per game; Initialization clears the flag for the next round.
                        if (!gameOverSoundPlayed)
                        {
                             TitleScript.rushGamesPlayed++;
                             PlayerPrefs.SetInt("30 Sec Games Played", TitleScript.rushGamesPlayed);
                             TitleScript.ReportAchievement("Play30Second");
                             TitleScript.ReportScore (TitleScript.rushGamesPlayed, "30SecondGamesPlayed");
                             TitleScript.ReportScore(TitleScript.match10GamesPlayed + TitleScript.rushGamesPlayed, "GamesPlayed");
                             if (TitleScript.rushGamesPlayed+TitleScript.match10GamesPlayed >= 100)
                                TitleScript.ReportAchievement("Complete100Games");
                             // Achievement id built from the enabled modes, e.g. pics and words on
                             // with 8 correct reports "30SecondPicsWords5" and
                             // "30SecondPicsWords8".
                             string findAchievement = "30Second" + (TitleScript.picsOn ? "Pics" : "") + (TitleScript.wordsOn ? "Words" : "");
                             if (numberCorrect >= 5)
                                TitleScript.ReportAchievement(findAchievement+"5");
                             if (numberCorrect >= 8)
                                TitleScript.ReportAchievement(findAchievement+"8");
                             if (numberCorrect >= 10)
                                TitleScript.ReportAchievement(findAchievement+"10");

                             // highScore was already raised to totalScore above, so this branch is
                             // taken whenever the score equals or beats the old best, and only
                             // then is it saved and reported.
                             if (totalScore >= highScore)
                             {
                                 TitleScript.PlayRandomSound(aSources, startSoundsBest, endSoundsBest);
                                 gameOverSoundPlayed = true;
                                 PlayerPrefs.SetFloat(highScoreString, highScore);
                                 TitleScript.ReportScore (highScore, "30Second"+(TitleScript.picsOn ? "Pics" : "")+(TitleScript.wordsOn ? "Words" : ""));
                             } else
                             {
                                 TitleScript.PlayRandomSound(aSources, startSoundsGameOver, endSoundsGameOver);
                                 gameOverSoundPlayed = true;
                            }
                        }
                        GUILayout.BeginHorizontal();
                        GUILayout.FlexibleSpace();
                        GUILayout.Box("High Score: " + highScore, GUILayout.Width(gameOverMsgWidth));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                    
                        GUILayout.BeginHorizontal();
                        GUILayout.FlexibleSpace();
                        // Restarts in place without reloading the scene; the deadline, counters
                        // and cards are reset.
                        if ( GUILayout.Button("Play Again!", GUILayout.Width(buttonWidth*2), GUILayout.Height(buttonHeight))) {
                                Initialization();
                                SharedFunctions.NewCardChoices();
                        }
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                        GUILayout.BeginHorizontal();
                        GUILayout.FlexibleSpace();
                        // Credits button that opens the author's website.
                        if ( GUILayout.Button("Game design, programming, music: Jordan Avery (www.jordanavery.example)\n" + TitleScript.selectText + " for more information", GUILayout.Width(buttonWidth*7.5f), GUILayout.Height(buttonHeight*0.7f))) {
                                Application.OpenURL("http://www.jordanavery.example");
                        }
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                        
                        GUILayout.BeginHorizontal();
                        GUILayout.FlexibleSpace();
                        if ( GUILayout.Button("Return to Main Menu", GUILayout.Width(buttonWidth*3), GUILayout.Height(buttonHeight/2f))) {
                                Application.LoadLevel("TitleScene");
                        }
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                        GUILayout.FlexibleSpace();
                        GUILayout.EndVertical();
                        GUILayout.EndArea();
                }
                else
                {
                        // Font sizes are refreshed on every pass so that the text follows
                        // screen-width changes.
                        customSkin.button.fontSize = Screen.width/38;
                        customSkin.label.fontSize = Screen.width/38;
                        customSkin.box.fontSize = Screen.width/38;
                        GUI.skin = customSkin;
                        
                        // The cards take the top 75% of the screen: card A, then the Skip button,
                        // then card B.
                        GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height*0.75f));
                        GUILayout.BeginVertical();
                        GUILayout.FlexibleSpace();
                        DisplayCard(TitleScript.cardA, TitleScript.y1);
                                        GUILayout.BeginHorizontal();
                                        GUILayout.FlexibleSpace();
                                        if (GUILayout.Button("Skip", GUILayout.Width(2*buttonWidth), GUILayout.Height(buttonHeight/2)))
                                                StartCoroutine(SkipClick());
                                        GUILayout.FlexibleSpace();
                                        GUILayout.EndHorizontal();
                        DisplayCard(TitleScript.cardB, TitleScript.y2);
                        GUILayout.EndVertical();
                        GUILayout.FlexibleSpace();
                        GUILayout.EndArea();
                        
                        GUILayout.BeginArea(new Rect(Screen.width/4,Screen.height * 0.6f,Screen.width/2,Screen.height*0.4f));
                        GUILayout.FlexibleSpace();
                        GUILayout.Box("Matches: " + numberCorrect);
                        // The countdown is recomputed here in OnGUI rather than in Update, so it
                        // only advances while the GUI is drawn.
                        timeRemaining = endTime - Time.time;
                        // The flag makes the warning sound and the "***" markers fire only once
                        // per round.
                        if ((fiveSecondWarning == false) && (timeRemaining <= 5))
                        {
                                TitleScript.PlayRandomSound(aSources,startSounds5Seconds,endSounds5Seconds);
                                fiveSecondWarningText = "***";
                                fiveSecondWarning = true;
                        }
                        // Once the deadline has passed, TimesUp is started on this GUI pass.
                        if (timeRemaining<=0)
                                StartCoroutine(TimesUp());
                        // Negative remaining time is shown as "0"; otherwise it has one decimal,
                        // e.g. 4.27 is shown as "Time: ***4.3***" after the warning.
                        if (timeRemaining<=0)
                                timeText = "0";
                        else
                                timeText = timeRemaining.ToString("F1");
                        GUILayout.Box("Time: "+ fiveSecondWarningText + timeText + fiveSecondWarningText);
                        if (GUILayout.Button("Return to Main Menu", GUILayout.Height(60))) {
                                Application.LoadLevel("TitleScene");
                        }
                        GUILayout.FlexibleSpace();
                        GUILayout.EndArea();
                }
        }
        
        
        
        /// <summary>
        /// Draws one card as a centred row of square buttons, one per slot, and checks a clicked
        /// symbol against TitleScript.theMatch; a match starts Correct and a miss calls Incorrect
        /// with the slot and the card's y position.
        /// </summary>
        public virtual void DisplayCard (int cardNum, float yPos)
        {
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                 
                 for (int i = 0; i < TitleScript.numPicsOnCard; i++)
                 { 
                        // aDeck is indexed by [card, slot]; img holds a numeric index into
                        // picNames as text.
                        Location currentPos = TitleScript.aDeck[cardNum,i];
                        // int.Parse throws on non-numeric text, so img and theMatch must both hold
                        // integer strings when a button is clicked.
                        int imgFind = int.Parse(currentPos.img);
                        // Word entries are shown as the name text; picture entries load a texture
                        // named by picNames from Resources.
                        if (currentPos.isWord)
                        {
                                if ( GUILayout.Button( TitleScript.picNames[imgFind] , GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
                                        // A match is decided by comparing picture indices, not
                                        // slot positions.
                                        if (imgFind == int.Parse(TitleScript.theMatch))
                                        {
                                                if (disableClicks == false)
                                                        StartCoroutine(Correct());
                                        } else {
                                                if (disableClicks == false)
                                                        Incorrect(i, yPos);
                                        }
                                }
                        } else {
                                // Resources.Load is called on every GUI pass for every picture
                                // slot.
                                Texture2D aText = Resources.Load(TitleScript.picNames[imgFind]) as Texture2D;

                                if ( GUILayout.Button( aText , GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
                                        if (imgFind == int.Parse(TitleScript.theMatch))
                                        {
                                                if (disableClicks == false)
                                                        StartCoroutine(Correct());
                                        } else {
                                                if (disableClicks == false)
                                                        Incorrect(i, yPos);
                                        }
                                }
                        }
                 }
                 GUILayout.FlexibleSpace();
                 GUILayout.EndHorizontal();
        }


        public virtual void DisplayEmptyRow ()
        {
        }
        
        /// <summary>
        /// Skipping costs skippedPenaltySeconds off the deadline, but only after the one-second
        /// highlight of the correct match.
        /// </summary>
        public virtual IEnumerator SkipClick ()
        {
                // Ignored while another highlight pause is running.
                if (disableClicks == false)
                { 
                        numberSkipped++;
                        TitleScript.PlayRandomSound(aSources, startSoundsSkip, endSoundsSkip);
                        SharedFunctions.HighlightMatch(redSquare, square1, square2, xLocation);
                        disableClicks = true;
                        // Lifetime skip total, persisted and checked against the 100-skip
                        // achievement.
                        TitleScript.totalNumberSkipped++;
                        PlayerPrefs.SetInt("Number Skipped", TitleScript.totalNumberSkipped);
                        if (TitleScript.totalNumberSkipped >= 100) 
                                TitleScript.ReportAchievement("Skipped100");
                        // Clicks stay blocked while the match is highlighted for one second.
                        yield return new WaitForSeconds(1);
                        SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
                        disableClicks = false;
                        // e.g. with 12.0 s left and a 2-second penalty, 10.0 s remain; the
                        // subtraction happens after the wait, so the pause itself also uses up
                        // time.
                        endTime = endTime - TitleScript.skippedPenaltySeconds;
                        SharedFunctions.NewCardChoices();
                } 
        }


        /// <summary>
        /// Scores a match, highlights it for one second while clicks are blocked, then deals new
        /// cards; the caller checks disableClicks before starting it.
        /// </summary>
        public virtual IEnumerator Correct (){
                numberCorrect++;
                TitleScript.PlayRandomSound(aSources, startSoundsMatch, endSoundsMatch);
                SharedFunctions.HighlightMatch(redSquare, square1, square2, xLocation);
                disableClicks = true;
                yield return new WaitForSeconds(1);
                SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
                disableClicks = false;
                SharedFunctions.NewCardChoices();
        }
        

        /// <summary>
        /// Handles a miss at once, without a pause: it plays a miss sound, updates the lifetime
        /// miss total and its achievement, marks the wrong slot i on the row at yPos, and takes
        /// wrongPenaltySeconds off the deadline.
        /// </summary>
        public virtual void Incorrect (int i, float yPos )
        {
                TitleScript.PlayRandomSound(aSources, startSoundsNoMatch, endSoundsNoMatch);
                TitleScript.totalNumberMissed++;
                PlayerPrefs.SetInt("Number Missed", TitleScript.totalNumberMissed);
                if (TitleScript.totalNumberMissed >= 100) 
                        TitleScript.ReportAchievement("Missed100");
                SharedFunctions.HighlightWrong(i, yPos, redSquare, xLocation);
                numberIncorrect++;
                endTime = endTime - TitleScript.wrongPenaltySeconds;
        }


        /// <summary>
        /// Shows the correct match for one second with clicks blocked, then sets gameOver so that
        /// the next OnGUI pass draws the results.
        /// </summary>
        public virtual IEnumerator TimesUp ()
        {
            SharedFunctions.HighlightMatch(redSquare, square1, square2, xLocation);
            disableClicks = true;
            yield return new WaitForSeconds(1);
            SharedFunctions.UnHighlightMatch(redSquare, square1, square2);
            disableClicks = false;
            gameOver = true;
        }
}

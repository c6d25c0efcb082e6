/*
 * Plays the game without a window by driving the Player loop directly. Each test loads a scene,
 * steps frames with chosen time gaps, clicks buttons found by their labels in the printed screen
 * text and presses keys. It then checks the screen text, the captured console output, saved
 * PlayerPrefs and the static fields of the game scripts. The helpers follow Player's frame order:
 * a click is read in the next OnGUI pass, and a wait needs one more frame before its result is
 * drawn. Player, GUILayout, PlayerPrefs and the console writer are process-wide, so the
 * constructor resets them and parallel test runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Collects everything written to Console during one test, including the address from
	/// Application.OpenURL and the Debug.Log lines, so tests can search it afterwards.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests()
	{
		// xUnit builds a new instance for each test, so this reset runs before every test.
		Console.SetOut(output);
		// Empties the prefs file so that scores, counters and sound settings saved by an earlier
		// test don't carry over.
		PlayerPrefs.DeleteAll();
		Player.quit = false;
		// Register only overwrites dictionary entries, so calling it once per test is harmless.
		Scenes.Register();
	}

	// The game from its launch to the title menu.
	static void Title()
	{
		Player.Load("LaunchScene");
		// As the launch test shows, the first pass draws only the loading text and the second
		// shows the title menu.
		Player.Step(0.1f);
		Player.Step(0.1f);
	}

	static T Script<T>() where T : Component
	{
		// Scenes.Build names each script's object after its type, so this finds it; it returns
		// null when the current scene has no such script.
		return GameObject.Find(typeof(T).Name)?.GetComponent<T>();
	}

	// The screen without the button numbers.
	static string Text()
	{
		// Leaves texture buttons as "<name>", so text can be compared even when button numbering
		// shifts.
		return Regex.Replace(Player.screen, @"\[\d+\] ", "");
	}

	// Clicks the first button with this label; the next pass draws what the click changed.
	static void Click(string label)
	{
		// The lookahead stops a short label from matching the start of a longer word, e.g. "M"
		// against "Music". The first match is the lowest-numbered button.
		Match button = Regex.Match(Player.screen, @"\[(\d+)\] " + Regex.Escape(label) + @"(?!\w)");
		Assert.True(button.Success, label + " is not on the screen:\n" + Player.screen);
		Player.Click(int.Parse(button.Groups[1].Value));
		// This pass's OnGUI returns true for the clicked button and EndPass then clears the click;
		// the next step draws what the handler changed.
		Player.Step(0.1f);
		Player.Step(0.1f);
	}

	static void Wait(float seconds)
	{
		// Frame resumes each coroutine whose resumeTime has passed, so a WaitForSeconds up to this
		// long comes due here. The extra step runs Start and OnGUI for any scene loaded at the end
		// of that frame.
		Player.Step(seconds);
		Player.Step(0.1f);
	}

	// A menu click, and its pause before the menu acts.
	static void Menu(string label)
	{
		Click(label);
		Wait(0.4f);
	}

	static T Load<T>(string sceneName) where T : Component
	{
		Player.Load(sceneName);
		// Awake already ran as the objects were built; this step runs Start and the first OnGUI
		// pass.
		Player.Step(0.1f);
		return Script<T>();
	}

	// The label of a picture on the top card: the match, or another.
	static string Label(bool match)
	{
		// Reads the numPicsOnCard positions of the top card cardA. First throws if no position
		// fits, e.g. if every picture were the match.
		Location location = Enumerable.Range(0, TitleScript.numPicsOnCard).Select(i => TitleScript.aDeck[TitleScript.cardA, i]).First(l => (l.img == TitleScript.theMatch) == match);
		// img holds an index into picNames as a string.
		string name = TitleScript.picNames[int.Parse(location.img)];
		// Word buttons print their text; picture buttons print the texture name in angle brackets,
		// as Button(Texture) draws it.
		return location.isWord ? name : "<" + name + ">";
	}

	static void ClickMatch()
	{
		Click(Label(true));
		Wait(1f);
	}

	// The credits button prints its address, "Play Again!" starts a fresh game, "Return to Main Menu" the title.
	void GameOverButtons(string address, string freshGame)
	{
		Click("Game design");
		// The output accumulates over the whole test, so the address is still found after later
		// clicks.
		Assert.Contains(address, output.ToString());
		Click("Play Again!");
		Assert.Contains(freshGame, Player.screen);
		Click("Return to Main Menu");
		Assert.NotNull(Script<TitleScript>());
	}

	static int Pictures()
	{
		// Counts only texture buttons: "] <" appears where a numbered button's label starts with
		// "<".
		return Regex.Matches(Player.screen, @"\] <").Count;
	}

	[Fact]
	public void LaunchShowsLoadingThenTheTitleMenu()
	{
		Player.Load("LaunchScene");
		Player.Step(0.1f);
		Assert.Equal("Loading, please wait...", Player.screen);
		Player.Step(0.1f);
		// The spaced letters are separate items of one horizontal row, which Flush joins with two
		// spaces.
		foreach (string word in new[] { "M  A  T  C  H", "E  M", "P  L  A  Y", "G  A  M  E", "H  O  W", "T  O  <" })
			Assert.Contains(word, Text());
	}

	[Fact]
	public void TitleMenuReloadsShowsTheGameMenuOpensHowToPlayAndQuits()
	{
		Title();
		TitleScript title = Script<TitleScript>();
		Menu("M");
		// "M" reloads the title scene, so a new TitleScript instance is found.
		Assert.NotSame(title, Script<TitleScript>());
		Menu("P");
		Assert.False(Script<TitleScript>().titleScreen);
		Assert.Contains("F  A  S  T", Text());
		Title();
		Menu("W");
		Assert.Contains("Welcome to Match Em!", Player.screen);
		Title();
		Player.Press(KeyCode.Escape);
		// A pressed key is seen by Input only during the next frame.
		Player.Step(0.1f);
		Assert.True(Player.quit);
	}

	[Fact]
	public void GameMenuStartsBothGamesTogglesPicturesAndWordsAndGoesBack()
	{
		Title();
		Menu("P");
		Menu("R");
		Assert.NotNull(Script<GameScript30Seconds>());
		Title();
		Menu("P");
		Click("I");
		// Rows 4 and 5 are the fifth and sixth text lines of the layout, the picture rows of the
		// menu.
		string[] rows = Text().Split('\n');
		Assert.StartsWith("<_incorrect>", rows[4]);
		Assert.EndsWith("<_incorrect>", rows[4]);
		Assert.StartsWith("<_correct>", rows[5]);
		Player.Press(KeyCode.Escape);
		Player.Step(0.1f);
		Player.Step(0.1f);
		Assert.True(Script<TitleScript>().titleScreen);
		Assert.Contains("M  A  T  C  H", Text());
		Menu("P");
		Menu("F");
		Assert.NotNull(Script<GameScript>());
		Assert.Equal(0, Pictures());
	}

	[Fact]
	public void HowToPlayGoesThroughItsPages()
	{
		Title();
		Menu("W");
		Player.Press(KeyCode.Escape);
		Player.Step(0.1f);
		Player.Step(0.1f);
		Assert.NotNull(Script<TitleScript>());
		Menu("W");
		HowToPlay howToPlay = Script<HowToPlay>();
		Assert.Equal(18, Pictures());
		Click(Label(false));
		Wait(1f);
		Assert.Equal(1, howToPlay.page);
		Assert.NotEqual(-100, GameObject.Find("redSquare").transform.position.x);
		ClickMatch();
		Assert.Contains("Now try Words.", Player.screen);
		Assert.Equal(2, Pictures());
		ClickMatch();
		Assert.Contains("You rock!", Player.screen);
		Assert.Equal(12, Pictures());
		ClickMatch();
		// The Location is kept by reference, so after Skip the top card's first slot must hold a
		// different object.
		Location dealt = TitleScript.aDeck[TitleScript.cardA, 0];
		Click("Skip");
		Wait(1f);
		Assert.Equal(4, howToPlay.page);
		Assert.NotSame(dealt, TitleScript.aDeck[TitleScript.cardA, 0]);
		ClickMatch();
		Assert.Contains("Looks like you're ready.", Player.screen);
		// Regex.Escape lets the parenthesis in this partial label match literally.
		Click("(reset all");
		Assert.Equal("", PlayerPrefs.GetString("Music On"));
		Click("Let's Match Em!");
		Assert.NotNull(Script<TitleScript>());
	}

	[Fact]
	public void Match10FastEndsAfterTenMatches()
	{
		Title();
		Menu("P");
		Menu("F");
		GameScript game = Script<GameScript>();
		Click(Label(false));
		Click("Skip");
		Wait(1f);
		for (int i = 0; i < TitleScript.needToWin; i++)
			ClickMatch();
		// Expected total: one skip at 1 second plus one wrong pick at 3 seconds, added to the
		// elapsed time.
		float total = game.timeElapsed + 4;
		Assert.Contains("GAME OVER!", Player.screen);
		Assert.Contains("Skipped: 1 (1 second penalty)", Player.screen);
		Assert.Contains("Wrong: 1 (3 second penalty)", Player.screen);
		Assert.Contains("Total Score: " + total.ToString("F1"), Player.screen);
		Assert.Contains("New Low Score!", Player.screen);
		Assert.Contains("Best Score: " + total.ToString("F1"), Player.screen);
		// Compared to three decimals because the saved float is parsed back from text.
		Assert.Equal(total, PlayerPrefs.GetFloat("Match 10 High Score pics"), 3);
		GameOverButtons("http://www.gamestudio.example", "Matches: 0   Remaining: 10");
	}

	[Fact]
	public void ThirtySecondRushCountsMatchesUntilTimeIsUp()
	{
		Title();
		Menu("P");
		Menu("R");
		GameScript30Seconds rush = Script<GameScript30Seconds>();
		ClickMatch();
		ClickMatch();
		Assert.Contains("Matches: 2", Player.screen);
		// Stops four seconds before the end to catch the closing-seconds format of the timer.
		Player.Step(rush.endTime - Time.time - 4);
		Assert.Matches(@"Time: \*\*\*[0-9.]+\*\*\*", Player.screen);
		// Five seconds passes endTime; the following Wait lets the game-over screen be drawn.
		Player.Step(5);
		Wait(1f);
		Assert.Contains("GAME OVER!", Player.screen);
		Assert.Contains("Total Score: 2", Player.screen);
		Assert.Contains("New High Score!", Player.screen);
		Assert.Contains("High Score: 2", Player.screen);
		Assert.Equal(2, PlayerPrefs.GetFloat("30 Seconds High Score pics"));
		GameOverButtons("http://www.jordanavery.example", "Matches: 0");
	}

	[Fact]
	public void MusicAndSoundAreSwitchedSavedAndReadAgain()
	{
		Title();
		Player.Press(KeyCode.M);
		Player.Step(0.1f);
		Player.Press(KeyCode.S);
		Player.Step(0.1f);
		Assert.Equal("no", PlayerPrefs.GetString("Music On"));
		Assert.Equal("no", PlayerPrefs.GetString("Sound On"));
		// as at a new start of the program
		output.GetStringBuilder().Clear();
		// These fields are static and outlive scene loads. Resetting them and loading the title
		// again checks that they are read back from PlayerPrefs.
		TitleScript.isMusicOn = true;
		TitleScript.isSoundOn = true;
		Title();
		Assert.False(TitleScript.isMusicOn);
		Assert.False(TitleScript.isSoundOn);
		Menu("W");
		AudioSource music = Camera.main.GetComponent<AudioSource>();
		Assert.Equal(0, music.volume);
		Click(Label(false));
		// No note is printed while sound is off; the last assertion checks that one is printed
		// once sound is on.
		Assert.DoesNotContain("♪", output.ToString());
		Click("<MusicNo>");
		Click("<SoundsNo>");
		Assert.Contains("<MusicYes>  [2] <SoundsYes>", Player.screen);
		Assert.Equal(1, music.volume);
		Assert.Equal("yes", PlayerPrefs.GetString("Sound On"));
		Click(Label(false));
		Assert.Contains("♪ sound", output.ToString());
	}

	[Fact]
	public void GamesPlayedMissesAndSkipsAreCountedAndReported()
	{
		Title();
		GameScript30Seconds rush = Load<GameScript30Seconds>("GameScene30Seconds");
		Click(Label(false));
		Click("Skip");
		Wait(1f);
		// Setting endTime to the current time makes the rush end in the next frame.
		rush.endTime = Time.time;
		Player.Step(0.1f);
		Wait(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("30 Sec Games Played", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Number Missed", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Number Skipped", 0));
		Assert.Contains("Reporting achievement Play30Second", output.ToString());
		Assert.Contains("Reporting score 1 on leaderboard GamesPlayed", output.ToString());
		// as at a new start of the program
		TitleScript.rushGamesPlayed = 0;
		TitleScript.totalNumberMissed = 0;
		Title();
		Assert.Equal(1, TitleScript.rushGamesPlayed);
		Assert.Equal(1, TitleScript.totalNumberMissed);
	}

	[Fact]
	public void AnyTwoCardsShareExactlyOnePictureAndNewCardChoicesFindsIt()
	{
		Title();
		for (int a = 0; a < TitleScript.numCards; a++)
		{
			for (int b = a + 1; b < TitleScript.numCards; b++)
			{
				// Intersect yields distinct images, so Single requires exactly one shared picture
				// for each pair of the eight-picture cards.
				var shared = Enumerable.Range(0, 8).Select(i => TitleScript.aDeck[a, i].img).Intersect(Enumerable.Range(0, 8).Select(i => TitleScript.aDeck[b, i].img));
				Assert.Single(shared);
			}
		}
		// A hundred random deals, each of which must place the match on both chosen cards.
		for (int deal = 0; deal < 100; deal++)
		{
			SharedFunctions.NewCardChoices();
			Assert.NotEqual(TitleScript.cardA, TitleScript.cardB);
			Assert.Equal(TitleScript.theMatch, TitleScript.aDeck[TitleScript.cardA, TitleScript.matchAPosition].img);
			Assert.Equal(TitleScript.theMatch, TitleScript.aDeck[TitleScript.cardB, TitleScript.matchBPosition].img);
		}
	}

	[Theory]
	[InlineData(true, false, 0)]
	[InlineData(false, true, 8)]
	[InlineData(true, true, 3)]
	public void RandomizeCardShowsWordsForTheSetting(bool pics, bool words, int numWords)
	{
		Title();
		// Sorting lets the image sets be compared regardless of the order RandomizeCard leaves
		// them in.
		var pictures = Enumerable.Range(0, 8).Select(i => TitleScript.aDeck[0, i].img).OrderBy(img => img).ToList();
		TitleScript.picsOn = pics;
		TitleScript.wordsOn = words;
		SharedFunctions.RandomizeCard(0);
		Assert.Equal(numWords, Enumerable.Range(0, 8).Count(i => TitleScript.aDeck[0, i].isWord));
		Assert.Equal(pictures, Enumerable.Range(0, 8).Select(i => TitleScript.aDeck[0, i].img).OrderBy(img => img));
	}

	[Fact]
	public void PicsAndWordsToggleKeepsOneOn()
	{
		Title();
		Menu("P");
		TitleScript menu = Script<TitleScript>();
		// Starting from both on, each call switches the named option. Turning off the only option
		// left on switches the other one back on, so at least one stays on.
		menu.TogglePicsOrWords("bottom 1");
		Assert.Equal((false, true), (TitleScript.picsOn, TitleScript.wordsOn));
		Assert.Equal("_incorrect", menu.letterArray[4, 0]);
		menu.TogglePicsOrWords("bottom 2");
		Assert.Equal((true, false), (TitleScript.picsOn, TitleScript.wordsOn));
		Assert.Equal("_incorrect", menu.letterArray[5, 7]);
		menu.TogglePicsOrWords("bottom 2");
		Assert.Equal((true, true), (TitleScript.picsOn, TitleScript.wordsOn));
		menu.TogglePicsOrWords("bottom 1");
		Assert.Equal((false, true), (TitleScript.picsOn, TitleScript.wordsOn));
	}

	[Fact]
	public void Match10TotalAddsThePenaltiesAndTheBestIsKeptPerSetting()
	{
		// The words score is saved first to show that each setting keeps its own best.
		PlayerPrefs.SetFloat("Match 10 High Score words", 5);
		Title();
		GameScript game = Load<GameScript>("GameScene");
		game.gameOver = true;
		game.timeElapsed = 20;
		game.numberSkipped = 2;
		game.numberIncorrect = 1;
		Player.Step(0.1f);
		// 20 elapsed plus 2 skips at 1 second plus 1 wrong pick at 3 seconds gives 25.
		Assert.Contains("Total Score: 25.0", Player.screen);
		Assert.Contains("New Low Score!", Player.screen);
		Assert.Equal(25, PlayerPrefs.GetFloat("Match 10 High Score pics"));
		Assert.Equal(5, PlayerPrefs.GetFloat("Match 10 High Score words"));
		// Initialization starts a new round in the same scene; its 30 is worse than 25, so no new
		// low is reported.
		game.Initialization();
		game.gameOver = true;
		game.timeElapsed = 30;
		Player.Step(0.1f);
		Assert.DoesNotContain("New Low Score!", Player.screen);
		Assert.Contains("Best Score: 25.0", Player.screen);
		TitleScript.picsOn = false;
		TitleScript.wordsOn = true;
		Assert.Equal(5, Load<GameScript>("GameScene").highScore);
	}

	[Fact]
	public void RushPenaltiesComeOffTheClockAndTheHighScoreIsKeptPerSetting()
	{
		PlayerPrefs.SetFloat("30 Seconds High Score words", 7);
		Title();
		GameScript30Seconds rush = Load<GameScript30Seconds>("GameScene30Seconds");
		float endTime = rush.endTime;
		Click(Label(false));
		// A wrong pick moves the rush's end three seconds earlier, and a skip one second more.
		Assert.Equal(endTime - 3, rush.endTime);
		Click("Skip");
		Wait(1f);
		Assert.Equal(endTime - 4, rush.endTime);
		rush.gameOver = true;
		rush.numberCorrect = 3;
		Player.Step(0.1f);
		Assert.Contains("New High Score!", Player.screen);
		Assert.Equal(3, PlayerPrefs.GetFloat("30 Seconds High Score pics"));
		Assert.Equal(7, PlayerPrefs.GetFloat("30 Seconds High Score words"));
		// The second round scores 2, below the saved 3, so the high score stays at 3.
		rush.Initialization();
		rush.gameOver = true;
		rush.numberCorrect = 2;
		Player.Step(0.1f);
		Assert.DoesNotContain("New High Score!", Player.screen);
		Assert.Contains("High Score: 3", Player.screen);
		TitleScript.picsOn = false;
		TitleScript.wordsOn = true;
		Assert.Equal(7, Load<GameScript30Seconds>("GameScene30Seconds").highScore);
	}
}

using UnityEngine;

// The game's scenes, built in code as Unity's scene files would hold them, and the start.
public static class Scenes
{
	public static void Main()
	{
		Register();
		Player.Run("LaunchScene");
	}

	public static void Register()
	{
		Player.Register("LaunchScene", () => Build<LaunchTitleScene>(0).customSkin = new GUISkin());
		Player.Register("TitleScene", () => Build<TitleScript>(2, "square-1", "square-2").customSkin = new GUISkin());
		Player.Register("HowToPlayScene", () => Build<HowToPlay>(53, "square-1", "square-2", "redSquare").customSkin = new GUISkin());
		Player.Register("GameScene", () => Build<GameScript>(59, "square-1", "square-2", "redSquare").customSkin = new GUISkin());
		Player.Register("GameScene30Seconds", () => Build<GameScript30Seconds>(64, "square-1", "square-2", "redSquare").customSkin = new GUISkin());
	}

	// The main camera with the music, the highlight squares, and the script with its effect sounds as children.
	static T Build<T>(int numSounds, params string[] squares) where T : MonoBehaviour, new()
	{
		GameObject mainCamera = new GameObject("MainCamera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		foreach (string square in squares)
			new GameObject(square);
		GameObject script = new GameObject(typeof(T).Name);
		for (int i = 0; i < numSounds; i++)
		{
			GameObject sound = new GameObject("sound " + i);
			sound.transform.parent = script.transform;
			sound.AddComponent<AudioSource>();
		}
		return script.AddComponent<T>();
	}
}

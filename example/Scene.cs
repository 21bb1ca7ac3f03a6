// The scene that the scripts expect, each object under the name that the code uses, with blank
// placeholder sprites in the counts that Gamemanager's comments require.
using UnityEngine;

public static class Scene {

	/// <summary>
	/// The level number is ignored: every load builds the same objects in this order, which is also
	/// the order Show prints them.
	/// </summary>
	public static void Build(int level)
	{
		Gamemanager game = new GameObject("Gamemanager").AddComponent<Gamemanager>();
		// Each array holds blank sprites named after the part and numbered from 1, so hair gives
		// hair1 to hair5.
		game.Window_WeatherSprites = Sprites("weather", 4);
		game.HairSprites = Sprites("hair", 5);
		game.HatSprites = Sprites("hat", 4);
		game.ShirtSprites = Sprites("shirt", 4);
		game.PantSprites = Sprites("pant", 4);
		game.ShoesSprites = Sprites("shoes", 6);
		game.bagSprites = Sprites("bag", 2);
		game.SpacsSprites = Sprites("glasses", 5);
		game.WeatherBackgroundSprites768 = Sprites("background", 4);
		// Each part is built showing the first sprite of its array, which is why the tests see
		// hair1 before any press.
		game.Window_Weather = Part("Window_Weather", game.Window_WeatherSprites);
		game.Hair = Part("Hair", game.HairSprites);
		game.Hat = Part("Hat", game.HatSprites);
		game.Shirt = Part("Shirt", game.ShirtSprites);
		game.Pant = Part("Pant", game.PantSprites);
		game.Shoes = Part("Shoes", game.ShoesSprites);
		game.bag = Part("bag", game.bagSprites);
		game.Spacs = Part("Spacs", game.SpacsSprites);
		// The three particle objects start inactive, like BackgroundScreen below, until the finish
		// screen shows one of them.
		game.Particles = Objects(false, "Particles1", "Particles2", "Particles3");
		game.BackgroundScreen = Part("BackgroundScreen", game.WeatherBackgroundSprites768);
		game.BackgroundScreen.SetActive(false);
		// The choice buttons start active and the finish controls inactive.
		game.GUIObjectsToHide = Objects(true, "HairButton", "SpacsButton", "ShirtButton", "PantButton", "ShoesButton", "HatButton", "WeatherButton", "BagButton", "CompleteButton");
		game.GUIObjects = Objects(false, "CompleteTitle", "SaveButton", "ShareButton", "EmailButton", "RestartButton", "AdButton");

		GameObject complete = new GameObject("GameComplete");
		GameComplete finish = complete.AddComponent<GameComplete>();
		// The camera sits on the same object as GameComplete, which is where the tests look it up.
		finish.cam = complete.AddComponent<Camera>();
		finish.ShareSheet = new GameObject("ShareSheet");

		Soundmanager sound = new GameObject("Soundmanager").AddComponent<Soundmanager>();
		// Index 0 is the capture sound and index 1 the background sound.
		sound.Audios = new AudioSource[] { new GameObject("CaptureSound").AddComponent<AudioSource>(), new GameObject("BackgroundSound").AddComponent<AudioSource>() };

		// A separate BackGround object is handed to ResolutionManager; its scale is what the tests
		// read.
		new GameObject("ResolutionManager").AddComponent<ResolutionManager>().BackGround = new GameObject("BackGround");
		new GameObject("AdsManager").AddComponent<AdsManager>();
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = new Sprite { name = name + (i + 1) };
		return sprites;
	}

	static GameObject Part(string name, Sprite[] sprites)
	{
		GameObject part = new GameObject(name);
		// The array must not be empty, since sprites[0] throws IndexOutOfRangeException on an
		// empty one.
		part.AddComponent<SpriteRenderer>().sprite = sprites[0];
		return part;
	}

	static GameObject[] Objects(bool active, params string[] names)
	{
		GameObject[] objects = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			objects[i] = new GameObject(names[i]);
			objects[i].SetActive(active);
		}
		return objects;
	}
}

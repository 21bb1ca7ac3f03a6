/*
 * Cycles a character's sprites one step per call and then builds the final scene from the chosen
 * weather. Each OnChange method advances its own counter and maps it to an index into its sprite
 * array. On the last slot it resets the counter to 0, so the next call lands on index 0. The Spacs
 * and bag cycles include a step where the renderer is hidden. OnComplete reads weatherval, which
 * OnChangeWeather copies before its reset, to pick a background and particle effect.
 */
using UnityEngine;

public class Gamemanager : MonoBehaviour {
	
	/// <summary>
	/// Every counter starts at 1, so the first call moves it to 2 and shows index 1, not index 0.
	/// </summary>
	private int HairCount = 1;
	private int SpacsCount = 1;
	private int ShirtCount = 1;
	private int PantCount = 1;
	private int ShoeCount = 1;
	private int hatCount = 1;
	private int WeatherCount = 1;
	/// <summary>
	/// Copy of WeatherCount taken before its reset to 0, so it stays in 1..4 and tells OnComplete
	/// which weather was chosen last.
	/// </summary>
	private int weatherval = 1;
	private int BagCount = 1;

	public GameObject Window_Weather;
	public GameObject Hair;
	public GameObject Hat;
	public GameObject Shirt;
	public GameObject Pant;
	public GameObject Shoes;
	public GameObject bag;
	public GameObject Spacs;
	

	public Sprite[] HairSprites;
	public Sprite[] HatSprites;
	public Sprite[] ShirtSprites;
	public Sprite[] PantSprites;
	public Sprite[] ShoesSprites;
	public Sprite[] bagSprites;
	
	public Sprite[] SpacsSprites;
	public Sprite[] Window_WeatherSprites;
	public Sprite[] WeatherBackgroundSprites768;
	public GameObject[] Particles;
	public GameObject BackgroundScreen;
	
	public GameObject[]  GUIObjectsToHide;

	public GameObject[]  GUIObjects;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}	

	void OnChangeHair()
	{
		// Choosing hair hides the hat; OnChangeHat turns both back on.
		Hat.SetActive(false);
		Hair.SetActive(true);
		if (HairCount <= HairSprites.Length) {
			HairCount++;
		}


		// Traced from the start, calls show indexes 1, 2, 3 and 4, then case 5 shows 4 and resets
		// to 0, so the next call shows index 0; the default applies only if the counter leaves
		// 1..5.
		switch (HairCount)
		{
			case 1:
			 Hair.GetComponent<SpriteRenderer>().sprite = HairSprites[0];
			break;		
			case 2:
			  Hair.GetComponent<SpriteRenderer>().sprite = HairSprites[1];
			break;
			case 3:
			  Hair.GetComponent<SpriteRenderer>().sprite = HairSprites[2];
			break;
			case 4:
			  Hair.GetComponent<SpriteRenderer>().sprite = HairSprites[3];
			break;
			case 5:
			HairCount = 0;
			Hair.GetComponent<SpriteRenderer>().sprite = HairSprites[4];
			break;
		
			default:
			  Hair.GetComponent<SpriteRenderer>().sprite = HairSprites[0];
			break;
		}
	}

	void OnChangeSpacs()
	{
		if (SpacsCount <= SpacsSprites.Length) {
			SpacsCount++;
		}
		
		// The renderer is re-enabled on every call, which undoes the hidden step of case 6.
		Spacs.GetComponent<SpriteRenderer>().enabled = true;
		// Sequence from the start: indexes 1, 2, 3, 4, then hidden, then 0, 1 and so on, six steps
		// per round.
		switch (SpacsCount)
		{
		case 1:
			Spacs.GetComponent<SpriteRenderer>().sprite = SpacsSprites[0];
			break;		
		case 2:
			Spacs.GetComponent<SpriteRenderer>().sprite = SpacsSprites[1];
			break;
		case 3:
			Spacs.GetComponent<SpriteRenderer>().sprite = SpacsSprites[2];
			break;
			
		case 4:
			Spacs.GetComponent<SpriteRenderer>().sprite = SpacsSprites[3];
			break;
			
		case 5:
			Spacs.GetComponent<SpriteRenderer>().sprite = SpacsSprites[4];
			break;
		case 6:
			  SpacsCount = 0; Spacs.GetComponent<SpriteRenderer>().enabled = false;
			break;
			
		default:
			Spacs.GetComponent<SpriteRenderer>().sprite = SpacsSprites[0];
			break;
		}
	}

	void OnChangeShirt()
	{
		
		if (ShirtCount <= ShirtSprites.Length) {
			ShirtCount++;
		}
		
		// Four-step cycle: 1, 2, 3 from the start, then case 4 shows index 3 and resets, so the
		// next call shows index 0.
		switch (ShirtCount)
		{
		case 1:
			Shirt.GetComponent<SpriteRenderer>().sprite = ShirtSprites[0];
			break;		
		case 2:
			Shirt.GetComponent<SpriteRenderer>().sprite = ShirtSprites[1];
			break;
		case 3:
			Shirt.GetComponent<SpriteRenderer>().sprite = ShirtSprites[2];
			break;
			
		case 4:
			  ShirtCount = 0;
			Shirt.GetComponent<SpriteRenderer>().sprite = ShirtSprites[3];
			break;
			
		default:
			Shirt.GetComponent<SpriteRenderer>().sprite = ShirtSprites[0];
			break;
		}
		
	}

	void OnChangePant()
	{
		if (PantCount <= PantSprites.Length) {
			PantCount++;
		}
		
		// Same four-step cycle as OnChangeShirt.
		switch (PantCount)
		{
		case 1:
			Pant.GetComponent<SpriteRenderer>().sprite = PantSprites[0];
			break;		
		case 2:
			Pant.GetComponent<SpriteRenderer>().sprite = PantSprites[1];
			break;
		case 3:
			Pant.GetComponent<SpriteRenderer>().sprite = PantSprites[2];
			break;
			
		case 4:
			  PantCount = 0;
			Pant.GetComponent<SpriteRenderer>().sprite = PantSprites[3];
			break;
			
		
			
		default:
			Pant.GetComponent<SpriteRenderer>().sprite = PantSprites[0];
			break;
		}
	}

	void OnChangeShoes()
	{
		if (ShoeCount <= ShoesSprites.Length) {
			ShoeCount++;
		}
		
		// Six-step cycle: indexes 1 to 5, with the reset at case 6 showing index 5, then index 0.
		switch (ShoeCount)
		{
		case 1:
			Shoes.GetComponent<SpriteRenderer>().sprite = ShoesSprites[0];
			break;		
		case 2:
			Shoes.GetComponent<SpriteRenderer>().sprite = ShoesSprites[1];
			break;
		case 3:
			Shoes.GetComponent<SpriteRenderer>().sprite = ShoesSprites[2];
			break;
		case 4:
			Shoes.GetComponent<SpriteRenderer>().sprite = ShoesSprites[3];
			break;
		case 5:
			Shoes.GetComponent<SpriteRenderer>().sprite = ShoesSprites[4];
			break;			
		case 6:
			  ShoeCount = 0;
			Shoes.GetComponent<SpriteRenderer>().sprite = ShoesSprites[5];
			break;
			
		default:
			Shoes.GetComponent<SpriteRenderer>().sprite = ShoesSprites[0];
			break;
		}
	}

	void OnChangeHat()
	{
		// Hat and Hair are both active while a hat is chosen; the cycle has four steps like
		// OnChangeShirt.
		Hat.SetActive(true);
		Hair.SetActive(true);
		
		if (hatCount <= HatSprites.Length) {
			hatCount++;
		}
		
		switch (hatCount)
		{
		case 1:
			Hat.GetComponent<SpriteRenderer>().sprite = HatSprites[0];
			break;		
		case 2:
			Hat.GetComponent<SpriteRenderer>().sprite = HatSprites[1];
			break;
		case 3:
			Hat.GetComponent<SpriteRenderer>().sprite = HatSprites[2];
			break;
		case 4:
			  hatCount = 0;
			Hat.GetComponent<SpriteRenderer>().sprite = HatSprites[3];
			break;
			
		default:
			Hat.GetComponent<SpriteRenderer>().sprite = HatSprites[0];
			break;
		}
	}

	void OnChangeWeather()
	{
		
		if (WeatherCount <= Window_WeatherSprites.Length) {
			WeatherCount++;
		}
		
		// Copied before the switch, so when case 4 resets WeatherCount to 0, weatherval keeps 4.
		weatherval = WeatherCount;
		
		switch (WeatherCount)
		{
		case 1:
			Window_Weather.GetComponent<SpriteRenderer>().sprite = Window_WeatherSprites[0];
			break;		
		case 2:
			Window_Weather.GetComponent<SpriteRenderer>().sprite = Window_WeatherSprites[1];
			break;
		case 3:
			Window_Weather.GetComponent<SpriteRenderer>().sprite = Window_WeatherSprites[2];
			break;
			
		case 4:
			  WeatherCount = 0;
			Window_Weather.GetComponent<SpriteRenderer>().sprite = Window_WeatherSprites[3];
			break;
			
		default:
			Window_Weather.GetComponent<SpriteRenderer>().sprite = Window_WeatherSprites[0];
			break;
		}
	}

	void OnChangeBag()
	{
		
		if (BagCount <= bagSprites.Length) {
			BagCount++;
		}

		// The renderer is re-enabled before the switch, so only case 3 leaves the bag hidden; from
		// the start the sequence is index 1, hidden, index 0, index 1.
		bag.GetComponent<SpriteRenderer>().enabled = true;
		switch (BagCount)
		{
		case 1:
			bag.GetComponent<SpriteRenderer>().sprite = bagSprites[0];
			break;		
		case 2:
			bag.GetComponent<SpriteRenderer>().sprite = bagSprites[1];
			break;
		case 3:
			  BagCount = 0; bag.GetComponent<SpriteRenderer>().enabled = false;
			break;
			
			
			
		default:
			bag.GetComponent<SpriteRenderer>().sprite = bagSprites[0];
			break;
		}
	}

	void OnComplete()
	{
		// WeatherCount is 0 only right after case 4, which already set index 3; this sets it
		// again.
		if(WeatherCount == 0)
		{
			Window_Weather.GetComponent<SpriteRenderer>().sprite = Window_WeatherSprites[3];
		}

		// Moves this object to a fixed x and 50 units lower, keeping z.
		transform.localPosition = new Vector3(-318.4762f,transform.localPosition.y-50,transform.localPosition.z);
		foreach (GameObject go in GUIObjectsToHide ) {  go.SetActive(false);}

		foreach (GameObject go in GUIObjects) {  go.SetActive(true);}
		// Turns the first GUIObjects entry back off after the loop has enabled all of them.
		GUIObjects[0].SetActive(false);
		BackgroundScreen.SetActive(true);
		// A weatherval of 1, which is also its value if the weather was never changed, shows
		// background 0 with Particles[2]. A value of 2 shows background 1 with no particles, 3
		// shows background 2 with Particles[0], and 4 shows background 3 with Particles[1].
		switch (weatherval)
		{
		case 1:
			Particles[2].SetActive(true);
			BackgroundScreen.GetComponent<SpriteRenderer>().sprite = WeatherBackgroundSprites768[0];
			break;		
		case 2:
			BackgroundScreen.GetComponent<SpriteRenderer>().sprite = WeatherBackgroundSprites768[1];
			break;
		case 3:
			BackgroundScreen.GetComponent<SpriteRenderer>().sprite = WeatherBackgroundSprites768[2];
			Particles[0].SetActive(true);
			break;			
		case 4:
			  Particles[1].SetActive(true);
			BackgroundScreen.GetComponent<SpriteRenderer>().sprite = WeatherBackgroundSprites768[3];				
			break;

		default:
			BackgroundScreen.GetComponent<SpriteRenderer>().sprite = WeatherBackgroundSprites768[0];
			break;
		}
	}
}

/*
 * Stretches BackGround horizontally to suit the screen. Start reduces the pixel size to a
 * lowest-terms ratio and picks an x scale from a table of known ratios, leaving y and z untouched.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour {

	public GameObject BackGround;

	void Start () {
		string ratio = GetAspectRatio(Screen.width, Screen.height);
		Debug.Log("Aspect ratio : " + ratio);

		// Keys are width:height in lowest terms, so 720x1280 and 1080x1920 both give "9:16" and
		// scale 0.86445. An unlisted ratio, such as 800x1280 giving "5:8", falls to the default
		// 1.017, the same as "2:3".
		switch (ratio) {
		case "2:3":
			BackGround.transform.localScale = new Vector3(1.017f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "569:854":
			BackGround.transform.localScale = new Vector3(1.017f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "641:854":
			BackGround.transform.localScale = new Vector3(1.13f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "3:4":
			BackGround.transform.localScale = new Vector3(1.13f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;

		case "479:852":
			BackGround.transform.localScale = new Vector3(0.7348351f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "9:16":
			BackGround.transform.localScale = new Vector3(0.86445f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "240:427":
			BackGround.transform.localScale = new Vector3(0.86445f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "40:71":
			BackGround.transform.localScale = new Vector3(0.7348351f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "3:5":
			BackGround.transform.localScale = new Vector3(0.9076725f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "267:427":
			BackGround.transform.localScale = new Vector3(0.9417102f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "16:10":
			BackGround.transform.localScale = new Vector3(0.9417102f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "499:852":
			BackGround.transform.localScale = new Vector3(0.9f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		case "533:852":
			BackGround.transform.localScale = new Vector3(0.85f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
			
		default:
			BackGround.transform.localScale = new Vector3(1.017f,BackGround.transform.localScale.y,BackGround.transform.localScale.z);
			break;
		}

	}
	

	private string GetAspectRatio(int a, int b)
	{
		// Dividing both sides by their greatest common divisor gives lowest terms: 1536x2048 has
		// divisor 512, giving "3:4".
		int gcd = GetGreatestDivider(a, b);
		return (a/gcd) + ":" + (b/gcd);
	}
	
	private int GetGreatestDivider(int a, int b)
	{ 
		// This is Euclid's algorithm, and if a < b the first pass just swaps them. For 1080 and
		// 1920 the pairs go (1920,1080), (1080,840), (840,240), (240,120), (120,0), returning 120.
		while (b != 0) {
			int temp = b; 
			b = a % b; 
			a = temp; 
		}
		return a;
	}
}

using UnityEngine;

public class EffectsHandler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		PlaceRain();
		
	}
	
	void PlaceRain()
	{
		// The count is read before it is incremented, so rain shows when the earlier count is 5,
		// 10, 15 and so on. A count of 0 is excluded by val > 1.
		int val = Controller.GetRainCount();
		Controller.SetRainCount();
		
		//show a random rain effect on every fifth run
		if (val%5 == 0 && val > 1)
		{
			int rnd = Random.Range(0, rainEffects.Length);
			rainEffects[rnd].SetActive(true);
		}
	}
	
	public GameObject[] rainEffects;
}

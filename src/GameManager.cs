/*
 * Static helpers keep running fuel and coin totals in PlayerPrefs under "Fuelvalue" and
 * "CoinValue". A missing key reads as 0, so a first AddFuel(60) stores 60.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public static void AddFuel (float amount)
	{
		PlayerPrefs.SetFloat ("Fuelvalue", amount + PlayerPrefs.GetFloat("Fuelvalue"));
	}

	public static float GetFuel ()
	{
		return PlayerPrefs.GetFloat ("Fuelvalue");
	}

	public static void AddCoin(int amount)
	{
		PlayerPrefs.SetInt ("CoinValue", amount + PlayerPrefs.GetInt ("CoinValue"));
	}

	public static int GetCoin()
	{
		return PlayerPrefs.GetInt ("CoinValue");

	}
	
}

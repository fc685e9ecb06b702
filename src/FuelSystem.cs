/*
 * Keeps a fuel gauge and coin readout in step with the fuel and coin totals that GameManager
 * stores in PlayerPrefs, and sells fixed fuel packs for coins. Start grants a one-time fuel bonus,
 * settles maxFuel and draws the UI. ReduceFuel and BuyFuel change the stored totals and then
 * redraw. Purchase messages go through MissionStart's objective panel, so a MissionStart must
 * exist when BuyFuel reports one.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelSystem : MonoBehaviour {

	protected static FuelSystem _instance = null;
	public float maxFuel =100;
	public float startFuel;
	public float fuelConsumptionRate;
	 public  Slider fuelIndicatorSld;
	 public Text fuelIndicatorTxt;
	 public float startCash;
	 public Text CashText;
	 private float fuelupdatedvalue;
	 public GameObject fuelPanel;

	/// <summary>
	/// On first access it looks up the first FuelSystem in the scene and caches it; it returns null
	/// while none exists.
	/// </summary>
	public static FuelSystem Instance {get{ 
			if(_instance == null)
				_instance = FindObjectOfType(typeof(FuelSystem)) as FuelSystem;

			return _instance;
		}}

	public void BuyFuelButtonClicked()
	{
		fuelPanel.SetActive(true);
	}

	public void FuelPanelExitClicked()
	{
		fuelPanel.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		// A missing "Bonus" key reads as 0, so the 60-fuel grant happens once per saved profile,
		// and the flag is written before the fuel is added.
		if (PlayerPrefs.GetInt ("Bonus") != 1) {
			PlayerPrefs.SetInt ("Bonus", 1);
			GameManager.AddFuel (60);
		}
		// Otherwise maxFuel becomes the float saved under "Fuel", or stays as set if that key was
		// never written.
		if (startFuel > maxFuel) {
			startFuel = maxFuel;
		} else {
			maxFuel = PlayerPrefs.GetFloat("Fuel", maxFuel);
		}
		// UpdateUI runs right after and replaces this with the stored fuel, so the gauge ends up
		// showing GameManager's total.
		fuelIndicatorSld.value = maxFuel;
		UpdateUI ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Each call burns fuelConsumptionRate from the persisted total and redraws; Update here does
	/// nothing, so the caller decides how often.
	/// </summary>
	public void ReduceFuel () {
		GameManager.AddFuel (-fuelConsumptionRate);
		UpdateUI ();
	}

	public void UpdateUI() {
		fuelIndicatorSld.value = GameManager.GetFuel();
		// The text reads the slider after the assignment, so it shows the value clamped to the
		// slider's range, not the raw stored total.
		fuelIndicatorTxt.text = "Fuel left: " + fuelIndicatorSld.value + "%";
		CashText.text = GameManager.GetCoin ().ToString (); 
	}

	

	/// <summary>
	/// val is the coin price of a pack: 80, 150, 250, 350 and 500 buy 20, 40, 60, 80 and 100 fuel,
	/// and any other value does nothing. Each branch checks coins first, then whether the gauge is
	/// below maxFuel, and only then adds fuel, charges and redraws.
	/// </summary>
	public void BuyFuel(int val)
	{


		if (val == 80) {
			if (GameManager.GetCoin () != 0 && GameManager.GetCoin () >= 80) {
				// Only the current gauge is compared, not the level after buying, so at 90 of 100
				// the 20-fuel pack still sells and the stored total becomes 110.
				if (fuelIndicatorSld.value < maxFuel) {
					GameManager.AddFuel (20);
					GameManager.AddCoin (-80);
					UpdateUI ();
				} else {
					MissionStart.Instance.ObjecticePanel.SetActive (true);
					MissionStart.Instance.ObjectivText.text = "\t Fuel tank is full!!!\t\t\t\t\t";
				}
			} else {
				MissionStart.Instance.ObjecticePanel.SetActive (true);
				MissionStart.Instance.ObjectivText.text = "\t You are Out of Coins!!!\t\t\t\t\t";
			}
		}
		if (val == 150) {
			if (GameManager.GetCoin () != 0 && GameManager.GetCoin () >= 150) {
				if (fuelIndicatorSld.value < maxFuel) {
					GameManager.AddFuel (40);
					GameManager.AddCoin (-150);
					UpdateUI ();
				} else {
					MissionStart.Instance.ObjecticePanel.SetActive (true);
					MissionStart.Instance.ObjectivText.text = "\t Fuel tank is full!!!\t\t\t\t\t";
				}
			} else {
				MissionStart.Instance.ObjecticePanel.SetActive (true);
				MissionStart.Instance.ObjectivText.text = "\t You are Out of Coins!!!\t\t\t\t\t";
			}
		}
		if (val == 250) {
			if (GameManager.GetCoin () != 0 && GameManager.GetCoin () >= 250) {
				if (fuelIndicatorSld.value < maxFuel) {
					GameManager.AddFuel (60);
					GameManager.AddCoin (-250);
					UpdateUI ();
			} else {
					MissionStart.Instance.ObjecticePanel.SetActive (true);
					MissionStart.Instance.ObjectivText.text = "\t Fuel tank is full!!!\t\t\t\t\t";
				}
			} else {
				MissionStart.Instance.ObjecticePanel.SetActive (true);
				MissionStart.Instance.ObjectivText.text = "\t You are Out of Coins!!!\t\t\t\t\t";
			}
		}
		if (val == 350) {
			if (GameManager.GetCoin () != 0 && GameManager.GetCoin () >= 350) {
				if (fuelIndicatorSld.value < maxFuel) {
					GameManager.AddFuel (80);
					GameManager.AddCoin (-350);
					UpdateUI ();
				} else {
					MissionStart.Instance.ObjecticePanel.SetActive (true);
					MissionStart.Instance.ObjectivText.text = "\t Fuel tank is full!!!\t\t\t\t\t";
				}
			} else {
				MissionStart.Instance.ObjecticePanel.SetActive (true);
				MissionStart.Instance.ObjectivText.text = "\t You are Out of Coins!!!\t\t\t\t\t";
			}
		}
		if (val == 500) {
			if (GameManager.GetCoin () != 0 && GameManager.GetCoin () >= 500) {
				if (fuelIndicatorSld.value < maxFuel) {
					GameManager.AddFuel (100);
					GameManager.AddCoin (-500);
					UpdateUI ();
				} else {
					MissionStart.Instance.ObjecticePanel.SetActive (true);
					MissionStart.Instance.ObjectivText.text = "\t Fuel tank is full!!!\t\t\t\t\t";
				}
			} else {
				MissionStart.Instance.ObjecticePanel.SetActive (true);
				MissionStart.Instance.ObjectivText.text = "\t You are Out of Coins!!!\t\t\t\t\t";
			}
		}
	}
}

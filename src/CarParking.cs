/*
 * Acts as a parking zone for the player's car and runs the level's win sequence. Entering the
 * trigger with a "Player" object shows the objective text. Staying in it with the "playerCar"
 * object keeps calling LevelHandler.WinCall while its counter is under 100, and leaving resets
 * that progress UI. CallWin places a briefcase-carrying figure next to the car for four seconds.
 * Four seconds after CallWin, callthis shows the win panel, settles fuel, adds 50 coins and
 * refreshes the fuel UI.
 */
using UnityEngine;
public class CarParking : MonoBehaviour
{
    public GameObject StandingPersnWbreafcase;
    public GameObject[] StandingPersonPoint;
    /// <summary>
    /// Cached by the Instance getter below; static, so it is shared by every CarParking in the
    /// scene.
    /// </summary>
    protected static CarParking _instance = null;

    public static CarParking Instance
    {
        get
        {
            // Unity's overloaded == also treats a destroyed object as null, so a destroyed
            // instance triggers a fresh scene search; if none exists the getter returns null.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CarParking)) as CarParking;
            }

            return _instance;
        }
    }
    public GameObject Maincam;
    Animator anim;
    public GameObject WinPanel;
    float speed;
    LevelIndication levelindication;
    // Start is called before the first frame update
    void Start()
    {
        // Reads LevelIndication from this same GameObject; CallWin uses LevelIndication.Instance
        // instead of this field.
        levelindication = GetComponent<LevelIndication>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Compares against "Player", while the stay and exit handlers react to "playerCar", so the
        // prompt and the win progress can respond to different objects.
        if (other.gameObject.tag == "Player")
        {
            MissionStart.Instance.ObjecticePanel.SetActive(true);
            MissionStart.Instance.ObjectivText.text = " Came here within your Car !!! \n";
        }
    }

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.CompareTag("playerCar"))
        {
            // Stops calling WinCall once LevelHandler's counter reaches 100, so a car parked in
            // the zone does not keep re-triggering the win.
            if (LevelHandler.Instance.a < 100)
            {
                LevelHandler.Instance.WinCall();
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("playerCar"))
        {
            // Leaving the zone clears the fill image and zeroes the counter, so re-entering starts
            // the progress from empty rather than resuming.
            LevelHandler.Instance.LoadingWin.SetActive(false);
            LevelHandler.Instance.imageComp.fillAmount = 0;
            LevelHandler.Instance.a = 0;
        }
    }

    public void CallWin()
    {
        Debug.Log("Call Win in car parking script");

        // GetInt returns the stored "Levelnumber" when the key exists and LevelIndication's
        // levelnumber otherwise. Only values 1 to 10 spawn the figure; any other value falls to
        // the final else.
        if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 1)
        {
            Debug.Log("In car parking 1");

            // The spawn point is indexed by LevelIndication.Instance.levelnumber, not by the
            // stored preference value. For level 10, StandingPersonPoint must therefore hold at
            // least 11 entries. The figure is parented to the first object tagged "playerCar" so
            // it moves with the car.
            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);

            // Instantiate used the identity rotation, so the point's rotation is copied afterwards
            // to face the figure the way the point does.
            instance.transform.rotation= StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            // Invoke looks the method up by its name on this behaviour, four seconds from now,
            // which is the same moment the figure is destroyed.
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 2)
        {
            Debug.Log("In car parking 2");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 3)
        {
            Debug.Log("In car parking 3");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 4)
        {
            Debug.Log("In car parking 4");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 5)
        {
            Debug.Log("In car parking 5");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 6)
        {
            Debug.Log("In car parking 6");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 7)
        {
            Debug.Log("In car parking 7");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity,GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 8)
        {
            Debug.Log("In car parking 8");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 9)
        {
            Debug.Log("In car parking 9");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else if (PlayerPrefs.GetInt("Levelnumber", LevelIndication.Instance.levelnumber) == 10)
        {
            Debug.Log("In car parking 10");

            GameObject instance = Instantiate(StandingPersnWbreafcase, StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.position, Quaternion.identity, GameObject.FindGameObjectWithTag("playerCar").transform);
            instance.transform.rotation = StandingPersonPoint[LevelIndication.Instance.levelnumber].transform.rotation;
            Invoke("waitfor", 4);
            Destroy(instance, 4f);
        }
        else
        {
            Debug.Log("Not in Car parkin point");
        }

        // Scheduled on every path, including the unmatched-level else, so the win panel and
        // rewards still follow four seconds later.
        Invoke("callthis", 4);
        
    }

    void callthis()
    {
        
        Debug.Log("in Call this fuction");
        WinPanel.SetActive(true);


        // Together the two tests let only strictly positive fuel through. Zero or negative fuel
        // skips the deduction and only logs.
        if(GameManager.GetFuel() != 0 && GameManager.GetFuel() >= 0)
        {
            // With fuel at 60 and maxFuel at 100, 20 is removed, leaving 40. When the tank is
            // exactly full, nothing is removed and the slider is set to the maximum instead.
            if (GameManager.GetFuel() != FuelSystem.Instance.maxFuel)
            {
                GameManager.AddFuel(-20);
            }
            else
            {
                FuelSystem.Instance.fuelIndicatorSld.value=FuelSystem.Instance.maxFuel;
            }
            
     
        }
        else
        {
            Debug.Log("Out of Fuel...!!!");
        }
        // The 50-coin reward is granted whatever the fuel state was.
        GameManager.AddCoin(50);
            Debug.Log(GameManager.GetFuel());
        Debug.Log(GameManager.GetCoin());
        // Runs after both the fuel and coin changes, so the UI shows the final values.
        FuelSystem.Instance.UpdateUI();
    }

}

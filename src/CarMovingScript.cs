/*
 * Drives a vehicle selection screen in which the left and right buttons step through parallel
 * arrays of car models and detail panels, showing one pair at a time. The three counters num,
 * BusConter and carCoinsCont start at zero and change together, so a single index picks the model,
 * the panel, the price and the unlock flag. An unlocked car is written to the SelectedBus
 * preference and enables play. A locked car shows its price and an unlock button that spends the
 * coins kept in the Coins preference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;


public class CarMovingScript : MonoBehaviour
{
    

    public GameObject RotationObj;

    int num;
    int leftCont;
    int RightCont;
    int BusConter;

    public GameObject[] CarDetails;
    public GameObject playButton;
    public int coins;

    public int[] CarCoins;
    private int carCoinsCont;
    public GameObject unlockButton;
    public Text coinsText;
    public GameObject DontEnoughCoins;

    public GameObject[] Cars;

    /// <summary>
    /// Static, so unlock state is shared by every instance and kept while the app runs. Only index
    /// 0 starts unlocked, and this script never writes the flags to PlayerPrefs.
    /// </summary>
    public static bool[] carUnlockFlag = new bool[5] { true, false, false, false, false };

    public GameObject BuyVehiclesButton;

    public IAPManager iap;

    Scene SceneName;

    void Start()
    {
        String SceneNameDuringVehicleSelection = SceneManager.GetActiveScene().name;
        Debug.Log(SceneNameDuringVehicleSelection);
        PlayerPrefs.SetInt("SelectedBus", 0);

       
        coins = PlayerPrefs.GetInt("Coins");

        coinsText.text = coins.ToString();
        Debug.Log("Coins are" + coins);


        DontEnoughCoins.gameObject.SetActive(false);
        unlockButton.gameObject.SetActive(false);
        playButton.gameObject.SetActive(true);

 
        carCoinsCont = 0;
        num = 0;
        PlayerPrefs.SetInt("SelectedBus", num);

        unlockAllCars();
        

    }


    // Update is called once per frame
    void Update()
    {
       
    }
 
    public void MoveRight() {

        // Keeping BusConter below 3 limits num + 1 to index 3, so Cars, CarDetails and CarCoins
        // need at least four entries. For example, from index 2 the step lands on 3, and further
        // presses do nothing.
        if (BusConter < 3)
        {
            DontEnoughCoins.gameObject.SetActive(false);

            CarDetails[num].gameObject.SetActive(false);
            Cars[num].gameObject.SetActive(false);
            Cars[num + 1].gameObject.SetActive(true);
            CarDetails[num + 1].gameObject.SetActive(true);

            carCoinsCont+=1;
            BusConter += 1;
            num += 1;
            // An unlocked car at the new position becomes the stored selection. A locked one
            // leaves SelectedBus at its earlier value and swaps play for unlock.
            if (carUnlockFlag[carCoinsCont])
            {

                Debug.Log("Bus selected in player prefs" + num);
                PlayerPrefs.SetInt("SelectedBus", num);
                unlockButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }
            else
            {
                DontEnoughCoins.gameObject.SetActive(true);
                DontEnoughCoins.GetComponent<Text>().text = "Require :" + CarCoins[carCoinsCont];
                unlockButton.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
            }
        }
    }

      
    public void MoveLeft() {



        // Mirrors MoveRight; at index 0 the press is ignored.
        if (BusConter > 0)
        {
            DontEnoughCoins.gameObject.SetActive(false);
            CarDetails[num].gameObject.SetActive(false);
            Cars[num].gameObject.SetActive(false);
            CarDetails[num - 1].gameObject.SetActive(true);
            Cars[num - 1].gameObject.SetActive(true);


            carCoinsCont-=1;
            BusConter -= 1;
            num -= 1;

            if (carUnlockFlag[carCoinsCont])
            {

                Debug.Log("Selected bus in player prefs" + num);
                PlayerPrefs.SetInt("SelectedBus", num);
                unlockButton.gameObject.SetActive(false);
                playButton.gameObject.SetActive(true);
            }
            else
            {
                DontEnoughCoins.gameObject.SetActive(true);
                DontEnoughCoins.GetComponent<Text>().text = "Require :" + CarCoins[carCoinsCont];
                playButton.gameObject.SetActive(false);
                unlockButton.gameObject.SetActive(true);
            }



        }
    }
    public void unlockCar() {
        // Spends the current car's price only when enough coins are held. For example, 500 coins
        // and a price of 300 leave 200, which is saved to Coins. With too few coins nothing
        // changes.
        if (coins >= CarCoins[carCoinsCont])
        {
            coins =coins- CarCoins[carCoinsCont];
            coinsText.text = coins.ToString();
            unlockButton.gameObject.SetActive(false);
            carUnlockFlag[carCoinsCont] = true;
            PlayerPrefs.SetInt("SelectedBus", num);
            playButton.gameObject.SetActive(true);
            PlayerPrefs.SetInt("Coins", coins);
        }

     
    }

    public void BuyAllVehicles() {

        iap.BuyAllVehicles();
        unlockAllCars();
        
    }

    public void unlockAllCars()
    {
        // Runs from Start and after BuyAllVehicles, and unlocks only when the stored value is
        // exactly 1. The loop runs to Cars.Length, so carUnlockFlag must be at least that long.
        if (PlayerPrefs.GetInt("Buy_All_Vehicles") == 1)
        {
            for (int i = 0; i < Cars.Length; i++)
            {
                carUnlockFlag[i] = true;
                BuyVehiclesButton.gameObject.SetActive(false);
            }
            
        }

     
    }

}

/*
 * Switches between a back-to-main panel and a vehicle type panel. Picking a type shows a loading
 * screen and stores the type in the Monster preference: 0 for monster, 1 for six-by-six, 2 for
 * jeep. It then loads that type's menu scene, and each coroutine waits one second of scaled time
 * before loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CarSelection3Types : MonoBehaviour
{
    public GameObject BackToMain;
    public GameObject CarSelection3Type;
    public GameObject BusSelection;

    public GameObject loadingScreen;
    // Start is called before the first frame update
    void Start()
    {
        CarSelection3Type.gameObject.SetActive(true);
        BackToMain.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Back()
    {
        BackToMain.gameObject.SetActive(true);
        CarSelection3Type.gameObject.SetActive(false);
    }
    public void MonsterSelection()
    {
        loadingScreen.SetActive(true);
        PlayerPrefs.SetInt("Monster", 0);
        // Coroutines are started by name string, so renaming Monster, Six or Jeep breaks these
        // calls without a compile error.
        StartCoroutine("Monster");
    }
    public void Sixx6Monster()
    {
        loadingScreen.SetActive(true);
        StartCoroutine("Monster");


        PlayerPrefs.SetInt("Monster", 1);
        StartCoroutine("Six");
        SceneManager.LoadScene("MainMenu_SixBy6");
        this.BusSelection.gameObject.SetActive(true);
    }

    public void JeepSelection()
    {
        loadingScreen.SetActive(true);
        PlayerPrefs.SetInt("Monster", 2);
        StartCoroutine("Jeep");
        // Switches scenes here without waiting for the Jeep coroutine's one-second delay.
        SceneManager.LoadScene("MainMenu_Jeep");
        this.BusSelection.gameObject.SetActive(true);
    }


    IEnumerator Monster()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("MainMenu_Monster");
        this.BusSelection.gameObject.SetActive(true);
    }
    IEnumerator Six()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("MainMenu_SixBy6");
        this.BusSelection.gameObject.SetActive(true);

    }
    IEnumerator Jeep()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("MainMenu_Jeep");
        this.BusSelection.gameObject.SetActive(true);
    }
}

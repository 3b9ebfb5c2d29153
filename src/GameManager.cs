/*
 * Tracks which of three items, ids 0 to 2, sit on the left bank, the right bank or the boat, and
 * decides win or loss from those lists. Items report each load and unload through CheckGame, and
 * Boat arrivals and right-bank unloads then call CheckGameWin, which reads boat.step to know the
 * bank the boat is at. Other methods load scenes, pause by stopping timeScale and toggle the menu;
 * Awake sets Instance, which items and the boat need before their first call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Boat boat;
    public GameObject win;
    public GameObject lose;
    public GameObject SoiCuu;
    public GameObject CuuBap;
    public GameObject Menu;
    public static GameManager Instance;
    public bool isWin;
    public bool isLose;

    public bool cuuEatsBap;
    public bool soiEatsCuu;
    private List<int> ground1Objects = new List<int>();
    private List<int> ground2Objects = new List<int>();
    private List<int> boatObjects = new List<int>();

    void InitGame()
    {
        // All three items start on the left bank; the right bank and boat lists start empty.
        ground1Objects = new List<int> { 0,1, 2 };

    }
    private void Awake()
    {
        Instance = this;
        // Time.timeScale carries across scene loads, so a reload after PauseGame would otherwise
        // stay frozen.
        Time.timeScale = 1.0f;
        InitGame();
    }

    /// <summary>
    /// Codes: 1 moves an id from left bank to boat, 2 boat to right bank, 3 right bank to boat, any
    /// other value (ObjMove sends 4) boat to left bank.
    /// </summary>
    public void CheckGame(int step,int id)
    {

        if (step == 1) {
            ground1Objects.Remove(id);
            boatObjects.Add(id);
        } else if (step == 2) { 
            boatObjects.Remove(id);
            ground2Objects.Add(id);
        } else if (step == 3) {
            ground2Objects.Remove(id);
            boatObjects.Add(id);
        } else
        {
            boatObjects.Remove(id);
            ground1Objects.Add(id);
        }
    }

    public void CheckGameWin()
    {
        
           
            // A win needs all three ids in the right-bank list.
            if (ground2Objects.Count == 3) {
                Debug.LogError("chap nhan");
                isWin = true;
            }

            // With every item still on the left bank no pair is left alone, so the loss checks are
            // skipped.
            if (ground1Objects.Count == 3)
            {
                isLose = false;

            }else
            {
                // Item 0 with 1 or 2 on a bank the boat is not at is a loss; cuuEatsBap and
                // soiEatsCuu record which pair.
                if (ground1Objects.Contains(0) && ground1Objects.Contains(1) && boat.step != 1) {
                    isLose = true;
                    soiEatsCuu = true;
                }
                // Example: the boat carries 1 to the right, leaving 0 and 2 on the left with
                // boat.step 2, so isLose and cuuEatsBap turn on and the lose and CuuBap panels
                // appear.
                if (ground1Objects.Contains(0) && ground1Objects.Contains(2) && boat.step != 1)
                {
                    isLose = true;
                    cuuEatsBap = true;
                }
                if (ground2Objects.Contains(0) && ground2Objects.Contains(1) && boat.step != 2)
                {
                    isLose = true;
                    soiEatsCuu = true;
                }
                if (ground2Objects.Contains(0) && ground2Objects.Contains(2) && boat.step != 2)
                {
                    isLose = true;
                    cuuEatsBap = true;
                }
            }
        // The win panel takes precedence over the lose panel, and CuuBap over SoiCuu.
        if (isWin)
        {
            win.SetActive(true);
        }
        else if (isLose) {

            lose.SetActive(true);
        }
         if (cuuEatsBap)
        {
            CuuBap.SetActive(true);
        } else if (soiEatsCuu) {

            SoiCuu.SetActive(true);
        }
        
    }

    public void ResetGame()
    {


        // Reloading the scene rebuilds the lists and flags through Awake and InitGame.
        SceneManager.LoadScene(1);
    }

    public void StartGame()
    {
        SceneManager.LoadScene(1);
    }
    public void QuitGame()
    {
        Application.Quit();
        Debug.Log("quit");
    }

    public void PauseGame()
    {
       
        // Stopping timeScale freezes Time.deltaTime-driven motion until PlayGame sets it back to
        // 1.
        Time.timeScale = 0.0f;
        Menu.SetActive(true);
    }
    public void PlayGame()
    {
      
        Time.timeScale = 1.0f;
        Menu.SetActive(false);
    }
    public void Home()
    {
              SceneManager.LoadScene(0);
    }
}

/*
 * Pauses and resumes play by switching the global Time.timeScale between 0 and 1 and showing or
 * hiding the pause panel. isPause records the current state, so PauseGame works as a toggle, and
 * the other handlers load scenes.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PauseScr : MonoBehaviour
{
    public bool isPause;
    public GameObject pausePanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PauseGame()
    {
        if(isPause == false)
        {
            Time.timeScale = 0;
            isPause = true;
            pausePanel.SetActive(true);
        }
        else
        {
            Time.timeScale = 1;
            isPause = false;
            pausePanel.SetActive(false);
        }
    }

    /// <summary>
    /// This handler always resumes, whatever isPause holds.
    /// </summary>
    public void ContGame()
    {
            Time.timeScale = 1;
            isPause = false;
            pausePanel.SetActive(false);
    }

    public void RestartGame()
    {
        SceneManager.LoadScene("Level1");
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}

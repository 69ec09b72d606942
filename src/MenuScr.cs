using UnityEngine.SceneManagement;
using UnityEngine;

public class MenuScr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Restores normal time in case the menu was reached from a paused or lost run.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Scene names must match entries in the build settings.
    /// </summary>
    public void StartGame()
    {
      
        SceneManager.LoadScene("Level1");
    }

    public void QuitGame()
    {
     
        Application.Quit();
    }
}

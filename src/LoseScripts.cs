/*
 * Copies the live distance and coin labels onto the lose panel's final labels every frame, and has
 * button handlers that load the "Level1" or "MainMenu" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoseScripts : MonoBehaviour
{
    public Text txtFinalDis, txtFinalCoin, txtDis, txtCoin;

    // Update is called once per frame
    void Update()
    {
        txtFinalDis.text = txtDis.text;
        txtFinalCoin.text = txtCoin.text;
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

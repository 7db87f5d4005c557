/*
 * Public, parameterless methods. Each one loads a single named scene, returns to Menu, or quits
 * the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public void loadChaperon(){
        SceneManager.LoadScene("chap1");
    }

    public void loadChaperon2(){
        SceneManager.LoadScene("chap2");
    }

    public void loadChaperon3(){
        SceneManager.LoadScene("chap3");
    }

    public void loadLoup(){
        SceneManager.LoadScene("loup1");
    }

    public void loadLoup2(){
        SceneManager.LoadScene("loup2");
    }

    public void loadLoup3(){
        SceneManager.LoadScene("loup3");
    }

    public void loadChasseur(){
        SceneManager.LoadScene("chasseur1");
    }

    public void menu(){
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Application.Quit has no effect when running inside the Unity editor.
    /// </summary>
    public void quit(){
        Application.Quit();
    }
}

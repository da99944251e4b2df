/*
 * Menu button handlers: quit the application, load scenes by name, and show or hide the credits,
 * controls and character panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Salir : MonoBehaviour
{
    public GameObject creditos;
    public GameObject controles;
    public GameObject charas;
    public void Cerrar()
    {
        Application.Quit();
    }


    public void OpenObject(GameObject opened)
    {
        opened.SetActive(true);
        // Storing the opened panel in creditos makes BackCreditos hide whichever panel was opened
        // last through this method, not only the credits.
        creditos = opened;
    }

    public void BackCreditos()
    {
        creditos.SetActive(false);
    }

    public void BackCharacter()
    {
        charas.SetActive(false);
    }

    public void BackControles()
    {
        controles.SetActive(false);
    }

    public void Menu()
    {
        SceneManager.LoadScene("Main");
    }

    public void Inicio()
    {
        SceneManager.LoadScene("Nivel1");
            
            
    }

     public void ExtraLevel()
    {
        SceneManager.LoadScene("Bonus");
            
            
    }
}

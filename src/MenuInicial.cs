/*
 * Button handlers that switch scenes by build index, with quit logging before it exits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{
   //boton jugar
   public void jugar()
    {
        // Loads the scene one build index after the active one, so a scene must follow it in the
        // build list.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    //boton salir 
    public void salir()
    {
        Debug.Log("SALIR");
        Application.Quit();
    }
    //controles del juego "como jugar"
    public void controles()
    {
        SceneManager.LoadScene(2);
    }

    //volver
    public void volver() 
    {
        SceneManager.LoadScene(0);
    }
    //seccion historia 
    public void sn() 
    {
        SceneManager.LoadScene(3);
    }
    public void sn2() 
    {
        SceneManager.LoadScene(4);
    }
}

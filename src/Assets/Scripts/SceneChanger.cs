/*
 * Button handlers that load scenes by build index, either a fixed index (0, 1, 2 or 3) or the
 * inspector-set sceneId, plus a pause that sets the time scale to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public int sceneId;
    public void RulesScene()
    {
        SceneManager.LoadScene(1);
    }

    public void BacktoHomeScreen()
    {
        SceneManager.LoadScene(0);
    }

    // loads a scene based on the build index given by the user
    public void ChangeScene()
    {
        SceneManager.LoadScene(sceneId);
      


    }

    public void NextChallenge()
    {
        SceneManager.LoadScene(3);
    }

    public void PreviousChallenge()
    {
       SceneManager.LoadScene(2);
    }

    // pauses the game

  public void UpdateSceneStatus()
  {
    PauseGame();
  }

  public void PauseGame()
  {
    // A zero time scale freezes anything driven by Time.deltaTime, such as the button fades, and
    // nothing here sets it back.
    Time.timeScale = 0f;
  }
   

   public void QuitGame()
   {
    Application.Quit();
    SceneManager.LoadScene(0);
   }

}

/*
 * End screen that shows the outcome text the referee stored in ScoreStorer.winner, then replays
 * scene index 1 or quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameOverScript : MonoBehaviour
{
  [SerializeField]
  Text resultsText;

  void Start() => resultsText.text = ScoreStorer.winner;

  void Update()
  {
    if ( Input.GetKeyDown( KeyCode.Escape ) )
    {
      Application.Quit();
    }
  }

  public void Play() => SceneManager.LoadScene( 1 );

  public void Quit() => Application.Quit();
}

/*
 * Title screen: Play loads scene index 1, Rules fades the rules panel in, and Escape or Quit
 * exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class WelcomeScript : MonoBehaviour
{
  [SerializeField]
  RulesPanel rules;

  void Update()
  {
    if ( Input.GetKeyDown( KeyCode.Escape ) )
    {
      Application.Quit();
    }
  }

  public void Play() => SceneManager.LoadScene( 1 );

  public void Rules() => rules.Fade( 1 );

  public void Quit() => Application.Quit();
}

/*
 * Runs an endless on-screen countdown that raises TimeUp at the end of each cycle, until a
 * player's death stops it and shows KO.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class TimerScript : MonoBehaviour
{
  public static event System.Action TimeUp;

  [SerializeField]
  Text text;
  [SerializeField]
  float rate = .7f;
  [SerializeField]
  int time = 3;


  void Start() => StartCoroutine( Countdown() );


  void OnEnable() => PlayerScript.OnDie += StopTimer;
  void OnDisable() => PlayerScript.OnDie -= StopTimer;

  IEnumerator Countdown()
  {
    WaitForSeconds _waitSeconds = new WaitForSeconds( rate );

    int t = time;

    while ( true )
    {
      yield return _waitSeconds;

      text.text = t.ToString();
      t--;

      // With time 3, the text reads 3, 2, 1, then Fight!, because 0 is overwritten in the same
      // frame.
      if ( t < 0 )
      {
        text.text = "Fight!";

        if ( TimeUp != null )
        {
          TimeUp();
        }
        t = time;
      }
    }
  }

  public void StopTimer()
  {
    text.text = "KO!";
    StopAllCoroutines();
  }
}

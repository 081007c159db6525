/*
 * Holds one fighter's health and move. Update keeps a pending move from the keys, and SetPower
 * commits it. A kick hit costs 2 health and any other hit costs 1, while Heal stops at 10. Die
 * raises the static OnDie event and loads build index 2 after 2.5 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerScript : MonoBehaviour
{
  public static event System.Action OnDie;

  public Move move;
  public int health = 10;

  [SerializeField]
  KeyCode[] keys;

  Move chosenMove;

  void Update()
  {
    for ( int i = 0; i < keys.Length; i++ )
    {
      if ( Input.GetKeyDown( keys[i] ) )
      {
        // When several keys come in one frame the last index wins, so A with D gives kick.
        chosenMove = (Move)i;
      }
    }
  }

  /// <summary>
  /// Plays the chosen move at "Fight!".
  /// </summary>
  public void SetPower() => move = chosenMove;

  public void TakeHit( Move _move ) => health -= _move == Move.kick ? 2 : 1;

  public void Heal() => health = System.Math.Min( health + 1, 10 );

  public void Die()
  {
    if ( OnDie != null )
    {
      OnDie();
    }
    StartCoroutine( LoadGameOver() );
  }

  IEnumerator LoadGameOver()
  {
    yield return new WaitForSeconds( 2.5f );
    SceneManager.LoadScene( 2 );
  }
}

/*
 * Turns the two players' chosen moves into hits, heals and a result each time the countdown raises
 * TimeUp. ResolveMoves works like rock-paper-scissors: punch beats kick, kick beats block, and
 * block stops punch and heals the blocker. It then checks health, writes the outcome into
 * ScoreStorer.winner for the end screen, calls Die on beaten players and raises MovesResolved.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class RefereeScript : MonoBehaviour
{
  public static event System.Action MovesResolved;

  [SerializeField]
  PlayerScript[] players;

  [SerializeField]
  Text infoText;

  CanvasGroup infoTextCanvas;

  /// <summary>
  /// SetInfoText fades through a CanvasGroup that must sit on the same object as infoText.
  /// </summary>
  void Awake() => infoTextCanvas = infoText.GetComponent< CanvasGroup >();

  /// <summary>
  /// Removing the handler in OnDisable keeps the static event from calling a disabled referee.
  /// </summary>
  void OnEnable() => TimerScript.TimeUp += ResolveMoves;

  void OnDisable() => TimerScript.TimeUp -= ResolveMoves;

  void Update()
  {
    if ( Input.GetKeyDown( KeyCode.Escape ) )
    {
      Application.Quit();
    }
  }

  void ResolveMoves()
  {
    // SetPower runs for both players before any TakeHit or Heal below.
    players[0].SetPower();
    players[1].SetPower();

    // Resolve moves.
    if ( players[0].move == Move.punch )
    {
      if ( players[1].move == Move.punch )
      {
        StartCoroutine( SetInfoText( "Players punch each other!" ) );
        players[0].TakeHit( Move.punch );
        players[1].TakeHit( Move.punch );
      }
      if ( players[1].move == Move.block )
      {
        StartCoroutine( SetInfoText( "Block stops punch!" ) );
        players[1].Heal();
      }
      if ( players[1].move == Move.kick )
      {
        StartCoroutine( SetInfoText( "Punch is faster than kick!" ) );
        players[1].TakeHit( Move.punch );
      }
    }
    else if ( players[0].move == Move.block )
    {
      if ( players[1].move == Move.punch )
      {
        StartCoroutine( SetInfoText( "Block stops punch!" ) );
        players[0].Heal();
      }
      if ( players[1].move == Move.block )
      {
        StartCoroutine( SetInfoText( "Both players heal!" ) );
        players[0].Heal();
        players[1].Heal();
      }
      if ( players[1].move == Move.kick )
      {
        StartCoroutine( SetInfoText( "Kick smashes through block!" ) );
        players[0].TakeHit( Move.kick );
      }
    }
    else
    {
      if ( players[1].move == Move.punch )
      {
        StartCoroutine( SetInfoText( "Punch is faster than kick!" ) );
        players[0].TakeHit( Move.punch );
      }
      if ( players[1].move == Move.block )
      {
        StartCoroutine( SetInfoText( "Kick smashes through block!" ) );
        players[1].TakeHit( Move.kick );
      }
      if ( players[1].move == Move.kick )
      {
        StartCoroutine( SetInfoText( "Players kick each other!" ) );
        players[0].TakeHit( Move.kick );
        players[1].TakeHit( Move.kick );
      }
    }

    // Health is checked only after both sides' hits, so a mutual kick that drops both to zero
    // gives a draw. Index 0 is the left player.
    if ( players[0].health <= 0 && players[1].health <= 0 )
    {
      ScoreStorer.winner = "It's a draw!";
      players[0].Die();
      players[1].Die();
    }
    else if ( players[0].health <= 0 )
    {
      ScoreStorer.winner = "Right player wins!";
      players[0].Die();
    }
    else if ( players[1].health <= 0 )
    {
      ScoreStorer.winner = "Left player wins!";
      players[1].Die();
    }

    // Raised after every exchange, whether or not anyone died.
    if ( MovesResolved != null )
    {
      MovesResolved();
    }
  }

  /// <summary>
  /// The message shows at full opacity for 1.5 seconds, then DOFade takes it to zero over one
  /// second.
  /// </summary>
  IEnumerator SetInfoText( string _s )
  {
    infoText.text = _s;
    infoTextCanvas.alpha = 1;


    yield return new WaitForSeconds( 1.5f );

    infoTextCanvas.DOFade( 0, 1 );
  }
}

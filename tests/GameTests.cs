/*
 * Drives the host frame by frame through Program.Frame and checks the joined screen text and the
 * players' health. Each test first schedules a scene by build index, because button maps,
 * Time.time and Application.quit are static and carry over between tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;


public class GameTests
{
  /// <summary>
  /// The typed keys go into the first frame only, and later frames get none; Run(140) spans 2.8
  /// seconds of game time.
  /// </summary>
  static string Run( int _frames, string _typed = "" )
  {
    string screen = Program.Frame( _typed );
    for ( int i = 1; i < _frames; i++ )
    {
      screen = Program.Frame( "" );
    }
    return screen;
  }

  [Theory]
  [InlineData( "aj", "Players punch each other!", 9, 9 )]
  [InlineData( "ak", "Block stops punch!", 10, 10 )]
  [InlineData( "al", "Punch is faster than kick!", 10, 9 )]
  [InlineData( "sj", "Block stops punch!", 10, 10 )]
  [InlineData( "sk", "Both players heal!", 10, 10 )]
  [InlineData( "sl", "Kick smashes through block!", 8, 10 )]
  [InlineData( "dj", "Punch is faster than kick!", 9, 10 )]
  [InlineData( "dk", "Kick smashes through block!", 10, 8 )]
  [InlineData( "dl", "Players kick each other!", 8, 8 )]
  public void FightResolvesEachPairOfMoves( string _keys, string _message, int _left, int _right )
  {
    SceneManager.LoadScene( 1 );
    // Keys typed in the fight's first frame are the moves resolved when "Fight!" appears on the
    // next frame.
    Assert.Equal( "1", Run( 140, _keys ) );
    Assert.Equal( _message + " | Fight!", Run( 1 ) );
    Assert.Equal( new[] { _left, _right }, SceneManager.scene.OfType< PlayerScript >().Select( _p => _p.health ) );
    Assert.Equal( "1", Run( 125 ) );
  }

  [Theory]
  [InlineData( "dk", "Left player wins!" )]
  [InlineData( "sl", "Right player wins!" )]
  [InlineData( "dl", "It's a draw!" )]
  public void GameRunsFromWelcomeToKnockoutAndAgain( string _keys, string _result )
  {
    SceneManager.LoadScene( 0 );
    Assert.Equal( "[P]lay [R]ules [Q]uit", Run( 1 ) );
    Assert.Equal( "Punch beats kick, kick smashes through block, block stops punch. | [P]lay [R]ules [Q]uit", Run( 25, "r" ) );
    Run( 1, "p" );
    // Types the same pair every frame, for at most 2000 frames, until the screen ends with KO!.
    for ( int i = 0; i < 2000 && !Run( 1, _keys ).EndsWith( "KO!" ); i++ )
    {
    }
    Assert.EndsWith( "KO!", Run( 124 ) );
    Assert.Equal( _result + " | [P]lay [Q]uit", Run( 2 ) );
    // Pressing P schedules the fight, and the fight is built in that same frame.
    Assert.Equal( "3", Run( 36, "p" ) );
  }

  [Fact]
  public void QuitAndEscapeEndTheGame()
  {
    // Each pair is a build index and a key; "\x1b" is Escape, whose KeyCode is 27.
    foreach ( (int scene, string key) in new[] { ( 0, "q" ), ( 2, "q" ), ( 0, "\x1b" ), ( 1, "\x1b" ), ( 2, "\x1b" ) } )
    {
      Application.quit = false;
      SceneManager.LoadScene( scene );
      Run( 1 );
      Run( 1, key );
      Assert.True( Application.quit );
    }
  }
}

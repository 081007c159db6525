// Does the Unity host's part and no more: builds the scenes, runs their frames and prints what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public static class Program
{
  /// <summary>
  /// Maps a typed character to a button of the open scene, and each scene builder replaces the map.
  /// </summary>
  static Dictionary< char, Action > buttons = new();

  /// <summary>
  /// The array position is the build index, so LoadScene(2) builds GameOver.
  /// </summary>
  static Program() => SceneManager.builders = new Action[] { Welcome, Fight, GameOver };

  static void Welcome()
  {
    // The label starts hidden so that RulesPanel, added to the same object, can fade it in through
    // its CanvasGroup alpha.
    Text rules = Label( "Punch beats kick, kick smashes through block, block stops punch.", true );
    WelcomeScript welcome = Add< WelcomeScript >();
    Set( welcome, "rules", rules.gameObject.AddComponent< RulesPanel >() );
    Label( "[P]lay [R]ules [Q]uit" );
    buttons = new() { { 'p', welcome.Play }, { 'r', welcome.Rules }, { 'q', welcome.Quit } };
  }

  static void Fight()
  {
    RefereeScript referee = Add< RefereeScript >();
    // The key order follows Move, so for the left player S (index 1) chooses block.
    Set( referee, "players", new[] {
      Set( Add< PlayerScript >(), "keys", new[] { KeyCode.A, KeyCode.S, KeyCode.D } ),
      Set( Add< PlayerScript >(), "keys", new[] { KeyCode.J, KeyCode.K, KeyCode.L } ) } );
    Set( referee, "infoText", Label( "", true ) );
    Set( Add< TimerScript >(), "text", Label( "" ) );
    // The map is empty, so the fight has no button presses, but keys still reach Input.
    buttons = new();
  }

  static void GameOver()
  {
    GameOverScript gameOver = Add< GameOverScript >();
    Set( gameOver, "resultsText", Label( "" ) );
    Label( "[P]lay [Q]uit" );
    buttons = new() { { 'p', gameOver.Play }, { 'q', gameOver.Quit } };
  }

  static T Add< T >() where T : Component, new() => new GameObject().AddComponent< T >();

  static Text Label( string _text, bool _hidden = false )
  {
    Text text = Add< Text >();
    text.text = _text;
    if ( _hidden )
    {
      text.gameObject.AddComponent< CanvasGroup >().alpha = 0;
    }
    return text;
  }

  /// <summary>
  /// Looks up a non-public instance field on T by name; a wrong name makes GetField return null and
  /// the call then throws.
  /// </summary>
  static T Set< T >( T _script, string _field, object _value )
  {
    typeof( T ).GetField( _field, BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( _script, _value );
    return _script;
  }

  /// <summary>
  /// Clicks and presses the keys typed, runs a frame and returns the screen.
  /// </summary>
  public static string Frame( string _typed )
  {
    // A button that loads a scene only schedules the load, so the new scene is built inside this
    // same frame.
    foreach ( char key in _typed.Where( buttons.ContainsKey ) )
    {
      buttons[key]();
    }
    Input.typed = _typed;
    // Each frame is a fixed 0.02 s step, matching Main's 20 ms sleep, so 50 frames make one
    // second.
    Time.time += .02m;
    SceneManager.Frame();
    // Empty or fully faded labels are left out, so on Welcome before R only the hint line shows.
    return string.Join( " | ", SceneManager.scene.OfType< Text >()
      .Where( _t => !string.IsNullOrEmpty( _t.text ) && ( _t.GetComponent< CanvasGroup >()?.alpha ?? 1 ) > 0 )
      .Select( _t => _t.text ) );
  }

  static void Main()
  {
    SceneManager.LoadScene( 0 );
    string shown = null;
    while ( !Application.quit )
    {
      Thread.Sleep( 20 );
      string typed = "";
      while ( Console.KeyAvailable )
      {
        typed += Console.ReadKey( true ).KeyChar;
      }
      string screen = Frame( typed );
      if ( screen != shown )
      {
        Console.WriteLine( shown = screen );
      }
    }
  }
}

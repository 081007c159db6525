// A plain stand-in for the Unity engine, which is not rebuilt: only what the scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
  public class SerializeField : Attribute { }

  public enum KeyCode { Escape = 27, A = 97, D = 100, J = 106, K = 107, L = 108, S = 115 }

  public static class Input
  {
    public static string typed = "";

    /// <summary>
    /// Returns true when this frame's typed text holds the key's character, whereas Unity reads the
    /// input device.
    /// </summary>
    public static bool GetKeyDown( KeyCode _key ) => typed.Contains( (char)_key );
  }

  public static class Application
  {
    public static bool quit;

    public static void Quit() => quit = true;
  }

  public static class Time
  {
    // Decimal, so that frames 0.02 s apart land exactly on the waits.
    public static decimal time;
  }

  public class WaitForSeconds
  {
    public float seconds;

    public WaitForSeconds( float _seconds ) => seconds = _seconds;
  }

  public class GameObject
  {
    public List< Component > components = new();

    /// <summary>
    /// Unity calls Awake on an active object's new component at once, but this stub waits for
    /// SceneManager.Frame to send it.
    /// </summary>
    public T AddComponent< T >() where T : Component, new()
    {
      T component = new T { gameObject = this };
      components.Add( component );
      SceneManager.scene.Add( component );
      return component;
    }
  }

  public class Component
  {
    public GameObject gameObject;

    public T GetComponent< T >() => gameObject.components.OfType< T >().FirstOrDefault();
  }

  public class CanvasGroup : Component
  {
    public float alpha = 1;
  }

  public class MonoBehaviour : Component
  {
    List< (IEnumerator routine, decimal due) > routines = new();
    int stops;

    public void StartCoroutine( IEnumerator _routine )
    {
      int s = stops;
      if ( _routine.MoveNext() && s == stops )
      {
        routines.Add( ( _routine, Time.time + (decimal)( ( _routine.Current as WaitForSeconds )?.seconds ?? 0 ) ) );
      }
    }

    public void StopAllCoroutines()
    {
      routines.Clear();
      stops++;
    }

    internal void Resume()
    {
      foreach ( var r in routines.Where( _r => _r.due <= Time.time ).ToList() )
      {
        if ( routines.Remove( r ) )
        {
          StartCoroutine( r.routine );
        }
      }
    }
  }
}

namespace UnityEngine.UI
{
  public class Text : Component
  {
    public string text;
  }
}

namespace UnityEngine.SceneManagement
{
  public static class SceneManager
  {
    // The host's scene builders by build index, and the open scene's components in the order added.
    public static Action[] builders;
    public static List< Component > scene = new();
    public static event Action FrameEnd;
    static int due = -1;

    public static void LoadScene( int _index ) => due = _index;

    public static void Frame()
    {
      if ( due >= 0 )
      {
        // Unity also calls OnDestroy on unloaded objects, but this stub sends only OnDisable.
        Send( "OnDisable" );
        scene.Clear();
        builders[due]();
        due = -1;
        Send( "Awake" );
        Send( "OnEnable" );
        Send( "Start" );
      }
      Send( "Update" );
      Send( "Resume" );
      FrameEnd?.Invoke();
    }

    static void Send( string _message )
    {
      foreach ( Component component in scene.ToList() )
      {
        component.GetType().GetMethod( _message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )?.Invoke( component, null );
      }
    }
  }
}

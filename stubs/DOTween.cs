// A small working replacement for the one DOTween call the scripts make.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DG.Tweening
{
  public static class ShortcutExtensions
  {
    // Moves alpha in a straight line to _alpha over _seconds, a step each engine frame.
    public static void DOFade( this CanvasGroup _group, float _alpha, float _seconds )
    {
      float from = _group.alpha;
      decimal start = Time.time;
      Action step = null;
      step = () =>
      {
        float done = Math.Min( (float)( ( Time.time - start ) / (decimal)_seconds ), 1 );
        _group.alpha = from + ( _alpha - from ) * done;
        if ( done >= 1 )
        {
          SceneManager.FrameEnd -= step;
        }
      };
      SceneManager.FrameEnd += step;
    }
  }
}

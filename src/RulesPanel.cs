using UnityEngine;
using DG.Tweening;


public class RulesPanel : MonoBehaviour
{
  CanvasGroup canvasGroup;

  /// <summary>
  /// Needs a CanvasGroup already on this object; Program's hidden Label adds it.
  /// </summary>
  void Awake() => canvasGroup = GetComponent< CanvasGroup >();

  public void Fade( float _alpha ) => canvasGroup.DOFade( _alpha, .5f );
}

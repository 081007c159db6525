public static class ScoreStorer
{
  /// <summary>
  /// Static, so it survives scene loads, which clear only components.
  /// </summary>
  public static string winner;
}

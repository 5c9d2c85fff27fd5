namespace belnezoPartReviewerDisplay
{
  /// <summary>
  /// Keys of the strings in lang/&lt;language&gt;/belnezoPartReviewerDictionary.xaml; each name is
  /// the x:Key of its string.
  /// </summary>
  public enum ResourceStrings
  {
    Start,
    End,
    StepBack,
    StepForward,
    Play,
    Pause,
    NoComment,
    FrozenComment,
    StartComment,
    NotPartFile,
    AuthoredBy
  }
}

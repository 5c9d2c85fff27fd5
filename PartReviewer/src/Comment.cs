namespace PartReviewer
{
  /// <summary>
  /// The comment an author left on one feature of the part.
  /// </summary>
  public class Comment
  {
    public Comment(string text)
    {
      Text = text;
    }

    public string Text { get; private set; }
  }
}

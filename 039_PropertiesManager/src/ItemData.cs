namespace PropertiesManager
{
    /// <summary>
    /// A list entry with an id; shows its text.
    /// </summary>
    public class ItemData
    {
        public int ItemId;
        public string Text;

        public ItemData(int id, string text)
        {
            ItemId = id;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}

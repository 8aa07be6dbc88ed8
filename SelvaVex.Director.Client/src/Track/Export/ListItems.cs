namespace SelvaVex.Director.Client.Track.Export
{
    /// <summary>
    /// An id and its name, as a combo box item (ValueMember "ID", DisplayMember "Name").
    /// </summary>
    internal class ListItem<TId, TName>
    {
        public ListItem(TId id, TName name)
        {
            ID = id;
            Name = name;
        }

        public TId ID { get; private set; }

        public TName Name { get; private set; }
    }
}

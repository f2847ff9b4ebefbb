namespace Szamlazo
{
    /// <summary>
    /// A header strip button (about 26 pixels high): the image left of the text.
    /// </summary>
    public class HeaderButton : ControlButtonBase
    {
        protected override bool ImageAboveText
        {
            get { return false; }
        }
    }
}

namespace Szamlazo
{
    /// <summary>
    /// A small command button (about 50 pixels high): the image above the text.
    /// </summary>
    public class SmallControlButton : ControlButtonBase
    {
        protected override bool ImageAboveText
        {
            get { return true; }
        }
    }
}

namespace Szamlazo
{
    /// <summary>
    /// A large command button (about 90 pixels high) of the toolbars: the image above the text.
    /// </summary>
    public class LargeControlButton : ControlButtonBase
    {
        protected override bool ImageAboveText
        {
            get { return true; }
        }
    }
}

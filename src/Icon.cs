namespace SelroLia.Dialogs
{
    /// <summary>
    /// An icon of a control or an item. The toolkit keeps the image; a wrapper only learns whether
    /// one is set (Module1.GetIconFromImage).
    /// </summary>
    public class Icon
    {
    }
}

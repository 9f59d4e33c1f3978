namespace TelmeZo.Models
{
    /// <summary>
    /// The page registered to show the colour selector view model.
    /// </summary>
    public class ColourListPage
    {
    }
}

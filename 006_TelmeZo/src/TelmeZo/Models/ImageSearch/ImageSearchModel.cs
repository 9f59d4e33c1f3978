/*
 * ImageSearchModel has only an empty parameterless constructor and holds no state.
 */
namespace TelmeZo.Models.ImageSearch
{
    public class ImageSearchModel
    {
        public ImageSearchModel()
        {
        }
    }
}

/*
 * Shared item fields: title, selection flag, image file name and delivery description.
 */
namespace TelmeZo.Services.Interfaces
{
    public interface ISBCBaseItem
    {
        string Title { get; set; }

        bool Selected { get; set; }

        string ImageFileName { get; set; }

        string DeliveryDesc { get; set; }
    }
}

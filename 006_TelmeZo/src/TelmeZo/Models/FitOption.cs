/*
 * Names a fit and links it to an item number; the parameterless constructor leaves both null.
 */
namespace TelmeZo.Models
{
    public class FitOption
    {
        public string Name { get; set; }
        public string ItemNumber { get; set; }

        public FitOption() { }

        public FitOption(string fitName, string itemNumber)
        {
            this.Name = fitName;
            this.ItemNumber = itemNumber;
        }
    }
}

/*
 * Store kinds with explicit values; seven has no name, so casting seven yields a value matching no
 * member.
 */
namespace TelmeZo.Enumerations
{
    public enum StoreType
    {
        AllStore = 0,
        Home = 1,
        Fashion = 2,
        Clerance = 3,
        StyleAdvisor = 4,
        ReturnLocations = 5,        
        Schoolwear = 6,
        ExpressToStoreDelivery = 8,
        ExDisplayFurniture = 9,        
    }
}

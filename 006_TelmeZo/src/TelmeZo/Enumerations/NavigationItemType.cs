/*
 * Four navigation item kinds; Link is the default value zero.
 */
namespace TelmeZo.Enumerations
{
    public enum NavigationItemType
    {
        Link,
        Divider,
        Header,
        Item
    }
}

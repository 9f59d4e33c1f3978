/*
 * Instructions carried by my-account messages, such as opening, closing or showing a page.
 */
namespace TelmeZo.Messages
{
    public enum MyAccountMessageInstruction
    {
        Open,
        Close,
        CloseNavigationAndShowPage,
        Default,
        FromUrl,
        MyAccount,
        MyDetailsHome,
        None,
        ShowMyAccount
    }
}

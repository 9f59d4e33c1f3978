/*
 * Three banner content targets; ViewProduct is the default value zero.
 */
namespace TelmeZo.Enumerations
{
    public enum MonetateBannerContentMessageType
    {
        ViewProduct,
        WelvalinCreditWebPage,
        OtherWebPage
    }
}

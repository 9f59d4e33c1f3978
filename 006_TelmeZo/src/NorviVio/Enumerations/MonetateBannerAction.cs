/*
 * String constants for banner actions; each value is the same text as its constant's name.
 */
namespace NorviVio.Enumerations
{
    public static class MonetateBannerAction
    {
        public const string ViewProduct   = "ViewProduct";
        public const string WelvalinCreditWebPage = "WelvalinCreditWebPage";
        public const string OtherWebPage  = "OtherWebPage";
    }
}

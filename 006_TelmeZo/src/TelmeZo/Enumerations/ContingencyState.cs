/*
 * Service availability states. Only the first three have explicit values and the rest count on
 * from 2, so ApiConfiguredAsContingency is 3 and Upgrade is 12.
 */
namespace TelmeZo.Enumerations
{
    public enum ContingencyState
    {
        NoInternet = 0,
        Redirection = 1,
        FullOutage = 2,
        ApiConfiguredAsContingency,
        ApiUnavailable,
        Contingency,
        MoreTime,
        NetworkUnavailable,
        Normal,
        ServerError,
        Unavailable,
        UnexpectedError,
        Upgrade
    }
}

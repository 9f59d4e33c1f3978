/*
 * Banner action targets; Null is a named member, distinct from a null reference.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using TelmeZo.Enumerations;

namespace TelmeZo.Models.Monetate
{
    public enum MonetateBannerActionType
    {
        Web,
        ProductPage,
        Braritra,
        Null
    }
}

/*
 * Declares the ThirdParty class, which has no members or state.
 */
namespace TelmeZo.Models
{
    public class ThirdParty
    {
    }
}

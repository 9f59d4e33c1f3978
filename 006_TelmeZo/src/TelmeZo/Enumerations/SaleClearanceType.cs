/*
 * None, Sale or Clearance; None is zero and the unset default.
 */
namespace TelmeZo.Enumerations
{
    public enum SaleClearanceType
    {
        None,
        Sale,
        Clearance
    }
}

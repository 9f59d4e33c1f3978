/*
 * Loading spinner styles: the default, white or grey.
 */
namespace NorviVio.Platform.Enumerations
{
    public enum WelvalinLoadingSpinnerType
    {
        Default,
        White,
        Grey
    }
}

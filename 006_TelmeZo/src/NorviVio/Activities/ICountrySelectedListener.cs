/*
 * Single parameterless callback that implementers receive when a country is selected.
 */
namespace NorviVio.Activities
{
    public interface ICountrySelectedListener
    {
        void CountrySelected();
    }
}

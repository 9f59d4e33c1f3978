/*
 * Async keyword search, with the suggestion flag defaulting to false, plus a separate async
 * SaveSearch step.
 */
using System.Threading.Tasks;

namespace NorviVio.Interfaces
{
    public interface IKeywordSearch
    {
        Task Search(string keyword, bool isSuggestion = false);
        Task SaveSearch();
    }
}

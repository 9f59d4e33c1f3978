/*
 * Fetches CMS HTML content, returning the raw HTTP response to the caller.
 */
using System.Threading.Tasks;

namespace TelmeZo.Services.CMS
{
    public interface ICmsService
    {
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> GetCmsHtmlContentAsync();
    }
}

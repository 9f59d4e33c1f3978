/*
 * Image similarity search. One method takes raw image bytes and a single category; the other takes
 * an image URL, several categories and optional parent item codes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeZo.Models;
using TelmeZo.Models.ImageSearch;

namespace TelmeZo.Services.Interfaces
{
    public interface IImageSearchService
    {
        Task<List<Models.ImageSearch.Fashion>> SearchFashionSimilar(byte[] imageData, int categoryId);
        Task<List<Models.ImageSearch.Fashion>> SearchSimilar(string imageUrl, int[] categoryIds, string[] parentItemCodes = null);
    }
}

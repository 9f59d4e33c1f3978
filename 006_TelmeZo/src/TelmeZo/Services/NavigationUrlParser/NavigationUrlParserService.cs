/*
 * Classifies a link into a NavigationUrlType through an ordered chain of tests in which the first
 * match wins, and extracts the w= keyword from search links. Storefront and category tests go
 * through ICmsUrlProvider; the rest are case-insensitive substring checks against the key
 * constants. Both provider calls run for every non-blank URL before the chain, so a URL without
 * /shop/ is logged as an invalid category even when it later classifies as Email.
 */
using System;
using TelmeZo.Extensions;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.MessageHubPublisher;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;

namespace TelmeZo.Services.NavigationUrlParser
{
    public class NavigationUrlParserService : INavigationUrlParserService
    {
        /// <summary>
        /// Each key matches anywhere in the URL, not only as a prefix, so tel: inside a query
        /// string still yields Telephone.
        /// </summary>
        private const string EmailKey                   = "mailto:";
        private const string TelephoneKey               = "tel:";
        private const string BrowserKey                 = "#browser";
        private const string PdfKey                     = "adobe";
        private const string MyAccountKey               = "secure/myaccount";
        private const string HomePageKey                = "homepage";
        private const string SaleKey                    = "/sale";
        private const string ClearanceKey               = "/clearance"; 

        private readonly ICmsUrlProvider               _cmsUrlProvider;

        public NavigationUrlParserService(ICmsUrlProvider cmsUrlProvider)
        {
            _cmsUrlProvider                            = cmsUrlProvider;
        }

        /// <summary>
        /// Order settles overlaps: a storefront match beats every other test, and /shop/sale/x is a
        /// sale category even though its category URL is non-empty. Blank input, and input that
        /// matches no test, is Unknown.
        /// </summary>
        public NavigationUrlType GetNavigationUrlType(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return NavigationUrlType.Unknown;
            }

            // Uses the default Category type, so only links containing /shop/ with text after it
            // give a non-empty value.
            string category = _cmsUrlProvider.GetCMSCategoryUrl(url);
            string cmsStoreFront = _cmsUrlProvider.GetCMSStorefront(url);

            var navigationUrlType = NavigationUrlType.Unknown;

            if (!string.IsNullOrWhiteSpace(cmsStoreFront))
            {
                navigationUrlType = NavigationUrlType.CMSStorefront;
            }
            else if (IsTelephoneNumberLink(url))
            {
                navigationUrlType = NavigationUrlType.Telephone;
            }
            else if (IsEmailLink(url))
            {
                navigationUrlType = NavigationUrlType.Email;
            }
            else if (IsExternalLink(url))
            {
                navigationUrlType = NavigationUrlType.ExternalWeb;
            }
            else if (IsPdfLink(url))
            {
                navigationUrlType = NavigationUrlType.PDF;
            }
            else if (IsMyAccount(url))
            {
                navigationUrlType = NavigationUrlType.MyAccount;
            }
            else if (IsProductDetailsPage(url))
            {
                navigationUrlType = NavigationUrlType.ProductDetailsPage;
            }
            else if (IsSale(url))
            {
                navigationUrlType = NavigationUrlType.ProductListPageSaleCategory;
            }
            else if (IsClearance(url))
            {
                navigationUrlType = NavigationUrlType.ProductListPageClearanceCategory;
            }
            else if(!string.IsNullOrWhiteSpace(category))
            {
                navigationUrlType = NavigationUrlType.ProductListPageCategory;
            }
            else if (IsProductListPageKeyword(url))
            {
                navigationUrlType = NavigationUrlType.ProductListPageKeyword;
            }
            else if (IsHomePage(url))
            {
                navigationUrlType = NavigationUrlType.HomePage;
            }

            return navigationUrlType;
        }

        /// <summary>
        /// Null gives null; unlike the provider's Keyword branch, the text between w= and &amp; is
        /// not URL-decoded here.
        /// </summary>
        public string ReturnProductListPageKeyword(string url)
        {
            if (url == null)
            {
                return null;
            }

            return url.SubstringBetween("w=", "&");
        }

        private bool IsTelephoneNumberLink(string url)
        {
            return url?.Contains(TelephoneKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        private bool IsEmailLink(string url)
        {
            return url?.Contains(EmailKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        private bool IsExternalLink(string url) 
        {
            return url?.Contains(BrowserKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        private bool IsPdfLink(string url) 
        {
            return url?.Contains(PdfKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        private bool IsMyAccount(string url)
        {
            return url?.Contains(MyAccountKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        private bool IsHomePage(string url)
        {
            return url?.Contains(HomePageKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        /// <summary>
        /// Checked after the category test, so only links without a category URL become keyword
        /// searches.
        /// </summary>
        private bool IsProductListPageKeyword(string url)
        {
            return !string.IsNullOrEmpty(ReturnProductListPageKeyword(url));
        }

        /// <summary>
        /// True when exactly six characters follow the last #, as in dress#AB1234; #browser has
        /// seven and fails. Assumes a non-null URL, which GetNavigationUrlType guarantees.
        /// </summary>
        private bool IsProductDetailsPage(string url)
        {
            if (url.Contains("#"))
            {
                var lastLocationHash = url.LastIndexOf("#", StringComparison.Ordinal) + 1;

                // productId length
                return (url.Length - lastLocationHash) == 6;
            }

            return false;
        }

        /// <summary>
        /// A substring match, so /sales or /saleitems also count as sale.
        /// </summary>
        private bool IsSale(string url)
        {
            return url?.Contains(SaleKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        private bool IsClearance(string url)
        {
            return url?.Contains(ClearanceKey, StringComparison.OrdinalIgnoreCase) ?? false;
        }
    }
}

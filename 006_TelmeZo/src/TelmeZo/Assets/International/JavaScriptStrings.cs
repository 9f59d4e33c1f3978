/*
 * Holds a JavaScript snippet, stored as a C# verbatim string constant, that hides parts of a
 * loaded web page: every form whose name contains "countr", the nav header and its spacer, the My
 * Account and Quickshop footer links, and the first element with class footer-secondary-links.
 */
namespace TelmeZo.Assets.International
{
    public class JavaScriptStrings
    {
        /// <summary>
        /// Elements are hidden by setting display to none, not removed. Each lookup by id or class
        /// is checked first, so a page without that element is left as it is.
        /// </summary>
        public const string RemoveExternalLinks = @"
                let forms = document.getElementsByTagName('form');

                for (let i = 0; i < forms.length; i++) {
                    if (forms[i].name.includes('countr')) {
                        forms[i].style.display = 'none';
                    }
                }

                let navHeaders = document.getElementById('nav-headers');
                if (navHeaders != null) {
                    navHeaders.style.display = 'none';
                }
                let navHeadersSpacer = document.getElementById('nav-headers-spacer');
                if (navHeadersSpacer != null) {
                    navHeadersSpacer.style.display = 'none';
                }
                let myAccount = document.getElementById('footer-MyAccount-link');
                if (myAccount != null) {
                    myAccount.style.display = 'none';
                }
                let quickshop = document.getElementById('footer-Quickshop-link');
                if (quickshop != null) {
                    quickshop.style.display = 'none';
                }
                let footerLinks = document.getElementsByClassName('footer-secondary-links');
                if (footerLinks.length > 0) {
                    footerLinks[0].style.display = 'none';
                }";
    }
}

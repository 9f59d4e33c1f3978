/*
 * Holds one script that reports through alert() whether the last img element on the page loaded
 * ("cmsComplete") or failed ("cmsError"). If the image is already complete, it fires at once. The
 * string ends with "</body>", so it is meant to take the place of a page's closing body tag.
 * CMSWebChromeClient handles both messages.
 */
namespace NorviVio.Constants
{
	public class JavaScript
	{
		public const string CMSImageRenderingReadyScript = "<script>\n                (function(){\n\n                    let allImages = document.getElementsByTagName('img');\n                    let lastImg = allImages[allImages.length - 1];\n\n                    function imageLoaded()\n                    {\n                        alert('cmsComplete'); \n                    }\n\n                    function imageFailed()\n                    {\n                        alert('cmsError'); \n                    }\n\n                    if (lastImg.complete)\n                    {\n                        alert('cmsComplete');  \n                    }\n                    else\n                    {\n                        lastImg.addEventListener('load', imageLoaded);\n                        lastImg.addEventListener('error', imageFailed);\n                    }\n                })();\n            </script>\n        </body>";
	}
}

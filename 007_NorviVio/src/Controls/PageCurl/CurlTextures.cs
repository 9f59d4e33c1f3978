/*
 * Keeps four OpenGL textures for a page-curl view. Three slots hold the pictures for the previous,
 * current and welvalin pages, and a fourth holds a placeholder picture. The Set...ImageUrl methods
 * and the two rotate methods only change which URL and texture id each page points to. They reuse
 * an uploaded slot when its URL matches and make no GL call. OnDrawFrame runs with the GL context,
 * creates or recreates the textures, and uploads a CurlView bitmap for each page still on the
 * placeholder or -1 into a slot no page references. The getters expose the resulting ids and
 * texture rectangles.
 */
using Android.Graphics;
using Android.OS;
using Android.Opengl;
using Javax.Microedition.Khronos.Opengles;
using System;

namespace NorviVio.Controls.PageCurl
{
	public class CurlTextures 
    {
        /// <summary>
        /// Gives the placeholder picture and the page bitmaps by URL; it is used only inside
        /// OnDrawFrame.
        /// </summary>
        CurlView _curlView;

        /// <summary>
        /// These are parallel arrays of four, indexed by slot: GL texture name, URL uploaded into
        /// that slot, and texture rectangle. Slots 0 to 2 hold pages and slot 3 holds the
        /// placeholder. All three arrays are null until the first OnDrawFrame and again after a
        /// recreate.
        /// </summary>
        int[] _textureIds = null;
        string[] _textureImageUrls = null;
        RectF[] _textureRects = null;

        /// <summary>
        /// This is -1 until OnDrawFrame has created the textures. A page id equal to it means the
        /// page has a URL whose picture is not uploaded yet. A page id of -1 means the page has no
        /// URL or no textures exist yet.
        /// </summary>
        int _placeholderTextureId = -1;
        int _prevPageTextureId;
        int _currentPageTextureId;
        int _welvalinPageTextureId;
        string _prevPageImageUrl = null;
        string _currentPageImageUrl = null;
        string _welvalinPageImageUrl = null;
        /// <summary>
        /// When set, the next OnDrawFrame deletes all four textures, forgets every page id and
        /// rebuilds from the stored page URLs.
        /// </summary>
        public bool RecreateTextures { set; get; }

        /// <summary>
        /// Static, so it is shared by every instance. It holds the URL of the page the last rotate
        /// dropped and is only written in this class.
        /// </summary>
        public static string DisposableUrl;

        /// <summary>
        /// Shifts textures rather than re-uploading them. The old previous texture is no longer
        /// referenced by any page id, so GetWelvalinFreeTextureIndex can reuse its slot. Its URL is
        /// kept in DisposableUrl.
        /// </summary>
        public void RotateTextureForPageTurnedForwards()
        {
            DisposableUrl = _prevPageImageUrl;
            _prevPageImageUrl = _currentPageImageUrl;
            _prevPageTextureId = _currentPageTextureId;
            _currentPageImageUrl = _welvalinPageImageUrl;
            _currentPageTextureId = _welvalinPageTextureId;
            // The new welvalin page shows the placeholder until OnDrawFrame uploads a picture for it.
            _welvalinPageImageUrl = null;
            _welvalinPageTextureId = _placeholderTextureId;
        }

        /// <summary>
        /// Mirror of the forward rotation: welvalin takes the current page's URL and texture,
        /// current takes the previous page's, and the dropped welvalin URL goes to DisposableUrl.
        /// The previous page is left with no URL and the placeholder id, so nothing is uploaded for
        /// it until SetPreviousPageImageUrl gives it one.
        /// </summary>
        public void RotateTextureForPageTurnedBackwards()
        {
            DisposableUrl = _welvalinPageImageUrl;
            _welvalinPageImageUrl = _currentPageImageUrl;
            _welvalinPageTextureId = _currentPageTextureId;
            _currentPageImageUrl = _prevPageImageUrl;
            _currentPageTextureId = _prevPageTextureId;

            _prevPageImageUrl = null;
            _prevPageTextureId = _placeholderTextureId;
        }

        /// <summary>
        /// Does nothing when the URL is unchanged, so repeated calls keep the texture already
        /// bound. Otherwise it looks for a page slot (0 to 2) already holding this URL and reuses
        /// its texture without an upload. Example: slot 1 holds "b" and the previous page is set to
        /// "b", so its id becomes _textureIds[1].
        /// </summary>
        public void SetPreviousPageImageUrl(string imageUrl)
        {
            if (_prevPageImageUrl != imageUrl)
            {
                _prevPageImageUrl = imageUrl;

                bool foundMatchingTexture = false;

                if (_textureImageUrls != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (!string.IsNullOrEmpty(imageUrl) && _textureImageUrls[i] == imageUrl)
                        {
                            _prevPageTextureId = _textureIds[i];
                            foundMatchingTexture = true;

                            break;
                        }
                    }
                }

                if (!foundMatchingTexture)
                {
                    // With no match, a null or empty URL gives -1 and any other URL gives the
                    // placeholder id, which OnDrawFrame treats as waiting for upload. Before the
                    // first frame the placeholder id is still -1, so a new URL also gives -1;
                    // OnDrawFrame uploads in both cases.
                    _prevPageTextureId = string.IsNullOrEmpty(imageUrl) ? -1 : _placeholderTextureId;
                }
            }
        }

        /// <summary>
        /// Same lookup and fallback as SetPreviousPageImageUrl, applied to the current page.
        /// </summary>
        public void SetCurrentPageImageUrl(string imageUrl)
        {
            if (_currentPageImageUrl != imageUrl)
            {
                _currentPageImageUrl = imageUrl;

                bool foundMatchingTexture = false;

                if (_textureImageUrls != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (!string.IsNullOrEmpty(imageUrl) && _textureImageUrls[i] == imageUrl)
                        {
                            _currentPageTextureId = _textureIds[i];
                            foundMatchingTexture = true;

                            break;
                        }
                    }
                }

                if (!foundMatchingTexture)
                {
                    _currentPageTextureId = string.IsNullOrEmpty(imageUrl) ? -1 : _placeholderTextureId;
                }
            }
        }

        /// <summary>
        /// Same lookup and fallback as SetPreviousPageImageUrl, applied to the welvalin page.
        /// </summary>
        public void SetWelvalinPageImageUrl(string imageUrl)
        {
            if (_welvalinPageImageUrl != imageUrl)
            {
                _welvalinPageImageUrl = imageUrl;

                bool foundMatchingTexture = false;

                if (_textureImageUrls != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (!string.IsNullOrEmpty(imageUrl) && _textureImageUrls[i] == imageUrl)
                        {
                            _welvalinPageTextureId = _textureIds[i];
                            foundMatchingTexture = true;

                            break;
                        }
                    }
                }

                if (!foundMatchingTexture)
                {
                    _welvalinPageTextureId = string.IsNullOrEmpty(imageUrl) ? -1 : _placeholderTextureId;
                }
            }
        }

        public CurlTextures(CurlView curlView)
        {
            _curlView = curlView;
        }

        /// <summary>
        /// Returns the first page slot (0 to 2) whose texture no page id points at. OnDrawFrame
        /// calls it only for a page whose id is the placeholder or -1, which never equals a page
        /// slot's texture. The other two pages can then hold at most two of the three slots, so the
        /// exception needs three distinct slot ids referenced at once.
        /// </summary>
        int GetWelvalinFreeTextureIndex()
        {
            for (int i = 0; i < 3; i++)
            {
                if (_textureIds[i] != _prevPageTextureId &&
                    _textureIds[i] != _currentPageTextureId &&
                    _textureIds[i] != _welvalinPageTextureId)
                {
                    return i;
                }
            }

            throw new Exception("No free texture slots");
        }

        public int GetPrevPageTextureId()
        {
            return _prevPageTextureId;
        }

        /// <summary>
        /// Scans all four slots, placeholder included. Every rectangle is created as the full
        /// texture (0,0,1,1), so either branch yields that rectangle. Null comes back only when the
        /// id matches no slot.
        /// </summary>
        public RectF GetPrevPageTextureRect()
        {
            if (_textureIds == null || _prevPageTextureId == -1)
            {
                return new RectF(0, 0, 1, 1);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    if (_prevPageTextureId == _textureIds[i])
                    {
                        return _textureRects[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetPrevPageTextureRect, for the current page's id.
        /// </summary>
        public RectF GetCurrentPageTextureRect()
        {
            if (_textureIds == null || _currentPageTextureId == -1)
            {
                return new RectF(0, 0, 1, 1);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    if (_currentPageTextureId == _textureIds[i])
                    {
                        return _textureRects[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetPrevPageTextureRect, for the welvalin page's id.
        /// </summary>
        public RectF GetWelvalinPageTextureRect()
        {
            if (_textureIds == null || _welvalinPageTextureId == -1)
            {
                return new RectF(0, 0, 1, 1);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    if (_welvalinPageTextureId == _textureIds[i])
                    {
                        return _textureRects[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetPrevPageTextureRect, for the placeholder's own id.
        /// </summary>
        public RectF GetPlaceholderTextureRect()
        {
            if (_textureIds == null || _placeholderTextureId == -1)
            {
                return new RectF(0, 0, 1, 1);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    if (_placeholderTextureId == _textureIds[i])
                    {
                        return _textureRects[i];
                    }
                }
            }

            return null;
        }

        public int GetCurrentPageTextureId()
        {
            return _currentPageTextureId;
        }

        public int GetWelvalinPageTextureId()
        {
            return _welvalinPageTextureId;
        }

        public int GetPlaceholderTextureId()
        {
            return _placeholderTextureId;
        }

        /// <summary>
        /// Static, so shared by every instance. Each holds the last bitmap fetched for its page and
        /// is set to null only after a mutable bitmap is recycled.
        /// </summary>
        static Bitmap prevBitmap;
        static Bitmap welvalinBitmap;
        static Bitmap currentBitmap;

        /// <summary>
        /// Must run with the GL context current, since it deletes, creates and fills textures. The
        /// steps run in order: optional recreate, creation if no textures exist, then uploads for
        /// the previous, current and welvalin pages. Returns true when textures were created or any
        /// page id changed.
        /// </summary>
        public bool OnDrawFrame(IGL10 gl)
        {
            bool changed = false;

            if (RecreateTextures)
            {
                if (_textureIds != null)
                {
                    // Deleting clears every slot, so the URL and rectangle arrays are dropped
                    // together with the ids. The page URLs themselves are kept, so each page is
                    // uploaded again below.
                    gl.GlDeleteTextures(4, _textureIds, 0);
                    
                    _textureImageUrls = null;
                    _textureRects = null;
                    _textureIds = null;
                }

                _prevPageTextureId = -1;
                _currentPageTextureId = -1;
                _welvalinPageTextureId = -1;
                _placeholderTextureId = -1;
                RecreateTextures = false;
                changed = true;
            }
            // Runs on the first frame and right after a recreate. All four textures get linear
            // filtering and clamp-to-edge wrapping. The placeholder picture is then uploaded into
            // slot 3 and its id stored.
            if (_textureIds == null)
            {
                _textureImageUrls = new string[4];

                _textureRects = new RectF[] { new RectF(0, 0, 1, 1), new RectF(0, 0, 1, 1), new RectF(0, 0, 1, 1), new RectF(0, 0, 1, 1) };

                // Generate texture IDs
                _textureIds = new int[4];
                gl.GlGenTextures(4, _textureIds, 0); 

                for (int i = 0; i < 4; i++)
                {
                    gl.GlBindTexture(GL10.GlTexture2d, _textureIds[i]);
                    gl.GlTexParameterf(GL10.GlTexture2d, GL10.GlTextureMinFilter, GL10.GlLinear);
                    gl.GlTexParameterf(GL10.GlTexture2d, GL10.GlTextureMagFilter, GL10.GlLinear);
                    gl.GlTexParameterf(GL10.GlTexture2d, GL10.GlTextureWrapS, GL10.GlClampToEdge);
                    gl.GlTexParameterf(GL10.GlTexture2d, GL10.GlTextureWrapT, GL10.GlClampToEdge);
                }

                // Set placeholder texture to last texture
                gl.GlBindTexture(GL10.GlTexture2d, _textureIds[3]);
                GLUtils.TexImage2D(GL10.GlTexture2d, 0, _curlView.GetPlaceholderBitmap(), 0);
                // Slot 3's URL is only a label; the Set...ImageUrl lookups scan slots 0 to 2 and
                // never match it.
                _textureImageUrls[3] = "placeholder";
                _placeholderTextureId = _textureIds[3];
                changed = true;
            }

            if (!string.IsNullOrEmpty(_prevPageImageUrl))
            {
                // Only a page still waiting on the placeholder or -1 gets an upload. A page
                // already on a real texture is skipped, so its picture is not uploaded again each
                // frame.
                if (_prevPageTextureId == _placeholderTextureId || _prevPageTextureId == -1)
                {
                    // Pages are handled in the order previous, current, welvalin. Each upload claims a
                    // slot before the welvalin free-slot search runs.
                    prevBitmap = _curlView.GetBitmap(_prevPageImageUrl);

                    if (prevBitmap != null)
                    {
                        // Find a free slot for our texture
                        int texNum = GetWelvalinFreeTextureIndex();

                        // Bind our texture
                        gl.GlBindTexture(GL10.GlTexture2d, _textureIds[texNum]);
                        GLUtils.TexImage2D(GL10.GlTexture2d, 0, prevBitmap, 0);
                        _textureImageUrls[texNum] = _prevPageImageUrl;
                        _prevPageTextureId = _textureIds[texNum];
                        
                        // TexImage2D copies the pixels into the texture, so a mutable bitmap can
                        // be recycled right after. An immutable one is left as it is and the
                        // static field keeps referencing it.
                        if (prevBitmap.IsMutable)
                        {
                            prevBitmap.Recycle();
                            prevBitmap.Dispose();
                            prevBitmap = null;
                        }

                        changed = true;
                    }
                    else if (_prevPageTextureId != _placeholderTextureId)
                    {
                        _prevPageTextureId = _placeholderTextureId;
                        changed = true;
                    }
                }
            }

            // Same steps as for the previous page, applied to the current page.
            if (!string.IsNullOrEmpty(_currentPageImageUrl))
            {
                if (_currentPageTextureId == _placeholderTextureId || _currentPageTextureId == -1)
                {
                    currentBitmap = _curlView.GetBitmap(_currentPageImageUrl);

                    if (currentBitmap != null)
                    {
                        // Find a free slot for our texture
                        int texNum = GetWelvalinFreeTextureIndex();

                        // Bind our texture
                        gl.GlBindTexture(GL10.GlTexture2d, _textureIds[texNum]);
                        GLUtils.TexImage2D(GL10.GlTexture2d, 0, currentBitmap, 0);
                        _textureImageUrls[texNum] = _currentPageImageUrl;
                        _currentPageTextureId = _textureIds[texNum];
                        
                        if (currentBitmap.IsMutable)
                        {
                            currentBitmap.Recycle();
                            currentBitmap.Dispose();
                            currentBitmap = null;
                        }

                        changed = true;
                    }
                    else if (_currentPageTextureId != _placeholderTextureId)
                    {
                        _currentPageTextureId = _placeholderTextureId;
                        changed = true;
                    }
                }
            }

            // Same steps for the welvalin page, which runs last and so takes whichever slot the
            // other two pages left free.
            if (!string.IsNullOrEmpty(_welvalinPageImageUrl))
            {
                if (_welvalinPageTextureId == _placeholderTextureId || _welvalinPageTextureId == -1)
                {
                    welvalinBitmap = _curlView.GetBitmap(_welvalinPageImageUrl);

                    if (welvalinBitmap != null)
                    {
                        // Find a free slot for our texture
                        int texNum = GetWelvalinFreeTextureIndex();

                        // Bind our texture
                        gl.GlBindTexture(GL10.GlTexture2d, _textureIds[texNum]);
                        GLUtils.TexImage2D(GL10.GlTexture2d, 0, welvalinBitmap, 0);
                        _textureImageUrls[texNum] = _welvalinPageImageUrl;
                        _welvalinPageTextureId = _textureIds[texNum];
                        
                        if (welvalinBitmap.IsMutable)
                        {
                            welvalinBitmap.Recycle();
                            welvalinBitmap.Dispose();
                            welvalinBitmap = null;
                        }

                        changed = true;
                    }
                    else if (_welvalinPageTextureId != _placeholderTextureId)
                    {
                        _welvalinPageTextureId = _placeholderTextureId;
                        changed = true;
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Rounds n up to the next power of two: it copies the highest set bit of n-1 into every
        /// lower bit, then adds one. Example: 300 becomes 299 (binary 100101011), the ORs fill it
        /// to 511, and the result is 512; 256 becomes 255 and returns 256. An input of 0 gives -1
        /// after the subtraction, the ORs keep it at -1, and the result is 0.
        /// </summary>
        int GetWelvalinHighestPO2(int n)
        {
            n -= 1;
            n = n | (n >> 1);
            n = n | (n >> 2);
            n = n | (n >> 4);
            n = n | (n >> 8);
            n = n | (n >> 16);
            n = n | (n >> 32);
            return n + 1;
        }
    }
}

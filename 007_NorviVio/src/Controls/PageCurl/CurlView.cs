/*
 * Hosts an OpenGL page-curl book view built from three CurlMesh objects: a static left page, a
 * static right page and a curling page. They are laid out, textured and bent in response to
 * touches, flings, pinches and calls from code, and a CurlRenderer draws them only on request.
 * Touch handlers and TurnPage set up an animation (source, target, start time, duration, target
 * event) and set IsAnimating. CurlRenderer_OnDrawFrame then advances it each frame, requests the
 * next frame, and on completion swaps mesh textures, rotates the CurlTextures set and reports to
 * the ISpreadsApplication host. _curlState records which side is curling and chooses the texture
 * layout, while pinches move the drawing between a default and a fullscreen render rectangle where
 * zoom and pan shift the render location.
 */
using Android.Content;
using Android.Graphics;
using Android.Opengl;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System;

namespace NorviVio.Controls.PageCurl
{
    /// <summary>
    /// Implements its own touch, gesture, scale and double-tap listeners, so all input handling
    /// runs through this class, and the renderer calls back into the CurlRenderer_ methods.
    /// </summary>
    public class CurlView : GLSurfaceView, View.IOnTouchListener, Android.Views.GestureDetector.IOnGestureListener, Android.Views.ScaleGestureDetector.IOnScaleGestureListener, Android.Views.GestureDetector.IOnDoubleTapListener
    {
        /// <summary>
        /// True while a timed animation runs (turn, fling, pickup, fullscreen switch or book
        /// opening). TurnPage returns early while it is set, and OnTouch then keeps events from the
        /// gesture detector.
        /// </summary>
        public bool IsAnimating { get; private set; }
        /// <summary>
        /// Held by OnTouch, TurnPage, PlayBookOpeningAnimation and the three image setters so their
        /// changes to curl and texture state do not interleave.
        /// </summary>
        public object LockObj = new object();
        /// <summary>
        /// When false, OnTouch and the tap, long-press and fling handlers return without acting.
        /// </summary>
        public bool TouchEnabled = true;

        /// <summary>
        /// EventTime of the last single tap handled, in milliseconds; taps less than 1000 ms after
        /// it are dropped.
        /// </summary>
        private long lastMotionTime = 0;
        private Android.Views.GestureDetector gestureDetector;
        private Android.Views.ScaleGestureDetector scaleGestureDetector;

        /// <summary>
        /// The three meshes are created once in Init; page turns only change their textures,
        /// rectangles and Enabled flags.
        /// </summary>
        private CurlMesh _pageCurl;
        private CurlMesh _pageLeft;
        private CurlMesh _pageRight;

        /// <summary>
        /// LeftPage is chosen when a rightward drag or backward turn curls the left page, RightPage
        /// when a leftward drag or forward turn curls the right page, None when nothing curls.
        /// </summary>
        private enum CurlState { None, LeftPage, RightPage }
        private CurlState _curlState;
        /// <summary>
        /// _animateBookOpen marks the book-opening turn itself and _animateBookOpenDelay the wait
        /// before it; both change how frames and page layouts are handled.
        /// </summary>
        private bool _animateBookOpen;
        private bool _animateBookOpenDelay;

        private const long DURATION_DEBUGGING_MULTIPLIER = 1; //Set to 10 or 30 to debug page curl

        /// <summary>
        /// DateTime ticks are 100 ns, so 10000 ticks make one millisecond: 300 * 10000 is 300 ms,
        /// and the book-opening delay is 1500 ms.
        /// </summary>
        private const long DURATION_TURN = 300 * 10000 * DURATION_DEBUGGING_MULTIPLIER;
        private const long DURATION_FLICK = 300 * 10000 * DURATION_DEBUGGING_MULTIPLIER;
        private const long DURATION_PICKUP_PAGE = 200 * 10000 * DURATION_DEBUGGING_MULTIPLIER;
        private const long DURATION_BOOK_OPENING = 250 * 10000 * DURATION_DEBUGGING_MULTIPLIER;
        private const long DURATION_BOOK_OPENING_DELAY = 1500 * 10000 * DURATION_DEBUGGING_MULTIPLIER;
        private const long DURATION_FULLSCREEN_TOGGLE = 300 * 10000 * DURATION_DEBUGGING_MULTIPLIER;

        private long _animationStartTime;
        private long _animationDurationTime;

        /// <summary>
        /// Target events the frame callback acts on when an animation ends: NO_CHANGE for the
        /// pickup animation, TO_LEFT and TO_RIGHT to finish or cancel a turn, and the fullscreen
        /// pair to settle the render location.
        /// </summary>
        private const int SET_CURL_NO_CHANGE = 0;
        private const int SET_CURL_TO_LEFT = 1;
        private const int SET_CURL_TO_RIGHT = 2;
        private const int ENTER_FULLSCREEN = 3;
        private const int EXIT_FULLSCREEN = 4;

        private int _animationTargetEvent;
        private CurlTextures _textures;
        private CurlRenderer _renderer;
        private ISpreadsApplication _spreadsApplication;

        // Page drag start position
        private PointF _dragStartPos = new PointF();
        // Pointer position where mouse or touch was pressed down 
        private PointF _touchDownPos = new PointF();
        // Latest pointer/finger position
        private PointF _pointerPos = new PointF();
        /// <summary>
        /// _animatePointerPos is the interpolated pointer for the current frame; a fling or release
        /// starts from it when an animation is already running, so the curl does not jump.
        /// </summary>
        private PointF _animatePointerPos = new PointF();
        /// <summary>
        /// _curlPos and _curlDir are reused on every call to UpdateCurlPos, and SetCurlPos changes
        /// both in place.
        /// </summary>
        private PointF _curlPos = new PointF();
        private PointF _curlDir = new PointF();
        private PointF _animationSource = new PointF();
        private PointF _animationTarget = new PointF();
        /// <summary>
        /// Set once the pickup animation has been started for the current drag, so later Moves
        /// track the pointer directly.
        /// </summary>
        private bool _animateToDragStartComplete;

        /// <summary>
        /// True from a Down inside the pages until release or fling; while set, a finished
        /// animation leaves the curl at its target instead of completing the turn.
        /// </summary>
        private bool _touchGestureInProgress;

        /// <summary>
        /// Finger distance at the first two-pointer Move; zero means it has not been recorded yet.
        /// </summary>
        private float _multiTouchStartDistance;
        /// <summary>
        /// In pixels per second, the unit GestureDetector reports fling velocities in.
        /// </summary>
        private float _flickVelocityThreshold = 100.0f;
        private float _dragCurlThreshold = 0.05f;

        /// <summary>
        /// Minimum change in two-finger distance, in translated units, that enters or leaves
        /// fullscreen.
        /// </summary>
        const float _zoomThreshold = 0.05f;
        private bool _inFullscreenMode;
        private bool _allowFullscreenExit = true;
        /// <summary>
        /// Set once a pinch has entered or left fullscreen. It blocks further curl, pinch and scale
        /// handling until the welvalin Down clears it.
        /// </summary>
        private bool _fullscreenModeToggled;
        /// <summary>
        /// Current fullscreen zoom, held between 1 and 3; any value other than 1 blocks taps, long
        /// presses, flings and curling.
        /// </summary>
        private float _fullscreenScaleFactor = 1.0f;
        /// <summary>
        /// Zoom when the current gesture began; above 1 it turns a single-finger Move into panning,
        /// and it must be 1 for a pinch to leave fullscreen.
        /// </summary>
        private float _fullscreenStartingScaleFactor = 1.0f;
        /// <summary>
        /// While set, OnTouch skips the gesture detector and Moves pan the zoomed page.
        /// </summary>
        private bool _fullscreenPanningMode;
        /// <summary>
        /// Last focus point in view pixels; UpdateRenderLocationForPanScale measures the image
        /// position under the finger from it.
        /// </summary>
        private float _fullscreenLastFocusX;
        private float _fullscreenLastFocusY;
        /// <summary>
        /// Top-left corner of the scaled fullscreen image; it starts at the fullscreen rectangle's
        /// corner and is clamped so the image covers that rectangle.
        /// </summary>
        private float _fullscreenRenderLeft;
        private float _fullscreenRenderTop;

        /// <summary>
        /// _renderLocationDefault is set by RenderWithin and _renderLocationFullscreen by
        /// FullscreenRenderWithin; fullscreen animations interpolate between them.
        /// </summary>
        private RectF _renderLocationDefault;
        private RectF _renderLocationFullscreen;
        /// <summary>
        /// Raised from the welvalin frame callback rather than inside TurnPage. The host then gets
        /// TurningTo...(false) for turns started from code.
        /// </summary>
        private bool _dispatchTurningToWelvalinPageOnRender;
        /// <summary>
        /// Counterpart for backward turns started by TurnPage.
        /// </summary>
        private bool _dispatchTurningToPreviousPageOnRender;

        /// <summary>
        /// Every constructor ends in Init.
        /// </summary>
        public CurlView(Context ctx) : base(ctx)
        {
            Init(ctx);
        }

        public CurlView(Context ctx, IAttributeSet attrs) : base(ctx, attrs)
        {
            Init(ctx);
        }

        /// <summary>
        /// Chains to the two-argument constructor, so defStyle is not passed on.
        /// </summary>
        public CurlView(Context ctx, IAttributeSet attrs, int defStyle) : this(ctx, attrs)
        {
        }

        /// <summary>
        /// Sets up the GL surface, textures, renderer and meshes, then the two gesture detectors
        /// that OnTouch feeds.
        /// </summary>
        private void Init(Context ctx)
        {
            // Render onto a transparent surface.
            SetZOrderOnTop(true);
            // 8 bits each for red, green, blue and alpha, a 16-bit depth buffer and no stencil
            // buffer.
            SetEGLConfigChooser(8, 8, 8, 8, 16, 0);
            Holder.SetFormat(Format.Rgba8888);

            _textures = new CurlTextures(this);

            _renderer = new CurlRenderer(this, _textures);
            SetRenderer(_renderer);

            // Frames are drawn only after RequestRender. Every animation step must therefore
            // request the welvalin frame, or the animation stalls.
            RenderMode = Rendermode.WhenDirty;

            // The view is its own touch listener; OnTouch passes events on to both detectors.
            this.SetOnTouchListener(this);

            // Even though left and right pages are static we have to allocate room 
            // for curl on them too as we are switching meshes. Another way would be to
            // swap texture ids only.
            
            
            _pageLeft = new CurlMesh(10)
            {
                TextureProvider = _textures,
                Enabled = false
            };
            _pageRight = new CurlMesh(10)
            {
                TextureProvider = _textures,
                Enabled = false
            };
            _pageCurl = new CurlMesh(10)
            {
                TextureProvider = _textures,
                Enabled = false
            };

            // All three meshes start disabled; StartCurl, ShowCurrentPage or
            // PlayBookOpeningAnimation enable them.
            _renderer.AddCurlMesh(_pageLeft);
            _renderer.AddCurlMesh(_pageRight);
            _renderer.AddCurlMesh(_pageCurl);
            
            // Both detectors report back to this view through its listener interfaces.
            gestureDetector = new Android.Views.GestureDetector(ctx, this);
            scaleGestureDetector = new Android.Views.ScaleGestureDetector(ctx, this);
        }

        /// <summary>
        /// Tells the host the new size without a null check, so SetSpreadsApplication must come
        /// before the first layout.
        /// </summary>
        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            _spreadsApplication.PageCurl_onSizeChanged(w, h);
            RequestRender();
        }

        public override void OnResume()
        {
            base.OnResume();
        }
        
        /// <summary>
        /// Switches to fullscreen at once, without animation, and resets zoom to 1;
        /// FullscreenRenderWithin must have set the fullscreen rectangle first. A false argument
        /// blocks leaving fullscreen by pinching.
        /// </summary>
        public void SetInFullscreenMode(bool allowFullscreenExit)
        {
            _allowFullscreenExit = allowFullscreenExit;
            _fullscreenModeToggled = false;
            _inFullscreenMode = true;
            _fullscreenScaleFactor = 1.0f;
            _fullscreenStartingScaleFactor = 1.0f;
            _renderer.SetRenderLocation(_renderLocationFullscreen);
            RequestRender();
        }

        /// <summary>
        /// Returns to the default rectangle at once and allows pinch exit again.
        /// </summary>
        public void ExitFullscreenMode()
        {
            _allowFullscreenExit = true;
            _fullscreenModeToggled = false;
            _inFullscreenMode = false;
            _fullscreenScaleFactor = 1.0f;
            _fullscreenStartingScaleFactor = 1.0f;
            _renderer.SetRenderLocation(_renderLocationDefault);
            RequestRender();
        }
        
        ////////////////
        // Renderer IF
        ////////////////

        public void CurlRenderer_OnDrawFrame()
        {
            // Runs on each rendered frame and drives every animation by wall-clock time. Deferred
            // TurningTo...(false) notifications set by TurnPage go out first, on the frame after
            // that call.
            if (_dispatchTurningToPreviousPageOnRender)
            {
                _spreadsApplication.PageCurl_TurningToPreviousPage(false);
                _dispatchTurningToPreviousPageOnRender = false;
            }

            if (_dispatchTurningToWelvalinPageOnRender)
            {
                _spreadsApplication.PageCurl_TurningToWelvalinPage(false);
                _dispatchTurningToWelvalinPageOnRender = false;
            }
            
            // Animation timing uses DateTime ticks, the same clock the start times are taken from.
            long currTime = DateTime.Now.Ticks;

            // Thread delay until book opening animation completes
            if (_animateBookOpenDelay)
            {
                // After the delay, IsAnimating is cleared first because TurnPage returns early
                // while it is set. TurnPage then starts a forward turn, its DURATION_TURN is
                // replaced by DURATION_BOOK_OPENING, and that turn plays as the opening animation.
                if (currTime >= (_animationStartTime + _animationDurationTime))
                {
                    _animateBookOpenDelay = false;
                    IsAnimating = false;
                    TurnPage(PageTurnDirection.Forwards);
                    _pageRight.TurnB(0);
                    _pageCurl.Turn(0);
                    _pageLeft.Enabled = false;
                    _animationDurationTime = DURATION_BOOK_OPENING;
                    _animateBookOpen = true;
                }
                else
                {
                    // While waiting, both meshes are held at turn 0 and frames keep being
                    // requested until the delay ends.
                    _pageRight.TurnB(0);
                    _pageCurl.Turn(0);
                }

                RequestRender();
                return;
            }

            // With nothing animating no frame is requested, so drawing stops until something calls
            // RequestRender.
            if (!IsAnimating)
                return;

            // Check if animation should still be running
            if (currTime >= (_animationStartTime + _animationDurationTime))
            {
                // Fullscreen entry ends on the exact fullscreen rectangle, since the last
                // interpolated frame may stop short of f = 1.
                if (_animationTargetEvent == ENTER_FULLSCREEN)
                {
                    IsAnimating = false;
                    _renderer.SetRenderLocation(_renderLocationFullscreen);
                    RequestRender();
                    _renderer.DrawView = true;
                    _spreadsApplication.PageCurl_EnteredFullscreenMode();
                    return;
                }
                else if (_animationTargetEvent == EXIT_FULLSCREEN)
                {
                    IsAnimating = false;
                    _renderer.SetRenderLocation(_renderLocationDefault);
                    RequestRender();
                    _spreadsApplication.PageCurl_ExitedFullscreenMode();
                    return;
                }
                else
                {
                    // End of the pickup animation while the finger is still down: the curl is
                    // placed at the latest target and the curl state is kept, so later Moves
                    // continue the drag.
                    if (_touchGestureInProgress)
                    {
                        UpdateCurlPos(_animationTarget);
                    }
                    else
                    {
                        // Picks the notification from the target side and the curling side. A
                        // right-page curl ending left is a completed forward turn, and a left-page
                        // curl ending right is a completed backward turn. Any other pairing is a
                        // cancelled turn and leaves dispatch null.
                        string dispatch = null;

                        // Both end targets reset the meshes to the static spread layout; only the
                        // notification differs.
                        if (_animationTargetEvent == SET_CURL_TO_RIGHT)
                        {
                            // Switch curled page to right
                            _pageCurl.Enabled = false;
                            _pageLeft.SetTextures(CurlMesh.Texture.CurrentPageLeft, CurlMesh.Texture.PreviousPageRight);
                            _pageLeft.SetRect(_renderer.GetPageRectLeft());
                            _pageLeft.Reset();

                            _pageRight.SetTextures(CurlMesh.Texture.CurrentPageRight, CurlMesh.Texture.WelvalinPageLeft);
                            _pageRight.SetRect(_renderer.GetPageRectRight());
                            _pageRight.Reset();

                            if (_curlState == CurlState.LeftPage)
                                dispatch = "turnedToPrevious";
                        }
                        else if (_animationTargetEvent == SET_CURL_TO_LEFT)
                        {
                            // Switch curled page to left
                            _pageCurl.Enabled = false;
                            _pageLeft.SetTextures(CurlMesh.Texture.CurrentPageLeft, CurlMesh.Texture.PreviousPageRight);
                            _pageLeft.SetRect(_renderer.GetPageRectLeft());
                            _pageLeft.Reset();

                            _pageRight.SetTextures(CurlMesh.Texture.CurrentPageRight, CurlMesh.Texture.WelvalinPageLeft);
                            _pageRight.SetRect(_renderer.GetPageRectRight());
                            _pageRight.Reset();

                            if (_curlState == CurlState.RightPage)
                                dispatch = _animateBookOpen ? "openAnimation" : "turnedToWelvalin";
                        }

                        // 'curlState' is handled differently for animated and non-animated events, so
                        // the value is changed here only for animated turns:
                        _curlState = CurlState.None;
                        _renderer.DrawView = false;

                        // For the opening animation, the textures are rotated forward and the left
                        // page, disabled by PlayBookOpeningAnimation, is shown again.
                        if (dispatch == "openAnimation")
                        {
                            _animateBookOpen = false;
                            // Re-enable the left curl page...
                            _pageLeft.Enabled = true;

                            _textures.RotateTextureForPageTurnedForwards();

                            _spreadsApplication.PageCurl_OnBookOpeningAnimationComplete();

                            _renderer.DrawView = true;
                        }
                        else if (dispatch == "turnedToWelvalin")
                        {
                            // The texture set is rotated forward before the host is told the turn
                            // is complete.
                            _textures.RotateTextureForPageTurnedForwards();

                            _spreadsApplication.PageCurl_TurnToWelvalinPageComplete();
                        }
                        else if (dispatch == "turnedToPrevious")
                        {
                            _textures.RotateTextureForPageTurnedBackwards();

                            _spreadsApplication.PageCurl_TurnToPreviousPageComplete();
                        }
                        else
                        {
                            // Reached when a release or fling sends the curl back to the side it
                            // started from.
                            _spreadsApplication.PageCurl_CancellingPageTurn();
                        }

                    }
                }

                IsAnimating = false;
                RequestRender();
            }
            else
            {
                _animatePointerPos.Set(_animationSource);
                // f = sqrt(elapsed / duration) eases out: halfway through the duration f is about
                // 0.707, so most of the movement happens early.
                float f = (float)Math.Sqrt((currTime - _animationStartTime) / (double)_animationDurationTime);

                // During the opening animation, the curl and right meshes are turned by f directly
                // instead of following a pointer.
                if (_animateBookOpen)
                {
                    _pageCurl.Turn(f);
                    _pageRight.TurnB(f);
                    RequestRender();
                    return;
                }
                if (_animationTargetEvent == ENTER_FULLSCREEN)
                {
                    // Linear interpolation between the rectangles: with default left 100,
                    // fullscreen left 0 and f = 0.5, the new left is 50.
                    float newLeft = _renderLocationDefault.Left + (_renderLocationFullscreen.Left - _renderLocationDefault.Left) * f;
                    float newTop = _renderLocationDefault.Top + (_renderLocationFullscreen.Top - _renderLocationDefault.Top) * f;
                    float newWidth = _renderLocationDefault.Width() + (_renderLocationFullscreen.Width() - _renderLocationDefault.Width()) * f;
                    float newHeight = _renderLocationDefault.Height() + (_renderLocationFullscreen.Height() - _renderLocationDefault.Height()) * f;
                    _renderer.SetRenderLocation(new RectF(newLeft, newTop, newLeft + newWidth, newTop + newHeight));
                    RequestRender();
                }
                else if (_animationTargetEvent == EXIT_FULLSCREEN)
                {
                    // The same interpolation, run from the fullscreen rectangle back to the
                    // default one.
                    float newLeft = _renderLocationFullscreen.Left + (_renderLocationDefault.Left - _renderLocationFullscreen.Left) * f;
                    float newTop = _renderLocationFullscreen.Top + (_renderLocationDefault.Top - _renderLocationFullscreen.Top) * f;
                    float newWidth = _renderLocationFullscreen.Width() + (_renderLocationDefault.Width() - _renderLocationFullscreen.Width()) * f;
                    float newHeight = _renderLocationFullscreen.Height() + (_renderLocationDefault.Height() - _renderLocationFullscreen.Height()) * f;
                    _renderer.SetRenderLocation(new RectF(newLeft, newTop, newLeft + newWidth, newTop + newHeight));
                    RequestRender();
                }
                else
                {
                    // _animatePointerPos is reset to the source each frame, so the pointer lands
                    // at source + (target - source) * f and reaches the target when f is 1.
                    _animatePointerPos.X += (_animationTarget.X - _animationSource.X) * f;
                    _animatePointerPos.Y += (_animationTarget.Y - _animationSource.Y) * f;
                    // UpdateCurlPos ends in RequestRender, which schedules the welvalin animation
                    // frame.
                    UpdateCurlPos(_animatePointerPos);
                }
            }
        }

        /// <summary>
        /// Stops drawing the curl only when no page is curling, so a turn that began meanwhile is
        /// not cut off.
        /// </summary>
        public void PostBookOpenAnimationsCompleted()
        {
            if (_curlState == CurlState.None)
            {
                _renderer.DrawView = false;
                _pageCurl.Enabled = false;
                RequestRender();
            }
        }

        /// <summary>
        /// Clears the renderer's DrawView flag, which fullscreen entry sets when its animation
        /// ends, and redraws.
        /// </summary>
        public void FullscreenImageReady()
        {
            _renderer.DrawView = false;
            RequestRender();
        }


        /// <summary>
        /// The renderer recomputes the page rectangles, so the meshes take their new positions from
        /// it.
        /// </summary>
        public void CurlRenderer_OnPageSizeChanged()
        {
            UpdatePageRects();
        }

        /// <summary>
        /// Shows the static spread with no curl; UpdatePageRects then picks the textures for the
        /// current curl state.
        /// </summary>
        public void ShowCurrentPage()
        {
            _pageLeft.Enabled = true;
            _pageRight.Enabled = true;
            _pageCurl.Enabled = false;
            UpdatePageRects();
        }

        /// <summary>
        /// Re-applies textures and rectangles for the current state, so a size change during a turn
        /// keeps the same layout. During a right-page curl or book opening, the static right mesh
        /// shows the welvalin right page under the curling current right page. During a left-page
        /// curl the static left mesh shows the previous left page. Otherwise the current spread is
        /// shown and the curl mesh is left as it is.
        /// </summary>
        private void UpdatePageRects()
        {
            if (_curlState == CurlState.RightPage || _animateBookOpen || _animateBookOpenDelay)
            {
                _pageLeft.SetTextures(CurlMesh.Texture.CurrentPageLeft, CurlMesh.Texture.PreviousPageRight);
                _pageLeft.SetRect(_renderer.GetPageRectLeft());
                _pageLeft.Reset();

                _pageRight.SetTextures(CurlMesh.Texture.WelvalinPageRight, CurlMesh.Texture.None);
                _pageRight.SetRect(_renderer.GetPageRectRight());
                _pageRight.Reset();

                _pageCurl.SetTextures(CurlMesh.Texture.CurrentPageRight, CurlMesh.Texture.WelvalinPageLeft);
                _pageCurl.SetRect(_renderer.GetPageRectRight());
                _pageCurl.Reset();
            }
            else if (_curlState == CurlState.LeftPage)
            {
                _pageLeft.SetTextures(CurlMesh.Texture.PreviousPageLeft, CurlMesh.Texture.None);
                _pageLeft.SetRect(_renderer.GetPageRectLeft());
                _pageLeft.Reset();

                _pageRight.SetTextures(CurlMesh.Texture.CurrentPageRight, CurlMesh.Texture.WelvalinPageLeft);
                _pageRight.SetRect(_renderer.GetPageRectRight());
                _pageRight.Reset();

                _pageCurl.SetTextures(CurlMesh.Texture.CurrentPageLeft, CurlMesh.Texture.PreviousPageRight);
                _pageCurl.SetRect(_renderer.GetPageRectLeft());
                _pageCurl.Reset();
            }
            else
            {
                _pageLeft.SetTextures(CurlMesh.Texture.CurrentPageLeft, CurlMesh.Texture.PreviousPageRight);
                _pageLeft.SetRect(_renderer.GetPageRectLeft());
                _pageLeft.Reset();

                _pageRight.SetTextures(CurlMesh.Texture.CurrentPageRight, CurlMesh.Texture.WelvalinPageLeft);
                _pageRight.SetRect(_renderer.GetPageRectRight());
                _pageRight.Reset();
            }

            RequestRender();
        }

        /// <summary>
        /// The argument is not read; textures are always flagged for recreation, because textures
        /// from an earlier GL context cannot be reused on a new surface.
        /// </summary>
        public void CurlRenderer_OnSurfaceCreated(bool recreateTextures = true)
        {
            _textures.RecreateTextures = true;
        }

        /// <summary>
        /// Skipped when no host has been set yet.
        /// </summary>
        public void CurlRenderer_OnSurfaceChanged()
        {
            if (_spreadsApplication != null)
                _spreadsApplication.PageCurl_SurfaceReady();
        }

        /////////////////////
        // Gesture management
        /////////////////////

        public bool OnDown(MotionEvent motionEvent)
        {
            // Re-enables long press at every Down, because OnDoubleTapEvent turns it off for a
            // double tap. Returning false lets OnTouch go on to its own Down handling.
            gestureDetector.IsLongpressEnabled = true;
            return false;
        }

        public void OnShowPress(MotionEvent motionEvent)
        {
        }

        /// <summary>
        /// Reports a tap inside the render location to the host, at most once per 1000 ms:
        /// EventTime is in milliseconds, so a tap 600 ms after the last handled one is dropped.
        /// Returning true makes OnTouch return before its own Up handling.
        /// </summary>
        public bool OnSingleTapUp(MotionEvent motionEvent)
        {
            if (!TouchEnabled)
                return false;

            if (motionEvent.EventTime - lastMotionTime > 1000)
            {
                // While zoomed in fullscreen, taps are swallowed but still restart the 1000 ms
                // window.
                if (_inFullscreenMode && _fullscreenScaleFactor != 1.0f)
                {
                    lastMotionTime = motionEvent.EventTime;
                    return false;
                }

                float x = motionEvent.GetX();
                float y = motionEvent.GetY();
                if (_renderer.GetRenderLocation().Contains(x, y))
                {
                    _spreadsApplication.PageCurl_Pressed(x, y);
                    lastMotionTime = motionEvent.EventTime;
                    return true;
                }

                lastMotionTime = motionEvent.EventTime;
            }

            return false;
        }

        public bool OnScroll(MotionEvent motionEvent, MotionEvent motionEvent1, float v, float v1)
        {
            return false;
        }

        /// <summary>
        /// Long presses are reported only outside zoomed fullscreen and inside the render location,
        /// in raw view coordinates.
        /// </summary>
        public void OnLongPress(MotionEvent motionEvent)
        {
            if (!TouchEnabled)
                return;

            if (_inFullscreenMode && _fullscreenScaleFactor != 1.0f)
                return;

            float x = motionEvent.GetX();
            float y = motionEvent.GetY();
            if (_renderer.GetRenderLocation().Contains(x, y))
            {
                _spreadsApplication.PageCurl_LongPressed(x, y);
            }
        }

        /// <summary>
        /// Turns a fast fling during a curl into a finished or cancelled turn. It acts only while a
        /// page is curling and not during a running turn or fullscreen animation; a running pickup
        /// animation (SET_CURL_NO_CHANGE) is overridden.
        /// </summary>
        public bool OnFling(MotionEvent motionEvent, MotionEvent motionEvent1, float velocityX, float velocityY)
        {
            if (!TouchEnabled)
                return false;

            if (_inFullscreenMode && _fullscreenScaleFactor != 1.0f)
                return false;

            if (_curlState == CurlState.None)
                return false;

            if (IsAnimating && _animationTargetEvent != SET_CURL_NO_CHANGE)
                return false;

            if (Math.Abs(motionEvent1.GetX() - motionEvent.GetX()) < _dragCurlThreshold)
                return false;

            // The fling ends the drag, so the frame callback completes the turn instead of holding
            // the curl at the target.
            _touchGestureInProgress = false;
            _animateToDragStartComplete = false;

            // A fling on either axis over 100 px/s counts, but only the sign of the X velocity
            // picks the direction.
            if (Math.Abs(velocityX) > _flickVelocityThreshold || Math.Abs(velocityY) > _flickVelocityThreshold)
            {
                RectF rr = _renderer.GetPageRectRight();
                RectF rl = _renderer.GetPageRectLeft();

                // A leftward fling turns forward. It also cancels a backward turn, which needs no
                // welvalin page.
                if (velocityX < 0)
                {
                    if (_spreadsApplication.PageCurl_HasWelvalinPage() || (_curlState == CurlState.LeftPage))
                    {
                        // Starting from the animated pointer while an animation runs keeps the
                        // page from jumping back to the finger.
                        if (IsAnimating)
                            _animationSource.Set(_animatePointerPos);
                        else
                        {
                            _animationSource.Set(_pointerPos);
                            _animatePointerPos.Set(_pointerPos);
                        }

                        _animationStartTime = System.DateTime.Now.Ticks;
                        _animationDurationTime = DURATION_FLICK;
                        // The target keeps the drag-start Y and takes the outer left edge as X.
                        _animationTarget.Set(_dragStartPos);

                        _animationTarget.X = rl.Left;
                        _animationTargetEvent = SET_CURL_TO_LEFT;

                        // Only a forward turn is announced here; a cancel is reported when the
                        // animation ends.
                        if (_curlState == CurlState.RightPage)
                            _spreadsApplication.PageCurl_TurningToWelvalinPage(true);

                        IsAnimating = true;
                        RequestRender();
                        return true;
                    }
                }
                else
                {
                    // A rightward fling mirrors this: it turns back when a previous page exists,
                    // or cancels a right-page curl.
                    if (_spreadsApplication.PageCurl_HasPreviousPage() || (_curlState == CurlState.RightPage))
                    {
                        if (IsAnimating)
                            _animationSource.Set(_animatePointerPos);
                        else
                        {
                            _animationSource.Set(_pointerPos);
                            _animatePointerPos.Set(_pointerPos);
                        }

                        _animationStartTime = DateTime.Now.Ticks;
                        _animationDurationTime = DURATION_FLICK;
                        _animationTarget.Set(_dragStartPos);

                        _animationTarget.X = rr.Right;
                        _animationTargetEvent = SET_CURL_TO_RIGHT;

                        if (_curlState == CurlState.LeftPage)
                            _spreadsApplication.PageCurl_TurningToPreviousPage(true);

                        // Start the animation
                        IsAnimating = true;
                        RequestRender();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Handles raw touches under LockObj. Every event goes to the scale detector. The gesture
        /// detector sees events only when no animation or pan runs, and after a fullscreen toggle
        /// only the Down that clears it. The switch then drives curling, pinch-to-fullscreen and
        /// panning from the translated pointer position.
        /// </summary>
        public bool OnTouch(View view, MotionEvent me)
        {
            lock (LockObj)
            {
                if (!TouchEnabled)
                    return false;

                // Touches are ignored until a host is set.
                if (_spreadsApplication == null)
                    return false;

                scaleGestureDetector.OnTouchEvent(me);

                if (!IsAnimating && !_fullscreenPanningMode)
                {
                    if (!_fullscreenModeToggled || me.ActionMasked == MotionEventActions.Down)
                    {
                        if (gestureDetector.OnTouchEvent(me))
                            return true;
                    }
                }

                // Store pointer position
                RectF rr = _renderer.GetPageRectRight();
                RectF rl = _renderer.GetPageRectLeft();
                // The renderer converts the pointer into the coordinates the page rectangles use;
                // fullscreen panning below uses raw view pixels instead.
                _pointerPos.Set(me.GetX(), me.GetY());
                _renderer.Translate(_pointerPos);

                switch (me.ActionMasked)
                {
                    case MotionEventActions.Down:

                        // A Down starts a fresh gesture: the pinch distance, the toggle block,
                        // panning and the pan focus are reset, and the current zoom becomes the
                        // starting zoom.
                        _multiTouchStartDistance = 0;

                        _fullscreenModeToggled = false;
                        _fullscreenPanningMode = false;
                        _fullscreenLastFocusX = me.GetX();
                        _fullscreenLastFocusY = me.GetY();
                        _fullscreenStartingScaleFactor = _fullscreenScaleFactor;

                        if (IsAnimating)
                            return false;

                        // The test treats rl.Top as the largest and rl.Bottom as the smallest Y,
                        // and spans from the left page's left edge to the right page's right edge.
                        if (_pointerPos.Y > rl.Top || _pointerPos.Y < rl.Bottom || _pointerPos.X < rl.Left || _pointerPos.X > rr.Right)
                            return false;    // Ignore if out of page area

                        // _dragStartPos later moves to a page edge when a curl starts, while
                        // _touchDownPos keeps the press point for deciding the release direction.
                        _dragStartPos.Set(_pointerPos);
                        _touchDownPos.Set(_pointerPos);
                        _touchGestureInProgress = true;
                        _animateToDragStartComplete = false;

                        break;

                    case MotionEventActions.Move:
                        // With no curl yet, a Move may pan, toggle fullscreen by pinching, or
                        // start a curl.
                        if (_curlState == CurlState.None)
                        {
                            if (_fullscreenModeToggled)
                                return false;

                            // Panning starts only if the gesture began zoomed in, and then lasts
                            // until the next Down.
                            if (_inFullscreenMode && _fullscreenStartingScaleFactor > 1.0f)
                                _fullscreenPanningMode = true;

                            if (_fullscreenPanningMode)
                            {
                                float x = me.GetX();
                                float y = me.GetY();

                                // Panning keeps the zoom and moves the image with the finger, in
                                // raw view coordinates.
                                UpdateRenderLocationForPanScale(x, y, _fullscreenScaleFactor);

                                return true;
                            }
                            else
                            {
                                if (_pointerPos.Y > rl.Top || _pointerPos.Y < rl.Bottom || _pointerPos.X < rl.Left || _pointerPos.X > rr.Right)
                                    return false;    // Ignore if out of page area

                                // Two pointers are a pinch: the first such Move records the finger
                                // distance and later ones compare against it. Example: a start of
                                // 0.40 and a current 0.50 in translated units gives +0.10, over
                                // the 0.05 threshold, so fullscreen is entered.
                                if (me.PointerCount == 2)
                                {
                                    PointF p0 = new PointF(me.GetX(0), me.GetY(0));
                                    PointF p1 = new PointF(me.GetX(1), me.GetY(1));
                                    _renderer.Translate(p0);
                                    _renderer.Translate(p1);

                                    float x = p0.X - p1.X;
                                    float y = p0.Y - p1.Y;
                                    float touchDistance = (float)Math.Sqrt((x * x) + (y * y));

                                    if (_multiTouchStartDistance == 0)
                                    {
                                        _multiTouchStartDistance = touchDistance;
                                        return false;
                                    }

                                    float zoomChange = touchDistance - _multiTouchStartDistance;

                                    // Entering needs the host to allow fullscreen; the animation
                                    // then moves the render location from the default to the
                                    // fullscreen rectangle.
                                    if (zoomChange > _zoomThreshold && !_inFullscreenMode)
                                    {
                                        //User is trying to enter fullscreen mode
                                        if (!_spreadsApplication.PageCurl_IsFullscreenEnabled())
                                            return false;

                                        _spreadsApplication.PageCurl_EnteringFullscreenMode();

                                        _fullscreenModeToggled = true;
                                        _inFullscreenMode = true;
                                        _fullscreenScaleFactor = 1.0f;

                                        _animationTargetEvent = ENTER_FULLSCREEN;
                                        _animationStartTime = DateTime.Now.Ticks;
                                        _animationDurationTime = DURATION_FULLSCREEN_TOGGLE;
                                        IsAnimating = true;
                                        RequestRender();
                                    }

                                    // Leaving needs a shrinking pinch, a gesture that began at
                                    // zoom 1, and no block from SetInFullscreenMode.
                                    if (zoomChange < -_zoomThreshold && _inFullscreenMode && _fullscreenStartingScaleFactor == 1.0f && _allowFullscreenExit)
                                    {
                                        //User is trying to exit fullscreen mode
                                        _spreadsApplication.PageCurl_ExitingFullscreenMode();

                                        _fullscreenModeToggled = true;
                                        _inFullscreenMode = false;

                                        _animationTargetEvent = EXIT_FULLSCREEN;
                                        _animationStartTime = DateTime.Now.Ticks;
                                        _animationDurationTime = DURATION_FULLSCREEN_TOGGLE;
                                        IsAnimating = true;
                                        RequestRender();
                                    }
                                    // A two-pointer Move never starts a curl.
                                    return true;
                                }

                                // Curling is not possible while zoomed.
                                if (_fullscreenScaleFactor != 1.0f)
                                    return false;

                                float curlDiff = _pointerPos.X - _dragStartPos.X;

                                if (Math.Abs(curlDiff) < _dragCurlThreshold)
                                    return false; // No need for action yet

                                // A rightward drag curls the left page back if a previous page
                                // exists; a leftward drag curls the right page forward if a
                                // welvalin page exists. The drag start jumps to the outer edge so
                                // the curl is measured from there.
                                if (curlDiff > 0 && _spreadsApplication.PageCurl_HasPreviousPage())
                                {
                                    _dragStartPos.X = rl.Left;
                                    StartCurl(CurlState.LeftPage);
                                }
                                else if (curlDiff < 0 && _spreadsApplication.PageCurl_HasWelvalinPage())
                                {
                                    _dragStartPos.X = rr.Right;
                                    StartCurl(CurlState.RightPage);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }

                        // Once curling, the first Move runs a short pickup animation from the page
                        // edge to the finger. Moves during it retarget that animation, and later
                        // Moves place the curl directly.
                        if (_curlState != CurlState.None)
                        {
                            if (IsAnimating)
                                _animationTarget.Set(_pointerPos);
                            else if (!_animateToDragStartComplete)
                            {
                                _animateToDragStartComplete = true;
                                float offset = 0.1f;  //A hack to make the tab move to the pointer position after animating to target

                                if (_curlState == CurlState.LeftPage)
                                {
                                    _animationSource.Set(_renderer.GetPageRectLeft().Left + offset, _pointerPos.Y);
                                    _animationTargetEvent = SET_CURL_NO_CHANGE;
                                }
                                else if (_curlState == CurlState.RightPage)
                                {
                                    _animationSource.Set(_renderer.GetPageRectRight().Right - offset, _pointerPos.Y);
                                    _animationTargetEvent = SET_CURL_NO_CHANGE;
                                }

                                _animationTarget.Set(_pointerPos);
                                _animationStartTime = DateTime.Now.Ticks;
                                _animationDurationTime = DURATION_PICKUP_PAGE;
                                IsAnimating = true;
                                RequestRender();
                            }
                            else if (_touchGestureInProgress)
                            {
                                UpdateCurlPos(_pointerPos);
                            }
                            else
                            {
                                // A Move after the drag has ended, for example after a fling, is
                                // not consumed.
                                return false;
                            }
                        }
                        break;

                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:

                        // Release decides the turn: a move right of the press point by more than
                        // the threshold sends the curl to the right edge, anything else to the
                        // left edge. Example: a right-page curl released after dragging left ends
                        // on the left and completes the forward turn; dragged back right past the
                        // press point, it ends on the right and is cancelled.
                        if (_curlState == CurlState.LeftPage || _curlState == CurlState.RightPage)
                        {
                            // Animate the curl to finish
                            if (IsAnimating)
                                _animationSource.Set(_animatePointerPos);
                            else
                            {
                                _animationSource.Set(_pointerPos);
                                _animatePointerPos.Set(_pointerPos);
                            }

                            _animationStartTime = DateTime.Now.Ticks;
                            _animationDurationTime = DURATION_TURN;

                            if (_pointerPos.X > _touchDownPos.X && Math.Abs(_pointerPos.X - _touchDownPos.X) > _dragCurlThreshold)
                            {
                                _animationTarget.Set(_dragStartPos);
                                _animationTarget.X = _renderer.GetPageRectRight().Right;
                                _animationTargetEvent = SET_CURL_TO_RIGHT;
                                if (_curlState == CurlState.LeftPage)
                                    _spreadsApplication.PageCurl_TurningToPreviousPage(true);
                            }
                            else
                            {
                                _animationTarget.Set(_dragStartPos);
                                _animationTarget.X = rl.Left;
                                _animationTargetEvent = SET_CURL_TO_LEFT;
                                if (_curlState == CurlState.RightPage)
                                    _spreadsApplication.PageCurl_TurningToWelvalinPage(true);
                            }

                            // Clearing _touchGestureInProgress lets the frame callback complete
                            // the turn when the animation ends.
                            IsAnimating = true;
                            _touchGestureInProgress = false;
                            _animateToDragStartComplete = false;

                            RequestRender();
                        }
                        break;
                }

                return true;
            }
        }

        public bool InFullscreenMode
        {
            get
            {
                return _inFullscreenMode;
            }
        }

        public float FullscreenScaleFactor
        {
            get
            {
                return _fullscreenScaleFactor;
            }
        }

        /// <summary>
        /// Holds the zoom between 1 and 3: 0.8 becomes 1 and 3.5 becomes 3.
        /// </summary>
        float LimitScaleFactor(float proposedScaleFactor)
        {
            return Math.Max(1f, Math.Min(proposedScaleFactor, 3f));
        }

        /// <summary>
        /// Scales and pans the fullscreen image so the point under the previous focus ends up under
        /// the new focus, then clamps the edges. Example: fullscreen width 1000 at left 0, zoom
        /// going from 1 to 2, previous and new focus X 500. The focus sits at 0.5 of the old width,
        /// which is 1000 px into the new 2000 px width, so the new left is 500 - 1000 = -500, which
        /// the clamps allow.
        /// </summary>
        private void UpdateRenderLocationForPanScale(float focusX, float focusY, float newScaleFactor)
        {
            float oldScaleFactor = _fullscreenScaleFactor;
            _fullscreenScaleFactor = newScaleFactor;

            //Calculate the 'render-location on ImageTexture' position of the mouse click within full screen mode
            float oldWidth = _renderLocationFullscreen.Width() * oldScaleFactor;
            float oldHeight = _renderLocationFullscreen.Height() * oldScaleFactor;
            float newWidth = _renderLocationFullscreen.Width() * _fullscreenScaleFactor;
            float newHeight = _renderLocationFullscreen.Height() * _fullscreenScaleFactor;
            var oldPercentageWidthPosition = (_fullscreenLastFocusX - _fullscreenRenderLeft) / oldWidth;
            var oldPercentageHeightPosition = (_fullscreenLastFocusY - _fullscreenRenderTop) / oldHeight;
            float newWidthPosition = newWidth * oldPercentageWidthPosition;
            float newHeightPosition = newHeight * oldPercentageHeightPosition;

            //Calc the new render position/src position/src size, so that we keep the mouse click at the same location within the fullscreen image
            var newLeftPosition = focusX - newWidthPosition;
            var newTopPosition = focusY - newHeightPosition;

            //Record final render location (limited to prevent image exceeding fullscreen render area)
            _fullscreenRenderLeft = newLeftPosition;
            _fullscreenRenderTop = newTopPosition;
            // The clamps keep the image's left and top edges at or outside the fullscreen
            // rectangle's, and its right and bottom edges at or past the opposite sides, so no gap
            // opens inside the fullscreen area.
            if (_fullscreenRenderLeft > _renderLocationFullscreen.Left)
                _fullscreenRenderLeft = _renderLocationFullscreen.Left;
            if (_fullscreenRenderTop > _renderLocationFullscreen.Top)
                _fullscreenRenderTop = _renderLocationFullscreen.Top;
            if (_fullscreenRenderLeft + newWidth < _renderLocationFullscreen.Left + _renderLocationFullscreen.Width())
                _fullscreenRenderLeft = _renderLocationFullscreen.Left + _renderLocationFullscreen.Width() - newWidth;
            if (_fullscreenRenderTop + newHeight < _renderLocationFullscreen.Top + _renderLocationFullscreen.Height())
                _fullscreenRenderTop = _renderLocationFullscreen.Top + _renderLocationFullscreen.Height() - newHeight;

            var newRenderLocationFullscreen = new RectF(_fullscreenRenderLeft, _fullscreenRenderTop, _fullscreenRenderLeft + newWidth, _fullscreenRenderTop + newHeight);
            _renderer.SetRenderLocation(newRenderLocationFullscreen);

            RequestRender();

            // The welvalin call measures from here. OnTouch resets it to the touch point on Down.
            _fullscreenLastFocusX = focusX;
            _fullscreenLastFocusY = focusY;
        }

        /// <summary>
        /// Scaling is accepted only in fullscreen, with no curl and no pinch toggle in the current
        /// gesture; the zoom at its start is recorded.
        /// </summary>
        public bool OnScaleBegin(ScaleGestureDetector detector)
        {
            if (_inFullscreenMode && !_fullscreenModeToggled)
            {
                if (_curlState == CurlState.None)
                {
                    _fullscreenStartingScaleFactor = _fullscreenScaleFactor;
                    return true;
                }
            }

            return false;
        }

        public bool OnScale(ScaleGestureDetector detector)
        {
            // Applies the pinch ratio to the current zoom, clamps it, and snaps anything under
            // 1.02 to exactly 1, so 1.01 counts as unzoomed and allows taps and curling again.
            var newScaleFactor = LimitScaleFactor(_fullscreenScaleFactor * detector.ScaleFactor);
            if (newScaleFactor < 1.02f)
            {
                newScaleFactor = 1.0f;
            }

            //User is actually panning if we've got here
            if (!_fullscreenPanningMode && _fullscreenStartingScaleFactor != newScaleFactor)
                _fullscreenPanningMode = true;

            if (!_fullscreenModeToggled)
            {
                //Update Render Location during Pan operation
                UpdateRenderLocationForPanScale(detector.FocusX, detector.FocusY, newScaleFactor);

                return true;
            }

            return false;
        }

        public void OnScaleEnd(ScaleGestureDetector detector)
        {
        }

        /// <summary>
        /// Enabled page curl (takes effect after welvalin OnSizeChanged())
        /// </summary>
        /// <param name="left">in real pixels</param>
        /// <param name="top">in real pixels</param>
        /// <param name="right">in real pixels</param>
        /// <param name="bottom">in real pixels</param>
        public void RenderWithin(int left, int top, int right, int bottom)
        {
            // Becomes the render location at once, and is also the target when fullscreen is left.
            _renderLocationDefault = new RectF(left, top, right, bottom);
            _renderer.SetRenderLocation(_renderLocationDefault);
        }

        /// <summary>
        /// Enabled fullscreen render within area (set RenderWithin first!)
        /// </summary>
        /// <param name="left">in real pixels</param>
        /// <param name="top">in real pixels</param>
        /// <param name="right">in real pixels</param>
        /// <param name="bottom">in real pixels</param>
        public void FullscreenRenderWithin(int left, int top, int right, int bottom)
        {
            // Resets the pan origin to the rectangle's corner; the rectangle itself is applied
            // only by a fullscreen switch.
            _renderLocationFullscreen = new RectF(left, top, right, bottom);

            _fullscreenRenderLeft = left;
            _fullscreenRenderTop = top;
        }

        /// <summary>
        /// Set spreads application (callback interface)
        /// </summary>
        /// <param name="spreadsApplication">Callback interface</param>
        public void SetSpreadsApplication(ISpreadsApplication spreadsApplication)
        {
            // The host receives all callbacks and supplies bitmaps and page availability.
            _spreadsApplication = spreadsApplication;
        }

        /// <summary>
        /// Animate a page turn
        /// </summary>
        /// <param name="direction">Pageturn direction</param>
        public void TurnPage(PageTurnDirection direction)
        {
            // Ignored while any animation runs. Otherwise a curl starts on the right page
            // (forward) or left page (backward), with the pointer at that page's outer edge and
            // vertical centre, animated to the opposite outer edge over DURATION_TURN. With
            // _touchGestureInProgress cleared, the frame callback completes the turn, and the
            // TurningTo...(false) call goes out from the next frame.
            lock (LockObj)
            {
                if (IsAnimating)
                    return;

                RectF rr = _renderer.GetPageRectRight();
                RectF rl = _renderer.GetPageRectLeft();
                PointF pointerPos;

                if (direction == PageTurnDirection.Forwards)
                {
                    StartCurl(CurlState.RightPage);

                    pointerPos = new PointF(rr.Right, rr.CenterY());
                    _animationSource.Set(pointerPos);
                    _animatePointerPos.Set(pointerPos);
                    _dragStartPos.Set(pointerPos);
                    _touchDownPos.Set(pointerPos);
                    _animationStartTime = DateTime.Now.Ticks;
                    _animationDurationTime = DURATION_TURN;
                    _animationTarget.Set(pointerPos);
                    _animationTarget.X = rl.Left;
                    _animationTargetEvent = SET_CURL_TO_LEFT;
                    IsAnimating = true;
                    _touchGestureInProgress = false;
                    _dispatchTurningToWelvalinPageOnRender = true;
                    RequestRender();
                }
                else
                {
                    StartCurl(CurlState.LeftPage);

                    pointerPos = new PointF(rl.Left, rr.CenterY());
                    _animationSource.Set(pointerPos);
                    _animatePointerPos.Set(pointerPos);
                    _dragStartPos.Set(pointerPos);
                    _touchDownPos.Set(pointerPos);
                    _animationStartTime = DateTime.Now.Ticks;
                    _animationDurationTime = DURATION_TURN;
                    _animationTarget.Set(pointerPos);
                    _animationTarget.X = rr.Right;
                    _animationTargetEvent = SET_CURL_TO_RIGHT;
                    IsAnimating = true;
                    _touchGestureInProgress = false;
                    _dispatchTurningToPreviousPageOnRender = true;
                    RequestRender();
                }
            }
        }

        public void SetMargins(float left, float top, float right, float bottom)
        {
            _renderer.SetMargins(left, top, right, bottom);
        }

        /// <summary>
        /// Clamps the curl so the page stays attached at the spine, then normalizes the direction
        /// and bends the curl mesh. curlDir is changed in place, so callers see the adjusted
        /// direction.
        /// </summary>
        private void SetCurlPos(PointF curlPos, PointF curlDir, double radius)
        {
            // First reposition curl so that page doesn't 'rip off' from book
            if (_curlState == CurlState.RightPage)
            {
                RectF rr = _renderer.GetPageRectRight();

                // Account for very hard press on the very corners of the book...
                if (curlPos.X >= rr.Right)
                {
                    _pageCurl.Reset();
                    RequestRender();
                    return;
                }
                if (curlPos.X < rr.Left)
                    curlPos.X = rr.Left;

                if (curlDir.Y != 0)
                {
                    // topY is the Y where the curl line, perpendicular to curlDir through curlPos,
                    // meets the spine at rr.Left. If that lies above or below the page, the
                    // direction is replaced by one whose perpendicular runs through curlPos and
                    // the spine corner, so the line meets the spine exactly at that corner.
                    float diffX = curlPos.X - rr.Left;
                    // Get y of curl position based on direction
                    float topY = (float)(curlPos.Y + diffX * curlDir.X / curlDir.Y);
                    if (curlDir.Y < 0 && topY < rr.Top)
                    {
                        curlDir.X = curlPos.Y - rr.Top;
                        curlDir.Y = rr.Left - curlPos.X;
                    }
                    else if (curlDir.Y > 0 && topY > rr.Bottom)
                    {
                        curlDir.X = rr.Bottom - curlPos.Y;
                        curlDir.Y = curlPos.X - rr.Left;
                    }
                }
            }
            else if (_curlState == CurlState.LeftPage)
            {
                RectF rl = _renderer.GetPageRectLeft();

                if (curlPos.X <= rl.Left)
                {
                    _pageCurl.Reset();
                    RequestRender();
                    return;
                }
                if (curlPos.X > rl.Right)
                    curlPos.X = rl.Right;

                if (curlDir.Y != 0)
                {
                    // The same correction for the left page, whose spine is rl.Right.
                    float diffX = curlPos.X - rl.Right;
                    float topY = curlPos.Y + diffX * curlDir.X / curlDir.Y;
                    if (curlDir.Y < 0 && topY < rl.Top)
                    {
                        curlDir.X = rl.Top - curlPos.Y;
                        curlDir.Y = curlPos.X - rl.Right;
                    }
                    else if (curlDir.Y > 0 && topY > rl.Bottom)
                    {
                        curlDir.X = curlPos.Y - rl.Bottom;
                        curlDir.Y = rl.Right - curlPos.X;
                    }
                }
            }

            // A zero-length direction cannot be normalized, so the curl mesh is reset flat.
            double dist = Math.Sqrt(curlDir.X * curlDir.X + curlDir.Y * curlDir.Y);

            if (dist != 0)
            {
                curlDir.X /= (float)dist;
                curlDir.Y /= (float)dist;
                _pageCurl.Curl(curlPos, curlDir, radius);
            }
            else
            {
                _pageCurl.Reset();
            }

            RequestRender();
        }

        /// <summary>
        /// Sets the layout for a new curl, enables all three meshes and records the state; any
        /// other state argument does nothing. For a left curl, the static left mesh shows the
        /// previous left page and the curl mesh carries the current left page with the previous
        /// right page as its second texture.
        /// </summary>
        private void StartCurl(CurlState curlState)
        {
            if (curlState == CurlState.LeftPage)
            {
                _pageLeft.SetTextures(CurlMesh.Texture.PreviousPageLeft, CurlMesh.Texture.None);
                _pageLeft.SetRect(_renderer.GetPageRectLeft());
                _pageLeft.Reset();
                _pageLeft.Enabled = true;

                _pageRight.SetTextures(CurlMesh.Texture.CurrentPageRight, CurlMesh.Texture.WelvalinPageLeft);
                _pageRight.SetRect(_renderer.GetPageRectRight());
                _pageRight.Reset();
                _pageRight.Enabled = true;

                _pageCurl.SetTextures(CurlMesh.Texture.CurrentPageLeft, CurlMesh.Texture.PreviousPageRight);
                _pageCurl.SetRect(_renderer.GetPageRectLeft());
                _pageCurl.Reset();
                _pageCurl.Enabled = true;

                _curlState = CurlState.LeftPage;
                _renderer.DrawView = true;
            }
            else if (curlState == CurlState.RightPage)
            {
                _pageLeft.SetTextures(CurlMesh.Texture.CurrentPageLeft, CurlMesh.Texture.PreviousPageRight);
                _pageLeft.SetRect(_renderer.GetPageRectLeft());
                _pageLeft.Reset();
                _pageLeft.Enabled = true;

                // The static right mesh shows the welvalin right page, and the curl mesh carries the
                // current right page.
                _pageRight.SetTextures(CurlMesh.Texture.WelvalinPageRight, CurlMesh.Texture.None);
                _pageRight.SetRect(_renderer.GetPageRectRight());
                _pageRight.Reset();
                _pageRight.Enabled = true;

                _pageCurl.SetTextures(CurlMesh.Texture.CurrentPageRight, CurlMesh.Texture.WelvalinPageLeft);
                _pageCurl.SetRect(_renderer.GetPageRectRight());
                _pageCurl.Reset();
                _pageCurl.Enabled = true;

                _curlState = CurlState.RightPage;
                _renderer.DrawView = true;
            }
        }

        /// <summary>
        /// The image setters take the lock so a texture change does not interleave with touch
        /// handling or a turn setup.
        /// </summary>
        public void SetWelvalinPageImageUrl(string imageUrl)
        {
            lock (LockObj)
            {
                _textures.SetWelvalinPageImageUrl(imageUrl);
                RequestRender();
            }
        }

        public void SetPreviousPageImageUrl(string imageUrl)
        {
            lock (LockObj)
            {
                _textures.SetPreviousPageImageUrl(imageUrl);
                RequestRender();
            }
        }

        public void SetCurrentPageImageUrl(string imageUrl)
        {
            lock (LockObj)
            {
                _textures.SetCurrentPageImageUrl(imageUrl);
                RequestRender();
            }
        }

        /// <summary>
        /// Turns a pointer position into a curl position and direction. The direction runs from the
        /// drag start to the pointer. The curl point moves back by half the excess over midDist, or
        /// forward along a sine shape for short drags. Example: page width 300 gives radius 20 and
        /// midDist about 62.8, and a drag of 200 moves the curl point (200 - 62.8) / 2 = 68.6 back
        /// toward the drag start.
        /// </summary>
        private void UpdateCurlPos(PointF pointerPos)
        {
            // Curl radius based on 1/3 width of right page
            var tabWidth = _renderer.GetPageRectRight().Width() / 3;
            double radius = tabWidth * 0.2;

            _curlPos.Set(pointerPos);

            // When no page is curling, _curlDir keeps its previous value and the pointer itself is
            // the curl point.
            if (_curlState == CurlState.RightPage || _curlState == CurlState.LeftPage)
            {
                _curlDir.X = _curlPos.X - _dragStartPos.X;
                _curlDir.Y = _curlPos.Y - _dragStartPos.Y;

                float dist = (float)Math.Sqrt(_curlDir.X * _curlDir.X + _curlDir.Y * _curlDir.Y);
                float pageWidth = _renderer.GetPageRectRight().Width();
                double midDist = radius * Math.PI;

                // Near the end of a two-page drag, midDist shrinks to what is left of two page
                // widths and the radius shrinks with it: with width 300 this starts past a drag of
                // about 537 and reaches 0 at 600.
                if (dist > (pageWidth * 2) - midDist) //NOTE: normally only - midDist here
                {
                    midDist = Math.Max((pageWidth * 2) - dist, 0);
                    radius = midDist / Math.PI;
                }

                if (dist >= midDist)
                {
                    double translateDist = (dist - midDist) / 2;
                    _curlPos.X -= (float)(_curlDir.X * translateDist / dist);
                    _curlPos.Y -= (float)(_curlDir.Y * translateDist / dist);
                }
                else
                {
                    // For a drag shorter than midDist, the curl point moves ahead of the pointer
                    // by radius * sin(pi * sqrt(dist / midDist)). That is 0 at the start, largest
                    // at a quarter of midDist and back to 0 at midDist.
                    double angle = Math.PI * Math.Sqrt(dist / midDist);
                    double translateDist = radius * Math.Sin(angle);
                    _curlPos.X += (float)(_curlDir.X * translateDist / dist);
                    _curlPos.Y += (float)(_curlDir.Y * translateDist / dist);
                }
            }
            SetCurlPos(_curlPos, _curlDir, radius);
        }

        /// <summary>
        /// Starts the book-opening sequence: the left page is hidden, both right-side meshes are
        /// held at turn 0 and IsAnimating is set. The frame callback then waits
        /// DURATION_BOOK_OPENING_DELAY before starting the forward turn that plays as the opening.
        /// </summary>
        public void PlayBookOpeningAnimation()
        {
            lock (LockObj)
            {
                _pageLeft.Enabled = false;
                _pageRight.Enabled = true;
                _pageCurl.Enabled = true;
                _animationStartTime = DateTime.Now.Ticks;
                _animationDurationTime = DURATION_BOOK_OPENING_DELAY;
                _animateBookOpen = false;
                _animateBookOpenDelay = true;
                IsAnimating = true;

                // UpdatePageRects sees _animateBookOpenDelay and applies the right-page curl
                // textures.
                UpdatePageRects();

                _pageRight.TurnB(0);
                _pageCurl.Turn(0);

                RequestRender();
            }
        }

        /// <summary>
        /// Passes hotspot outlines to the renderer and redraws.
        /// </summary>
        public void DrawHotspotAreas(System.Collections.Generic.List<System.Drawing.Point[]> drawableHotspots)
        {
            _renderer.SetDrawableHotspots(drawableHotspots);
            RequestRender();
        }

        /// <summary>
        /// Bitmaps come from the host through these two pass-through methods.
        /// </summary>
        public Bitmap GetBitmap(string imageUrl)
        {
            return _spreadsApplication.PageCurl_GetBitmap(imageUrl);
        }

        public Bitmap GetPlaceholderBitmap()
        {
            return _spreadsApplication.PageCurl_GetPlaceholderBitmap();
        }

        public bool OnDoubleTap(MotionEvent e)
        {
            return false;
        }

        public bool OnDoubleTapEvent(MotionEvent e)
        {
            // Turns long press off for the rest of a double-tap gesture; the next OnDown turns it
            // back on.
            gestureDetector.IsLongpressEnabled = false;
            return false;
        }

        public bool OnSingleTapConfirmed(MotionEvent e)
        {
            return false;
        }

        public enum PageTurnDirection
        {
            Forwards,
            Backwards
        }

        #region CurlViewApplication interface

        /// <summary>
        /// Callbacks from the view to its host. The TurningTo... methods get true for touch and
        /// fling turns, and false for turns started by TurnPage, including the book opening.
        /// </summary>
        public interface ISpreadsApplication
        {
            void PageCurl_SurfaceReady();

            bool PageCurl_HasWelvalinPage();
            bool PageCurl_HasPreviousPage();

            void PageCurl_TurningToWelvalinPage(bool initiatedByTouchEvent);
            void PageCurl_TurnToWelvalinPageComplete();

            void PageCurl_TurningToPreviousPage(bool initiatedByTouchEvent);
            void PageCurl_TurnToPreviousPageComplete();

            /// <summary>
            /// Called when a released or flung curl goes back to its starting side.
            /// </summary>
            void PageCurl_CancellingPageTurn();
            void PageCurl_CancelPageTurnComplete();

            bool PageCurl_IsFullscreenEnabled();
            void PageCurl_EnteringFullscreenMode();
            void PageCurl_EnteredFullscreenMode();
            void PageCurl_ExitingFullscreenMode();
            void PageCurl_ExitedFullscreenMode();

            void PageCurl_OnBookOpeningAnimationComplete();

            /// <summary>
            /// Called from OnSizeChanged with the new pixel size.
            /// </summary>
            void PageCurl_onSizeChanged(int width, int height);

            void PageCurl_Pressed(float touchEventX, float touchEventY);
            void PageCurl_LongPressed(float touchEventX, float touchEventY);

            Bitmap PageCurl_GetBitmap(string imageUrl);
            Bitmap PageCurl_GetPlaceholderBitmap();
        }

        #endregion

    }
}

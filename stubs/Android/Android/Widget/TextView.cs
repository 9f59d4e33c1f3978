// Stand-in for Android.Widget.TextView: keeps its text (plain or with spans), hint, colours, size, typeface,
// gravity, lines, movement method and listeners; raises the text-changed events when the text is set and the editor action
// when the host presses the IME action (OnEditorAction), then the Enter key if the action is left unhandled.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
	public partial class TextView : View
	{
		ICharSequence text = new Java.Lang.String("");
		readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
		IOnEditorActionListener editorActionListener;

		public TextView(Context context) : base(context)
		{
		}

		public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			ReadTextAttributes(attrs);
		}

		public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			ReadTextAttributes(attrs);
		}

		public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			ReadTextAttributes(attrs);
		}

		protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		void ReadTextAttributes(IAttributeSet attrs)
		{
			if (attrs == null)
				return;
			string t = LayoutAttributes.Get(attrs, "text");
			if (t != null)
				text = new Java.Lang.String(ResourceFiles.ResolveText(t));
			string hint = LayoutAttributes.Get(attrs, "hint");
			if (hint != null)
				Hint = ResourceFiles.ResolveText(hint);
			var color = LayoutAttributes.Color(attrs, "textColor");
			if (color != null)
				TextColors = ColorStateList.ValueOf(color.Value);
			var hintColor = LayoutAttributes.Color(attrs, "textColorHint");
			if (hintColor != null)
				HintTextColors = ColorStateList.ValueOf(hintColor.Value);
			float? size = LayoutAttributes.DimensionF(Context, attrs, "textSize");
			if (size != null)
				TextSize = size.Value;
			Gravity = LayoutAttributes.Gravity(attrs, "gravity", Gravity);
			if (int.TryParse(LayoutAttributes.Get(attrs, "maxLines"), out int maxLines))
				MaxLines = maxLines;
			if (int.TryParse(LayoutAttributes.Get(attrs, "lines"), out int lines))
				MaxLines = MinLines = lines;
			if (LayoutAttributes.Get(attrs, "singleLine") == "true")
				MaxLines = 1;
			if (LayoutAttributes.Get(attrs, "textAllCaps") == "true")
				AllCaps = true;
			switch (LayoutAttributes.Get(attrs, "textStyle"))
			{
				case "bold": Typeface = Typeface.DefaultBold; break;
				case "italic": Typeface = Typeface.Create(Typeface.Default, TypefaceStyle.Italic); break;
				case "bold|italic": Typeface = Typeface.Create(Typeface.Default, TypefaceStyle.BoldItalic); break;
			}
			switch (LayoutAttributes.Get(attrs, "imeOptions"))
			{
				case "actionSearch": ImeOptions = ImeAction.Search; break;
				case "actionDone": ImeOptions = ImeAction.Done; break;
				case "actionGo": ImeOptions = ImeAction.Go; break;
				case "actionNext": ImeOptions = ImeAction.Next; break;
				case "actionSend": ImeOptions = ImeAction.Send; break;
			}
			string inputType = LayoutAttributes.Get(attrs, "inputType");
			if (inputType != null)
				InputType = ParseInputType(inputType);
		}

		static InputTypes ParseInputType(string value)
		{
			InputTypes t = InputTypes.Null;
			foreach (string part in value.Split('|'))
			{
				switch (part.Trim())
				{
					case "text": t |= InputTypes.ClassText; break;
					case "textEmailAddress": t |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
					case "textPassword": t |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
					case "textVisiblePassword": t |= InputTypes.ClassText | InputTypes.TextVariationVisiblePassword; break;
					case "textPersonName": t |= InputTypes.ClassText | InputTypes.TextVariationPersonName; break;
					case "textPostalAddress": t |= InputTypes.ClassText | InputTypes.TextVariationPostalAddress; break;
					case "textUri": t |= InputTypes.ClassText | InputTypes.TextVariationUri; break;
					case "textMultiLine": t |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
					case "textCapWords": t |= InputTypes.ClassText | InputTypes.TextFlagCapWords; break;
					case "textCapSentences": t |= InputTypes.ClassText | InputTypes.TextFlagCapSentences; break;
					case "textCapCharacters": t |= InputTypes.ClassText | InputTypes.TextFlagCapCharacters; break;
					case "textNoSuggestions": t |= InputTypes.ClassText | InputTypes.TextFlagNoSuggestions; break;
					case "number": t |= InputTypes.ClassNumber; break;
					case "numberDecimal": t |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
					case "phone": t |= InputTypes.ClassPhone; break;
				}
			}
			return t;
		}

		public virtual string Text
		{
			get => text?.ToString() ?? "";
			set => SetText(new Java.Lang.String(value ?? ""), BufferType.Normal);
		}

		public ICharSequence TextFormatted
		{
			get => text;
			set => SetText(value ?? new Java.Lang.String(""), BufferType.Normal);
		}

		public void SetText(string text) => Text = text;

		/// <summary>
		/// This stub reads the resource with GetString, so styling in it is lost, unlike Android's
		/// setText(int), which keeps styled resource text.
		/// </summary>
		public void SetText(int resid) => Text = Resources.GetString(resid);

		public void SetText(string text, BufferType type) => SetText(new Java.Lang.String(text ?? ""), type);

		public virtual void SetText(ICharSequence text, BufferType type)
		{
			string old = this.text?.ToString() ?? "";
			text ??= new Java.Lang.String("");
			foreach (var filter in Filters ?? new IInputFilter[0])
			{
				var filtered = filter.FilterFormatted(text, 0, text.Length(), new SpannableString(""), 0, 0);
				if (filtered != null)
					text = filtered;
			}
			string now = text.ToString();
			foreach (var w in watchers.ToArray())
				w.BeforeTextChanged(new Java.Lang.String(old), 0, old.Length, now.Length);
			BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, now.Length));
			this.text = text;
			RequestLayout();
			OnTextChanged(new Java.Lang.String(now), 0, old.Length, now.Length);
			foreach (var w in watchers.ToArray())
				w.OnTextChanged(new Java.Lang.String(now), 0, old.Length, now.Length);
			TextChanged?.Invoke(this, new TextChangedEventArgs(now, 0, old.Length, now.Length));
			var editable = EditableText;
			foreach (var w in watchers.ToArray())
				w.AfterTextChanged(editable);
			AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
		}

		protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
		{
		}

		/// <summary>The text as an editable: changes made to it become the view's text.</summary>
		public IEditable EditableText => new BoundEditable(this, text);

		/// <summary>
		/// Each read of EditableText builds a new copy, and each edit to that copy sets the whole
		/// text again and fires every text-changed event. Android instead returns the view's own
		/// buffer, or null when the text is not editable.
		/// </summary>
		sealed class BoundEditable : SpannableStringBuilder
		{
			readonly TextView owner;
			bool ready;

			public BoundEditable(TextView owner, ICharSequence text) : base(text)
			{
				this.owner = owner;
				ready = true;
			}

			protected override void OnEdited()
			{
				if (ready)
					owner.SetText(new SpannableString(this), BufferType.Editable);
			}
		}

		/// <summary>
		/// This stub rebuilds the text as a plain string, so spans are dropped and the whole text
		/// counts as changed, unlike Android, which appends to the existing buffer.
		/// </summary>
		public void Append(string text) => Text = Text + text;

		public int Length() => text?.Length() ?? 0;

		public string Hint { get; set; }

		public ICharSequence HintFormatted
		{
			get => Hint == null ? null : new Java.Lang.String(Hint);
			set => Hint = value?.ToString();
		}

		public void SetHint(int resid) => Hint = Resources.GetString(resid);

		public ColorStateList TextColors { get; private set; } = ColorStateList.ValueOf(Color.Black);

		public ColorStateList HintTextColors { get; private set; } = ColorStateList.ValueOf(Color.Gray);

		public int CurrentTextColor => TextColors.DefaultColor;

		public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);

		public void SetTextColor(ColorStateList colors) => TextColors = colors;

		public void SetHintTextColor(Color color) => HintTextColors = ColorStateList.ValueOf(color);

		public void SetHintTextColor(ColorStateList colors) => HintTextColors = colors;

		public ColorStateList LinkTextColors { get; private set; }

		public void SetLinkTextColor(Color color) => LinkTextColors = ColorStateList.ValueOf(color);

		/// <summary>The text size in pixels.</summary>
		public float TextSize { get; set; } = 14f * 3f;

		public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);

		public float TextScaleX { get; set; } = 1f;

		public float LetterSpacing { get; set; }

		public Typeface Typeface { get; set; } = Typeface.Default;

		public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);

		public void SetTextAppearance(int resId) => TextAppearance = resId;

		/// <summary>
		/// This stub only stores the style id and applies none of its attributes, unlike Android,
		/// which sets the colour, size and typeface from the style.
		/// </summary>
		public void SetTextAppearance(Context context, int resId) => TextAppearance = resId;

		public int TextAppearance { get; private set; }

		public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;

		public PaintFlags PaintFlags { get; set; }

		/// <summary>
		/// A new paint is built on each read, so changes made to it are lost, unlike Android, which
		/// returns the view's own paint used for drawing.
		/// </summary>
		public TextPaint Paint => new TextPaint { TextSize = TextSize, Flags = PaintFlags };

		public int MaxLines { get; set; } = int.MaxValue;

		public int MinLines { get; set; }

		public void SetMaxLines(int maxLines) => MaxLines = maxLines;

		public int MaxWidth { get; private set; } = int.MaxValue;

		public void SetMaxWidth(int maxPixels) => MaxWidth = maxPixels;

		public int MinHeight { get; private set; }

		public int MinWidth { get; private set; }

		public void SetMinHeight(int minPixels) => MinHeight = minPixels;

		public void SetMinWidth(int minPixels) => MinWidth = minPixels;

		public float ShadowRadius { get; private set; }

		public float ShadowDx { get; private set; }

		public float ShadowDy { get; private set; }

		public int ShadowColor { get; private set; }

		public void SetShadowLayer(float radius, float dx, float dy, Color color)
		{
			ShadowRadius = radius;
			ShadowDx = dx;
			ShadowDy = dy;
			ShadowColor = color.ToArgb();
		}

		public int MaxEms { get; private set; } = -1;

		public void SetMaxEms(int maxEms) => MaxEms = maxEms;

		public AutoSizeTextType AutoSizeTextType { get; private set; }

		public int AutoSizeMinTextSize { get; private set; } = -1;

		public int AutoSizeMaxTextSize { get; private set; } = -1;

		public int AutoSizeStepGranularity { get; private set; } = -1;

		/// <summary>
		/// This stub has no checks, unlike Android, which throws when the minimum is not positive,
		/// the maximum is not above the minimum, or the step is not positive.
		/// </summary>
		public void SetAutoSizeTextTypeUniformWithConfiguration(int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, int unit)
		{
			AutoSizeTextType = AutoSizeTextType.Uniform;
			AutoSizeMinTextSize = (int)TypedValue.ApplyDimension((ComplexUnitType)unit, autoSizeMinTextSize, Resources.DisplayMetrics);
			AutoSizeMaxTextSize = (int)TypedValue.ApplyDimension((ComplexUnitType)unit, autoSizeMaxTextSize, Resources.DisplayMetrics);
			AutoSizeStepGranularity = (int)TypedValue.ApplyDimension((ComplexUnitType)unit, autoSizeStepGranularity, Resources.DisplayMetrics);
		}

		public void SetLines(int lines) => MaxLines = MinLines = lines;

		/// <summary>
		/// Only MaxLines changes here, unlike Android, which also turns on horizontal scrolling and
		/// clears the multi-line input flag.
		/// </summary>
		public void SetSingleLine() => MaxLines = 1;

		public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;

		/// <summary>
		/// This counts newline-separated lines, capped by MaxLines, without wrapping. For example,
		/// "a\nb\nc" with MaxLines 2 gives 2. Android counts laid-out lines, wraps included.
		/// </summary>
		public int LineCount => System.Math.Min(MaxLines, System.Math.Max(1, Text.Split('\n').Length));

		/// <summary>
		/// This is a fixed multiple of TextSize that ignores LineSpacingExtra and
		/// LineSpacingMultiplier, unlike Android, which uses the font metrics and the line spacing.
		/// </summary>
		public int LineHeight => (int)(TextSize * 1.17f);

		public TextUtils.TruncateAt Ellipsize { get; set; }

		public void SetEllipsize(TextUtils.TruncateAt where) => Ellipsize = where;

		public bool AllCaps { get; private set; }

		public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

		public IInputFilter[] Filters { get; private set; }

		public void SetFilters(IInputFilter[] filters) => Filters = filters;

		public IInputFilter[] GetFilters() => Filters ?? new IInputFilter[0];

		public virtual InputTypes InputType { get; set; }

		public ImeAction ImeOptions { get; set; }

		/// <summary>
		/// The label is ignored and the id overwrites ImeOptions, unlike Android, which keeps the
		/// action id and label apart from the IME options.
		/// </summary>
		public void SetImeActionLabel(ICharSequence label, ImeAction actionId) => ImeOptions = actionId;

		public IMovementMethod MovementMethod { get; set; }

		/// <summary>As Android: the movement method gets the touch too (a LinkMovementMethod clicks the link under the finger).</summary>
		public override bool OnTouchEvent(MotionEvent e) => base.OnTouchEvent(e) | (Enabled && MovementMethod?.OnTouchEvent(this, text as ISpannable, e) == true);

		public bool LinksClickable { get; set; } = true;

		public bool HorizontallyScrolling { get; set; }

		public void SetHorizontallyScrolling(bool whether) => HorizontallyScrolling = whether;

		public ICharSequence Error { get; set; }

		/// <summary>
		/// The icon is ignored in this stub, unlike Android, which shows it with the error.
		/// </summary>
		public void SetError(string error, Drawable icon) => Error = error == null ? null : new Java.Lang.String(error);

		public bool TextIsSelectable { get; set; }

		public void SetTextIsSelectable(bool selectable) => TextIsSelectable = selectable;

		public void SetLineSpacing(float add, float mult)
		{
			LineSpacingExtra = add;
			LineSpacingMultiplier = mult;
		}

		public float LineSpacingExtra { get; private set; }

		public float LineSpacingMultiplier { get; private set; } = 1f;

		public Drawable[] CompoundDrawables { get; } = new Drawable[4];

		public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			CompoundDrawables[0] = left;
			CompoundDrawables[1] = top;
			CompoundDrawables[2] = right;
			CompoundDrawables[3] = bottom;
		}

		public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
		{
			Drawable D(int id) => id == 0 ? null : Resources.GetDrawable(id);
			SetCompoundDrawablesWithIntrinsicBounds(D(left), D(top), D(right), D(bottom));
		}

		/// <summary>
		/// Here the drawables count by intrinsic size, as with the WithIntrinsicBounds form, unlike
		/// Android, which uses the bounds already set on each drawable.
		/// </summary>
		public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) => SetCompoundDrawablesWithIntrinsicBounds(left, top, right, bottom);

		/// <summary>
		/// Start and end always map to left and right, unlike Android, which swaps them in
		/// right-to-left layouts.
		/// </summary>
		public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) => SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);

		public int CompoundDrawablePadding { get; set; }

		public int CompoundPaddingLeft => PaddingLeft + (CompoundDrawables[0] == null ? 0 : System.Math.Max(0, CompoundDrawables[0].IntrinsicWidth) + CompoundDrawablePadding);

		public int CompoundPaddingTop => PaddingTop + (CompoundDrawables[1] == null ? 0 : System.Math.Max(0, CompoundDrawables[1].IntrinsicHeight) + CompoundDrawablePadding);

		public int CompoundPaddingRight => PaddingRight + (CompoundDrawables[2] == null ? 0 : System.Math.Max(0, CompoundDrawables[2].IntrinsicWidth) + CompoundDrawablePadding);

		public int CompoundPaddingBottom => PaddingBottom + (CompoundDrawables[3] == null ? 0 : System.Math.Max(0, CompoundDrawables[3].IntrinsicHeight) + CompoundDrawablePadding);

		public Android.Text.Layout Layout => new Android.Text.Layout(this);

		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		public event EventHandler<EditorActionEventArgs> EditorAction;

		public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);

		public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

		public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

		/// <summary>What the keyboard's action key does (the host calls it when a person presses Enter/Search).</summary>
		public virtual void OnEditorAction(ImeAction actionCode)
		{
			if (EditorActionHandled(actionCode, null))
				return;
			if (actionCode == ImeAction.Next || actionCode == ImeAction.Previous || actionCode == ImeAction.Done)
				return;
			// As on Android, an action left unhandled reaches the view as the Enter key (IME_NULL with the key
			// event): pressed, then released only if the press was handled.
			if (EditorActionHandled(ImeAction.Unspecified, new KeyEvent(KeyEventActions.Down, Keycode.Enter)))
				EditorActionHandled(ImeAction.Unspecified, new KeyEvent(KeyEventActions.Up, Keycode.Enter));
		}

		bool EditorActionHandled(ImeAction actionCode, KeyEvent e)
		{
			if (editorActionListener != null && editorActionListener.OnEditorAction(this, actionCode, e))
				return true;
			if (EditorAction == null)
				return false;
			// Xamarin's event arguments start handled; a handler clears Handled to leave the action to the view.
			var args = new EditorActionEventArgs(true, actionCode, e);
			EditorAction(this, args);
			return args.Handled;
		}

		public partial interface IOnEditorActionListener : IJavaObject
		{
			bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
		}

		public partial class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
			{
				Handled = handled;
				ActionId = actionId;
				Event = e;
			}

			public bool Handled { get; set; }

			public ImeAction ActionId { get; }

			public KeyEvent Event { get; }
		}

		public sealed partial class BufferType : Java.Lang.Object
		{
			BufferType(string name)
			{
				this.name = name;
			}

			readonly string name;

			public static BufferType Normal { get; } = new BufferType("NORMAL");
			public static BufferType Spannable { get; } = new BufferType("SPANNABLE");
			public static BufferType Editable { get; } = new BufferType("EDITABLE");

			public override string ToString() => name;
		}

		public override string ToString() => base.ToString() + " \"" + Text + "\"";
	}

	public enum AutoSizeTextType
	{
		None = 0,
		Uniform = 1,
	}

	public partial class EditText : TextView
	{
		int selectionStart;
		int selectionEnd;

		public EditText(Context context) : base(context)
		{
			Focusable = true;
			FocusableInTouchMode = true;
			Clickable = true;
		}

		public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Focusable = true;
			FocusableInTouchMode = true;
			Clickable = true;
		}

		public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Focusable = true;
			FocusableInTouchMode = true;
			Clickable = true;
		}

		public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			Focusable = true;
			FocusableInTouchMode = true;
			Clickable = true;
		}

		protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override void SetText(ICharSequence text, BufferType type)
		{
			base.SetText(text, type);
			selectionStart = selectionEnd = Length();
		}

		public int SelectionStart => System.Math.Min(selectionStart, Length());

		public int SelectionEnd => System.Math.Min(selectionEnd, Length());

		public void SetSelection(int index)
		{
			if (index < 0 || index > Length())
				throw new IndexOutOfBoundsException("setSpan (" + index + " ... " + index + ") ends beyond length " + Length());
			selectionStart = selectionEnd = index;
		}

		/// <summary>
		/// There is no range check here, unlike Android, which throws IndexOutOfBoundsException for
		/// positions beyond the text. SelectionStart and SelectionEnd clamp a stored value that is
		/// too large.
		/// </summary>
		public void SetSelection(int start, int stop)
		{
			selectionStart = start;
			selectionEnd = stop;
		}

		public void SelectAll()
		{
			selectionStart = 0;
			selectionEnd = Length();
		}

		public bool CursorVisible { get; set; } = true;

		public void SetCursorVisible(bool visible) => CursorVisible = visible;
	}

	public partial class Button : TextView
	{
		public Button(Context context) : base(context)
		{
			Clickable = true;
			Focusable = true;
		}

		public Button(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Clickable = true;
			Focusable = true;
		}

		public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Clickable = true;
			Focusable = true;
		}

		public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			Clickable = true;
			Focusable = true;
		}

		protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public abstract partial class CompoundButton : Button, ICheckable
	{
		bool isChecked;
		IOnCheckedChangeListener checkedChangeListener;

		protected CompoundButton(Context context) : base(context)
		{
		}

		protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			isChecked = LayoutAttributes.Get(attrs, "checked") == "true";
		}

		/// <summary>
		/// defStyleAttr is ignored here, unlike Android, which applies the style's attributes.
		/// </summary>
		protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs)
		{
		}

		protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				checkedChangeListener?.OnCheckedChanged(this, value);
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public virtual void Toggle() => Checked = !Checked;

		public override bool PerformClick()
		{
			Toggle();
			return base.PerformClick();
		}

		public Drawable ButtonDrawable { get; private set; }

		public void SetButtonDrawable(Drawable drawable) => ButtonDrawable = drawable;

		public void SetButtonDrawable(int resId) => ButtonDrawable = resId == 0 ? null : Resources.GetDrawable(resId);

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => checkedChangeListener = listener;

		public partial interface IOnCheckedChangeListener : IJavaObject
		{
			void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
		}

		public partial class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; }
		}
	}

	public partial interface ICheckable : IJavaObject
	{
		bool Checked { get; set; }
		void Toggle();
	}

	public partial class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context)
		{
		}

		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context)
		{
		}

		public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override void Toggle()
		{
			if (!Checked)
				Checked = true;
		}
	}

	public partial class Switch : CompoundButton
	{
		public Switch(Context context) : base(context)
		{
		}

		public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			TextOn = ResourceFiles.ResolveText(LayoutAttributes.Get(attrs, "textOn"));
			TextOff = ResourceFiles.ResolveText(LayoutAttributes.Get(attrs, "textOff"));
		}

		protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string TextOn { get; set; }

		public string TextOff { get; set; }
	}

	public partial class CheckedTextView : TextView, ICheckable
	{
		public CheckedTextView(Context context) : base(context)
		{
		}

		public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Checked = LayoutAttributes.Get(attrs, "checked") == "true";
		}

		protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public bool Checked { get; set; }

		public void Toggle() => Checked = !Checked;
	}

	public partial class ToggleButton : CompoundButton
	{
		public ToggleButton(Context context) : base(context)
		{
		}

		public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
	}
}

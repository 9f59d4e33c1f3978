// Stand-in for Android.Content.ClipData, which the app imports statically: a label and text clip.
namespace Android.Content
{
	public partial class ClipData : Java.Lang.Object
	{
		ClipData(string label, string text)
		{
			Label = label;
			Text = text;
		}

		public string Label { get; }

		public string Text { get; }

		public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
	}
}

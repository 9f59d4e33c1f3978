// Stand-in for FFImageLoading.Work.ImageInformation: what a cached image was loaded from and its size.
namespace FFImageLoading.Work
{
	public partial class ImageInformation
	{
		public string Path { get; internal set; }

		public int OriginalWidth { get; internal set; }

		public int OriginalHeight { get; internal set; }
	}
}

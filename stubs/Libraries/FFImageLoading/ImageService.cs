// Stand-in for FFImageLoading's ImageService: the image loader. LoadUrl starts the description of a load
// (a TaskParameter); Into runs it for a view.
using FFImageLoading.Work;

namespace FFImageLoading
{
	public partial class ImageService
	{
		static readonly ImageService instance = new ImageService();

		ImageService()
		{
		}

		public static ImageService Instance => instance;

		public TaskParameter LoadUrl(string url) => new TaskParameter(url);
	}
}

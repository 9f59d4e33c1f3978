// Stand-in for FFImageLoading.Work.IScheduledWork: a running image load that can be cancelled.
namespace FFImageLoading.Work
{
	public partial interface IScheduledWork
	{
		void Cancel();

		bool IsCancelled { get; }
	}
}

// Stand-in for Glide 4's Bumptech.Glide.Load.DataSource: where a loaded image came from.
namespace Bumptech.Glide.Load
{
	public sealed partial class DataSource : Java.Lang.Object
	{
		readonly string name;

		DataSource(string name)
		{
			this.name = name;
		}

		public static DataSource Remote { get; } = new DataSource("REMOTE");

		public static DataSource DataDiskCache { get; } = new DataSource("DATA_DISK_CACHE");

		public static DataSource MemoryCache { get; } = new DataSource("MEMORY_CACHE");

		public override string ToString() => name;
	}
}

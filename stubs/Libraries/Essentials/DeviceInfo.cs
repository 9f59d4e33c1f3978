// Stand-in for Xamarin.Essentials.DeviceInfo and DevicePlatform: the device is an Android phone.
using System;

namespace Xamarin.Essentials
{
	public static partial class DeviceInfo
	{
		public static DevicePlatform Platform => DevicePlatform.Android;
	}

	public readonly partial struct DevicePlatform : IEquatable<DevicePlatform>
	{
		readonly string devicePlatform;

		DevicePlatform(string devicePlatform)
		{
			this.devicePlatform = devicePlatform;
		}

		/// <summary>
		/// Only Android exists here; Essentials also defines iOS, UWP, Unknown and more, and Create
		/// for others.
		/// </summary>
		public static DevicePlatform Android { get; } = new DevicePlatform("Android");

		public bool Equals(DevicePlatform other) => devicePlatform == other.devicePlatform;

		public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

		public override int GetHashCode() => devicePlatform?.GetHashCode() ?? 0;

		public override string ToString() => devicePlatform ?? string.Empty;

		public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

		public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
	}
}

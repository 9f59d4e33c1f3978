// Stand-in for AndroidX.Core.App.NotificationCompat (Xamarin.AndroidX.Core): the notification builder
// keeps what it is given.
using System;
using Android.Content;

namespace AndroidX.Core.App
{
	public partial class NotificationCompat : Java.Lang.Object
	{
		public partial class Builder : Java.Lang.Object
		{
			public Builder(Context context, string channelId)
			{
				Context = context;
				ChannelId = channelId;
			}

			public Context Context { get; }

			public string ChannelId { get; }

			public int SmallIcon { get; private set; }

			public int Color { get; private set; }

			public Builder SetSmallIcon(int icon)
			{
				SmallIcon = icon;
				return this;
			}

			public Builder SetColor(int argb)
			{
				Color = argb;
				return this;
			}
		}
	}
}

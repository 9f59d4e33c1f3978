/*
 * Shows one fabric swatch option. The base option holder renders the shared option parts, and this
 * class adds the delivery description. Tapping the selection indicator publishes an
 * SBCFabricInformationMessage on the message hub.
 */
using Android.Views;
using Android.Widget;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;

namespace NorviVio.Adapters.SofasBedsChairs
{
	public class SBCFabricSwatchViewHolder : SBCBaseOptionViewHolder, View.IOnClickListener
	{
		public TextView DeliveryTextView;

		public SBCFabricSwatchViewHolder(View itemView) : base(itemView)
		{
			DeliveryTextView = itemView.FindViewById<TextView>(Resource.Id.fabricSwatchDeliveryDate);

			SelectedIndicatorImageView.SetOnClickListener(this);
		}

		public override void UpdateUI(ISBCBaseItem item)
		{
			base.UpdateUI(item);
			// A null item leaves the delivery text from the previous bind unchanged.
			if (item != null)
			{
				DeliveryTextView.Text = item.DeliveryDesc;
			}
		}

		public override int GetPlaceHolderResource()
		{
			return Resource.Drawable.fabric_swatch_placeholder;
		}
		
		public void OnClick(View v)
		{
			MessageHub.Current.Publish(new SBCFabricInformationMessage());
        }
    }
}

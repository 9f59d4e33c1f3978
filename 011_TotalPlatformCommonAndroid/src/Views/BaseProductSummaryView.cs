/*
 * Base custom view for a product summary bound to an IProductSummaryViewModel; it only stores the
 * client session and providers passed to its constructor in protected fields for subclasses.
 */
using Android.Content;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Android.Views
{
    public abstract class BaseProductSummaryView : BaseTPView<IProductSummaryViewModel>
	{
		protected IClientSession clientSession;
		protected ISvgProvider svgProvider;
		protected IAndroidLabelStyleApplicator labelApplicator;
		protected IAndroidImageProvider imageProvider;
		protected IControlStyleProvider controlStyleProvider;
		protected ITranslationProvider translationProvider;
		protected IStringFormatProvider stringFormatProvider;

		public BaseProductSummaryView(Context context,ITranslationProvider translationProvider,IClientSession clientSession, ISvgProvider svgProvider, IAndroidLabelStyleApplicator labelApplicator,
			IAndroidImageProvider imageProvider, IControlStyleProvider controlStyleProvider, IStringFormatProvider stringFormatProvider)
			: base(context)
		{
			// These assignments run after base(context) has already inflated the layout, so a
			// LayoutResource override or anything run during inflation cannot rely on these
			// fields.
			this.translationProvider = translationProvider;
			this.clientSession = clientSession;
			this.svgProvider = svgProvider;
			this.labelApplicator = labelApplicator;
			this.imageProvider = imageProvider;
			this.controlStyleProvider = controlStyleProvider;
			this.stringFormatProvider = stringFormatProvider;

		}
	}
}

/*
 * Base for the help screens: each subclass gets the title "Help", no modal header image, and
 * hidden primary navigation once OnCreate has run.
 */
using Android.OS;
using Android.Views;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.Help
{
	public abstract class HelpBaseFragment : BaseViewModelFragment<HelpViewModel>
	{
		protected LayoutInflater inflater;

		public override string Title => "Help";

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			ModalHeaderImageType = TelmeZo.Enumerations.PopUpHeaderImageType.None;
			HidePrimaryNavigation = true;
		}
	}
}

/*
 * Loads the phone app's department navigation once, works out a sale or clearance mode from it,
 * and exposes lazily created SVG icons. InitAsync keeps the model busy while it fetches navigation
 * through the client session's department data provider. It then scans the departments to set
 * SaleClearanceMode and only afterwards assigns Navigation. Any exception is logged and
 * contingency mode is forced to UnexpectedError. After the busy scope ends, the favourites
 * shopping list is refreshed if that feature is enabled.
 */
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using NGraphics;
using TotalPlatformCommon.Shared.Enumerations;
using System.Net.Http;
using System;
using static System.Net.Mime.MediaTypeNames;

namespace TelmeZo.ViewModels
{
	public class PhoneAppViewModel : AppViewModelBase
	{
		Navigation navigation;
		readonly IContingencyModeProvider _contingencyModeProvider;
		/// <summary>
		/// Static, so all instances share one icon each, resolved from the SVG provider on first
		/// read.
		/// </summary>
		static IImage imgSearchIcon;
		static IImage trackOrdersIcon;

		public Navigation Navigation
		{
			get { return navigation; }
			private set { RaiseAndUpdate(ref navigation, value); }
		}

		/// <summary>
		/// Stays Clearance until InitAsync loads navigation that has departments.
		/// </summary>
		SaleClearanceType saleClearanceMode = SaleClearanceType.Clearance;

		public PhoneAppViewModel(IContingencyModeProvider contingencyModeProvider)
		{
			_contingencyModeProvider = contingencyModeProvider;
		}

		public IImage ImgSearchIcon
		{
			get
			{
				if (imgSearchIcon == null)
				{
					imgSearchIcon = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SearchIconWhite", 24, 24);
				}
				return imgSearchIcon;
			}
		}

		public IImage TrackOrdersIcon
		{
			get
			{
				if (trackOrdersIcon == null)
				{
					trackOrdersIcon = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("OrderTrackingWhite", 28, 28);
				}
				return trackOrdersIcon;
			}
		}

		public SaleClearanceType SaleClearanceMode
		{
			get { return saleClearanceMode; }
			private set { RaiseAndUpdate(ref saleClearanceMode, value); }
        }
		

		public override async Task InitAsync()
		{
			using (new Busy(this))
			{
				try
				{
					// A non-null Navigation means it has already loaded, so later calls skip the
					// fetch and only refresh favourites.
					if (Navigation == null)
					{
						var tempNav = await ((ClientSession)IoCContainer.Current.Resolve<IClientSession>()).DepartmentDataProvider.GetDepartmentsNavigation();

						if (tempNav?.Departments != null)
						{
							var saleClearanceMode = SaleClearanceType.None;

							// The last matching department wins. For example, a sale department
							// followed by a clearance one gives Clearance, and no matches gives
							// None.
							foreach (var department in tempNav.Departments)
							{
								if (department.IsSaleDepartment())
								{
									saleClearanceMode = SaleClearanceType.Sale;
								}
								else if (department.IsClearanceDepartment())
								{
									saleClearanceMode = SaleClearanceType.Clearance;
								}
							}

							this.SaleClearanceMode = saleClearanceMode;
							Navigation = tempNav;
						}
					}
				}
				catch (System.Exception ex)
				{
					IoCContainer.Current.Resolve<IAppCenterLoggingProvider>().TrackEvent(null, "Publish ContingencyMessage", null, "PhoneAppViewModel - InitAsync", "", "");
					_contingencyModeProvider.ForceState(ContingencyState.UnexpectedError);
				}
			}

			// Runs outside the busy scope and also after a caught failure, so favourites refresh
			// whether or not navigation loaded.
			if (IoCContainer.Current.Resolve<IClientSession>().FeatureEnabled("Favourites"))
			{
				await ((ShoppingListViewModel)IoCContainer.Current.Resolve<FavouritesDataContext>()).GetShoppingList();
			}
		}
	}
}

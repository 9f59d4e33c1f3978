/*
 * Holds a target department and an action that displays the view; it adds no logic of its own to
 * the base view model.
 */
using TelmeZo.Models;
using TelmeZo.Enumerations;
using System;
using TelmeZo.Services.Interfaces;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels
{
	public class SearchCategoriesViewModel : BaseViewModel
	{
		public Department TargetDepartment {get; set;}
		public Action DisplayView { get; set; }
	}
}

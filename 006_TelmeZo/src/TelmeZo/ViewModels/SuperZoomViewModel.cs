/*
 * Carries data for a zoom view: a list of image URLs, an Index and a product title, all set by
 * callers, with no logic of its own.
 */
using System;
using System.Collections.Generic;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;

namespace TelmeZo.ViewModels
{
    public class SuperZoomViewModel : BaseViewModel
    {
		public List<string> CollectionViewImageURL { get; set; }



		public int Index { get; set; }

		public string ProductTitle { get; set; }

		public SuperZoomViewModel()
		{
		}
    }
}

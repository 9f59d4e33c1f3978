/*
 * Keeps the tablet screen's list of favourite products and stores it as one JSON string in the
 * Akavache local cache under the key "Favourites". On construction the cached list is loaded, and
 * a background worker re-fetches each lead item's catalogue content. That worker updates names and
 * prices, or drops favourites that no longer resolve. New favourites come in through the message
 * hub or direct calls, are inserted at a position that fits the current sort mode, and then the
 * list is saved again. The collection is static, so every instance and the static IsFavourite
 * lookups share it, and each new instance replaces it with an empty one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

using NGraphics;

using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Services.Interfaces;

using Newtonsoft.Json;

using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Messages;

using Akavache;

namespace TelmeZo.ViewModels
{
    public class FavoritesTabletViewModel : BaseViewModel
    {
        /// <summary>
        /// Receives the kind of change: Add after an insert, or Initialize after the background
        /// refresh.
        /// </summary>
        public delegate void FavouriteSelectedCB(AdapterItemFunctions functionType);

        public static ObservableCollection<Favourite> Favourites { get; set; }
        public FavouriteSelectedCB FavouriteSelectedCallback { get; set; }

        /// <summary>
        /// Index into SortingOptions: 0 is newest first, 1 is price high to low, 2 is price low to
        /// high. SortFavourites sets it, and FavouriteSelected reads it to place new items.
        /// </summary>
        public int SortByIndex;
        /// <summary>
        /// Set to the insert position by cases 0 and 1 of FavouriteSelected.
        /// </summary>
        public int LastInsertIdx;
        public string[] SortingOptions = {"Recently Added", "Price: Highest", "Price: Lowest"};
        BackgroundWorker bgWorker;

        public FavoritesTabletViewModel()
        {
            ScreenName = "Favourites Tablet";

            // Favourites sent over the message hub go through FavouriteSelected with view updates
            // turned on.
            MessageHub.Current.Subscribe<FavouriteSelectedMessage>(message => FavouriteSelectedMessageReceived(message));

            Favourites = new ObservableCollection<Favourite>();

            // Not awaited, so the constructor returns before the cached favourites are loaded.
            RefreshSavedFavourites();
        }

        /// <summary>
        /// Check cached data and queue the refresh Favourites task
        /// </summary>
        private async Task RefreshSavedFavourites()
        {
            // Catch turns any read failure into an empty string, so the load just finds nothing.
            var rawSavedFavourites = await BlobCache.LocalMachine.GetObject<string>("Favourites").Catch(Observable.Return(""));

            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += BgWorker_DoWork;

            // The server refresh starts only when the cache held data, because the worker works
            // from the loaded list.
            if (!string.IsNullOrWhiteSpace(rawSavedFavourites))
            {
                var savedFavourites = JsonConvert.DeserializeObject<ObservableCollection<Favourite>>(rawSavedFavourites);

                foreach (var favourite in savedFavourites)
                {
                    Favourites.Add(favourite);
                }

                bgWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Background thread to refresh Favourites from server
        /// </summary>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Distinct, so favourites that share a lead code cost a single catalogue request.
            var leadItemCodes = Favourites.Select(f => f.LeadItemCode).Distinct().ToArray();
            var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();

            for (var x = 0; x < leadItemCodes.Length; x++)
            {
                Content leadContent;

                try
                {
                    // Blocks this worker thread on the async call. Any exception skips this code
                    // and leaves its favourites unchanged.
                    var getContentFromLeadItemCodeTask = catalogueService.GetContentFromItemCodeAsync(leadItemCodes[x]);
                    getContentFromLeadItemCodeTask.Wait();
                    leadContent = getContentFromLeadItemCodeTask.Result;
                }
                catch (Exception)
                {
                    continue;
                }

                if (leadContent != null)
                {
                    var favourites = Favourites.Where(f => f.LeadItemCode == leadItemCodes[x]).ToArray();
                    // Only the first department, collection, story, spread and shot are searched.
                    // A null at any level gives null styles, which leads to removal below.
                    var styles = leadContent?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault()?.Shots?.FirstOrDefault()?.Styles;

                    if (styles != null)
                    {
                        foreach (var fav in favourites)
                        {
                            // Matched by Target against the favourite's own item code. A favourite
                            // with no matching style is left as it was.
                            var selectedstyle = styles.Where(s => s.Target == fav.ItemCode).FirstOrDefault();
                            if (selectedstyle != null)
                            {
                                // These updates happen on the worker thread, while the removals
                                // below are posted to the UI thread.
                                fav.Name = selectedstyle.Name;
                                fav.Cost = selectedstyle.Price;
                            }
                        }
                    }
                    else
                    {
                        foreach (var f in Favourites.Where(f => f.LeadItemCode == leadItemCodes[x]).ToArray())
                        {
                            // Posted to the UI thread because the collection raises change
                            // notifications. The ToArray snapshot fixes which items are removed.
                            RunOnUIThread(() => Favourites.Remove(f));
                        }
                    }
                }
                else
                {
                    // An empty lookup also removes every favourite with that lead item
                    // code.
                    foreach (var f in Favourites.Where(f => f.LeadItemCode == leadItemCodes[x]).ToArray())
                    {
                        RunOnUIThread(() => Favourites.Remove(f));
                    }
                }
            }

            // Runs even when nothing changed, on the UI thread after the removals posted above;
            // does nothing if no callback has been set.
            RunOnUIThread(() => FavouriteSelectedCallback?.Invoke(AdapterItemFunctions.Initialize));
        }

        static IImage favoritesPlaceHolder;
        public IImage FavoritesPlaceHolder
        {
            get
            {
                // Built once and kept in a static field, so all instances share one image.
                return favoritesPlaceHolder ?? (favoritesPlaceHolder = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("FavouritesPlaceHolder", 252, 378));
            }
        }

        public void SaveInBackground()
        {
            // Returns at once without waiting for the write to finish.
            var fac = new TaskFactory();
            fac.StartNew(() => { SaveFavourites().Wait(); });
        }

        public override async Task PrepareForRecycle()
        {
            // Awaited, so the write completes before recycling goes on.
            await SaveFavourites();
        }

        async Task SaveFavourites()
        {
            // Stored as a JSON string to match the GetObject<string> read in
            // RefreshSavedFavourites.
            var serializedFavourites = JsonConvert.SerializeObject(Favourites, Formatting.Indented);
            await BlobCache.LocalMachine.InsertObject("Favourites", serializedFavourites);
        }

        void FavouriteSelectedMessageReceived(FavouriteSelectedMessage favouriteSelectedMessage)
        {
            FavouriteSelected(favouriteSelectedMessage, true);
        }

        public bool FavouriteSelected(FavouriteSelectedMessage message, bool updateView)
        {
            var functionType = AdapterItemFunctions.Initialize;

            Favourite oldFavourite = null;

            // Duplicates are found by item code alone. An existing favourite is not added again,
            // but the analytics tag and the save below still run.
            oldFavourite = Favourites.Where(f => f.ItemCode == message.SelectedFavourite.ItemCode).FirstOrDefault();

            if (oldFavourite == null)
            {
                switch (SortByIndex)
                {
                    case 0:
                        // In newest-first mode a new item always goes to the top.
                        Favourites.Insert(0, message.SelectedFavourite);
                        functionType = AdapterItemFunctions.Add;

                        LastInsertIdx = 0;
                        break;
                    case 1:
                        {
                            var insertItemCost = 0.00M;

                            // The cost may be a range such as "20-40", and only the lower bound
                            // counts. Text that won't parse counts as 0.
                            decimal.TryParse(message.SelectedFavourite.Cost.Split('-')[0], out insertItemCost);

                            // With prices high to low, the last item dearer than the new one marks
                            // its slot. Costs 50, 30, 10 and a new 20 give 30 at index 1, so the
                            // new item goes in at 2. With nothing dearer it goes first.
                            var newHighestCostFavourite = Favourites.Where(f => decimal.Parse(f.Cost.Split('-')[0].Trim()) > insertItemCost).LastOrDefault();

                            if (newHighestCostFavourite == null)
                            {
                                Favourites.Insert(0, message.SelectedFavourite);
                                LastInsertIdx = 0;
                            }
                            else
                            {
                                LastInsertIdx = Favourites.IndexOf(newHighestCostFavourite) + 1;
                                Favourites.Insert(LastInsertIdx, message.SelectedFavourite);
                            }

                            functionType = AdapterItemFunctions.Add;
                        }
                        break;
                    case 2:
                        {
                            var insertItemCost = 0.00M;
                            string cost = null;
                            // Only a range is split; a plain cost is parsed whole.
                            if (message.SelectedFavourite.Cost.Contains('-')) 
                            {
                                cost = message.SelectedFavourite.Cost.Split('-')[0].Trim();
                            }
                            decimal.TryParse(cost ?? message.SelectedFavourite.Cost, out insertItemCost);

                            // With prices low to high, the last cheaper item marks the slot. Costs
                            // 10, 30, 50 and a new 20 give 10 at index 0, so the new item goes in
                            // at 1. With nothing cheaper it goes first.
                            var newHighestCostFavourite = Favourites.Where(f => decimal.Parse(f.Cost.Split('-')[0].Trim()) < insertItemCost).LastOrDefault();

                            if (newHighestCostFavourite == null)
                            {
                                Favourites.Insert(0, message.SelectedFavourite);
                                LastInsertIdx = 0;
                            }
                            else
                            {
                                Favourites.Insert(Favourites.IndexOf(newHighestCostFavourite) + 1, message.SelectedFavourite);
                            }
                        }
                        break;
                }

                // The view is told only about newly added favourites, and only when updateView is
                // set.
                if (FavouriteSelectedCallback != null & updateView)
                {
                    FavouriteSelectedCallback(functionType);
                }
            }

            var analyticDataDictionary = new Dictionary<string, string> {
                { "Product ID", message?.SelectedFavourite?.ItemCode},
                { "Price", message?.SelectedFavourite?.Cost},
            };
            Analytics.TagEvent("Favourite", "Favorite", analyticDataDictionary);

            SaveInBackground();

            // True when the favourite was newly added, false when it was already there.
            return oldFavourite == null;
        }

        public void SortFavourites(int sortIdx)
        {
            // Kept so that later inserts in FavouriteSelected follow the same order.
            SortByIndex = sortIdx;

            List<Favourite> sortedFavourites = null;

            switch (sortIdx)
            {
                case 0:
                    sortedFavourites = Favourites.OrderByDescending(f => f.CreatedDateTime).ToList();

                    break;
                case 1:
                    sortedFavourites = Favourites.OrderByDescending(f => decimal.Parse(f.GetRawCost())).ToList();

                    break;
                case 2:
                    sortedFavourites = Favourites.OrderBy(f => decimal.Parse(f.GetRawCost())).ToList();

                    break;
            }

            // Cleared and refilled rather than replaced, so anyone holding this collection sees
            // the new order.
            Favourites.Clear();

            sortedFavourites?.ForEach(sf => Favourites.Add(sf));
        }

        public static bool IsFavourite(string leadItemCode)
        {
            // Matches on lead item code, so any variant of the product counts.
            return Favourites.Where(f => f.LeadItemCode == leadItemCode).FirstOrDefault() != null;
        }

        public static bool IsFavourite(string itemCode, string fit, string colorName)
        {
            // A null fit or colour name removes that filter, so only the criteria that are not
            // null must match.
            var favourite = Favourites.Where(f => f.ItemCode == itemCode);

            if (fit != null)
            {
                favourite = favourite.Where(f => f.Fit == fit);
            }
            if (colorName != null)
            {
                favourite = favourite.Where(f => f.CustomColorName == colorName);
            }

            return favourite.FirstOrDefault() != null;
        }

        public string FavouriteCountText()
        {
            // Three favourites give "FAVOURITES (3)".
            return string.Format("FAVOURITES ({0})", Favourites.Count);
        }
    }
}

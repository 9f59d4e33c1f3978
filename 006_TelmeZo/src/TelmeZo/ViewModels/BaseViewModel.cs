/*
 * Base view model with property-change notification, callbacks attached to single properties,
 * lifecycle hooks, Akavache LocalMachine caching, ad-position rotation and typed navigation data.
 * Setting a value through RaiseAndUpdate or Raise fires PropertyChanged and then runs every Action
 * that WatchProperty registered under that name, in registration order. A lock guards the watcher
 * lists, but they are copied before they run, so callbacks run outside the lock and may watch or
 * unwatch. Cache keys made by CacheValue and GetFromCache join the concrete type name and a
 * property name with a dash.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Android.App;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Akavache;
using Newtonsoft.Json;
using TelmeZo.Models;
using System.Runtime.CompilerServices;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using System.Reactive.Linq;
using System.Threading;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TelmeZo.ViewModels
{

    public class BaseViewModel : IBaseViewModel, INotifyPropertyChanged
    {
        bool isBusy;
        /// <summary>
        /// Empty unless someone fills it; SupportedAdPositions returns this list unless a subclass
        /// overrides it.
        /// </summary>
        public List<string> defaultSupportedAdPositions = new List<string>();
        public BaseViewModel()
        {
        }

        public void RunOnUIThread(Action action)
        {
            // Queues the action on the application's synchronization context, so it runs on the UI
            // thread; this call does not wait for it.
            Application.SynchronizationContext.Post(_ => action.Invoke(), null);
        }

        public virtual List<string> SupportedAdPositions => defaultSupportedAdPositions;

        public string CurrentAdLoadPosition { get; set; }

        public string ScreenName { get; set; }

        public string PixelScreenName { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The ad unit for ScreenName, taken from the resolved client session's config. It is empty
        /// when the session or config is missing, or when the lookup gives null.
        /// </summary>
        public string GoogleAddUnitID => IoCContainer.Current.Resolve<IClientSession>()?.AppConfig?.GetGoogleAdUnitID(ScreenName) ?? string.Empty;

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                RaiseAndUpdate(ref isBusy, value);
                // IsNotBusy is worked out from IsBusy, so its change has to be raised by hand
                // after IsBusy's.
                Raise("IsNotBusy");
            }
        }

        public bool IsNotBusy => !IsBusy;

        /// <summary>
        /// Name/action-list pairs kept in a list; WatchProperty keeps at most one entry per name,
        /// matched with ordinal string equality.
        /// </summary>
        private readonly List<KeyValuePair<string, List<Action>>> propertyWatchers = new List<KeyValuePair<string, List<Action>>>();
        private object propertyWatchersLock = new object();

        /// <summary>
        /// Always assigns and raises, even when the new value equals the old one. propertyName
        /// defaults to the name of the calling property.
        /// </summary>
        protected void RaiseAndUpdate<T>(ref T field, T value,
            [CallerMemberName] string propertyName = null)
        {
            field = value;
            Raise(propertyName);
        }

        protected void Raise(string propertyName)
        {
            // A null or empty name skips PropertyChanged, but watchers are still looked up under
            // that name.
            if (!string.IsNullOrEmpty(propertyName) && PropertyChanged != null) 
            { 
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            Action[] watchers = null;

            lock (propertyWatchersLock)
            {
                var kvp = propertyWatchers.FirstOrDefault(pw => pw.Key == propertyName);

                // On a miss, FirstOrDefault returns the default pair (null key, null list);
                // comparing against it tells a miss from a hit.
                if (!kvp.Equals(default(KeyValuePair<string, List<Action>>)))
                {
                    // The copy lets watcher callbacks change the lists without changing the array
                    // being looped over.
                    watchers = kvp.Value.ToArray();
                }
            }

            if (watchers != null && watchers.Length > 0)
            {
                foreach (Action action in watchers)
                {
                    action();
                }
            }
        }

        public void WatchProperty(string propertyName, Action action)
        {
            lock (propertyWatchersLock)
            {
                //Add the property watcher if it doesn't already exist
                if (!propertyWatchers.Any(pw => pw.Key == propertyName))
                {
                    propertyWatchers.Add(new KeyValuePair<string, List<Action>>(propertyName, new List<Action>()));
                }

                // Adding the same delegate twice makes it run twice on each raise.
                propertyWatchers.First(pw => pw.Key == propertyName).Value.Add(action);
            }
        }

        public void UnwatchProperty(string propertyName, Action action)
        {
            lock (propertyWatchersLock)
            {

                if (propertyWatchers.Any(kvp => kvp.Key == propertyName))
                {
                    // RemoveAll drops every registration equal to the action, so the same delegate
                    // instance passed to WatchProperty is needed. The name's list stays, even when
                    // it ends up empty.
                    propertyWatchers.First(a => a.Key == propertyName).Value.RemoveAll(a => action == a);
                }
            }
        }

        public void ClearWatchers()
        {
            lock (propertyWatchersLock)
            {
                // Removes all watchers for all properties at once.
                propertyWatchers.Clear();
            }
        }

        public virtual Task InitAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task PrepareForRecycle()
        {
            return Task.CompletedTask;
        }

        public virtual Task PrepareForReUse()
        {
            return Task.CompletedTask;
        }

        protected Task<Stream> DownloadDataAsync(string url)
        {
            // Each call makes its own HttpClient; the caller owns the returned stream.
            var client = new HttpClient();
            return client.GetStreamAsync(url);
        }

        protected async Task CacheValue<T>(T value, string propertyName)
        {
            var typename = GetType().Name;
            // For example, CacheValue(x, "State") on a ContingencyViewModel stores under
            // "ContingencyViewModel-State".
            string uniqueID = typename + "-" + propertyName;
            await CacheValueForUniqueKey(value, uniqueID);
        }

        protected async Task<T> GetFromCache<T>(string propertyName)
        {
            var typename = GetType().Name;
            string uniqueID = typename + "-" + propertyName;
            return await GetFromCacheForUniqueKey<T>(uniqueID); 
        }

        /// <summary>
        /// Here propertyName is the whole cache key and is used as it stands; no type-name prefix
        /// is added.
        /// </summary>
        protected async Task CacheValueForUniqueKey<T>(T value, string propertyName)
        {
            Console.WriteLine("Setting object with id " + propertyName);
            await BlobCache.LocalMachine.InsertObject(propertyName, value);
        }

        protected async Task<T> GetFromCacheForUniqueKey<T>(string propertyName)
        {
            Console.WriteLine("Getting object with id " + propertyName);
            return await BlobCache.LocalMachine.GetObject<T>(propertyName);
        }

        /// <summary>
        /// Rotates through positions: with ["top","mid"], empty gives "top", "top" gives "mid",
        /// "mid" gives null, and the welvalin call restarts at "top". An unknown position also restarts
        /// at the first.
        /// </summary>
        public string GetWelvalinAdLoadPosition()
        {
            // When the list is null or empty, neither branch assigns, so the current value comes
            // back unchanged.
            if (CurrentAdLoadPosition.IsNullOrEmpty())
            {
                if (SupportedAdPositions?.Count > 0)
                    CurrentAdLoadPosition = SupportedAdPositions.FirstOrDefault();
            }
            else
            {
                if (SupportedAdPositions?.Count > 0)
                    CurrentAdLoadPosition = SupportedAdPositions.ElementAtOrDefault(SupportedAdPositions.IndexOf(CurrentAdLoadPosition) + 1);
            }
            return CurrentAdLoadPosition;
        }

        public virtual void Init(IDictionary<string, string> navData)
        {
            
        }

        /// <summary>
        /// Navigation data travels as text: a string is stored as it is and any other value as
        /// JSON under its key; null values are left out.
        /// </summary>
        protected static IDictionary<string, string> PrepareNavData(IDictionary<string, object> data)
        {
            // For example, {"id": 5, "name": "x", "n": null} becomes {"id": "5", "name": "x"}.
            return data
                .Where(kvp => kvp.Value != null)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value as string ?? JsonConvert.SerializeObject(kvp.Value));
        }

        /// <summary>
        /// The value stored by PrepareNavData under the key. A missing value gives default(T), or
        /// throws when it is required.
        /// </summary>
        protected static T GetNavValue<T>(IDictionary<string, string> navData, string key, bool required = true)
        {
            // A key that is present but holds null counts as missing.
            if (navData != null && navData.TryGetValue(key, out var json) && json != null)
            {
                // Strings come back exactly as stored; other types are read from JSON, so "5"
                // comes back as int 5.
                return typeof(T) == typeof(string) ? (T)(object)json : JsonConvert.DeserializeObject<T>(json);
            }

            // With required false, a missing value gives default(T), such as null or 0.
            if (required)
            {
                throw new ArgumentException($"Navigation data has no value for {key}.", nameof(navData));
            }

            return default(T);
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            Raise(propertyName);
        }

        public void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression != null)
            {
                // The expression body has to be a plain member access such as () => Title; that
                // member's name is what gets raised.
                var member = propertyExpression.Body as MemberExpression;
                Raise(member.Member.Name);
            }
        }

    }
}

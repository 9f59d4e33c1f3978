/*
 * Base for view models: it raises INotifyPropertyChanged events and also runs per-property
 * callbacks registered through WatchProperty. Raise is the one path for both. RaiseAndUpdate
 * stores a value and then calls it, and IsBusy raises twice so IsNotBusy listeners update too.
 * Watchers live in a list of name and action-list pairs guarded by one lock. The three virtual
 * lifecycle methods return a task that runs an empty delegate unless overridden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Chat.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public string ScreenName { get; set; }
        /// <summary>
        /// Each name appears at most once, because WatchProperty adds a pair only when none exists;
        /// lookups scan the list linearly.
        /// </summary>
        private readonly List<KeyValuePair<string, List<Action>>> propertyWatchers = new List<KeyValuePair<string, List<Action>>>();
        private object propertyWatchersLock = new object();

        public event PropertyChangedEventHandler PropertyChanged;
        bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                RaiseAndUpdate(ref isBusy, value);
                Raise(nameof(IsNotBusy));
            }

        }
        public bool IsNotBusy { get => !IsBusy; }

        /// <summary>
        /// Raises even when the new value equals the old one, so setting IsBusy to true twice fires
        /// both notifications twice.
        /// </summary>
        protected void RaiseAndUpdate<T>(ref T field, T value, [CallerMemberName]string propertyName = null)
        {
            field = value;
            Raise(propertyName);
        }

        protected void Raise(string propertyName)
        {
            // A null or empty name skips the event, but watchers registered under that same name
            // still run below.
            if (!string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            // Watchers are copied under the lock and run outside it. A watcher may therefore add
            // or remove watchers without deadlock; such changes apply from the welvalin raise.
            Action[] actions = null;
            lock (propertyWatchersLock)
            {
                var p = propertyWatchers.FirstOrDefault(pw => pw.Key == propertyName);
                // KeyValuePair is a struct, so a miss yields a default pair with a null list;
                // comparing against default detects that.
                if (!p.Equals(default(KeyValuePair<string, List<Action>>)))
                {
                    actions = p.Value.ToArray();
                }
            }
            if (actions != null && actions.Length > 0)
            {
                foreach (var a in actions)
                {
                    a();
                }
            }
        }

        public void WatchProperty(string propertyName, Action action)
        {
            lock (propertyWatchersLock)
            {
                if (propertyWatchers.All(pw => pw.Key != propertyName))
                {
                    propertyWatchers.Add(new KeyValuePair<string, List<Action>>(propertyName, new List<Action>()));
                }
                // Adding the same action again stores a second copy, so it then runs twice per
                // raise.
                propertyWatchers.FirstOrDefault(pw => pw.Key == propertyName).Value.Add(action);
            }
        }
        public void UnwatchProperty(string propertyName, Action action)
        {
            lock (propertyWatchersLock)
            {
                if (propertyWatchers.Any(kvp => kvp.Key == propertyName))
                {
                    // Removes every copy that is equal as a delegate, so a new lambda with the
                    // same body removes nothing. The name's pair stays even when its list becomes
                    // empty.
                    propertyWatchers.FirstOrDefault(a => a.Key == propertyName).Value.RemoveAll(a => action == a);
                }
            }
        }
        
        public void ClearWatchers()
        {
            lock (propertyWatchersLock)
            {
                // Drops the watchers for every property; PropertyChanged subscribers are not
                // affected.
                propertyWatchers.Clear();
            }
        }
        
        public virtual Task InitAsync()
        {
            // Queues an empty delegate on the thread pool, so the task completes after it runs
            // rather than already completed.
            return Task.Run(() => { return; });
        }

        public virtual Task PrepareForRecycle()
        {
            return Task.Run(() => { return; });
        }

        public virtual Task PrepareForReUse()
        {
            return Task.Run(() => { return; });
        }

    }

}

/*
 * Holds the current session's ID, visitor ID and bag, raising PropertyChanged when the bag or its
 * update flag is set so that bound views can refresh.
 */
using Akavache;
using System;
using System.ComponentModel;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Models.Interfaces;

namespace TelmeZo.Models
{
    public class Session : ISession, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string sessionId;

        public string SessionId
        {
            get
            {
                // Every read, not only a change, stores the current local time under
                // "sessionIdLastUsed"; the returned observable is not awaited.
                BlobCache.LocalMachine.InsertObject("sessionIdLastUsed", DateTime.Now);
                return sessionId;
            }
            set
            {
                sessionId = value;
            }
        }

        public string VisitorId { get; set; }
        private bool _bagUpdateInProgress;
        public bool BagUpdateInProgress {
            get { return _bagUpdateInProgress; }
            set
            {
                _bagUpdateInProgress = value;
                // Raised on each set, even when the value is unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(BagUpdateInProgress)));
            }
        }

        private SessionBag _bag;
        public SessionBag Bag
        {
            get { return _bag; }
            set
            {
                _bag = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Bag)));
            }
        }
    }
}

/*
 * Stores starts empty, so IsNearestStoresMessage is false until at least one store is added.
 */
using System.Collections.Generic;

namespace Chat.Models
{
    public class NearestStoreResult
    {
        public List<Store> Stores { get; set; }
        public bool IsNearestStoreIntent { get; set; }

        public NearestStoreResult()
        {
            this.Stores = new List<Store>();
        }
    }
}

/*
 * Customer-list cache entry holding the CustomersResponse and the params it was fetched with.
 * CleanCacheModel nulls both, while CacheViewModel's Clean methods drop the whole entry instead.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;

namespace BelviLix
{
    public partial class CustomerCacheModel : ICacheModel<CustomersResponse, CustomerCacheModelParams>, IEquatable<CustomerCacheModelParams>
    {
        private CustomersResponse cacheModel;
        private CustomerCacheModelParams cacheParams;
        public CustomersResponse CacheModel
        {
            get => cacheModel;
            set => cacheModel = value;
        }

        public CustomerCacheModelParams CacheParams
        {
            get => cacheParams;
            set => cacheParams = value;
        }
        public CustomerCacheModel() : base()
        {

        }
        public void CleanCacheModel()
        {
            CacheModel = null;
            CacheParams = null;
        }
    }
}

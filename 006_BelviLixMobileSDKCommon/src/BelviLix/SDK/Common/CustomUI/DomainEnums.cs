using System;
using System.Collections.Generic;

namespace BelviLix.SDK.Common.CustomUI
{
    public static class DomainEnums
    {
        /// <summary>
        /// Where a custom-UI transaction's card data stands (ISDKTransactionArgs.CardReaderStatus):
        /// waited for until the reader hands it in, then set, then idle.
        /// </summary>
        public enum SDKCardReaderStatus { Waiting, Idle, DataSet }
    }

    /// <summary>An equality comparer from an equality test and a hash function.</summary>
    public class LambdaEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> equals;
        private readonly Func<T, int> hash;

        public LambdaEqualityComparer(Func<T, T, bool> equals, Func<T, int> hash)
        {
            this.equals = equals;
            this.hash = hash;
        }

        public bool Equals(T x, T y) => equals(x, y);

        public int GetHashCode(T obj) => hash(obj);
    }
}

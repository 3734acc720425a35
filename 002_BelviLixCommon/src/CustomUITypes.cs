using System;
using System.Collections.Generic;

namespace BelviLix.Common.CustomUI
{
    /// <summary>The card data of a custom-UI transaction, as its result reports it (ISDKTransactionCallback.OnMsrResult).</summary>
    public class SdkMsrArgs
    {
        public SdkMsrArgs(string payload) => Payload = payload;

        public string Payload { get; }
    }

    /// <summary>The EMV data of a custom-UI transaction, as its result reports it (ISDKTransactionCallback.OnEmvResult).</summary>
    public class SdkEmvArgs
    {
        public SdkEmvArgs(string payload) => Payload = payload;

        public string Payload { get; }
    }

    /// <summary>Equality given by two functions (CustomUIManager's set of scanned readers).</summary>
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

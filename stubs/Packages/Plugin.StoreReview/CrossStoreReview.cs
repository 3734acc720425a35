// Stand-in for Plugin.StoreReview (opens the app store's review page): the members the app calls.
// There is no store here: the page asked for is recorded in Opened.
using System.Collections.Generic;

namespace Plugin.StoreReview
{
    public class CrossStoreReview
    {
        public static bool IsSupported => true;

        public static CrossStoreReview Current { get; } = new CrossStoreReview();

        public List<string> Opened { get; } = new List<string>();

        public void OpenStoreReviewPage(string appId) => Opened.Add(appId);
    }
}

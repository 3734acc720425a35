namespace BelviLix
{
    /// <summary>
    /// Makes the navigation bar's badges; the platform renderer draws them.
    /// </summary>
    public class NavigationFactory : INavigationFactory
    {
        public IOneDigitIndicator CreateOneDigitIndicator() => new OneDigitIndicator();

        private class OneDigitIndicator : IOneDigitIndicator
        {
            public double Digit { get; set; }
            public IndicatorPosition? Position { get; set; }
        }
    }
}

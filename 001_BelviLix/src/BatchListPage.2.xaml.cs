/*
 * Builds the batch list page in code and binds each control by property name to the view model.
 * The same IsClosedBatches and visibility flags show or hide the tabs, lists, empty-state text and
 * graphical summaries, and one item template serves both batch lists.
 */
using BelviLix.Interfaces;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class BatchListPage : BindableNavigablePage<BatchListViewModel>
    {
        #region Private Class Fields

        private BatchGraphicalSummaryContentView closedBatchGraphicalSummaryContentView;
        private BatchGraphicalSummaryContentView openBatchGraphicalSummaryContentView;
        /// <summary>
        /// Starts fully transparent and is added to the root grid after the content, so it draws on
        /// top of it.
        /// </summary>
        private CKGrid optionsPopup;

        #endregion

        #region Public Class Methods

        public View GetView() => this;

        #endregion

        #region Public Class Properties

        public BatchGraphicalSummaryContentView ClosedBatchGraphicalContent { get => closedBatchGraphicalSummaryContentView; }
        public BatchGraphicalSummaryContentView OpenBatchGraphicalContent { get => openBatchGraphicalSummaryContentView; }
        public Grid OptionsPopup { get => optionsPopup; }

        #endregion

        #region Private Class Methods

        private void InitializeComponent()
        {
            closedBatchGraphicalSummaryContentView = new BatchGraphicalSummaryContentView { StyleId = "closedBatchGraphicalSummaryContentView" };
            openBatchGraphicalSummaryContentView = new BatchGraphicalSummaryContentView { StyleId = "openBatchGraphicalSummaryContentView" };
            optionsPopup = new CKGrid { StyleId = "optionsPopup" };

            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);
            BackgroundColor = Color.White;

            // Resources
            var headerTitleStyle = new Style(typeof(CKLabel));
            headerTitleStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Colors.TextGray1 });
            headerTitleStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            headerTitleStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = Fonts.SFProDisplaySemibold });
            Resources.Add("HeaderTitle", headerTitleStyle);

            var entryStyle = new Style(typeof(CKFloatingEntry));
            entryStyle.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.TextColorProperty, Value = Colors.TextGray1 });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.TextFontFamilyProperty, Value = Fonts.SFProDisplayRegular });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.FontSizeProperty, Value = 14d });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderColorProperty, Value = Colors.TextGray1_40Alpha });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderFontFamilyProperty, Value = Fonts.SFProDisplayMedium });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderFontSizeProperty, Value = 14d });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            entryStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            entryStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.SecondPlaceholderProperty, Value = "-" });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.SecondPlaceholderColorProperty, Value = Colors.TextGray1_40Alpha });
            Resources.Add("Entry", entryStyle);

            var totalEntryStyle = new Style(typeof(CKFloatingEntry));
            totalEntryStyle.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.TextColorProperty, Value = Color.Black });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.TextFontFamilyProperty, Value = Fonts.SFProDisplaySemibold });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.FontSizeProperty, Value = 14d });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderColorProperty, Value = Colors.TextGray1_40Alpha });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderFontFamilyProperty, Value = Fonts.SFProDisplayRegular });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderFontSizeProperty, Value = 14d });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            totalEntryStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            totalEntryStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.SecondPlaceholderProperty, Value = "-" });
            totalEntryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.SecondPlaceholderColorProperty, Value = Colors.TextGray1_40Alpha });
            Resources.Add("TotalEntry", totalEntryStyle);

            double optionsPopupButtonHeight = 28d;
            Resources.Add("optionsPopupButtonHeight", optionsPopupButtonHeight);

            var booleanNegationConverter = new BooleanNegationConverter();
            Resources.Add("BooleanNegationConverter", booleanNegationConverter);

            var validWhiteInvalidRed = new TextColorPickerConverter();
            validWhiteInvalidRed.SetValue(TextColorPickerConverter.ValidColorProperty, Color.White);
            validWhiteInvalidRed.SetValue(TextColorPickerConverter.InvalidColorProperty, Colors.DefaultRed);
            Resources.Add("ValidWhiteInvalidRed", validWhiteInvalidRed);

            var validRedInvalidWhite = new TextColorPickerConverter();
            validRedInvalidWhite.SetValue(TextColorPickerConverter.ValidColorProperty, Colors.DefaultRed);
            validRedInvalidWhite.SetValue(TextColorPickerConverter.InvalidColorProperty, Color.White);
            Resources.Add("ValidRedInvalidWhite", validRedInvalidWhite);

            var itemTemplateLoader = new ItemTemplateLoader { root = this };
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, this };
            Resources.Add("ItemTemplate", itemTemplate);

            // Header
            var headerGrid = new CKGrid { Margin = new Thickness(0, 26, 0, 20) };
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(29) });
            headerGrid.Children.Add(new Label
            {
                Margin = new Thickness(25, 0, 0, 0),
                FontFamily = Fonts.SFProDisplayRegular,
                FontSize = 24,
                Text = "Batches",
                TextColor = Colors.TextGray1
            });

            var dateFilterLayout = new CKStackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.End
            };
            var dateFilterTap = new TapGestureRecognizer();
            dateFilterTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenDatePickerCommand");
            dateFilterLayout.GestureRecognizers.Add(dateFilterTap);
            dateFilterLayout.Children.Add(new CKImage { Source = "calendar_filter.png" });
            var dateRangeLabel = new Label
            {
                Margin = new Thickness(4, 4, 20, 0),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.End,
                TextColor = Colors.NavigationBackButtonTextColor
            };
            dateRangeLabel.SetBinding(Label.TextProperty, "BatchesDateRange");
            dateFilterLayout.Children.Add(dateRangeLabel);
            headerGrid.Children.Add(dateFilterLayout);

            // Closed / open tabs
            var tabsGrid = new CKGrid { Margin = new Thickness(20, 0, 20, 10) };
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(28) });

            var closedTabFrame = new CKFrame
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 4,
                EnablePlatformBackgroundDrawing = true,
                BorderColor = Colors.DefaultRed
            };
            Grid.SetColumn(closedTabFrame, 0);
            closedTabFrame.SetValue(CKFrame.CornerModeProperty, CornerModeType.TopLeftBottomLeft);
            closedTabFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsClosedBatches", converter: validRedInvalidWhite));
            var closedTabTap = new TapGestureRecognizer();
            closedTabTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectClosedBatchesCommand");
            closedTabFrame.GestureRecognizers.Add(closedTabTap);
            var closedTabLabel = new CKLabel
            {
                Text = "Closed batches",
                FontSize = 14,
                FontFamily = Fonts.SFProDisplayRegular,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            closedTabLabel.SetBinding(Label.TextColorProperty, new Binding("IsClosedBatches", converter: validWhiteInvalidRed));
            closedTabFrame.Content = closedTabLabel;
            tabsGrid.Children.Add(closedTabFrame);

            var openTabFrame = new CKFrame
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 4,
                EnablePlatformBackgroundDrawing = true,
                BorderColor = Colors.DefaultRed
            };
            Grid.SetColumn(openTabFrame, 1);
            openTabFrame.SetValue(CKFrame.CornerModeProperty, CornerModeType.TopRightBottomRight);
            openTabFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsClosedBatches", converter: validWhiteInvalidRed));
            var openTabTap = new TapGestureRecognizer();
            openTabTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectOpenBatchesCommand");
            openTabFrame.GestureRecognizers.Add(openTabTap);
            var openTabLabel = new CKLabel
            {
                Text = "Open batches",
                FontSize = 14,
                FontFamily = Fonts.SFProDisplayRegular,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            openTabLabel.SetBinding(Label.TextColorProperty, new Binding("IsClosedBatches", converter: validRedInvalidWhite));
            openTabFrame.Content = openTabLabel;
            tabsGrid.Children.Add(openTabFrame);

            // Search results bar
            var searchResultsGrid = new CKGrid
            {
                Margin = new Thickness(0, 0, 0, 18),
                BackgroundColor = Colors.Gray11
            };
            searchResultsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRefreshing", converter: booleanNegationConverter));
            searchResultsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            searchResultsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            searchResultsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            searchResultsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var clearSearchLabel = new Label
            {
                Text = "Clear Search",
                TextColor = Colors.DefaultRed,
                FontSize = 12,
                FontFamily = Fonts.SFProDisplayRegular,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(20, 0, 20, 0)
            };
            Grid.SetRow(clearSearchLabel, 0);
            Grid.SetColumn(clearSearchLabel, 0);
            clearSearchLabel.SetBinding(VisualElement.IsVisibleProperty, "IsClearSearchVisible");
            var clearSearchTap = new TapGestureRecognizer();
            clearSearchTap.SetBinding(TapGestureRecognizer.CommandProperty, "ClearSearchCommand");
            clearSearchLabel.GestureRecognizers.Add(clearSearchTap);
            searchResultsGrid.Children.Add(clearSearchLabel);

            var resultsFoundLabel = new Label
            {
                TextColor = Colors.Gray1,
                FontSize = 12,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 20, 0)
            };
            Grid.SetRow(resultsFoundLabel, 0);
            Grid.SetColumn(resultsFoundLabel, 2);
            resultsFoundLabel.SetBinding(Label.TextProperty, "ResultsFound");
            resultsFoundLabel.SetBinding(VisualElement.IsVisibleProperty, "ResultsFoundVisible");
            searchResultsGrid.Children.Add(resultsFoundLabel);

            // No data
            var noDataLayout = new StackLayout
            {
                Margin = new Thickness(0, 56, 0, 0),
                Orientation = StackOrientation.Vertical,
                Spacing = 8
            };
            noDataLayout.SetBinding(VisualElement.IsVisibleProperty, "NoData");

            var noResultsLabel = new Label
            {
                FontFamily = Fonts.SFProDisplaySemibold,
                FontSize = 28,
                HorizontalOptions = LayoutOptions.Center,
                LineHeight = 1.21,
                Text = "0 Results",
                TextColor = Colors.Gray1
            };
            noResultsLabel.SetBinding(VisualElement.IsVisibleProperty, "IsClosedBatches");
            noDataLayout.Children.Add(noResultsLabel);

            var changeFilterLabel = new Label
            {
                FontFamily = Fonts.SFProDisplayRegular,
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Center,
                LineHeight = 1.14,
                Text = "You should change your filter options",
                TextColor = Colors.Gray4
            };
            changeFilterLabel.SetBinding(VisualElement.IsVisibleProperty, "IsClosedBatches");
            noDataLayout.Children.Add(changeFilterLabel);

            var noOpenBatchesLabel = new Label
            {
                FontFamily = Fonts.SFProDisplaySemibold,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Center,
                LineHeight = 1.14,
                Text = "There are currently no open batches",
                TextColor = Color.Black
            };
            noOpenBatchesLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsClosedBatches", converter: booleanNegationConverter));
            noDataLayout.Children.Add(noOpenBatchesLabel);

            // Batch lists
            var batchesGrid = new CKGrid();

            var closedBatchesGrid = new CKGrid();
            closedBatchesGrid.SetBinding(VisualElement.IsVisibleProperty, "IsClosedBatchesListViewVisible");
            var closedBatchesRefreshView = new RefreshView { RefreshColor = Colors.DefaultRed };
            closedBatchesRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.OneWay));
            closedBatchesRefreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            var closedBatchesCollectionView = new CollectionView
            {
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                ItemTemplate = itemTemplate,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 20 }
            };
            closedBatchesCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "ClosedBatches");
            closedBatchesCollectionView.SetBinding(VisualElement.IsVisibleProperty, "IsClosedBatches");
            closedBatchesRefreshView.Content = closedBatchesCollectionView;
            closedBatchesGrid.Children.Add(closedBatchesRefreshView);
            batchesGrid.Children.Add(closedBatchesGrid);

            var openBatchesGrid = new CKGrid();
            openBatchesGrid.SetBinding(VisualElement.IsVisibleProperty, "IsOpenBatchesListViewVisible");
            var openBatchesRefreshView = new RefreshView { RefreshColor = Colors.DefaultRed };
            openBatchesRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.OneWay));
            openBatchesRefreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            var openBatchesCollectionView = new CollectionView
            {
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                ItemTemplate = itemTemplate,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 20 }
            };
            openBatchesCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "OpenBatches");
            openBatchesCollectionView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsClosedBatches", converter: booleanNegationConverter));
            openBatchesRefreshView.Content = openBatchesCollectionView;
            openBatchesGrid.Children.Add(openBatchesRefreshView);
            batchesGrid.Children.Add(openBatchesGrid);

            // Graphical summaries
            var graphicalGrid = new CKGrid { Margin = new Thickness(25, 0, 25, 0) };
            graphicalGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBatchListViewVisible", converter: booleanNegationConverter));
            var graphicalRefreshView = new RefreshView { RefreshColor = Colors.DefaultRed };
            graphicalRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.OneWay));
            graphicalRefreshView.SetBinding(RefreshView.CommandProperty, "RefreshCommand");
            var graphicalScrollView = new CKScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Vertical
            };
            var graphicalContentGrid = new CKGrid();
            graphicalContentGrid.Children.Add(new BoxView
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 100
            });
            var closedGraphicalGrid = new CKGrid();
            closedGraphicalGrid.SetBinding(VisualElement.IsVisibleProperty, "IsClosedBatchesGraphicalViewVisible");
            closedGraphicalGrid.Children.Add(closedBatchGraphicalSummaryContentView);
            graphicalContentGrid.Children.Add(closedGraphicalGrid);
            var openGraphicalGrid = new CKGrid();
            openGraphicalGrid.SetBinding(VisualElement.IsVisibleProperty, "IsOpenBatchesGraphicalViewVisible");
            openGraphicalGrid.Children.Add(openBatchGraphicalSummaryContentView);
            graphicalContentGrid.Children.Add(openGraphicalGrid);
            graphicalScrollView.Content = graphicalContentGrid;
            graphicalRefreshView.Content = graphicalScrollView;
            graphicalGrid.Children.Add(graphicalRefreshView);
            batchesGrid.Children.Add(graphicalGrid);

            var contentLayout = new CKStackLayout { Orientation = StackOrientation.Vertical };
            contentLayout.Children.Add(headerGrid);
            contentLayout.Children.Add(tabsGrid);
            contentLayout.Children.Add(searchResultsGrid);
            contentLayout.Children.Add(noDataLayout);
            contentLayout.Children.Add(batchesGrid);

            // Options popup
            optionsPopup.Opacity = 0;
            optionsPopup.HorizontalOptions = LayoutOptions.End;
            optionsPopup.VerticalOptions = LayoutOptions.Start;
            optionsPopup.Margin = new Thickness(0, 5, 11, 0);
            optionsPopup.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(188) });

            var optionsFrame = new CKFrame
            {
                Margin = new Thickness(0, 5, 0, 0),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 5,
                HasShadow = true
            };
            Grid.SetColumn(optionsFrame, 0);
            optionsFrame.SetValue(CKFrame.ShadowColorProperty, Colors.FrameShadowColorPlatformDefault);
            optionsFrame.SetValue(CKFrame.ShadowOffsetProperty, new Thickness(1));
            optionsFrame.SetValue(CKFrame.ShadowOpacityProperty, 0.3f);
            optionsFrame.SetValue(CKFrame.ShadowRadiusProperty, 6f);

            var optionsGrid = new CKGrid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(16, 45, 16, 45),
                RowSpacing = 20
            };
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            optionsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var breakdownButton = new PlaceboButton
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = Styles.PlaceboButtonRed,
                HeightRequest = optionsPopupButtonHeight,
                FontSize = 14,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(breakdownButton, 0);
            breakdownButton.SetBinding(PlaceboButton.CommandProperty, "OpenSummaryBreakdownByCardCommand");
            breakdownButton.SetBinding(VisualElement.IsEnabledProperty, "OpenSummaryBreakdownByCardEnabled");
            breakdownButton.SetValue(PlaceboButton.TextProperty, "Breakdown by card");
            breakdownButton.SetValue(PlaceboButton.TextColorProperty, Color.White);
            optionsGrid.Children.Add(breakdownButton);

            var closeBatchFrame = new CKFrame
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = optionsPopupButtonHeight,
                Content = new CKLabel
                {
                    Text = "Close current batch",
                    TextColor = Colors.Gray1,
                    FontSize = 14,
                    FontFamily = Fonts.SFProDisplayRegular,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                }
            };
            Grid.SetRow(closeBatchFrame, 1);
            closeBatchFrame.SetBinding(CKFrame.CommandProperty, "OpenCloseCurrentBatchCommand");
            optionsGrid.Children.Add(closeBatchFrame);

            optionsFrame.Content = optionsGrid;
            optionsPopup.Children.Add(optionsFrame);

            var popupArrow = new CKFrame
            {
                Rotation = 45,
                Margin = new Thickness(0, 0, 5, 0),
                HeightRequest = 20,
                CornerRadius = 0,
                WidthRequest = 20,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(popupArrow, 0);
            optionsPopup.Children.Add(popupArrow);

            // Page content
            var rootGrid = new CKGrid();
            rootGrid.Children.Add(contentLayout);
            rootGrid.Children.Add(optionsPopup);

            var tabBarContentView = new BindableContentView
            {
                ControlTemplate = ((IMarkupExtension<TabBarControlTemplate>)new TabBarControlTemplateProviderExtension { TabBarTypeValue = TabBarType.More }).ProvideValue(null)
            };
            tabBarContentView.Content = rootGrid;

            Content = tabBarContentView;
        }

        #endregion
    }
}

/*
 * Builds the control tree for one batch row: a rounded card whose grid has a fixed 42-unit gray
 * header showing the batch id, and an auto-height body with four floating entries in two equal
 * columns. Every value comes from a binding by property name on the row's binding context, and a
 * tap anywhere on the grid runs the bound OpenBatchDetails command. Styles are looked up in the
 * application resources, so the keys "HeaderTitle", "Entry" and "TotalEntry" must exist when a row
 * is built or the lookup throws.
 */
using Autofac;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class BatchListPage : BindableNavigablePage<BatchListViewModel>
    {
        private sealed partial class BatchItemTemplate
        {
            /// <summary>
            /// Each call creates a fresh, unshared tree, so one result serves one row; its bindings
            /// resolve against whatever binding context the returned view later receives.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new CKGrid
                {
                    RowDefinitions = { new RowDefinition { Height = new GridLength(42, GridUnitType.Absolute) }, new RowDefinition { Height = GridLength.Auto } },
                    ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } }
                };

                // The command path is resolved on the row's own binding context, so
                // OpenBatchDetails must be a property of the item, not of the page view model.
                var openDetails = new TapGestureRecognizer();
                openDetails.SetBinding(TapGestureRecognizer.CommandProperty, "OpenBatchDetails");
                layout.GestureRecognizers.Add(openDetails);

                // Spans both columns of row 0 to paint the header band, and is added before the
                // label because later children draw on top; added after, it would hide the batch
                // id.
                var headerBackground = new BoxView
                {
                    BackgroundColor = Colors.Gray11,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(headerBackground, 0);
                Grid.SetColumn(headerBackground, 0);
                Grid.SetColumnSpan(headerBackground, 2);
                layout.Children.Add(headerBackground);

                // Sits only in column 0 with a 20-unit left inset, centered in the 42-unit header
                // height.
                var batchIdLabel = new CKLabel
                {
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(20, 0, 0, 0),
                    Style = (Style)Application.Current.Resources["HeaderTitle"]
                };
                batchIdLabel.SetBinding(Label.TextProperty, "BatchId");
                Grid.SetRow(batchIdLabel, 0);
                Grid.SetColumn(batchIdLabel, 0);
                layout.Children.Add(batchIdLabel);

                // Fills row 1 across both columns; its two star columns split the width evenly.
                // For example, a 330-wide card loses 40 to the side margins, leaving 145 per
                // column.
                var details = new CKGrid
                {
                    Margin = new Thickness(20, 20, 20, 26),
                    ColumnDefinitions =
                    {
                        new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) }
                    }
                };
                Grid.SetRow(details, 1);
                Grid.SetColumn(details, 0);
                Grid.SetColumnSpan(details, 2);

                // Auto rows let each entry take its natural height, so the body row grows to fit
                // them.
                var leftColumn = new CKGrid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };
                Grid.SetColumn(leftColumn, 0);

                var dateAndTimeEntry = new CKFloatingEntry
                {
                    Placeholder = "Date and Time",
                    Style = (Style)Application.Current.Resources["Entry"]
                };
                dateAndTimeEntry.SetBinding(CKFloatingEntry.TextProperty, "DateAndTime");
                Grid.SetRow(dateAndTimeEntry, 0);
                leftColumn.Children.Add(dateAndTimeEntry);

                var saleEntry = new CKFloatingEntry
                {
                    Placeholder = "Sale",
                    Style = (Style)Application.Current.Resources["Entry"]
                };
                saleEntry.SetBinding(CKFloatingEntry.TextProperty, "Sale");
                Grid.SetRow(saleEntry, 1);
                leftColumn.Children.Add(saleEntry);

                details.Children.Add(leftColumn);

                // The 20-unit left margin is the gap between the two columns; with 145 available,
                // its entries get 125.
                var rightColumn = new CKGrid
                {
                    Margin = new Thickness(20, 0, 0, 0),
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };
                Grid.SetColumn(rightColumn, 1);

                // Uses the separate "TotalEntry" style, the one entry styled apart from the rest.
                var totalEntry = new CKFloatingEntry
                {
                    Placeholder = "Total",
                    Style = (Style) Application.Current.Resources ["TotalEntry"]
                };
                totalEntry.SetBinding(CKFloatingEntry.TextProperty, "Total");
                Grid.SetRow(totalEntry, 0);
                rightColumn.Children.Add(totalEntry);

                var creditEntry = new CKFloatingEntry
                {
                    Placeholder = "Credit",
                    Style = (Style) Application.Current.Resources ["Entry"]
                };
                creditEntry.SetBinding(CKFloatingEntry.TextProperty, "Credit");
                Grid.SetRow(creditEntry, 1);
                rightColumn.Children.Add(creditEntry);

                details.Children.Add(rightColumn);

                layout.Children.Add(details);

                // The border reuses the header's gray so the band and outline match, with corners
                // rounded by 10.
                var card = new CKFrame
                {
                    CornerRadius = 10f,
                    BorderColor = Colors.Gray11,
                    Content = layout
                };

                // This outer frame is what gets returned; it adds 15 units on the left and right
                // only, so rows stay inset from the list edges while stacking without vertical
                // gaps.
                return new CKFrame
                {
                    Padding = new Thickness(15, 0, 15, 0),
                    Content = card
                };
            }
        }
    }
}

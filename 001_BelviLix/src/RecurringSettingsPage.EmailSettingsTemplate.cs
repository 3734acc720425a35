using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using BelviLix.Components.Grid;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class RecurringSettingsPage : BindableNavigablePage<RecurringSettingsViewModel>, IKeyboardHandler
    {
        public RecurringSettingsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the email settings view in code as three stacked rows: a receipt checkbox, a
        /// summary-report section and a max-retries section. Each checkbox binds its checked state
        /// and toggle command by property path, and each email entry binds its text and error text
        /// the same way. The paths resolve against whatever BindingContext the returned root ends
        /// up with. Each email entry is visible only while the flag that its checkbox shows is
        /// true.
        /// </summary>
        private sealed class RecurringEmailSettingsTemplate
        {
            /// <summary>
            /// Every call builds a fresh view tree, so no view instance is shared between loads.
            /// The three tooltips are created up front so they can be registered by name before
            /// they are placed in the layout.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var emailSummaryReportTooltip = new TooltipFrame();
                var sendEmailOnMaxNumberOfRetriesTooltip = new TooltipFrame();
                var maxNumberOfRetriesEmailsTooltip = new TooltipFrame();

                var root = new CKGrid();
                // A new NameScope on each root keeps the three names local to this tree, so
                // loading the template again does not register the same name twice in one scope.
                var nameScope = new NameScope();
                NameScope.SetNameScope(root, nameScope);
                RegisterName(nameScope, "emailSummaryReportTooltip", emailSummaryReportTooltip);
                RegisterName(nameScope, "sendEmailOnMaxNumberOfRetriesTooltip", sendEmailOnMaxNumberOfRetriesTooltip);
                RegisterName(nameScope, "maxNumberOfRetriesEmailsTooltip", maxNumberOfRetriesEmailsTooltip);

                // The three auto-height rows are the receipt checkbox (row 0), the summary section
                // (row 1) and the retries section (row 2), with 15 units between them.
                root.RowSpacing = 15d;
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var sendReceiptCheckbox = CreateCheckbox(
                    "Send The Customer A Recurring Schedule Receipt By Default",
                    "SendReceiptByDefault",
                    "SendReceiptByDefaultToggleCommand");
                Grid.SetRow(sendReceiptCheckbox, 0);
                root.Children.Add(sendReceiptCheckbox);

                // Email summary report section
                var summaryReportGrid = new CKGrid();
                // The summary section has its own two rows: the checkbox in row 0 and the email
                // entry grid in row 1.
                Grid.SetRow(summaryReportGrid, 1);
                summaryReportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                summaryReportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var summaryReportCheckbox = CreateCheckbox(
                    "Enable Recurring Schedule Email Summary Report",
                    "EnableEmailSummaryReport",
                    "EnableEmailSummaryReportToggleCommand");
                Grid.SetRow(summaryReportCheckbox, 0);
                summaryReportGrid.Children.Add(summaryReportCheckbox);

                var summaryReportEmailsGrid = new CKGrid();
                Grid.SetRow(summaryReportEmailsGrid, 1);
                // This binds to the same path as the checkbox's BooleanTrigger, so unchecking
                // hides the whole entry grid. Hiding changes only visibility, and the bound email
                // text is left as it is.
                summaryReportEmailsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("EnableEmailSummaryReport"));
                summaryReportEmailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var summaryReportEmailsEntry = CreateEmailsEntry("SummaryReportEmails", "SummaryReportEmailsErrorText");
                summaryReportEmailsGrid.Children.Add(summaryReportEmailsEntry);

                // The tooltip shares row 0 and the single star column with the entry. Aligned
                // Start/End, it sits over the entry's top-right corner, and because it is added
                // after the entry it is drawn above it.
                Grid.SetRow(emailSummaryReportTooltip, 0);
                emailSummaryReportTooltip.SetDynamicResource(View.MarginProperty, "TooltipMargin");
                emailSummaryReportTooltip.VerticalOptions = LayoutOptions.Start;
                emailSummaryReportTooltip.HorizontalOptions = LayoutOptions.End;
                summaryReportEmailsGrid.Children.Add(emailSummaryReportTooltip);

                summaryReportGrid.Children.Add(summaryReportEmailsGrid);
                root.Children.Add(summaryReportGrid);

                // Max number of retries section
                var retriesGrid = new CKGrid();
                Grid.SetRow(retriesGrid, 2);
                // This top margin of 20 adds to the root's RowSpacing of 15, giving a gap of 35
                // units above the retries section.
                retriesGrid.Margin = new Thickness(0d, 20d, 0d, 0d);
                retriesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                retriesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var retriesHeaderGrid = new CKGrid();
                Grid.SetRow(retriesHeaderGrid, 0);
                // Both columns are Auto, so each is only as wide as its content. The tooltip
                // therefore sits 15 units after the checkbox text rather than at the far edge.
                retriesHeaderGrid.ColumnSpacing = 15d;
                retriesHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                retriesHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var retriesCheckbox = CreateCheckbox(
                    "Send Email When Max. Number of Retries is Reached",
                    "SendEmailOnMaxNumberOfRetries",
                    "SendEmailOnMaxNumberOfRetriesToggleCommand");
                Grid.SetColumn(retriesCheckbox, 0);
                retriesHeaderGrid.Children.Add(retriesCheckbox);

                // Unlike the other two tooltips, this one gets its own column next to the checkbox
                // instead of overlaying an entry, so it is centred vertically and takes no margin
                // resource.
                Grid.SetColumn(sendEmailOnMaxNumberOfRetriesTooltip, 1);
                sendEmailOnMaxNumberOfRetriesTooltip.VerticalOptions = LayoutOptions.Center;
                sendEmailOnMaxNumberOfRetriesTooltip.HorizontalOptions = LayoutOptions.End;
                retriesHeaderGrid.Children.Add(sendEmailOnMaxNumberOfRetriesTooltip);

                retriesGrid.Children.Add(retriesHeaderGrid);

                var retriesEmailsGrid = new CKGrid();
                Grid.SetRow(retriesEmailsGrid, 1);
                // This follows the same pattern as the summary section: the entry grid shows only
                // while SendEmailOnMaxNumberOfRetries is true.
                retriesEmailsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("SendEmailOnMaxNumberOfRetries"));
                retriesEmailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var retriesEmailsEntry = CreateEmailsEntry("MaxNumberOfRetriesEmails", "MaxNumberOfRetriesEmailsErrorText");
                retriesEmailsGrid.Children.Add(retriesEmailsEntry);

                // This overlays the retries email entry the same way the summary tooltip overlays
                // its entry, and uses the same TooltipMargin resource.
                Grid.SetRow(maxNumberOfRetriesEmailsTooltip, 0);
                maxNumberOfRetriesEmailsTooltip.VerticalOptions = LayoutOptions.Start;
                maxNumberOfRetriesEmailsTooltip.HorizontalOptions = LayoutOptions.End;
                maxNumberOfRetriesEmailsTooltip.SetDynamicResource(View.MarginProperty, "TooltipMargin");
                retriesEmailsGrid.Children.Add(maxNumberOfRetriesEmailsTooltip);

                retriesGrid.Children.Add(retriesEmailsGrid);
                root.Children.Add(retriesGrid);

                return root;
            }

            /// <summary>
            /// The label text is a fixed value, while the checked state and the toggle command are
            /// both bindings. Any change in state goes through whatever command the context exposes
            /// at commandPath.
            /// </summary>
            private static CheckboxWithText CreateCheckbox(string message, string valuePath, string commandPath)
            {
                var checkbox = new CheckboxWithText();
                checkbox.SetValue(CheckboxWithText.CheckboxMessageProperty, message);
                checkbox.SetBinding(CheckboxWithText.BooleanTriggerProperty, new Binding(valuePath));
                checkbox.SetBinding(CheckboxWithText.ToggleCommandProperty, new Binding(commandPath));
                return checkbox;
            }

            /// <summary>
            /// Text and error text are two-way-capable bindings on separate paths, while the email
            /// keyboard and the two placeholder strings are fixed. The style comes from a dynamic
            /// resource, so it is looked up at runtime and follows later changes to the
            /// "EntryInput" resource.
            /// </summary>
            private static CKFloatingEntry CreateEmailsEntry(string textPath, string errorTextPath)
            {
                var entry = new CKFloatingEntry();
                Grid.SetRow(entry, 0);
                entry.HorizontalOptions = LayoutOptions.FillAndExpand;
                entry.SetValue(CKFloatingEntry.KeyboardProperty, Keyboard.Email);
                entry.SetBinding(CKFloatingEntry.TextProperty, new Binding(textPath));
                entry.SetValue(CKFloatingEntry.PlaceholderProperty, "To:");
                entry.SetValue(CKFloatingEntry.SecondPlaceholderProperty, "Emails");
                entry.InputRightInset = 25d;
                entry.SetBinding(CKFloatingEntry.ErrorTextProperty, new Binding(errorTextPath));
                entry.SetDynamicResource(VisualElement.StyleProperty, "EntryInput");
                return entry;
            }

            /// <summary>
            /// Registers the element under the given name and copies that name into StyleId only
            /// when StyleId is null, so a StyleId that was already set is kept.
            /// </summary>
            private static void RegisterName(INameScope nameScope, string name, Element element)
            {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null)
                    element.StyleId = name;
            }
        }
    }
}

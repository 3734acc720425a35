/*
 * Builds the manual transaction form's styles, converters and control tree in code, binding each
 * control to view-model properties by name.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Autofac;
using static BelviLix.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class NewManualTransactionView : BindableContentView<BaseNewTransactionViewModel>, IKeyboardHandler
    {
        /// <summary>
        /// The check, checks-not-allowed and credit card forms share grid row 6, and their
        /// visibility bindings decide which one shows.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            var entryInputStyle = new Style(typeof(CKFloatingEntry));
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderColorProperty, Value = Colors.EntryDarkDefaultPlaceholderColor });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderFontSizeProperty, Value = 16d });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.FontSizeProperty, Value = 16d });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.TextColorProperty, Value = Colors.EntryDarkDefaultTextColor });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.CursorColorProperty, Value = Colors.DefaultRed });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.DrawUnderlineProperty, Value = true });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.UnderlineFocusedColorProperty, Value = Colors.DefaultRed });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.UnderlineUnfocusedColorProperty, Value = Colors.EntryDarkUnfocusedUnderlineColor });
            entryInputStyle.Setters.Add(new Setter { Property = CKFloatingEntry.UnderlineSpacingProperty, Value = 11d });
            entryInputStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
            resources.Add("EntryInput", entryInputStyle);

            var imageContainerStyle = new Style(typeof(Frame));
            imageContainerStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 85d });
            imageContainerStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 42d });
            imageContainerStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0d) });
            imageContainerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d) });
            imageContainerStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            resources.Add("ImageContainer", imageContainerStyle);

            var booleanNegationConverter = new BooleanNegationConverter();
            resources.Add("BooleanNegationConverter", booleanNegationConverter);

            var creditCardKeyboardConverter = new BooleanToKeyboardConverter();
            creditCardKeyboardConverter.FalseKeyboard = Keyboard.Text;
            creditCardKeyboardConverter.TrueKeyboard = Keyboard.Numeric;
            resources.Add("CreditCardKeyboardConverter", creditCardKeyboardConverter);

            var booleanToColorConverter = new BooleanToColorConverter();
            booleanToColorConverter.FalseColor = Colors.NavigationBarTextEnabled;
            booleanToColorConverter.TrueColor = Colors.NavigationTextDisabled;
            resources.Add("BooleanToColorConverter", booleanToColorConverter);

            var cornerModeConverter = new BooleanToCornerModeConverter();
            cornerModeConverter.SetValue(BooleanToCornerModeConverter.InvalidCornerModeProperty, CornerModeType.All);
            cornerModeConverter.SetValue(BooleanToCornerModeConverter.ValidCornerModeProperty, CornerModeType.TopLeftBottomLeft);
            resources.Add("CornerModeConverter", cornerModeConverter);

            var validWhiteInvalidRed = new TextColorPickerConverter();
            validWhiteInvalidRed.SetValue(TextColorPickerConverter.InvalidColorProperty, Colors.DefaultRed);
            validWhiteInvalidRed.SetValue(TextColorPickerConverter.ValidColorProperty, Color.White);
            resources.Add("ValidWhiteInvalidRed", validWhiteInvalidRed);

            var validRedInvalidWhite = new TextColorPickerConverter();
            validRedInvalidWhite.SetValue(TextColorPickerConverter.InvalidColorProperty, Color.White);
            validRedInvalidWhite.SetValue(TextColorPickerConverter.ValidColorProperty, Colors.DefaultRed);
            resources.Add("ValidRedInvalidWhite", validRedInvalidWhite);

            var chargeAmountWithMinusConverter = new ChargeAmountWithMinusConverter();
            resources.Add("ChargeAmountWithMinusConverter", chargeAmountWithMinusConverter);

            Resources = resources;

            var root = new CKGrid();

            // Scrollable form
            scroll = new CKScrollView();
            scroll.SetBinding(View.MarginProperty, "ScrollMargin");
            scroll.SetBinding(Xamarin.Forms.Layout.PaddingProperty, "ScrollPadding");
            scroll.Orientation = ScrollOrientation.Vertical;

            gridInScroll = new CKGrid();
            gridInScroll.Padding = ((IMarkupExtension<Thickness>)new MarginExtension { Top = 25d }).ProvideValue(null);
            for (int i = 0; i < 8; i++)
            {
                gridInScroll.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            gridInScroll.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5d, GridUnitType.Star) });
            gridInScroll.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5d, GridUnitType.Star) });

            var titleSpan = new Span();
            titleSpan.FontFamily = Fonts.SFProDisplayRegular;
            titleSpan.FontSize = 18d;
            titleSpan.SetBinding(Span.TextProperty, "ChargeAmountTitle");
            var requiredSpan = new Span { Text = " *", TextColor = Colors.DefaultRed };
            var titleText = new FormattedString();
            titleText.Spans.Add(titleSpan);
            titleText.Spans.Add(requiredSpan);
            var titleLabel = new Label();
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumnSpan(titleLabel, 2);
            titleLabel.HorizontalOptions = LayoutOptions.Center;
            titleLabel.FormattedText = titleText;
            gridInScroll.Children.Add(titleLabel);

            amount = new ChargeAmount();
            Grid.SetRow(amount, 1);
            Grid.SetColumnSpan(amount, 2);
            amount.SetValue(ChargeAmount.AmountFontSizeProperty, Dimens.ChargeAmountBigTextFontSize);
            amount.SetValue(ChargeAmount.CurrencyFontSizeProperty, Dimens.ChargeAmountBigCurrencyFontSize);
            amount.HorizontalOptions = LayoutOptions.Center;
            amount.SetBinding(ChargeAmount.IsEditProperty, "IsEdit");
            amount.SetBinding(VisualElement.IsVisibleProperty, "ChargeAmountVisible");
            amount.SetBinding(VisualElement.StyleProperty, new Binding("ShowMinus", converter: chargeAmountWithMinusConverter));
            amount.SetBinding(ChargeAmount.ViewModelProperty, "ChargeAmountModel");
            gridInScroll.Children.Add(amount);

            var clearAllFrame = new Frame();
            Grid.SetRow(clearAllFrame, 0);
            Grid.SetColumnSpan(clearAllFrame, 2);
            clearAllFrame.Margin = new Thickness(0d);
            clearAllFrame.Padding = new Thickness(0d);
            clearAllFrame.BackgroundColor = Color.Transparent;
            clearAllFrame.CornerRadius = 0f;
            clearAllFrame.HasShadow = false;
            clearAllFrame.HorizontalOptions = LayoutOptions.End;
            clearAllFrame.VerticalOptions = LayoutOptions.Start;
            var clearAllTap = new TapGestureRecognizer();
            clearAllTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowClearAllPopupCommand");
            clearAllFrame.GestureRecognizers.Add(clearAllTap);
            var clearAllLabel = new Label();
            clearAllLabel.FontSize = 16d;
            clearAllLabel.Text = "Clear all";
            clearAllLabel.SetBinding(Label.TextColorProperty, new Binding("ClearAllPopupVisible", converter: booleanToColorConverter));
            clearAllFrame.Content = clearAllLabel;
            gridInScroll.Children.Add(clearAllFrame);

            var convenienceFee = new CheckboxWithAmount();
            Grid.SetRow(convenienceFee, 2);
            Grid.SetColumn(convenienceFee, 0);
            Grid.SetColumnSpan(convenienceFee, 2);
            convenienceFee.Margin = new Thickness(0d, 0d, 0d, 8d);
            convenienceFee.SetBinding(CheckboxWithAmount.AmountModelProperty, "ConveninceFeeAmount");
            convenienceFee.SetBinding(CheckboxWithAmount.BooleanTriggerProperty, "ConvenienceFeeIncluded");
            convenienceFee.SetValue(CheckboxWithAmount.CheckboxMessageProperty, "Convenience Fee: ");
            convenienceFee.SetValue(CheckboxWithAmount.FontSizeProperty, 16d);
            convenienceFee.HorizontalOptions = LayoutOptions.Center;
            convenienceFee.SetValue(CheckboxWithAmount.IsAmountEditableProperty, false);
            convenienceFee.SetBinding(CheckboxWithAmount.IsCheckboxVisibleProperty, "IsConvenienceFeeCheckboxVisible");
            convenienceFee.SetBinding(VisualElement.IsVisibleProperty, "IsConveinceFeeVisible");
            convenienceFee.SetBinding(CheckboxWithAmount.ToggleCommandProperty, "ToggleConvenienceFeeIncludedCommand");
            gridInScroll.Children.Add(convenienceFee);

            var salesTaxLayout = new CKStackLayout();
            Grid.SetRow(salesTaxLayout, 3);
            Grid.SetColumn(salesTaxLayout, 0);
            Grid.SetColumnSpan(salesTaxLayout, 2);
            salesTaxLayout.Margin = new Thickness(0d, 0d, 0d, 8d);
            salesTaxLayout.HorizontalOptions = LayoutOptions.Center;
            salesTaxLayout.SetBinding(VisualElement.IsVisibleProperty, "IsSalesTaxVisible");
            salesTaxLayout.Orientation = StackOrientation.Horizontal;
            salesTaxLayout.Spacing = 8d;

            var salesTax = new CheckboxWithAmount();
            salesTax.SetBinding(CheckboxWithAmount.AmountModelProperty, "SalesTaxAmount");
            salesTax.SetBinding(CheckboxWithAmount.BooleanTriggerProperty, "SalesTaxIncluded");
            salesTax.SetBinding(CheckboxWithAmount.CanAmountEditProperty, "CanSalesTaxAmountEdit");
            salesTax.SetValue(CheckboxWithAmount.CheckboxMessageProperty, "Sales Tax: ");
            salesTax.SetValue(CheckboxWithAmount.FontSizeProperty, 16d);
            salesTax.SetBinding(CheckboxWithAmount.IsAmountEditableProperty, "IsSalesTaxEditable");
            salesTax.SetBinding(CheckboxWithAmount.IsCheckboxVisibleProperty, "IsSalesTaxCheckboxVisible");
            salesTax.SetBinding(VisualElement.IsVisibleProperty, "IsSalesTaxVisible");
            salesTax.SetBinding(CheckboxWithAmount.MaxAmountProperty, "MaxSalesTaxAmount");
            salesTax.SetBinding(CheckboxWithAmount.ToggleCommandProperty, "ToggleSalesTaxIncludedCommand");
            salesTaxLayout.Children.Add(salesTax);

            maxSalesTaxAmountTooltip = new TooltipFrame();
            salesTaxLayout.Children.Add(maxSalesTaxAmountTooltip);
            gridInScroll.Children.Add(salesTaxLayout);

            // Card or check selector
            var paymentSelector = new CKGrid();
            Grid.SetRow(paymentSelector, 4);
            Grid.SetColumn(paymentSelector, 0);
            Grid.SetColumnSpan(paymentSelector, 2);
            paymentSelector.Margin = new Thickness(0d, 10d, 0d, 20d);
            paymentSelector.Padding = new Thickness(1d, 0d, 1d, 0d);
            paymentSelector.HeightRequest = 28d;
            paymentSelector.SetBinding(VisualElement.IsVisibleProperty, "CardOrCheckSelectorVisible");
            paymentSelector.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            paymentSelector.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var creditCardFrame = new CKFrame();
            Grid.SetColumn(creditCardFrame, 0);
            Grid.SetColumnSpan(creditCardFrame, 1);
            creditCardFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsCheck", converter: validWhiteInvalidRed));
            creditCardFrame.BorderColor = Colors.DefaultRed;
            creditCardFrame.SetBinding(CKFrame.CornerModeProperty, new Binding("IsCheckEnabled", converter: cornerModeConverter));
            creditCardFrame.CornerRadius = 4f;
            creditCardFrame.EnablePlatformBackgroundDrawing = true;
            creditCardFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
            creditCardFrame.VerticalOptions = LayoutOptions.FillAndExpand;
            var creditCardTap = new TapGestureRecognizer();
            creditCardTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelecetCreditCardCommand");
            creditCardFrame.GestureRecognizers.Add(creditCardTap);
            var checkDisabledTrigger = new DataTrigger(typeof(CKFrame));
            checkDisabledTrigger.Binding = new Binding("IsCheckEnabled");
            checkDisabledTrigger.Value = "False";
            checkDisabledTrigger.Setters.Add(new Setter { Property = Grid.ColumnSpanProperty, Value = 2 });
            creditCardFrame.Triggers.Add(checkDisabledTrigger);

            var creditCardLabel = new CKLabel();
            creditCardLabel.FontFamily = Fonts.SFProDisplayRegular;
            creditCardLabel.FontSize = 14d;
            creditCardLabel.HorizontalTextAlignment = TextAlignment.Center;
            creditCardLabel.Text = "Credit Card";
            creditCardLabel.SetBinding(Label.TextColorProperty, new Binding("IsCheck", converter: validRedInvalidWhite));
            creditCardLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            creditCardLabel.VerticalTextAlignment = TextAlignment.Center;
            creditCardFrame.Content = creditCardLabel;
            paymentSelector.Children.Add(creditCardFrame);

            var checkFrame = new CKFrame();
            Grid.SetColumn(checkFrame, 1);
            checkFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsCheck", converter: validRedInvalidWhite));
            checkFrame.BorderColor = Colors.DefaultRed;
            checkFrame.SetValue(CKFrame.CornerModeProperty, CornerModeType.TopRightBottomRight);
            checkFrame.CornerRadius = 4f;
            checkFrame.EnablePlatformBackgroundDrawing = true;
            checkFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
            checkFrame.SetBinding(VisualElement.IsVisibleProperty, "IsCheckEnabled");
            checkFrame.VerticalOptions = LayoutOptions.FillAndExpand;
            var checkTap = new TapGestureRecognizer();
            checkTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelecetCheckCommand");
            checkFrame.GestureRecognizers.Add(checkTap);

            var checkLabel = new CKLabel();
            checkLabel.FontFamily = Fonts.SFProDisplayRegular;
            checkLabel.FontSize = 14d;
            checkLabel.HorizontalTextAlignment = TextAlignment.Center;
            checkLabel.Text = "Check";
            checkLabel.SetBinding(Label.TextColorProperty, new Binding("IsCheck", converter: validWhiteInvalidRed));
            checkLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            checkLabel.VerticalTextAlignment = TextAlignment.Center;
            checkFrame.Content = checkLabel;
            paymentSelector.Children.Add(checkFrame);
            gridInScroll.Children.Add(paymentSelector);

            var paymentMethodMessage = new Label();
            Grid.SetRow(paymentMethodMessage, 5);
            Grid.SetColumn(paymentMethodMessage, 0);
            Grid.SetColumnSpan(paymentMethodMessage, 2);
            paymentMethodMessage.FontFamily = Fonts.SFProDisplaySemibold;
            paymentMethodMessage.HorizontalOptions = LayoutOptions.Center;
            paymentMethodMessage.HorizontalTextAlignment = TextAlignment.Center;
            paymentMethodMessage.SetBinding(VisualElement.IsVisibleProperty, "PaymentMethodMessageVisible");
            paymentMethodMessage.SetBinding(Label.TextProperty, "PaymentMethodMessage");
            paymentMethodMessage.TextColor = Colors.DefaultRed;
            var paymentMethodTap = new TapGestureRecognizer();
            paymentMethodTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToggleDifferentPaymentMethodCommand");
            paymentMethodMessage.GestureRecognizers.Add(paymentMethodTap);
            gridInScroll.Children.Add(paymentMethodMessage);

            CheckForm = new CheckContetView();
            Grid.SetRow(CheckForm, 6);
            Grid.SetColumnSpan(CheckForm, 2);
            CheckForm.SetBinding(VisualElement.IsVisibleProperty, "IsCheckFormVisible");
            gridInScroll.Children.Add(CheckForm);

            var checksNotAllowed = new ChecksNotAllowedContentView();
            Grid.SetRow(checksNotAllowed, 6);
            Grid.SetColumnSpan(checksNotAllowed, 2);
            checksNotAllowed.Margin = new Thickness(0d, 80d, 0d, 0d);
            checksNotAllowed.SetBinding(VisualElement.IsVisibleProperty, "IsCheckNotAllowedFormVisible");
            gridInScroll.Children.Add(checksNotAllowed);

            CreditCardForm = new CreditCardContentView();
            Grid.SetRow(CreditCardForm, 6);
            Grid.SetColumnSpan(CreditCardForm, 2);
            CreditCardForm.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCheck", converter: booleanNegationConverter));
            gridInScroll.Children.Add(CreditCardForm);

            CommonTransactionFieldsForm = new CommonTransactionFieldsContentView();
            Grid.SetRow(CommonTransactionFieldsForm, 7);
            Grid.SetColumnSpan(CommonTransactionFieldsForm, 2);
            CommonTransactionFieldsForm.Margin = new Thickness(0d, 20d, 0d, 0d);
            CommonTransactionFieldsForm.SetBinding(VisualElement.IsVisibleProperty, "IsCommonFieldsVisible");
            gridInScroll.Children.Add(CommonTransactionFieldsForm);

            tooltipMessageFrame = new TooltipMessageFrame();
            Grid.SetRow(tooltipMessageFrame, 0);
            Grid.SetRowSpan(tooltipMessageFrame, 8);
            Grid.SetColumn(tooltipMessageFrame, 0);
            Grid.SetColumnSpan(tooltipMessageFrame, 2);
            tooltipMessageFrame.SetBinding(TooltipMessageFrame.CommandProperty, "CloseTooltipsCommand");
            tooltipMessageFrame.HorizontalOptions = LayoutOptions.Start;
            tooltipMessageFrame.SetBinding(VisualElement.IsVisibleProperty, "IsTooltipMessageFrameVisible");
            tooltipMessageFrame.SetBinding(TooltipMessageFrame.TextProperty, "TooltipMessageText");
            tooltipMessageFrame.VerticalOptions = LayoutOptions.Start;
            gridInScroll.Children.Add(tooltipMessageFrame);

            scroll.Content = gridInScroll;
            root.Children.Add(scroll);

            // Small button bar shown above the keyboard
            var smallButtonContainer = new Grid();
            smallButtonContainer.SetBinding(Xamarin.Forms.Layout.PaddingProperty, "ButtonContainerSmallPadding");
            smallButtonContainer.BackgroundColor = Color.White;
            smallButtonContainer.ColumnSpacing = 0d;
            smallButtonContainer.SetBinding(VisualElement.IsVisibleProperty, "ButtonContainerSmallVisible");
            smallButtonContainer.RowSpacing = 0d;
            smallButtonContainer.VerticalOptions = LayoutOptions.End;
            var keyboardMenuRow = new RowDefinition();
            keyboardMenuRow.SetBinding(RowDefinition.HeightProperty, new Binding("KeyboardTopMenuHeight", BindingMode.OneTime));
            smallButtonContainer.RowDefinitions.Add(keyboardMenuRow);
            smallButtonContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.236d, GridUnitType.Star) });
            smallButtonContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1d) });
            smallButtonContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.264d, GridUnitType.Star) });
            smallButtonContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5d, GridUnitType.Star) });

            previous = new Label();
            Grid.SetColumn(previous, 0);
            previous.Padding = new Thickness(0d, 0d, 13d, 21d);
            previous.FontFamily = Fonts.SFProDisplayMedium;
            previous.FontSize = 13d;
            previous.HorizontalTextAlignment = TextAlignment.End;
            previous.Text = "Previous";
            previous.TextColor = Colors.DefaultRed;
            previous.VerticalTextAlignment = TextAlignment.End;
            var previousTap = new TapGestureRecognizer();
            previousTap.Tapped += Previous_Tapped;
            previous.GestureRecognizers.Add(previousTap);
            smallButtonContainer.Children.Add(previous);

            var separator = new BoxView();
            Grid.SetColumn(separator, 1);
            separator.Margin = new Thickness(0d, 24d, 0d, 20d);
            separator.Opacity = 0.3;
            separator.WidthRequest = 1d;
            separator.Color = Colors.Gray5;
            smallButtonContainer.Children.Add(separator);

            next = new Label();
            Grid.SetColumn(next, 2);
            next.Padding = new Thickness(13d, 0d, 0d, 21d);
            next.FontFamily = Fonts.SFProDisplayMedium;
            next.FontSize = 13d;
            next.Text = "Next";
            next.TextColor = Colors.DefaultRed;
            next.VerticalTextAlignment = TextAlignment.End;
            var nextTap = new TapGestureRecognizer();
            nextTap.Tapped += Next_Tapped;
            next.GestureRecognizers.Add(nextTap);
            smallButtonContainer.Children.Add(next);

            var smallProcessButton = new PlaceboButton();
            Grid.SetColumn(smallProcessButton, 3);
            smallProcessButton.Margin = new Thickness(0d, 0d, 20d, 0d);
            smallProcessButton.BackgroundColor = Colors.DefaultRed;
            smallProcessButton.SetValue(PlaceboButton.BackgroundColorDisabledProperty, Color.White);
            smallProcessButton.SetValue(Frame.BorderColorProperty, Color.Transparent);
            smallProcessButton.SetValue(PlaceboButton.BorderColorDisabledProperty, Colors.ButtonGrayDisabled);
            smallProcessButton.SetBinding(PlaceboButton.CommandProperty, "ProcessTransactionCommand");
            smallProcessButton.FontSize = 14d;
            smallProcessButton.HeightRequest = 40d;
            smallProcessButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            smallProcessButton.SetBinding(VisualElement.IsEnabledProperty, "ProcessTransactionEnabled");
            smallProcessButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ProcessingTransaction", converter: booleanNegationConverter));
            smallProcessButton.SetBinding(PlaceboButton.TextProperty, "ProcessTransactionButtonText");
            smallProcessButton.SetValue(PlaceboButton.TextColorProperty, Color.White);
            smallProcessButton.SetValue(PlaceboButton.TextColorDisabledProperty, Colors.ButtonGrayDisabled);
            smallProcessButton.VerticalOptions = LayoutOptions.Center;
            smallButtonContainer.Children.Add(smallProcessButton);
            root.Children.Add(smallButtonContainer);

            // Full-size process button
            var buttonContainer = new CKGrid();
            buttonContainer.SetBinding(VisualElement.IsVisibleProperty, "ButtonContainerVisible");
            buttonContainer.VerticalOptions = LayoutOptions.End;

            var buttonBackground = new CKBoxView();
            buttonBackground.HorizontalOptions = LayoutOptions.FillAndExpand;
            buttonBackground.VerticalOptions = LayoutOptions.FillAndExpand;
            buttonContainer.Children.Add(buttonBackground);

            var buttonGrid = new CKGrid();
            double bottomMargin = ((IMarkupExtension<double>)new AddDoublesExtension { One = 25d, Two = Dimens.SafeAreaInsetsBottom }).ProvideValue(null);
            buttonGrid.Margin = ((IMarkupExtension<Thickness>)new MarginExtension { Left = 25d, Right = 25d, BottomCalc = bottomMargin }).ProvideValue(null);
            buttonGrid.BackgroundColor = Color.White;

            var indicatorFrame = new CKFrame();
            indicatorFrame.HeightRequest = 45d;
            var activityIndicator = new CKActivityIndicator();
            activityIndicator.HeightRequest = 36d;
            activityIndicator.HorizontalOptions = LayoutOptions.Center;
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "ProcessingTransaction");
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, "ProcessingTransaction");
            activityIndicator.VerticalOptions = LayoutOptions.Center;
            activityIndicator.WidthRequest = 36d;
            activityIndicator.Color = Colors.DefaultRed;
            indicatorFrame.Content = activityIndicator;
            buttonGrid.Children.Add(indicatorFrame);

            var processButton = new PlaceboButton();
            processButton.SetBinding(PlaceboButton.CommandProperty, "ProcessTransactionCommand");
            processButton.HeightRequest = 45d;
            processButton.HorizontalOptions = LayoutOptions.FillAndExpand;
            processButton.SetBinding(VisualElement.IsEnabledProperty, "ProcessTransactionEnabled");
            processButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ProcessingTransaction", converter: booleanNegationConverter));
            processButton.Style = Styles.PlaceboButtonRed;
            processButton.SetBinding(PlaceboButton.TextProperty, "ProcessTransactionButtonText");
            processButton.VerticalOptions = LayoutOptions.FillAndExpand;
            buttonGrid.Children.Add(processButton);

            buttonContainer.Children.Add(buttonGrid);
            root.Children.Add(buttonContainer);

            // Clear all confirmation popup
            cancelAllPopup = new CKFrame();
            cancelAllPopup.Margin = new Thickness(0d, 20d, 20d, 0d);
            cancelAllPopup.Padding = new Thickness(16d);
            cancelAllPopup.BackgroundColor = Color.White;
            cancelAllPopup.BorderColor = Colors.ContextPopupBorderColor;
            cancelAllPopup.CornerRadius = 4f;
            cancelAllPopup.HasShadow = false;
            cancelAllPopup.HorizontalOptions = LayoutOptions.End;
            cancelAllPopup.Opacity = 0d;
            cancelAllPopup.VerticalOptions = LayoutOptions.Start;

            var popupGrid = new CKGrid();
            popupGrid.HorizontalOptions = LayoutOptions.End;
            popupGrid.VerticalOptions = LayoutOptions.Start;
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var confirmLabel = new Label();
            Grid.SetRow(confirmLabel, 0);
            confirmLabel.Margin = new Thickness(0d, 0d, 8d, 20d);
            confirmLabel.HorizontalOptions = LayoutOptions.Start;
            confirmLabel.Text = "Are you sure?";
            confirmLabel.TextColor = Colors.TextGray1;
            popupGrid.Children.Add(confirmLabel);

            var popupButtons = new StackLayout();
            Grid.SetRow(popupButtons, 1);
            popupButtons.HeightRequest = 40d;
            popupButtons.IsClippedToBounds = false;
            popupButtons.Orientation = StackOrientation.Horizontal;
            popupButtons.Spacing = 16d;

            var yesFrame = new Frame();
            yesFrame.Margin = new Thickness(0d);
            yesFrame.Padding = new Thickness(20d, 0d, 20d, 0d);
            yesFrame.BackgroundColor = Colors.DefaultRed;
            yesFrame.CornerRadius = 0f;
            yesFrame.HasShadow = false;
            yesFrame.HeightRequest = 40d;
            yesFrame.WidthRequest = 56d;
            var yesTap = new TapGestureRecognizer();
            yesTap.SetBinding(TapGestureRecognizer.CommandProperty, "EraseFormCommand");
            yesFrame.GestureRecognizers.Add(yesTap);
            var yesLabel = new Label();
            yesLabel.HorizontalOptions = LayoutOptions.Center;
            yesLabel.Text = "Yes";
            yesLabel.TextColor = Color.White;
            yesLabel.VerticalOptions = LayoutOptions.Center;
            yesFrame.Content = yesLabel;
            popupButtons.Children.Add(yesFrame);

            var noFrame = new Frame();
            noFrame.Margin = new Thickness(0d);
            noFrame.Padding = new Thickness(20d, 0d, 20d, 0d);
            noFrame.BackgroundColor = Color.White;
            noFrame.BorderColor = Colors.ButtonWhiteBorderColor;
            noFrame.CornerRadius = 0f;
            noFrame.HasShadow = false;
            noFrame.HeightRequest = 40d;
            noFrame.WidthRequest = 56d;
            var noTap = new TapGestureRecognizer();
            noTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseCancelAllPopupCommand");
            noFrame.GestureRecognizers.Add(noTap);
            var noLabel = new Label();
            noLabel.HorizontalOptions = LayoutOptions.Center;
            noLabel.Text = "No";
            noLabel.TextColor = Color.Black;
            noLabel.VerticalOptions = LayoutOptions.Center;
            noFrame.Content = noLabel;
            popupButtons.Children.Add(noFrame);

            popupGrid.Children.Add(popupButtons);
            cancelAllPopup.Content = popupGrid;
            root.Children.Add(cancelAllPopup);

            Content = root;
        }
    }
}

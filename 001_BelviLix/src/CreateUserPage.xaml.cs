/*
 * Builds a user-creation form in code, bound by property path to the view model: an email editor,
 * role checkboxes with a toggleable extra-roles grid, and a save button. While Loading, a spinner
 * replaces the form and button. While Saving, a spinner replaces the button.
 */
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CreateUserPage : BindableNavigablePage<CreateUserViewModel>
	{
		/// <summary>
		/// Also sets the email section spacing and, through Resources, the gap between each role's
		/// checkbox and its description.
		/// </summary>
		private const double TooltipEdgeSpacing = 10.0;

		private CKScrollView scroll;
		private RelativeLayout relativeLayout;
		private TooltipFrame emailsTooltip;
		private CKGrid buttonContainer;
		private TooltipMessageFrame tooltipMessageFrame;

		public CreateUserPage(CreateUserViewModel vm) : base(vm)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			var booleanNegationConverter = new BooleanNegationConverter();
			var booleanToColorConverter = new BooleanToColorConverter
			{
				FalseColor = Colors.InputDisabledColor,
				TrueColor = Color.White
			};

			var pageTitleStyle = new Style(typeof(CKLabel))
			{
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = Colors.TextGray1 },
					new Setter { Property = Label.FontSizeProperty, Value = 24d },
					new Setter { Property = Label.FontFamilyProperty, Value = Fonts.SFProDisplayRegular },
					new Setter { Property = View.MarginProperty, Value = new Thickness(0d, 20d, 0d, 20d) }
				}
			};

			var sectionTitleStyle = new Style(typeof(CKLabel))
			{
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = Colors.DefaultRed },
					new Setter { Property = Label.FontSizeProperty, Value = 20d },
					new Setter { Property = Label.FontFamilyProperty, Value = Fonts.SFProDisplayRegular }
				}
			};

			var emailLabelStyle = new Style(typeof(CKLabel))
			{
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = Colors.TextGray1 },
					new Setter { Property = Label.FontSizeProperty, Value = 14d },
					new Setter { Property = Label.FontFamilyProperty, Value = Fonts.SFProDisplaySemibold }
				}
			};

			var roleCheckboxStyle = new Style(typeof(CheckboxWithText))
			{
				Setters =
				{
					new Setter { Property = CheckboxWithText.TextColorProperty, Value = Colors.Gray1 },
					new Setter { Property = CheckboxWithText.FontSizeProperty, Value = 16d },
					new Setter { Property = CheckboxWithText.CheckboxCornerRadiusProperty, Value = 11f }
				}
			};

			var roleDescriptionTextStyle = new Style(typeof(CKLabel))
			{
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = Colors.TextGray1 },
					new Setter { Property = Label.FontSizeProperty, Value = 14d },
					new Setter { Property = Label.FontFamilyProperty, Value = Fonts.SFProDisplaySemibold },
					new Setter { Property = View.MarginProperty, Value = new Thickness(30d, 0d, 0d, 0d) }
				}
			};

			var separatorStyle = new Style(typeof(BoxView))
			{
				Setters =
				{
					new Setter { Property = VisualElement.HeightRequestProperty, Value = 1d },
					new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.SeparatorGray },
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand }
				}
			};

			var errorMessageLabelStyle = new Style(typeof(CKLabel))
			{
				Setters =
				{
					new Setter { Property = Label.TextColorProperty, Value = Colors.DefaultRed },
					new Setter { Property = Label.FontSizeProperty, Value = 14d },
					new Setter { Property = Label.FontFamilyProperty, Value = Fonts.SFProDisplayRegular },
					new Setter { Property = View.MarginProperty, Value = new Thickness(20d, 20d, 20d, 20d) },
					new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
					new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start }
				}
			};

			Resources = new ResourceDictionary
			{
				{ "BooleanNegationConverter", booleanNegationConverter },
				{ "BooleanToColorConverter", booleanToColorConverter },
				{ "PageTitle", pageTitleStyle },
				{ "SectionTitleStyle", sectionTitleStyle },
				{ "EmailLabelStyle", emailLabelStyle },
				{ "RoleCheckboxStyle", roleCheckboxStyle },
				{ "RoleDescriptionTextStyle", roleDescriptionTextStyle },
				{ "Separator", separatorStyle },
				{ "ErrorMessageLabelStyle", errorMessageLabelStyle },
				{ "RoleNameAndDescriptionSpacing", TooltipEdgeSpacing }
			};

			BackgroundColor = Color.White;

			IMarkupExtension<double> bottomMargin = new AddDoublesExtension { One = 25d, Two = Dimens.SafeAreaInsetsBottom };
			IMarkupExtension<Thickness> rootMargin = new MarginExtension { Left = 25d, Right = 25d, BottomCalc = bottomMargin.ProvideValue(null) };
			var root = new CKStackLayout
			{
				Margin = rootMargin.ProvideValue(null),
				Orientation = StackOrientation.Vertical
			};

			var content = new CKStackLayout { Orientation = StackOrientation.Vertical };

			var pageTitle = new CKLabel { Style = pageTitleStyle };
			pageTitle.SetBinding(Label.TextProperty, "PageTitle");
			content.Children.Add(pageTitle);

			var loadingIndicator = new CKActivityIndicator
			{
				HeightRequest = 36d,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 36d,
				Color = Colors.DefaultRed
			};
			loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "Loading");
			loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "Loading");
			var loadingFrame = new CKFrame { HeightRequest = 36d, Content = loadingIndicator };
			loadingFrame.SetBinding(VisualElement.IsVisibleProperty, "Loading");
			content.Children.Add(loadingFrame);

			var formGrid = new CKGrid
			{
				RowSpacing = 20d,
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto }
				}
			};
			formGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Loading", converter: booleanNegationConverter));

			var emailSection = new CKStackLayout
			{
				Margin = new Thickness(0d, 0d, 0d, 20d),
				Orientation = StackOrientation.Vertical,
				Spacing = TooltipEdgeSpacing
			};

			var emailHeader = new CKStackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = 8d
			};
			var emailLabel = new CKLabel
			{
				Style = emailLabelStyle,
				FormattedText = new FormattedString
				{
					Spans =
					{
						new Span { Text = "Email" },
						new Span { Text = "*", TextColor = Colors.DefaultRed }
					}
				}
			};
			emailHeader.Children.Add(emailLabel);
			var emailsTooltipFrame = new TooltipFrame();
			emailsTooltipFrame.SetBinding(VisualElement.IsVisibleProperty, "IsNew");
			emailHeader.Children.Add(emailsTooltipFrame);
			emailSection.Children.Add(emailHeader);

			var emailsEditor = new CKEditor
			{
				AutoSize = EditorAutoSizeOption.TextChanges,
				FontFamily = Fonts.SFProDisplayRegular,
				FontSize = 16d,
				Keyboard = Keyboard.Email,
				Placeholder = "Email",
				PlaceholderColor = Colors.TextGray1_60Alpha,
				TextColor = Colors.TextGray1
			};
			emailsEditor.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsEmailEnabled", converter: booleanToColorConverter));
			emailsEditor.SetBinding(VisualElement.IsEnabledProperty, "IsEmailEnabled");
			emailsEditor.SetBinding(Editor.TextProperty, "Emails");
			var emailsEditorFrame = new CKFrame
			{
				Padding = new Thickness(15d, 12d, 15d, 12d),
				BorderColor = Colors.TextGray1_40Alpha,
				Content = emailsEditor
			};
			emailsEditorFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsEmailEnabled", converter: booleanToColorConverter));
			emailSection.Children.Add(emailsEditorFrame);

			var emailsErrorLabel = new CKLabel
			{
				HorizontalTextAlignment = TextAlignment.Start,
				Style = errorMessageLabelStyle
			};
			emailsErrorLabel.SetBinding(Label.TextProperty, "EmailsErrorText");
			var emailsErrorFrame = new CKFrame
			{
				BackgroundColor = Colors.DefaultRedAlpha005,
				CornerRadius = 6f,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Content = emailsErrorLabel
			};
			emailsErrorFrame.SetBinding(VisualElement.IsVisibleProperty, "IsEmailsErrorVisible");
			emailSection.Children.Add(emailsErrorFrame);

			var emailFrame = new CKFrame
			{
				Padding = new Thickness(20d, 25d, 20d, 25d),
				BackgroundColor = Colors.Gray11,
				CornerRadius = 10f,
				Content = emailSection
			};
			Grid.SetRow(emailFrame, 0);
			formGrid.Children.Add(emailFrame);

			var rolesGrid = new CKGrid { RowSpacing = 20d };
			for (int i = 0; i < 9; i++)
			{
				rolesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			}
			Grid.SetRow(rolesGrid, 1);

			var roleTitle = new CKLabel { Style = sectionTitleStyle, Text = "Role" };
			Grid.SetRow(roleTitle, 0);
			rolesGrid.Children.Add(roleTitle);

			rolesGrid.Children.Add(CreateRoleOption(1, "IsAdminRoleSelected", "Admin", "AdminRoleClickCommand", "Has access to all permissions including users management."));
			rolesGrid.Children.Add(CreateSeparator(2));
			rolesGrid.Children.Add(CreateRoleOption(3, "IsAdvancedRoleSelected", "Advanced User", "AdvancedRoleClickCommand", "Has access to all permissions except for users management."));
			rolesGrid.Children.Add(CreateSeparator(4));
			rolesGrid.Children.Add(CreateRoleOption(5, "IsStandardRoleSelected", "Standard User", "StandardRoleClickCommand", "Has access to process new transaction but can't adjust transaction (Void, Refund, etc.)."));
			rolesGrid.Children.Add(CreateSeparator(6));

			var additionalRolesTap = new TapGestureRecognizer();
			additionalRolesTap.SetBinding(TapGestureRecognizer.CommandProperty, "AdditionalRolesClickCommand");
			var additionalRolesLabel = new CKLabel { Style = sectionTitleStyle };
			additionalRolesLabel.SetBinding(Label.TextProperty, "AdditionalRolseText");
			var additionalRolesFrame = new CKFrame { Content = additionalRolesLabel };
			additionalRolesFrame.GestureRecognizers.Add(additionalRolesTap);
			Grid.SetRow(additionalRolesFrame, 7);
			rolesGrid.Children.Add(additionalRolesFrame);

			var additionalRolesGrid = new CKGrid { RowSpacing = 20d };
			for (int i = 0; i < 8; i++)
			{
				additionalRolesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			}
			additionalRolesGrid.SetBinding(VisualElement.IsVisibleProperty, "IsAdditionalRolesVisible");
			Grid.SetRow(additionalRolesGrid, 8);

			additionalRolesGrid.Children.Add(CreateRoleOption(0, "IsViewOnlyRoleSelected", "View Only", "ViewOnlyRoleClickCommand", "Can only access reports.."));
			additionalRolesGrid.Children.Add(CreateSeparator(1));
			additionalRolesGrid.Children.Add(CreateRoleOption(2, "IsSaveOnlyRoleSelected", "Save Only", "SaveOnlyRoleClickCommand", "Can only run save commands."));
			additionalRolesGrid.Children.Add(CreateSeparator(3));
			additionalRolesGrid.Children.Add(CreateRoleOption(4, "IsAuthOnlyRoleSelected", "Auth only", "AuthOnlyRoleClickCommand", "Can only run auth commands."));
			additionalRolesGrid.Children.Add(CreateSeparator(5));
			additionalRolesGrid.Children.Add(CreateRoleOption(6, "IsSaleOnlyRoleSelected", "Sale only Role", "SaleOnlyRoleClickCommand", "Can only run sales."));
			additionalRolesGrid.Children.Add(CreateSeparator(7));

			rolesGrid.Children.Add(additionalRolesGrid);
			formGrid.Children.Add(rolesGrid);
			content.Children.Add(formGrid);

			var buttonGrid = new CKGrid
			{
				Margin = new Thickness(0d, 20d, 0d, 0d),
				BackgroundColor = Color.White,
				HeightRequest = 45d,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.EndAndExpand
			};
			buttonGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("Loading", converter: booleanNegationConverter));

			var savingIndicator = new CKActivityIndicator
			{
				HeightRequest = 36d,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 36d,
				Color = Colors.DefaultRed
			};
			savingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "Saving");
			savingIndicator.SetBinding(VisualElement.IsVisibleProperty, "Saving");
			buttonGrid.Children.Add(new CKFrame { HeightRequest = 45d, Content = savingIndicator });

			var saveButton = new PlaceboButton
			{
				HeightRequest = 45d,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = Styles.PlaceboButtonRed,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			saveButton.SetBinding(PlaceboButton.CommandProperty, "SaveCommand");
			saveButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Saving", converter: booleanNegationConverter));
			saveButton.SetBinding(PlaceboButton.TextProperty, "SaveButtonText");
			buttonGrid.Children.Add(saveButton);
			content.Children.Add(buttonGrid);

			var relativeLayoutView = new RelativeLayout();
			RelativeLayout.SetWidthConstraint(content, Constraint.RelativeToParent(parent => parent.Width));
			((System.Collections.Generic.ICollection<View>)relativeLayoutView.Children).Add(content);

			var messageFrame = new TooltipMessageFrame();
			messageFrame.SetBinding(TooltipMessageFrame.CommandProperty, "CloseTooltipMessageFrameCommand");
			messageFrame.SetBinding(VisualElement.IsVisibleProperty, "IsTooltipMessageFrameVisible");
			messageFrame.SetBinding(TooltipMessageFrame.TextProperty, "TooltipMessageText");
			((System.Collections.Generic.ICollection<View>)relativeLayoutView.Children).Add(messageFrame);

			var scrollView = new CKScrollView
			{
				VerticalScrollBarVisibility = ScrollBarVisibility.Never,
				Content = relativeLayoutView
			};
			root.Children.Add(scrollView);

			scroll = scrollView;
			relativeLayout = relativeLayoutView;
			emailsTooltip = emailsTooltipFrame;
			buttonContainer = buttonGrid;
			tooltipMessageFrame = messageFrame;

			Content = root;
		}

		/// <summary>
		/// Reads styles from Resources, so it works only after InitializeComponent has assigned
		/// that dictionary; the caller adds the returned view to its grid.
		/// </summary>
		private CKStackLayout CreateRoleOption(int row, string selectedPath, string title, string commandPath, string description)
		{
			var checkbox = new CheckboxWithText { Style = (Style)Resources["RoleCheckboxStyle"] };
			checkbox.SetBinding(CheckboxWithText.BooleanTriggerProperty, selectedPath);
			checkbox.SetValue(CheckboxWithText.CheckboxMessageProperty, title);
			checkbox.SetBinding(CheckboxWithText.ToggleCommandProperty, commandPath);

			var option = new CKStackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = (double)Resources["RoleNameAndDescriptionSpacing"]
			};
			option.Children.Add(checkbox);
			option.Children.Add(new CKLabel { Style = (Style)Resources["RoleDescriptionTextStyle"], Text = description });
			Grid.SetRow(option, row);
			return option;
		}

		private BoxView CreateSeparator(int row)
		{
			var separator = new BoxView { Style = (Style)Resources["Separator"] };
			Grid.SetRow(separator, row);
			return separator;
		}
	}
}

/*
 * A reusable search bar control built as a Grid subclass whose layout comes from compiled XAML. It
 * exposes text, placeholder, colour, font, icon and keyboard settings as bindable properties, each
 * with a plain CLR wrapper. Pages set these in markup or bind them to view-model values. All of
 * them default to two-way binding.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKSearchBar : Xamarin.Forms.Grid
    {
        #region bindable properties
        /// <summary>
        /// Two-way by default, so a binding on SearchText writes values changed on the control back
        /// to its source unless the binding names another mode.
        /// </summary>
        public static readonly BindableProperty SearchTextProperty = BindableProperty.Create(
            propertyName: nameof(SearchText),
            returnType: typeof(string),
            declaringType: typeof(CKSearchBar),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// BindableProperty.Create checks that the default value fits returnType, so any shared
        /// colour used here must be a Color.
        /// </summary>
        public static readonly BindableProperty SearchTextColorProperty = BindableProperty.Create(
            propertyName: nameof(SearchTextColor),
            returnType: typeof(Color),
            declaringType: typeof(CKSearchBar),
            defaultValue: Colors.Gray1,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The default is written as 17.0 because returnType is double; a plain 17 would be boxed
        /// as an int and not match the declared type.
        /// </summary>
        public static readonly BindableProperty SearchTextFontSizeProperty = BindableProperty.Create(
            propertyName: nameof(SearchTextFontSize),
            returnType: typeof(double),
            declaringType: typeof(CKSearchBar),
            defaultValue: 17.0,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The default font family is a string constant from the shared Fonts class.
        /// </summary>
        public static readonly BindableProperty SearchTextFontFamilyProperty = BindableProperty.Create(
            propertyName: nameof(SearchTextFontFamily),
            returnType: typeof(string),
            declaringType: typeof(CKSearchBar),
            defaultValue: Fonts.SFProDisplayRegular,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty SearchPlaceholderProperty = BindableProperty.Create(
            propertyName: nameof(SearchPlaceholder),
            returnType: typeof(string),
            declaringType: typeof(CKSearchBar),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty SearchPlaceholderColorProperty = BindableProperty.Create(
            propertyName: nameof(SearchPlaceholderColor),
            returnType: typeof(Color),
            declaringType: typeof(CKSearchBar),
            defaultValue: Colors.Gray4,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// This background colour property is separate from the BackgroundColor inherited from
        /// Grid, so setting one does not change the other.
        /// </summary>
        public static readonly BindableProperty SearchBarBackgroundColorProperty = BindableProperty.Create(
            propertyName: nameof(SearchBarBackgroundColor),
            returnType: typeof(Color),
            declaringType: typeof(CKSearchBar),
            defaultValue: Colors.Gray5Alpha12,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The icon is stored as a string, not an ImageSource, and defaults to a constant from the
        /// shared Images class.
        /// </summary>
        public static readonly BindableProperty SearchIconProperty = BindableProperty.Create(
            propertyName: nameof(SearchIcon),
            returnType: typeof(string),
            declaringType: typeof(CKSearchBar),
            defaultValue: Images.Search24,
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty SearchIconTintColorProperty = BindableProperty.Create(
            propertyName: nameof(SearchIconTintColor),
            returnType: typeof(Color),
            declaringType: typeof(CKSearchBar),
            defaultValue: Colors.Gray8,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The default is null, so no keyboard is set unless a page supplies one.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
            propertyName: nameof(Keyboard),
            returnType: typeof(Keyboard),
            declaringType: typeof(CKSearchBar),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);
        #endregion


        #region properties
        /// <summary>
        /// Each wrapper only forwards to GetValue or SetValue. Bindings and styles set the bindable
        /// property directly without calling these setters, so extra logic added to a setter would
        /// not run for them.
        /// </summary>
        public string SearchText
        {
            // GetValue returns object, so this cast unboxes or converts to the declared return
            // type.
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        public Color SearchTextColor
        {
            get { return (Color)GetValue(SearchTextColorProperty); }
            set { SetValue(SearchTextColorProperty, value); }
        }

        public double SearchTextFontSize
        {
            get { return (double)GetValue(SearchTextFontSizeProperty); }
            set { SetValue(SearchTextFontSizeProperty, value); }
        }

        public string SearchTextFontFamily
        {
            get { return (string)GetValue(SearchTextFontFamilyProperty); }
            set { SetValue(SearchTextFontFamilyProperty, value); }
        }

        public string SearchPlaceholder
        {
            get { return (string)GetValue(SearchPlaceholderProperty); }
            set { SetValue(SearchPlaceholderProperty, value); }
        }

        public Color SearchPlaceholderColor
        {
            get { return (Color)GetValue(SearchPlaceholderColorProperty); }
            set { SetValue(SearchPlaceholderColorProperty, value); }
        }

        public Color SearchBarBackgroundColor
        {
            get { return (Color)GetValue(SearchBarBackgroundColorProperty); }
            set { SetValue(SearchBarBackgroundColorProperty, value); }
        }

        public string SearchIcon
        {
            get { return (string)GetValue(SearchIconProperty); }
            set { SetValue(SearchIconProperty, value); }
        }

        public Color SearchIconTintColor
        {
            get { return (Color)GetValue(SearchIconTintColorProperty); }
            set { SetValue(SearchIconTintColorProperty, value); }
        }

        /// <summary>
        /// The property shares its name with its type. C# still resolves the casts below to the
        /// Keyboard type.
        /// </summary>
        public Keyboard Keyboard
        {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public CKSearchBar() {
			// Generated from the XAML markup, this call builds the child elements and must run
			// before any code touches them.
			InitializeComponent();
		}
	}
}

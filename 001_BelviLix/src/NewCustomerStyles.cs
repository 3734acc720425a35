/*
 * Shared spacing values, converter instances and Label, Entry and Frame styles for new-customer
 * screens. The spacing and margin fields are computed from MarginValue once, when the class is
 * initialized. Each style is an expression-bodied property, so every read builds a new Style
 * object. Colours come from BelviLixColor values through ToColor.
 */
using Xamarin.Forms;

namespace BelviLix
{
	public static class NewCustomerStyles
	{
		/// <summary>
		/// Mutable static. The three spacing fields copy it once, in declaration order, so a later
		/// change does not reach them. NoteFrameStyle reads it on every access.
		/// </summary>
		public static double MarginValue = 8;
		/// <summary>
		/// 8 on the left and right, 0 at the top and bottom.
		/// </summary>
		public static Thickness LeftRightEdgeMargin = new Thickness(MarginValue, 0, MarginValue, 0);
		/// <summary>
		/// Single converter instances shared by every binding that uses them.
		/// </summary>
		public static BooleanNegationConverter BooleanNegationConverter = new BooleanNegationConverter();
		public static double ColumnSpacing = MarginValue;
		public static StringLenghtToDouble StringLenghtToDouble = new StringLenghtToDouble();
		public static double VerticalSpacing = MarginValue;

		/// <summary>
		/// Gray 13-point label text.
		/// </summary>
		public static Style Title =>
			new Style(typeof(Label))
			{
				Setters =
				{
					new Setter
					{
						Property = Label.TextColorProperty,
						Value = BelviLixColor.TextGray.ToColor()
					},
					new Setter
					{
						Property = Label.FontSizeProperty,
						Value = 13
					},
				}
			};
		/// <summary>
		/// Bold 20-point heading in the darker secondary label colour.
		/// </summary>
		public static Style HeadingTitle =>
			new Style(typeof(Label))
			{
				Setters =
				{
					new Setter
					{
						Property = Label.FontFamilyProperty,
						Value = "Suisse_Intl_Bold"
					},
					new Setter
					{
						Property = Label.TextColorProperty,
						Value = BelviLixColor.SecondaryLabelDarkColor.ToColor()
					},
					new Setter
					{
						Property = Label.FontSizeProperty,
						Value = 20
					},
				}
			};

		/// <summary>
		/// 14-point text in the secondary colour.
		/// </summary>
		public static Style Input =>
			new Style(typeof(Label))
			{
				Setters =
				{
					new Setter
					{
						Property = Label.TextColorProperty,
						Value = BelviLixColor.SecondaryColor.ToColor()
					},
					new Setter
					{
						Property = Label.FontSizeProperty,
						Value = 14
					}
				}
			};

		/// <summary>
		/// Sets font and size but no colour, so the text colour comes from elsewhere.
		/// </summary>
		public static Style ProccessingLabelStyle =>
			new Style(typeof(Label))
			{
				Setters =
				{
					new Setter
					{
						Property = Label.FontFamilyProperty,
						Value = "Suisse_Intl_Medium"
					},
					new Setter
					{
						Property = Label.FontSizeProperty,
						Value = 13
					},
				}
			};
		/// <summary>
		/// Medium font with black text for entries.
		/// </summary>
		public static Style ProccessingEntryStyle =>
			new Style(typeof(Entry))
			{
				Setters =
				{
					new Setter
					{
						Property = Entry.FontFamilyProperty,
						Value = "Suisse_Intl_Medium"
					},
					new Setter
					{
						Property = Entry.TextColorProperty,
						Value = BelviLixColor.TextBlack.ToColor()
					}
				}
			};
		/// <summary>
		/// White frame with a light gray border.
		/// </summary>
		public static Style ProccessingFrameStyle =>
			new Style(typeof(Frame))
			{
				Setters =
				{
					new Setter
					{
						Property = Frame.BackgroundColorProperty,
						Value = Color.White
					},
					new Setter
					{
						Property = Frame.BorderColorProperty,
						Value = BelviLixColor.LightGray.ToColor()
					}
				}
			};
		/// <summary>
		/// Medium 13-point note text in a strong light gray.
		/// </summary>
		public static Style NoteLabelStyle =>
			new Style(typeof(Label))
			{
				Setters =
				{
					new Setter
					{
						Property = Label.FontFamilyProperty,
						Value = "Suisse_Intl_Medium"
					},
					new Setter
					{
						Property = Label.FontSizeProperty,
						Value = 13
					},
					new Setter
					{
						Property = Label.TextColorProperty,
						Value = BelviLixColor.StrongLightGray.ToColor()
					},
				}
			};
		/// <summary>
		/// The margin resolves to 8 left and right and 4 top and bottom with the default
		/// MarginValue.
		/// </summary>
		public static Style NoteFrameStyle =>
			new Style(typeof(Frame))
			{
				Setters =
				{
					new Setter
					{
						Property = Frame.BackgroundColorProperty,
						Value = Color.White
					},
					new Setter
					{
						Property = Frame.BorderColorProperty,
						Value = BelviLixColor.LightGray.ToColor()
					},
					new Setter
					{
						Property = Frame.MarginProperty,
						Value = new Thickness(MarginValue, MarginValue / 2, MarginValue, MarginValue / 2)
					}
				}
			};
	}
}

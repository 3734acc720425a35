/*
 * Lays out the page's input grid each time the page appears. Each listed input control, or its
 * parent when that parent is not a grid, gets the next row in the first column. Any help icon
 * linked to that control goes in the third column of the same row.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	public partial class NewCustomerPage : BindableNavigablePage<NewCustomerViewModel>
	{
		public NewCustomerPage(NewCustomerViewModel vm) : base(vm)
		{
			InitializeComponent();
		}

		private void ContentGrid_ChildAdded(object sender, ElementEventArgs e)
		{
		}

		protected override void OnAppearing()
		{
			// A layout failure is logged, not thrown out of the appearing event.
			try
			{
				base.OnAppearing();
				CreateGridContent();
			}
			catch (Exception e)
			{
				var error = $"Ocurrio un error al refrescar la configuracion, {e.Message}";
				Logger.LogError(e, error);
			}
		}

		#region private

		private void CreateGridContent()
		{
			int row = 0;
			foreach (var single in grid.Children)
			{
				// The help icon is the IconImage whose GridLink is this child; the result is null
				// when no icon links to it.
				var tooltip = grid.Children.FirstOrDefault(c => c is IconImage && (c as IconImage).GridLink == single);
				LayoutOptions horizontal = LayoutOptions.Start;
				var types = new Type[] { typeof(Picker), typeof(Switch), typeof(Entry), typeof(TextKeyboardEntry), typeof(NumericKeyboardEntry) };

                if ((single as View).IsDescendantOf(_groupHeader))
                {
                    // This leaves the whole method, so the first child inside the group header
                    // stops the layout and no later child is placed.
                    return;
                }
				// The type must match exactly, so a subclass of these controls is not placed.
				if (types.Any(t=>t == single.GetType()))
				{
					// A child directly in a grid is placed itself; otherwise its parent
					// container is placed instead.
					var view = ((single as View).IsVisible,(single as View).Parent) switch
					{
                        (_,Grid parentGrid)=> single,
                        _=> (single as VisualElement).Parent
					};

                    Grid.SetRow(view, row);
					Grid.SetColumn(view, 0);

                    if (single is Label)
                    {
                       
						(view as Label).HorizontalOptions = horizontal;
						
					}
                    else
                    {
						if (view is StackLayout stackLayout)
						{
							stackLayout.HorizontalOptions = horizontal;
						}
						else
						{
							(view as View).HorizontalOptions = horizontal;
						}
					}

					Grid.SetColumnSpan(view, (int)GridThreeColumn.Double);
					// The help icon shares the row in the third column; it is skipped
					// when no icon links to this child.
					if (tooltip != null)
					{
						Grid.SetRow(tooltip, row);
						Grid.SetColumn(tooltip, 2);
					}
					// Only placed controls move to the next row. For example, children Picker,
					// IconImage, Entry put the Picker in row 0 and the Entry in row 1.
					row++;
				}
			}
		}

	
		#endregion
	}
}

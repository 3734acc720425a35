/*
 * Passes styling, sizing and item values through to the child element named filter. Every property
 * is write-only and hands its value straight on, so each setting reaches filter as soon as it is
 * assigned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Mobile.Model;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryDynamicGrid : CKGrid
    {
        public Style LabelStyle
        {
            set
            {
                filter.LabelStyle = value;
            }
        }

        public Style ValueStyle
        {
            set
            {
                filter.ValueStyle = value;
            }
        }

        public double LabelHeight
        {
            set
            {
                filter.LabelHeight = value;
            }
        }

        public double ValueHeight
        {
            set
            {
                filter.ValueHeight = value;

            }
        }

        public double LabelValueSpacing
        {
            set
            {
                filter.LabelValueSpacing = value;

            }
        }

        public double ItemRowSpacing
        {
            set
            {
                filter.ItemRowSpacing = value;

            }
        }


        private static void DynamicItemsPropertyChanged_Handler(BindableObject bindable, object oldValue, object newValue)
        {
            // Casting with as means a newValue that is not an IList reaches filter.DynamicItems as
            // null.
            var instance = bindable as HistoryDynamicGrid;
            instance.filter.DynamicItems = newValue as IList;
        }



        /// <summary>
        /// This setter writes to filter directly and does not pass through
        /// DynamicItemsPropertyChanged_Handler.
        /// </summary>
        public IList DynamicItems
        {
            set
            {
                filter.DynamicItems = value;
            }
        }

        public HistoryDynamicGrid()
        {
            // InitializeComponent creates filter from the XAML, and every setter above relies on
            // it.
            InitializeComponent();
        }
    }
}

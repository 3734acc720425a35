/*
 * Holds the data for one menu entry. The icon name, text and click command are stored in private
 * fields through write-only setters. The IconColor and TextColor setters only raise a
 * property-changed notification under their own names.
 */
using System.Runtime.CompilerServices;

using System.CodeDom;
using System.Linq.Expressions;

namespace BelviLix
{
    public class SLFloatingMenuBindableItem: BaseViewModel
	{ 
        private string _icon;
        public string Icon
		{ 
			set
			{
				_icon = value;
			}
		}

        public Color IconColor
		{
			set
			{
				OnPropertyChanged();
			}
		}

        private string _text;

        public string Text
		{
			set
			{
				_text = value;
			}
		}

        public Color TextColor
		{
			set
			{
				OnPropertyChanged();
			}
		}

        private Command _clickCommand;
        public Command ClickCommand
		{
			set
			{
				_clickCommand = value;
			}
		}
	} 
}

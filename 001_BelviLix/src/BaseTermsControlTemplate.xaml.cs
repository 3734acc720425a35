/*
 * Control template whose markup InitializeComponent loads; each read of Generate returns a
 * brand-new instance, never a shared one.
 */
using System.Runtime.CompilerServices;
using BelviLix.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	public partial class BaseTermsControlTemplate : ControlTemplate
	{
		public static BaseTermsControlTemplate Generate
		{
			get
			{
				return new BaseTermsControlTemplate();
			}
		}

		public BaseTermsControlTemplate()
		{
            InitializeComponent();
		}
	}
}

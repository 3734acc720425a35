/*
 * General information view over the customer details view model; construction only loads its XAML.
 */
using BelviLix.Domain.Models;
using Microsoft.Maui.Controls;


namespace BelviLix;

public partial class GeneralInformationContentView : BindableContentView<CustomerDetailsViewModel>
{
	public GeneralInformationContentView()
	{
		InitializeComponent();
	}
}

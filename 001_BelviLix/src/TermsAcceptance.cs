using System;

namespace BelviLix
{
	/// <summary>
	/// A terms document: SPA names its version.
	/// </summary>
	public class TermsInfo
	{
		public string SPA { get; set; }
	}

	/// <summary>
	/// Opens the terms of one version, with what the terms screen is to show.
	/// </summary>
	public class TermsAcceptance
	{
		Action<TermsViewModel> viewData;

		public TermsAcceptance(string spa) => SPA = spa;

		public string SPA { get; }

		public TermsAcceptance WithViewData(Action<TermsViewModel> viewData)
		{
			this.viewData = viewData;
			return this;
		}

		public void ApplyTo(TermsViewModel viewModel)
		{
			if (viewModel != null)
				viewData?.Invoke(viewModel);
		}
	}

	public static class FormHelper
	{
		/// <summary>
		/// The alert for declining the terms: leave them for now (negative) or stay (positive).
		/// </summary>
		public static (string Text, string Title, string Negative, string Positive) GetAlert()
			=> (Resources.Text.Text_Terms_Skip_Alert_Statement, Resources.Text.Text_Warning, Resources.Text.Text_Button_Cancel, Resources.Text.Text_Terms_Skip_Button_Stay);
	}
}

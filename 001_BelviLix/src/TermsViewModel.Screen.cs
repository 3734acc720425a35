using System;

namespace BelviLix
{
	public partial class TermsViewModel
	{
		public string Title { get; set; }

		public TermsInfo TermsInfo { get; set; }

		/// <summary>
		/// Set when the terms are shown during start-up: accepting them then goes on as the session allows.
		/// </summary>
		public bool ShowFinishedInitializing { get; set; }

		void DismissTerms(object sender, EventArgs e) => DismissModal();

		void DismissModal() => _ = NavPage.PopProviderModalAsync();
	}
}

/*
 * Supplies rows for a card picker. Each CardBindableOptionsViewItem is either a payment-method row
 * or a separator, and the selector maps the row's IsSeparator flag to one of two templates that
 * are set from outside. Rows are built only through the two static factory methods.
 */
using System;
using BelviLix.Domain;
using Xamarin.Forms;

namespace BelviLix
{
	public class CardOptionViewTemplateSelector : DataTemplateSelector
	{
		public DataTemplate ItemTemplate { get; set; }

		public DataTemplate SeparatorTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			if (item is CardBindableOptionsViewItem cardItem)
			{
				if (cardItem.IsSeparator)
				{
					return SeparatorTemplate;
				}
				return ItemTemplate;
			}
			else
			{
				// Any bound object that is not a CardBindableOptionsViewItem is rejected instead
				// of being given a default template.
				throw new NotSupportedException();
			}
		}
	}

	public class CardBindableOptionsViewItem
	{
		/// <summary>
		/// A separator gets no payment method, so its PaymentMethod and Text stay null and CardType
		/// keeps its default.
		/// </summary>
		private CardBindableOptionsViewItem(PaymentMethod paymentMethod, bool isSeparator)
		{
			if (paymentMethod != null)
			{
				PaymentMethod = paymentMethod;
				Text = PaymentMethod.GetPaymentMethodText();
				CardType = paymentMethod.CardType;
			}

			IsSeparator = isSeparator;
		}

		public PaymentMethod PaymentMethod { get; }

		public CardType CardType { get; }

		public bool IsSeparator { get; }

		public bool IsSelected { get; private set; }

		public string Text { get; }

		public void Select() => IsSelected = true;

		public void Unselect() => IsSelected = false;

		public static CardBindableOptionsViewItem AsItem(PaymentMethod paymentMethod)
		{
			return new CardBindableOptionsViewItem(paymentMethod, false);
		}

		public static CardBindableOptionsViewItem AsSeparator()
		{
			return new CardBindableOptionsViewItem(null, true);
		}
	}
}

/*
 * Declares a class with only an empty constructor; AppPESwipeViewModel returns its type as
 * SupportedPage.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
	public class SDKPESwipeViewModel
	{
		public SDKPESwipeViewModel()
		{
		}
	}
}

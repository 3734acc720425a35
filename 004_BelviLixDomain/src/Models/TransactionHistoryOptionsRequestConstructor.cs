/*
 * Builds comma-separated lists of API field names for transaction, shipping and billing data, each
 * from the properties of one interface. GenerateCSV takes each property's first attribute and uses
 * that attribute's first constructor argument as the field name. Each list is built on its first
 * read, kept in a static field and returned as stored afterwards.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Models
{
    public static class TransactionHistoryOptionsRequestConstructor
    {
        private static string _transactionFieldsCSV;
        public static string TransactionFieldsCSV
        {
            get
            {
                // Null means the list is not built yet; once it is set, the cached string is
                // reused and reflection does not run again for this type.
                if (_transactionFieldsCSV == null) 
					_transactionFieldsCSV = GenerateCSV(typeof(IHistoryResponseRequestFields));

				return _transactionFieldsCSV;
            }
        }

        private static string _shippingFieldsCSV;
        public static string ShippingFieldsCSV
        {
            get
            {
                if (_shippingFieldsCSV == null) 
					_shippingFieldsCSV = GenerateCSV(typeof(IHistoryResponseRequestShippingFields));

				return _shippingFieldsCSV;
            }
        }

        private static string _billingFieldsCSV;
        public static string BillingFieldsCSV
        {
            get
            {
                if (_billingFieldsCSV == null) 
					_billingFieldsCSV = GenerateCSV(typeof(IHistoryResponseRequestBillingFields));

				return _billingFieldsCSV;
            }
        }

        private static string GenerateCSV(Type type)
        {
            var propArray = type.GetProperties();

            int propertyCount = propArray?.Count() ?? 0;

            // The capacity is a guess of 15 characters per property, and the builder is created
            // only when the loop appends something.
            var sb = new Lazy<StringBuilder>(() => new StringBuilder((propertyCount > 0) ? (propertyCount * 15) : 0));

            for (int i = 0; i < propertyCount; i++)
            {
                string fieldName = CreateField(propArray[i]);
                // Only the first name goes in without a leading comma, so names a, b and c give
                // "a,b,c".
                if (i == 0)
                {
                    sb.Value.Append(fieldName);
                }
                else
                {
                    sb.Value.Append("," + fieldName);
                }
            }

            // With no properties the Lazy is never created and the result is empty; otherwise
            // Lazy's ToString returns the builder's text.
            return sb.IsValueCreated ? sb.ToString() : string.Empty;

            string CreateField(PropertyInfo pi)
            {
                var customAttributes = pi.CustomAttributes;
                // First() throws InvalidOperationException if a property has no attribute or its
                // attribute has no constructor argument, so every property of these interfaces
                // needs one.
                var customData = customAttributes.First();

                return customData.ConstructorArguments.First().Value.ToString();
            }
        }

    }
}

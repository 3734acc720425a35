/*
 * Holds a set of transaction label strings and turns them into a string dictionary keyed by
 * snake_case names. FromDto builds an instance from a DTO object by passing each DTO field
 * positionally to the constructor. ConvertDataToDictionary then reads the public properties back
 * out and drops any label that is null or empty. Values can't change after construction, so an
 * instance can be shared or shallow-cloned safely between callers.
 */
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    public class LoadTransactionCustomLabelsData : IDataDictionaryConverter, System.ICloneable
    {
        /// <summary>
        /// Arguments are matched by position, so callers such as FromDto must follow this exact
        /// parameter order, in which OrderId sits between LastName and PhoneNumber rather than at
        /// the end.
        /// </summary>
        public LoadTransactionCustomLabelsData(string Address, string Amount, string AvsStreet, string AvsZip, string CardNumber, string City, string Company, string Country, string Custom1, string Custom2, string Custom3, string Custom4, string Custom5, string Custom6, string Custom7, string Custom8, string Custom9, string Custom10, string Custom11, string Custom12, string Custom13, string Custom14, string Custom15, string Custom16, string Custom17, string Custom18, string Custom19, string Cvv, string Description, string Email, string FirstName, string Invoice, string LastName, string OrderId, string PhoneNumber, string PoNumber, string State, string ValidUntil, string Zip)
        {
            this.Address = Address;
            this.AvsStreet = AvsStreet;
            this.AvsZip = AvsZip;
            this.CardNumber = CardNumber;
            this.City = City;
            this.Company = Company;
            this.Country = Country;
            this.Custom1 = Custom1;
            this.Custom2 = Custom2;
            this.Custom3 = Custom3;
            this.Cvv = Cvv;
            this.Description = Description;
            this.Email = Email;
            this.FirstName = FirstName;
            this.Invoice = Invoice;
            this.LastName = LastName;
            this.OrderId = OrderId;
            this.PhoneNumber = PhoneNumber;
            this.PoNumber = PoNumber;
            this.State = State;
            this.ValidUntil = ValidUntil;
            this.Zip = Zip;
        }

        /// <summary>
        /// Get-only auto-properties can be set only in the constructor; null is allowed and just
        /// means the label is left out of the dictionary output.
        /// </summary>
        public string Address { get; }
        public string AvsStreet { get; }
        public string AvsZip { get; }
        public string CardNumber { get; }
        public string City { get; }
        public string Company { get; }
        public string Country { get; }
        public string Custom1 { get; }
        public string Custom2 { get; }
        public string Custom3 { get; }
        public string Cvv { get; }
        public string Description { get; }
        public string Email { get; }
        public string FirstName { get; }
        public string Invoice { get; }
        public string LastName { get; }
        public string PhoneNumber { get; }
        public string PoNumber { get; }
        public string State { get; }
        public string ValidUntil { get; }
        public string Zip { get; }
        public string OrderId { get; }

        private string Amount { get; }

        private string Custom4 { get; }

        private string Custom5 { get; }

        private string Custom6 { get; }

        private string Custom7 { get; }

        private string Custom8 { get; }

        private string Custom9 { get; }

        private string Custom10 { get; }

        private string Custom11 { get; }

        private string Custom12 { get; }

        private string Custom13 { get; }

        private string Custom14 { get; }

        private string Custom15 { get; }

        private string Custom16 { get; }

        private string Custom17 { get; }

        private string Custom18 { get; }

        private string Custom19 { get; }
    
        /// <summary>
        /// The labels that are set, under their record keys.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ConvertDataToDictionary()
        {
            // Null values are inserted here like any other and are removed by the loop below.
            var dic = new System.Collections.Generic.Dictionary<string, string>
            {
                { "address", Address },
                { "avs_street", AvsStreet },
                { "avs_zip", AvsZip },
                { "card_number", CardNumber },
                { "city", City },
                { "company", Company },
                { "country", Country },
                { "custom_1", Custom1 },
                { "custom_2", Custom2 },
                { "custom_3", Custom3 },
                { "cvv", Cvv },
                { "description", Description },
                { "email", Email },
                { "first_name", FirstName },
                { "invoice", Invoice },
                { "last_name", LastName },
                { "phone_number", PhoneNumber },
                { "po_number", PoNumber },
                { "state", State },
                { "valid_until", ValidUntil },
                { "zip", Zip },
                { "order_id", OrderId },
            };
            // The keys are copied into a list first because removing entries from a Dictionary
            // while enumerating its own Keys collection throws InvalidOperationException.
            foreach (var key in System.Linq.Enumerable.ToList(dic.Keys))
            {
                // Only null and "" are dropped; a whitespace-only value such as " " is kept. For
                // example, City = "" and Zip = "12345" leaves a "zip" key but no "city" key.
                if (string.IsNullOrEmpty(dic[key]))
                    dic.Remove(key);
            }
            // A new dictionary is built on each call, so callers may modify it without affecting
            // this instance; if every label is null or empty the result is an empty dictionary,
            // not null.
            return dic;
        }

        public static LoadTransactionCustomLabelsData FromDto(BelviLix.Common.LoadTransactionCustomLabelsDtoData dataDto)
        {
            // Each ?. yields null when dataDto is null, so a null DTO produces an instance whose
            // dictionary is empty instead of throwing.
            return new LoadTransactionCustomLabelsData(dataDto?.address, dataDto?.amount, dataDto?.avs_street, dataDto?.avs_zip, dataDto?.card_number, dataDto?.city, dataDto?.company, dataDto?.country, dataDto?.custom_1, dataDto?.custom_2, dataDto?.custom_3, dataDto?.custom_4, dataDto?.custom_5, dataDto?.custom_6, dataDto?.custom_7, dataDto?.custom_8, dataDto?.custom_9, dataDto?.custom_10, dataDto?.custom_11, dataDto?.custom_12, dataDto?.custom_13, dataDto?.custom_14, dataDto?.custom_15, dataDto?.custom_16, dataDto?.custom_17, dataDto?.custom_18, dataDto?.custom_19, dataDto?.cvv, dataDto?.description, dataDto?.email, dataDto?.first_name, dataDto?.invoice, dataDto?.last_name, dataDto?.order_id, dataDto?.phone_number, dataDto?.po_number, dataDto?.state, dataDto?.valid_until, dataDto?.zip);
        }
    
        /// <summary>
        /// MemberwiseClone makes a shallow copy; because the members are immutable strings behind
        /// get-only properties, the copy and the original can't diverge later.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}

namespace BelviLix.Common
{
    /// <summary>
    /// Класс LoadTransactionCustomLabelsDtoData.
    /// </summary>
    public class LoadTransactionCustomLabelsDtoData
    {
        /// <summary>
        /// Gets or sets the recurring_custom_2.
        /// </summary>
        /// <value>
        /// The recurring_custom_2.
        /// </value>
        private string recurring_custom_2 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_3.
        /// </summary>
        /// <value>
        /// The recurring_custom_3.
        /// </value>
        private string recurring_custom_3 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_4.
        /// </summary>
        /// <value>
        /// The recurring_custom_4.
        /// </value>
        private string recurring_custom_4 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_5.
        /// </summary>
        /// <value>
        /// The recurring_custom_5.
        /// </value>
        private string recurring_custom_5 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_6.
        /// </summary>
        /// <value>
        /// The recurring_custom_6.
        /// </value>
        private string recurring_custom_6 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_7.
        /// </summary>
        /// <value>
        /// The recurring_custom_7.
        /// </value>
        private string recurring_custom_7 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_8.
        /// </summary>
        /// <value>
        /// The recurring_custom_8.
        /// </value>
        private string recurring_custom_8 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_9.
        /// </summary>
        /// <value>
        /// The recurring_custom_9.
        /// </value>
        private string recurring_custom_9 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_10.
        /// </summary>
        /// <value>
        /// The recurring_custom_10.
        /// </value>
        private string recurring_custom_10 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_11.
        /// </summary>
        /// <value>
        /// The recurring_custom_11.
        /// </value>
        private string recurring_custom_11 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_12.
        /// </summary>
        /// <value>
        /// The recurring_custom_12.
        /// </value>
        private string recurring_custom_12 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_13.
        /// </summary>
        /// <value>
        /// The recurring_custom_13.
        /// </value>
        private string recurring_custom_13 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_14.
        /// </summary>
        /// <value>
        /// The recurring_custom_14.
        /// </value>
        private string recurring_custom_14 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_15.
        /// </summary>
        /// <value>
        /// The recurring_custom_15.
        /// </value>
        private string recurring_custom_15 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_16.
        /// </summary>
        /// <value>
        /// The recurring_custom_16.
        /// </value>
        private string recurring_custom_16 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_17.
        /// </summary>
        /// <value>
        /// The recurring_custom_17.
        /// </value>
        private string recurring_custom_17 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_18.
        /// </summary>
        /// <value>
        /// The recurring_custom_18.
        /// </value>
        private string recurring_custom_18 { set { } }

        /// <summary>
        /// Gets or sets the recurring_custom_19.
        /// </summary>
        /// <value>
        /// The recurring_custom_19.
        /// </value>
        private string recurring_custom_19 { set { } }

        /// <summary>
        /// Gets or sets the schedule_name.
        /// </summary>
        /// <value>
        /// The schedule_name.
        /// </value>
        private string schedule_name { set { } }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        public string address { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public string amount { get; set; }

        /// <summary>
        /// Gets or sets the avs_street.
        /// </summary>
        /// <value>
        /// The avs_street.
        /// </value>
        public string avs_street { get; set; }

        /// <summary>
        /// Gets or sets the avs_zip.
        /// </summary>
        /// <value>
        /// The avs_zip.
        /// </value>
        public string avs_zip { get; set; }

        /// <summary>
        /// Gets or sets the card_number.
        /// </summary>
        /// <value>
        /// The card_number.
        /// </value>
        public string card_number { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        public string city { get; set; }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        public string company { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        public string country { get; set; }

        /// <summary>
        /// Gets or sets the custom_1.
        /// </summary>
        /// <value>
        /// The custom_1.
        /// </value>
        public string custom_1 { get; set; }

        /// <summary>
        /// Gets or sets the custom_2.
        /// </summary>
        /// <value>
        /// The custom_2.
        /// </value>
        public string custom_2 { get; set; }

        /// <summary>
        /// Gets or sets the custom_3.
        /// </summary>
        /// <value>
        /// The custom_3.
        /// </value>
        public string custom_3 { get; set; }

        /// <summary>
        /// Gets or sets the custom_4.
        /// </summary>
        /// <value>
        /// The custom_4.
        /// </value>
        public string custom_4 { get; set; }

        /// <summary>
        /// Gets or sets the custom_5.
        /// </summary>
        /// <value>
        /// The custom_5.
        /// </value>
        public string custom_5 { get; set; }

        /// <summary>
        /// Gets or sets the custom_6.
        /// </summary>
        /// <value>
        /// The custom_6.
        /// </value>
        public string custom_6 { get; set; }

        /// <summary>
        /// Gets or sets the custom_7.
        /// </summary>
        /// <value>
        /// The custom_7.
        /// </value>
        public string custom_7 { get; set; }

        /// <summary>
        /// Gets or sets the custom_8.
        /// </summary>
        /// <value>
        /// The custom_8.
        /// </value>
        public string custom_8 { get; set; }

        /// <summary>
        /// Gets or sets the custom_9.
        /// </summary>
        /// <value>
        /// The custom_9.
        /// </value>
        public string custom_9 { get; set; }

        /// <summary>
        /// Gets or sets the custom_10.
        /// </summary>
        /// <value>
        /// The custom_10.
        /// </value>
        public string custom_10 { get; set; }

        /// <summary>
        /// Gets or sets the custom_11.
        /// </summary>
        /// <value>
        /// The custom_11.
        /// </value>
        public string custom_11 { get; set; }

        /// <summary>
        /// Gets or sets the custom_12.
        /// </summary>
        /// <value>
        /// The custom_12.
        /// </value>
        public string custom_12 { get; set; }

        /// <summary>
        /// Gets or sets the custom_13.
        /// </summary>
        /// <value>
        /// The custom_13.
        /// </value>
        public string custom_13 { get; set; }

        /// <summary>
        /// Gets or sets the custom_14.
        /// </summary>
        /// <value>
        /// The custom_14.
        /// </value>
        public string custom_14 { get; set; }

        /// <summary>
        /// Gets or sets the custom_15.
        /// </summary>
        /// <value>
        /// The custom_15.
        /// </value>
        public string custom_15 { get; set; }

        /// <summary>
        /// Gets or sets the custom_16.
        /// </summary>
        /// <value>
        /// The custom_16.
        /// </value>
        public string custom_16 { get; set; }

        /// <summary>
        /// Gets or sets the custom_17.
        /// </summary>
        /// <value>
        /// The custom_17.
        /// </value>
        public string custom_17 { get; set; }

        /// <summary>
        /// Gets or sets the custom_18.
        /// </summary>
        /// <value>
        /// The custom_18.
        /// </value>
        public string custom_18 { get; set; }

        /// <summary>
        /// Gets or sets the custom_19.
        /// </summary>
        /// <value>
        /// The custom_19.
        /// </value>
        public string custom_19 { get; set; }

        /// <summary>
        /// Gets or sets the cvv.
        /// </summary>
        /// <value>
        /// The cvv.
        /// </value>
        public string cvv { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string description { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public string email { get; set; }

        /// <summary>
        /// Gets or sets the first_name.
        /// </summary>
        /// <value>
        /// The first_name.
        /// </value>
        public string first_name { get; set; }

        /// <summary>
        /// Gets or sets the invoice.
        /// </summary>
        /// <value>
        /// The invoice.
        /// </value>
        public string invoice { get; set; }

        /// <summary>
        /// Gets or sets the last_name.
        /// </summary>
        /// <value>
        /// The last_name.
        /// </value>
        public string last_name { get; set; }

        /// <summary>
        /// Gets or sets the order_id.
        /// </summary>
        /// <value>
        /// The order_id.
        /// </value>
        public string order_id { get; set; }

        /// <summary>
        /// Gets or sets the phone_number.
        /// </summary>
        /// <value>
        /// The phone_number.
        /// </value>
        public string phone_number { get; set; }

        /// <summary>
        /// Gets or sets the po_number.
        /// </summary>
        /// <value>
        /// The po_number.
        /// </value>
        public string po_number { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public string state { get; set; }

        /// <summary>
        /// Gets or sets the valid_until.
        /// </summary>
        /// <value>
        /// The valid_until.
        /// </value>
        public string valid_until { get; set; }

        /// <summary>
        /// Gets or sets the zip.
        /// </summary>
        /// <value>
        /// The zip.
        /// </value>
        public string zip { get; set; }
    }
}

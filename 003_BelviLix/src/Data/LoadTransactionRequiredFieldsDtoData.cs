/*
 * Holds one boolean flag per transaction field, with no logic of its own, so callers read and set
 * each flag directly. A flag that is never set reads as false.
 */
namespace BelviLix.Data
{
    public class LoadTransactionRequiredFieldsDtoData
    {
        /// <summary>
        /// Property names are lower snake case. Renaming one changes the name that any name-based
        /// serializer or mapper matches against.
        /// </summary>
        public bool address { get; set; }

        /// <summary>
        /// avs_street and avs_zip are separate flags from address and zip, so each pair can be set
        /// independently.
        /// </summary>
        public bool avs_street { get; set; }

        public bool avs_zip { get; set; }

        public bool city { get; set; }

        public bool company { get; set; }

        public bool country { get; set; }

        /// <summary>
        /// custom_1 through custom_19 are nineteen independent flags. Adding another slot means
        /// adding another property.
        /// </summary>
        public bool custom_1 { get; set; }

        public bool custom_2 { get; set; }

        public bool custom_3 { get; set; }

        public bool custom_4 { get; set; }

        public bool custom_5 { get; set; }

        public bool custom_6 { get; set; }

        public bool custom_7 { get; set; }

        public bool custom_8 { get; set; }

        public bool custom_9 { get; set; }

        public bool custom_10 { get; set; }

        public bool custom_11 { get; set; }

        public bool custom_12 { get; set; }

        public bool custom_13 { get; set; }

        public bool custom_14 { get; set; }

        public bool custom_15 { get; set; }

        public bool custom_16 { get; set; }

        public bool custom_17 { get; set; }

        public bool custom_18 { get; set; }

        public bool custom_19 { get; set; }

        /// <summary>
        /// The two CVV flags are separate properties, and nothing here stops both from being true
        /// at once.
        /// </summary>
        public bool cvv_all_transactions_required { get; set; }

        public bool cvv_new_transactions_only_required { get; set; }

        public bool description { get; set; }

        public bool email { get; set; }

        public bool first_name { get; set; }

        public bool invoice { get; set; }

        public bool last_name { get; set; }

        public bool order_id { get; set; }

        public bool phone_number { get; set; }

        public bool po_number { get; set; }

        public bool state { get; set; }

        public bool zip { get; set; }
    }
}

/*
 * Holds one set of text values, labelled as merchant, batch identity and per-category totals, in
 * the nested Response type. ReportBatch only wraps that type. Each value lives in a private string
 * field with a matching public property that has only a setter. Callers fill a Response by
 * assigning properties one at a time, and each setter copies its value straight into the backing
 * field with no parsing, checks or derived totals. No member reads or depends on another, so
 * properties can be set in any order and more than once, the last write winning, and any field
 * never assigned stays null.
 */
namespace xCore.xGateway
{
    /// <summary>
    /// ReportBatch declares no members of its own, so it only acts as an outer scope and code
    /// outside refers to the nested type as ReportBatch.Response.
    /// </summary>
    public class ReportBatch
    {
        
        /// <summary>
        /// Every field is a string, so counts and amounts are kept in whatever text format the
        /// caller supplies; "3", "003" and "" are all stored as given, and nothing here converts
        /// them to numbers.
        /// </summary>
        public class Response
        {
            
            /// <summary>
            /// Merchant and batch identity values; Batch_Date and Batch_Time are separate strings
            /// and are never combined or parsed into a date, so a malformed or empty date is stored
            /// without complaint.
            /// </summary>
            private string _Merchant_Info;
            
            private string _Batch;
            
            private string _Batch_Date;
            
            private string _Batch_Time;
            
            /// <summary>
            /// Batch-wide totals, fees and net figures; none is computed from another, so setting
            /// Total_Amount to "100.00" and Total_Processing_Fee_Amount to "2.50" leaves
            /// Net_Total_Amount null until it is assigned itself, and nothing produces "97.50".
            /// </summary>
            private string _Total_Count;
            
            private string _Total_Amount;
            
            private string _Total_Processing_Fee_Amount;
            
            private string _Total_Processing_Fee_Count;
            
            private string _Net_Total_Amount;
            
            private string _Net_Total_Count;
            
            /// <summary>
            /// Summary counts and amounts for sale, credit and debit across the whole batch; they
            /// are not tied to the per-category fields further down, so a caller that updates one
            /// must update the other if the two are meant to agree.
            /// </summary>
            private string _Sale_Count;
            
            private string _Sale_Amount;
            
            private string _Credit_Count;
            
            private string _Credit_Amount;
            
            private string _Debit_Count;
            
            private string _Debit_Amount;
            
            /// <summary>
            /// Combined and single-category summaries; the Visa_MC_Disc values are not checked
            /// against the sum of the Visa, MC and Discover sale fields below, and each value is
            /// only as consistent as the caller makes it.
            /// </summary>
            private string _Visa_MC_Disc_Count;
            
            private string _Visa_MC_Disc_Amount;
            
            private string _Credit_Card_Count;
            
            private string _Credit_Card_Amount;
            
            /// <summary>
            /// EMV_Pin_Count is declared here but its matching EMV_Pin_Amount sits further down
            /// after the Amex pair; they belong together only by name, and the property
            /// declarations follow the same order.
            /// </summary>
            private string _EMV_Pin_Count;
            
            /// <summary>
            /// EBT_Count and EBT_Amount are summary values separate from the EBT_Sale and
            /// EBT_Credit fields later on; setting one group leaves the other unchanged.
            /// </summary>
            private string _EBT_Count;
            
            private string _EBT_Amount;
            
            /// <summary>
            /// Amex_Count and Amex_Amount are kept apart from Amex_Sale_Count, Amex_Credit_Count
            /// and their amounts; Amex_Count is not checked to equal the sale count plus the credit
            /// count.
            /// </summary>
            private string _Amex_Count;
            
            private string _Amex_Amount;
            
            private string _EMV_Pin_Amount;
            
            /// <summary>
            /// From here each category follows one four-field pattern, in order Sale_Count,
            /// Sale_Amount, Credit_Count, Credit_Amount; a maintainer adding a category should keep
            /// that pattern and add a matching setter for each field.
            /// </summary>
            private string _Visa_Sale_Count;
            
            private string _Visa_Sale_Amount;
            
            private string _Visa_Credit_Count;
            
            private string _Visa_Credit_Amount;
            
            /// <summary>
            /// The Visa_Ds fields form their own block next to the Visa block, and nothing links
            /// the two, so a value set here does not show up in the Visa fields above.
            /// </summary>
            private string _Visa_Ds_Sale_Count;
            
            private string _Visa_Ds_Sale_Amount;
            
            private string _Visa_Ds_Credit_Count;
            
            private string _Visa_Ds_Credit_Amount;
            
            private string _MC_Sale_Count;
            
            private string _MC_Sale_Amount;
            
            private string _MC_Credit_Count;
            
            private string _MC_Credit_Amount;
            
            private string _Discover_Sale_Count;
            
            private string _Discover_Sale_Amount;
            
            private string _Discover_Credit_Count;
            
            private string _Discover_Credit_Amount;
            
            private string _Amex_Sale_Count;
            
            private string _Amex_Sale_Amount;
            
            private string _Amex_Credit_Count;
            
            private string _Amex_Credit_Amount;
            
            /// <summary>
            /// Per-type EBT sale and credit values; these coexist with EBT_Count and EBT_Amount
            /// above without any cross-check.
            /// </summary>
            private string _EBT_Sale_Count;
            
            private string _EBT_Sale_Amount;
            
            private string _EBT_Credit_Count;
            
            private string _EBT_Credit_Amount;
            
            private string _EWic_Sale_Count;
            
            private string _EWic_Sale_Amount;
            
            private string _EWic_Credit_Count;
            
            private string _EWic_Credit_Amount;
            
            /// <summary>
            /// Debit_Sale and Debit_Credit values are separate from the summary Debit_Count and
            /// Debit_Amount fields, so the two sets can hold different figures for the same batch.
            /// </summary>
            private string _Debit_Sale_Count;
            
            private string _Debit_Sale_Amount;
            
            private string _Debit_Credit_Count;
            
            private string _Debit_Credit_Amount;
            
            /// <summary>
            /// EMV_Pin sale and credit values run alongside the summary EMV_Pin_Count and
            /// EMV_Pin_Amount; a count of "4" here with "5" there would be stored as is.
            /// </summary>
            private string _EMV_Pin_Sale_Count;
            
            private string _EMV_Pin_Sale_Amount;
            
            private string _EMV_Pin_Credit_Count;
            
            private string _EMV_Pin_Credit_Amount;
            
            private string _Diners_Sale_Count;
            
            private string _Diners_Sale_Amount;
            
            private string _Diners_Credit_Count;
            
            private string _Diners_Credit_Amount;
            
            private string _CB_Sale_Count;
            
            private string _CB_Sale_Amount;
            
            private string _CB_Credit_Count;
            
            private string _CB_Credit_Amount;
            
            private string _JCB_Sale_Count;

            private string _JCB_Sale_Amount;

            private string _JCB_Credit_Count;

            private string _JCB_Credit_Amount;

            private string _Gift_Sale_Count;

            private string _Gift_Sale_Amount;

            private string _Gift_Credit_Count;

            private string _Gift_Credit_Amount;

            private string _Other_Sale_Count;

            private string _Other_Sale_Amount;

            private string _Other_Credit_Count;

            private string _Other_Credit_Amount;

            /// <summary>
            /// Check has only a sale count and amount, with no credit counterpart, so it breaks the
            /// four-field pattern used by the neighbouring categories.
            /// </summary>
            private string _Check_Sale_Count;

            private string _Check_Sale_Amount;

            /// <summary>
            /// Other2 is a block distinct from Other above; values assigned to one never affect the
            /// other.
            /// </summary>
            private string _Other2_Sale_Count;

            private string _Other2_Sale_Amount;

            private string _Other2_Credit_Count;

            private string _Other2_Credit_Amount;

            /// <summary>
            /// The ACH block is the last category and again follows the sale-then-credit,
            /// count-then-amount order.
            /// </summary>
            private string _ACH_Sale_Count;

            private string _ACH_Sale_Amount;

            private string _ACH_Credit_Count;
            
            private string _ACH_Credit_Amount;
            /// <summary>
            /// Each property has only a set accessor, so outside code can assign Merchant_Info but
            /// cannot read it back through this type; writing var x = response.Merchant_Info would
            /// not compile.
            /// </summary>
            public string Merchant_Info
            {
                set {
                    this._Merchant_Info = value;
                }
            }
            public string Batch
            {
                set {
                    this._Batch = value;
                }
            }
            /// <summary>
            /// The date string is stored without trimming or validation, so whitespace, an empty
            /// string or null all end up in the field unchanged.
            /// </summary>
            public string Batch_Date
            {
                set {
                    this._Batch_Date = value;
                }
            }
            public string Batch_Time
            {
                set {
                    this._Batch_Time = value;
                }
            }
            /// <summary>
            /// Total_Count is not compared with Sale_Count plus Credit_Count; assigning "5", "3"
            /// and "1" stores all three and no error or adjustment follows.
            /// </summary>
            public string Total_Count
            {
                set {
                    this._Total_Count = value;
                }
            }
            public string Total_Amount
            {
                set {
                    this._Total_Amount = value;
                }
            }
            public string Total_Processing_Fee_Amount
            {
                set {
                    this._Total_Processing_Fee_Amount = value;
                }
            }
            public string Total_Processing_Fee_Count
            {
                set {
                    this._Total_Processing_Fee_Count = value;
                }
            }
            /// <summary>
            /// Net_Total_Amount is held as supplied, independent of Total_Amount and the processing
            /// fee values set by the setters above.
            /// </summary>
            public string Net_Total_Amount
            {
                set {
                    this._Net_Total_Amount = value;
                }
            }
            public string Net_Total_Count
            {
                set {
                    this._Net_Total_Count = value;
                }
            }
            /// <summary>
            /// Sale_Count is an aggregate separate from each brand's Sale_Count; setting
            /// Visa_Sale_Count does not update it.
            /// </summary>
            public string Sale_Count
            {
                set {
                    this._Sale_Count = value;
                }
            }
            public string Sale_Amount
            {
                set {
                    this._Sale_Amount = value;
                }
            }
            public string Credit_Count
            {
                set {
                    this._Credit_Count = value;
                }
            }
            public string Credit_Amount
            {
                set {
                    this._Credit_Amount = value;
                }
            }
            public string Debit_Count
            {
                set {
                    this._Debit_Count = value;
                }
            }
            public string Debit_Amount
            {
                set {
                    this._Debit_Amount = value;
                }
            }
            /// <summary>
            /// This setter stores only what it is given; the Visa_MC_Disc figure is not built from
            /// the Visa, MC or Discover setters, so callers must supply it even when the per-brand
            /// values are present.
            /// </summary>
            public string Visa_MC_Disc_Count
            {
                set {
                    this._Visa_MC_Disc_Count = value;
                }
            }
            public string Visa_MC_Disc_Amount
            {
                set {
                    this._Visa_MC_Disc_Amount = value;
                }
            }
            public string Credit_Card_Count
            {
                set {
                    this._Credit_Card_Count = value;
                }
            }
            public string Credit_Card_Amount
            {
                set {
                    this._Credit_Card_Amount = value;
                }
            }
            public string EMV_Pin_Count
            {
                set {
                    this._EMV_Pin_Count = value;
                }
            }
            public string EBT_Count
            {
                set {
                    this._EBT_Count = value;
                }
            }
            public string EBT_Amount
            {
                set {
                    this._EBT_Amount = value;
                }
            }
            public string Amex_Count
            {
                set {
                    this._Amex_Count = value;
                }
            }
            public string Amex_Amount
            {
                set {
                    this._Amex_Amount = value;
                }
            }
            /// <summary>
            /// This is the amount that pairs with EMV_Pin_Count; the two are set through separate
            /// properties, and setting one does not clear or change the other.
            /// </summary>
            public string EMV_Pin_Amount
            {
                set {
                    this._EMV_Pin_Amount = value;
                }
            }
            /// <summary>
            /// Per-brand setters start here and, like all setters in this type, simply overwrite
            /// the backing field, so calling Visa_Sale_Count twice keeps only the second value.
            /// </summary>
            public string Visa_Sale_Count
            {
                set {
                    this._Visa_Sale_Count = value;
                }
            }
            public string Visa_Sale_Amount
            {
                set {
                    this._Visa_Sale_Amount = value;
                }
            }
            public string Visa_Credit_Count
            {
                set {
                    this._Visa_Credit_Count = value;
                }
            }
            public string Visa_Credit_Amount
            {
                set {
                    this._Visa_Credit_Amount = value;
                }
            }
            public string Visa_Ds_Sale_Count
            {
                set {
                    this._Visa_Ds_Sale_Count = value;
                }
            }
            public string Visa_Ds_Sale_Amount
            {
                set {
                    this._Visa_Ds_Sale_Amount = value;
                }
            }
            public string Visa_Ds_Credit_Count
            {
                set {
                    this._Visa_Ds_Credit_Count = value;
                }
            }
            public string Visa_Ds_Credit_Amount
            {
                set {
                    this._Visa_Ds_Credit_Amount = value;
                }
            }
            public string MC_Sale_Count
            {
                set {
                    this._MC_Sale_Count = value;
                }
            }
            public string MC_Sale_Amount
            {
                set {
                    this._MC_Sale_Amount = value;
                }
            }
            public string MC_Credit_Count
            {
                set {
                    this._MC_Credit_Count = value;
                }
            }
            public string MC_Credit_Amount
            {
                set {
                    this._MC_Credit_Amount = value;
                }
            }
            public string Discover_Sale_Count
            {
                set {
                    this._Discover_Sale_Count = value;
                }
            }
            public string Discover_Sale_Amount
            {
                set {
                    this._Discover_Sale_Amount = value;
                }
            }
            public string Discover_Credit_Count
            {
                set {
                    this._Discover_Credit_Count = value;
                }
            }
            public string Discover_Credit_Amount
            {
                set {
                    this._Discover_Credit_Amount = value;
                }
            }
            public string Amex_Sale_Count
            {
                set {
                    this._Amex_Sale_Count = value;
                }
            }
            public string Amex_Sale_Amount
            {
                set {
                    this._Amex_Sale_Amount = value;
                }
            }
            public string Amex_Credit_Count
            {
                set {
                    this._Amex_Credit_Count = value;
                }
            }
            public string Amex_Credit_Amount
            {
                set {
                    this._Amex_Credit_Amount = value;
                }
            }
            /// <summary>
            /// EBT_Sale_Count writes only its own field; EBT_Count keeps whatever value it was last
            /// given.
            /// </summary>
            public string EBT_Sale_Count
            {
                set {
                    this._EBT_Sale_Count = value;
                }
            }
            public string EBT_Sale_Amount
            {
                set {
                    this._EBT_Sale_Amount = value;
                }
            }
            public string EBT_Credit_Count
            {
                set {
                    this._EBT_Credit_Count = value;
                }
            }
            public string EBT_Credit_Amount
            {
                set {
                    this._EBT_Credit_Amount = value;
                }
            }
            public string EWic_Sale_Count
            {
                set {
                    this._EWic_Sale_Count = value;
                }
            }
            public string EWic_Sale_Amount
            {
                set {
                    this._EWic_Sale_Amount = value;
                }
            }
            public string EWic_Credit_Count
            {
                set {
                    this._EWic_Credit_Count = value;
                }
            }
            public string EWic_Credit_Amount
            {
                set {
                    this._EWic_Credit_Amount = value;
                }
            }
            /// <summary>
            /// Debit_Sale_Count writes its own field only, leaving the summary Debit_Count
            /// untouched.
            /// </summary>
            public string Debit_Sale_Count
            {
                set {
                    this._Debit_Sale_Count = value;
                }
            }
            public string Debit_Sale_Amount
            {
                set {
                    this._Debit_Sale_Amount = value;
                }
            }
            public string Debit_Credit_Count
            {
                set {
                    this._Debit_Credit_Count = value;
                }
            }
            public string Debit_Credit_Amount
            {
                set {
                    this._Debit_Credit_Amount = value;
                }
            }
            /// <summary>
            /// EMV_Pin_Sale_Count stores its value independently of the summary EMV_Pin_Count
            /// assigned earlier.
            /// </summary>
            public string EMV_Pin_Sale_Count
            {
                set {
                    this._EMV_Pin_Sale_Count = value;
                }
            }
            public string EMV_Pin_Sale_Amount
            {
                set {
                    this._EMV_Pin_Sale_Amount = value;
                }
            }
            public string EMV_Pin_Credit_Count
            {
                set {
                    this._EMV_Pin_Credit_Count = value;
                }
            }
            public string EMV_Pin_Credit_Amount
            {
                set {
                    this._EMV_Pin_Credit_Amount = value;
                }
            }
            public string Diners_Sale_Count
            {
                set {
                    this._Diners_Sale_Count = value;
                }
            }
            public string Diners_Sale_Amount
            {
                set {
                    this._Diners_Sale_Amount = value;
                }
            }
            public string Diners_Credit_Count
            {
                set {
                    this._Diners_Credit_Count = value;
                }
            }
            public string Diners_Credit_Amount
            {
                set {
                    this._Diners_Credit_Amount = value;
                }
            }
            public string CB_Sale_Count
            {
                set {
                    this._CB_Sale_Count = value;
                }
            }
            public string CB_Sale_Amount
            {
                set {
                    this._CB_Sale_Amount = value;
                }
            }
            public string CB_Credit_Count
            {
                set {
                    this._CB_Credit_Count = value;
                }
            }
            public string CB_Credit_Amount
            {
                set {
                    this._CB_Credit_Amount = value;
                }
            }
            /// <summary>
            /// These setters put braces on separate lines, but their behavior is the same as the
            /// compact setters above: a direct assignment to the backing field.
            /// </summary>
            public string JCB_Sale_Count
            {
                set
                {
                    this._JCB_Sale_Count = value;
                }
            }

            public string JCB_Sale_Amount
            {
                set
                {
                    this._JCB_Sale_Amount = value;
                }
            }

            public string JCB_Credit_Count
            {
                set
                {
                    this._JCB_Credit_Count = value;
                }
            }

            public string JCB_Credit_Amount
            {
                set
                {
                    this._JCB_Credit_Amount = value;
                }
            }

            public string Gift_Sale_Count
            {
                set
                {
                    this._Gift_Sale_Count = value;
                }
            }

            public string Gift_Sale_Amount
            {
                set
                {
                    this._Gift_Sale_Amount = value;
                }
            }

            public string Gift_Credit_Count
            {
                set
                {
                    this._Gift_Credit_Count = value;
                }
            }

            public string Gift_Credit_Amount
            {
                set
                {
                    this._Gift_Credit_Amount = value;
                }
            }

            public string Other_Sale_Count
            {
                set
                {
                    this._Other_Sale_Count = value;
                }
            }

            public string Other_Sale_Amount
            {
                set
                {
                    this._Other_Sale_Amount = value;
                }
            }

            public string Other_Credit_Count
            {
                set
                {
                    this._Other_Credit_Count = value;
                }
            }

            public string Other_Credit_Amount
            {
                set
                {
                    this._Other_Credit_Amount = value;
                }
            }

            /// <summary>
            /// Only sale setters exist for Check, matching the two Check fields; there is no Check
            /// credit property to assign.
            /// </summary>
            public string Check_Sale_Count
            {
                set
                {
                    this._Check_Sale_Count = value;
                }
            }

            public string Check_Sale_Amount
            {
                set
                {
                    this._Check_Sale_Amount = value;
                }
            }

            public string Other2_Sale_Count
            {
                set
                {
                    this._Other2_Sale_Count = value;
                }
            }

            public string Other2_Sale_Amount
            {
                set
                {
                    this._Other2_Sale_Amount = value;
                }
            }

            public string Other2_Credit_Count
            {
                set
                {
                    this._Other2_Credit_Count = value;
                }
            }

            public string Other2_Credit_Amount
            {
                set
                {
                    this._Other2_Credit_Amount = value;
                }
            }

            /// <summary>
            /// ACH setters mirror the other blocks, each writing a single private field with no
            /// link to the Other or Other2 values.
            /// </summary>
            public string ACH_Sale_Count
            {
                set
                {
                    this._ACH_Sale_Count = value;
                }
            }

            public string ACH_Sale_Amount
            {
                set
                {
                    this._ACH_Sale_Amount = value;
                }
            }

            public string ACH_Credit_Count
            {
                set
                {
                    this._ACH_Credit_Count = value;
                }
            }

            /// <summary>
            /// Last setter of the type; like the others it accepts null and simply stores it, so a
            /// later reader of the field must allow for null values.
            /// </summary>
            public string ACH_Credit_Amount
            {
                set
                {
                    this._ACH_Credit_Amount = value;
                }
            }
        }
    }
}

/*
 * Holds the result code, reference number, error text and revision of a server record reply, and
 * recognizes the revision-mismatch error.
 */
using System;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorRecordBaseResponse : IGalnelorRecordBaseResponse, IBaseResponse
    {
        public GalnelorRecordBaseResponse(string result, string refNum, string error, int revision)
        {
            this.Result = result;
            this.RefNum = refNum;
            this.Error = error;
            this.Revision = revision;
        }

        public int Revision { get; set; }
        public string RefNum { get; set; }
        public string Result { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// True only when Result is "E" and Error equals "Invalid: Revision" exactly; string.Equals
        /// compares ordinally and is case-sensitive, so any other wording returns false.
        /// </summary>
        public bool IsInvalidRevision()
        {
            if (this.Result == "E")
            {
                if (this.Error.Equals("Invalid: Revision"))
                {
                    return true;
                }
            }
            return false;
        }

    }
}

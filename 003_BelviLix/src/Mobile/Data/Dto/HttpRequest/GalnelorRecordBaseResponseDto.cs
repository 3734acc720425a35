/*
 * Base for settings record responses. It adds nullable current and new revisions to BaseResponse,
 * plus checks that test Result and Error for two known failures.
 */
namespace BelviLix.Mobile.Data.Dto.HttpRequest
{
    public class GalnelorRecordBaseResponseDto: BaseResponse
    {
        public int? Revision { get; set; }
        public int? NewRevision { get; set; }

        private static string ItemDoesNotExistGalnelorErrorMessage = "Item does not exist";

        /// <summary>
        /// True only if Result is "E" and Error equals "Invalid: Revision" by ordinal,
        /// case-sensitive comparison.
        /// </summary>
        public bool IsInvalidRevision()
        {
            if (Result == "E")
            {
                if (Error.Equals("Invalid: Revision"))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same test, against the stored item-missing text.
        /// </summary>
        public bool IsItemDoesNotExist()
        {
            if (Result == "E")
            {
                if (Error.Equals(ItemDoesNotExistGalnelorErrorMessage))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Key reply with the shared result fields and the full KeyDetailsDto data.
 */
namespace BelviLix.Mobile.Data.Dto
{
    public class KeyResponseDto : KeyBaseResponse
    {
        public KeyDetailsDto Data { get; set; }
    }
}

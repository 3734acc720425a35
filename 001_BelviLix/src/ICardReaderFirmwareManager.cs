/*
 * Exposes a single setup call for card reader events.
 */
namespace BelviLix
{
    public interface ICardReaderFirmwareManager
    {
        void SetupCardReaderEvents();
    }
}

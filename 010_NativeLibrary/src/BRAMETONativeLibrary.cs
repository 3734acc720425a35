using Foundation;
using UIKit;

namespace NativeLibrary
{
    // typedef NS_ENUM (uint32_t, BRAMETOCaptureEncodeType)
    public enum BRAMETOCaptureEncodeType : uint
    {
        /// <summary>
        /// Values mirror the native uint32_t enum exactly; 2 has no member, so never renumber
        /// these.
        /// </summary>
        Isoaba = 0,
        Aamva = 1,
        Other = 3,
        Raw = 4,
        JisIi = 5,
        JisI = 6,
        ManualEntry = 7,
        // the codes ParsedMsrData (005) maps and the native enum above has no name for: the next free values
        CaptureEncodeType_None = 8,
        CaptureEncodeType_ML1 = 9,
        CaptureEncodeType_SLL = 10,
        CaptureEncodeType_SLL2 = 11,
        CaptureEncodeType_SLL3 = 12,
        CaptureEncodeType_SLL4 = 13
    }

    // typedef NS_ENUM (uint32_t, BRAMETOCaptureEncryptType)
    public enum BRAMETOCaptureEncryptType : uint
    {
        Tdes = 0,
        Aes = 1,
        /// <summary>
        /// Must stay 99 to match the native value.
        /// </summary>
        Encryption = 99
    }

    // typedef NS_ENUM (uint32_t, BRAMETOCardType)
    public enum BRAMETOCardType : uint
    {
        BDCardType_CONTACT = 0,
        BRAMETOCardType_CONTACTLESS = 1
    }
}

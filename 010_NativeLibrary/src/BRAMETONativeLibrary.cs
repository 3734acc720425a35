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
        ManualEntry = 7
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

/*
 * Turns a native BRAMETOMsrData read result into the IParsedMsrData shape. The constructor calls a
 * fixed series of setters. They copy the plain tracks and lengths, turn byte-holding native
 * objects into uppercase hex strings through ParseItem, map the encode and encrypt types to string
 * codes, and check the serial number. An unsupported type or a serial number of the wrong length
 * throws from the constructor, so no object is produced.
 */
using BelviLix.Mobile.Common;
using BelviLix.Mobile.SDK.Common;
using Foundation;
using NativeLibrary;
using Newtonsoft.Json;
using System;

namespace BelviLix.Mobile.iOS.SDK
{
    public class ParsedMsrData : IParsedMsrData
    {
        /// <summary>
        /// The native read result that every setter reads; it is assigned once, in the constructor.
        /// </summary>
        BRAMETOMsrData Raw { get; }

        public ParsedMsrData(BRAMETOMsrData raw)
        {
            Raw = raw;

            // Each setter writes its own properties, and a throw from any of them ends
            // construction.
            SetKSN();
            SetTracksAndLength();
            SetEncryptedTracks();
            SetCaptureEncryptType();
            SetCaptureEncodeType();
            SetRawData();
            SetSerialNumber();
            SetTrackStatus();
        }

        void SetTrackStatus()
        {
            TrackStatus = Raw.ReadStatus;
        }

        void SetSerialNumber()
        {
            string value = Raw.RSN;

            // An empty or whitespace RSN leaves SerialNumber null.
            if (!string.IsNullOrWhiteSpace(value))
            {
                // An RSN containing "T" goes through ToHex first. Either way, the result must be
                // exactly 20 characters or an ArgumentException is thrown.
                if (value.Contains("T"))
                {
                    var hex = value.ToHex();
                    if (hex.Length != 20) throw new ArgumentException("Hex RSN is not 20 character long");
                    SerialNumber = hex;
                }
                else
                {
                    if (value.Length != 20) throw new ArgumentException("Hex RSN is not 20 character long");
                    SerialNumber = value;
                }
            }
        }

        void SetRawData()
        {
            RawCardData = ParseItem(Raw.CardData);
        }

        void SetCaptureEncodeType()
        {
            // Each listed native encode type maps to a fixed two-character code. Any other value
            // throws NotSupportedException.
            switch (Raw.CaptureEncodeType)
            {
                case BRAMETOCaptureEncodeType.CaptureEncodeType_None:
                    CaptureEncodeType = "80";
                    break;

                case BRAMETOCaptureEncodeType.CaptureEncodeType_ML1:
                    CaptureEncodeType = "81";
                    break;

                case BRAMETOCaptureEncodeType.CaptureEncodeType_SLL:
                    CaptureEncodeType = "83";
                    break;

                case BRAMETOCaptureEncodeType.CaptureEncodeType_SLL2:
                    CaptureEncodeType = "84";
                    break;

                case BRAMETOCaptureEncodeType.CaptureEncodeType_SLL3:
                    CaptureEncodeType = "85";
                    break;

                case BRAMETOCaptureEncodeType.CaptureEncodeType_SLL4:
                    CaptureEncodeType = "86";
                    break;

                default:
                    throw new NotSupportedException($"Unsupported capture encode type - {Raw.CaptureEncodeType}");
            }
        }

        void SetCaptureEncryptType()
        {
            // Only Tdes is accepted, and it is stored as "tdes".
            switch (Raw.CaptureEncryptType)
            {
                case BRAMETOCaptureEncryptType.Tdes:
                    CaptureEncryptType = "tdes";
                    break;
                default:
                    throw new NotSupportedException($"Unsupported capture encrypt type - {Raw.CaptureEncryptType}");
            }
        }

        void SetHashTracks()
        {
            HashTrack1 = ParseItem(Raw.HashTrack1);
            HashTrack2 = ParseItem(Raw.HashTrack2);
            HashTrack3 = ParseItem(Raw.HashTrack3);
        }

        void SetEncryptedTracks()
        {
            EncryptedTrack1 = ParseItem(Raw.EncTrack1);
            EncryptedTrack2 = ParseItem(Raw.EncTrack2);
            EncryptedTrack3 = ParseItem(Raw.EncTrack3);
        }

        void SetTracksAndLength()
        {
            Track1 = Raw.Track1;
            Track2 = Raw.Track2;
            Track3 = Raw.Track3;
            Track1Length = Raw.Track1Length;
            Track2Length = Raw.Track2Length;
            Track3Length = Raw.Track3Length;
        }

        void SetKSN()
        {
            var value = Raw.KSN;
            KSN = ParseItem(value);
        }

        public string KSN { get; set; }
        public byte TrackStatus { get; set; }
        public string SessionId { get; set; }
        public string SerialNumber { get; set; }
        public string Track1 { get; set; }
        public string Track2 { get; set; }
        public string Track3 { get; set; }
        public int Track1Length { get; set; }
        public int Track2Length { get; set; }
        public int Track3Length { get; set; }
        public string EncryptedTrack1 { get; set; }
        public string EncryptedTrack2 { get; set; }
        public string EncryptedTrack3 { get; set; }
        public string HashTrack1 { get; set; }
        public string HashTrack2 { get; set; }
        public string HashTrack3 { get; set; }
        public string CaptureEncryptType { get; set; }

        public string CaptureEncodeType
        {
            get; set;
        }

        public string RawCardData { get; set; }


        /// <summary>
        /// Returns an empty string for null. Otherwise the JSON array text is stripped of its
        /// brackets, split on commas, and each number is written as at least two uppercase hex
        /// digits. Example: "[1,171,255]" becomes "01ABFF". A value of 256 gives "100", and a
        /// non-numeric entry makes int.Parse throw.
        /// </summary>
        static string ParseItem(NSObject item)
        {
            if (item is null) return string.Empty;

            else
            {
                var acsKSN = JsonConvert.SerializeObject(item);

                // Trim removes every leading '[' and every trailing ']'.
                string trimmedKSNJson = acsKSN.Trim('[').Trim(']');

                string[] splitKSN = trimmedKSNJson.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                string hexKSN = string.Empty;

                foreach (string hexStr in splitKSN)
                {
                    hexKSN += int.Parse(hexStr).ToString("X2");
                }

                return hexKSN;
            }
        }
    }
}

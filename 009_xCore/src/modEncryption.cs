/*
 * Loads RSA public keys and holds related key data. ImportFromPem fills an existing RSA object
 * from either PEM text or the .NET XML key format. PublicKey_Test is an XML-format key,
 * RSAv2PublicKey carries one key in both forms with a version, and RsaAlgorithm names two hash
 * choices.
 */
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using NLog;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace xCore
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    public sealed class modEncryption
    {
        public const string PublicKey_Test = "<RSAKeyValue><Modulus>usOBli9xCG6gLI/ZMbSFE7q6aXUWnQ7du8IXI4rJuF7wdqZxtkceGyiL0uyK5Ta8LzUJPXi6e32d+J8q9xNK+YtGfIr9e85tDL7estId0CDWJcfA7YnWuAvEQa6ofRSBTohF0cmd32nj5dcC1FOMzx8hoFzDw/Z2gW76T1DsYKZ89g34Kam8kQO4Lz+z8GO6cCitoUT5TeMD71LID/sVGGTHgh2bDxprUNAEdln6xLPNZm+V9Ajd0QwpLpKtzXAL2H1CV7BiaOHOnVYNzKz6y2t158gDZqKnH9F8BaFCSxWTxRnOgnWVH2+cYcL9h775VHng1gbtIIeCut42LxIiJw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        [DebuggerNonUserCode]
        public static void ImportFromPem(RSA rsa, string input)
        {
            // The cast throws InvalidCastException unless rsa is an RSACryptoServiceProvider, so
            // other RSA implementations cannot be passed in.
            var cryptoServiceProvider = (RSACryptoServiceProvider)rsa;
            // Only this exact header selects PEM parsing. Every other text, including other PEM
            // headers, goes to FromXmlString, and a null input throws here.
            if (input.Contains("-----BEGIN PUBLIC KEY-----"))
                cryptoServiceProvider.ImportParameters(PemKeyUtils.GetRSAParametersFromPem(input));
            else
                cryptoServiceProvider.FromXmlString(input);
        }

        public class RSAv2PublicKey
        {
            public string XML;
            public string PEM;
            public int Version;
        }

        public enum RsaAlgorithm
        {
            Sha1,
            Sha256,
        }
    }
}

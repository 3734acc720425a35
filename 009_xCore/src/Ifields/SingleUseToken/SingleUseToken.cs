/*
 * Holds the parts of a single-use token: data type, masked data, format version, data environment,
 * client-side key index, type-specific strings, creation date, time to live, region, guid and
 * signature. Apart from the TokenDataType setter, every value is written through internal members,
 * so only code in this assembly can fill a token.
 */
using System;
using System.Collections.Generic;

namespace xCore.Ifields.SingleUseToken;

public class SingleUseToken
{
    private TokenDataType _TokenDataType;
    private string _MaskedData;
    /// <summary>
    /// FormatVersion and DataEnvironment are plain internal fields rather than setter properties.
    /// </summary>
    internal int FormatVersion;
    internal solvodexCore.EnumDataEnvironment DataEnvironment;
    private int _ClientSideEncryptionKeyIndex;
    private IEnumerable<string> _TokenDataTypeSpecificData;
    private DateTime _CreatedDate;
    private int _TimeToLive;
    private string _AwsRegion;
    private string _Guid;
    private string _Signature;

    internal string MaskedData
    {
        set => this._MaskedData = value;
    }

    internal int ClientSideEncryptionKeyIndex
    {
        set => this._ClientSideEncryptionKeyIndex = value;
    }

    /// <summary>
    /// The property is public, and so is its lone setter.
    /// </summary>
    public TokenDataType TokenDataType
    {
        set => this._TokenDataType = value;
    }

    internal IEnumerable<string> TokenDataTypeSpecificData
    {
        set => this._TokenDataTypeSpecificData = value;
    }

    internal DateTime CreatedDate
    {
        set => this._CreatedDate = value;
    }

    internal int TimeToLive
    {
        set => this._TimeToLive = value;
    }

    internal string AwsRegion
    {
        set => this._AwsRegion = value;
    }

    internal string Guid
    {
        set => this._Guid = value;
    }

    internal string Signature
    {
        set => this._Signature = value;
    }
}

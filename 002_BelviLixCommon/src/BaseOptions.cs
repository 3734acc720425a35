/*
 * Holds request options as strings and never stores null: the indexer turns null into an empty
 * string, and Add skips null values.
 */
using System.Collections.Generic;

namespace BelviLix.Common;

public class BaseOptions : BaseOptionsDictionary
{
    public BaseOptions(Commands xCommand, string xUserName)
    {
        BelviLixSdkHelper.PopulateDefaultFields(this);

        // Runs after the defaults are filled, so these two keys replace any default value.
        this[xCommandField] = xCommand.ToString();
        this[xUserNameField] = xUserName;
    }
}

public class BaseOptionsDictionary : Dictionary<string, string>
{
    public new string this[string key] { set => base[key] = value ?? string.Empty; }

    public new void Add(string key, string value)
    {
        if (value != null)
        {
            base.Add(key, value);
        }
    }
}

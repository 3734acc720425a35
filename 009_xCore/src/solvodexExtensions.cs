/*
 * Helpers on a static class for flipping single bits in a byte, writing a DataTable to a CSV file,
 * converting a column's type in place, merging and pruning dictionaries, filling an object from
 * JSON through reflection, and retrying actions, plus a List<string> subclass. TurnBitOn and
 * TurnBitOff turn an index into a one-bit mask and pass it to AddBits or RemoveBits. SaveAsCsv
 * calls ConvertType on every column and reads the width that ConvertType stores in each column's
 * ExtendedProperties, so it leaves the source table changed. PopulateJSON hands nested JSON to the
 * recursive FillDictionaryFromJToken. The two origin-source arrays are static and shared by every
 * caller, and only their setters change them.
 */
namespace xCore
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Timers;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Reflection;
    using System.Linq;
    using System.IO;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Data;

    public static partial class solvodexExtensions
    {
        public const string OriginSourceHeaderName = "x-ck-origin-source";

        private static string[] KnownOriginSourceHeaders = new[] { "external", "internal" };

        private static string[] OriginSourceHeadersWithSecondIp = new[] { "external" };

        /// <summary>
        /// Replaces the whole list instead of appending to it, and a call with no arguments leaves
        /// it empty.
        /// </summary>
        public static void SetKnownSources(params string[] sources) => KnownOriginSourceHeaders = sources;

        public static void SetSourcesWithSecondIp(params string[] sources) => OriginSourceHeadersWithSecondIp = sources;

        /// <summary>
        /// Clears every bit that is set in bits, e.g. 0b1111_0000 with bits 0b0011_0000 gives
        /// 0b1100_0000.
        /// </summary>
        public static void RemoveBits(ref byte byteToModify, byte bits) => byteToModify = (byte)(byteToModify & ~bits);

        /// <summary>
        /// Sets every bit that is set in bits and leaves the others as they were.
        /// </summary>
        public static void AddBits(ref byte byteToModify, byte bits) => byteToModify = (byte)(byteToModify | bits);

        /// <summary>
        /// Index 0 is the most significant bit, so the mask is 2^(7-index): index 2 on 0 gives
        /// 0b0010_0000 (32). With asLittleEndian the index is mirrored first, so index 2 becomes 5
        /// and the mask is 4.
        /// </summary>
        public static void TurnBitOn(ref byte input, int index, bool asLittleEndian = false)
        {
            if (asLittleEndian)
            {
                switch (index)
                {
                    case 7:
                        {
                            index = 0;
                            break;
                        }

                    case 6:
                        {
                            index = 1;
                            break;
                        }

                    case 5:
                        {
                            index = 2;
                            break;
                        }

                    case 4:
                        {
                            index = 3;
                            break;
                        }

                    case 3:
                        {
                            index = 4;
                            break;
                        }

                    case 2:
                        {
                            index = 5;
                            break;
                        }

                    case 1:
                        {
                            index = 6;
                            break;
                        }
                    // case 0
                    default:
                        {
                            index = 7;
                            break;
                        }
                }
            }

            // Without mirroring, index 8 gives 2^-1 = 0.5, which Math.Round's default to-even
            // rounding turns into 0, so the byte does not change.
            AddBits(ref input, (byte)((int)Math.Round(Math.Pow(2d, 8 - index - 1d))));
        }

        /// <summary>
        /// Same index mapping as TurnBitOn, but the mask is cleared, e.g. index 0 on 0xFF gives
        /// 0x7F.
        /// </summary>
        public static void TurnBitOff(ref byte input, int index, bool asLittleEndian = false)
        {
            if (asLittleEndian)
            {
                switch (index)
                {
                    case 7:
                        {
                            index = 0;
                            break;
                        }

                    case 6:
                        {
                            index = 1;
                            break;
                        }

                    case 5:
                        {
                            index = 2;
                            break;
                        }

                    case 4:
                        {
                            index = 3;
                            break;
                        }

                    case 3:
                        {
                            index = 4;
                            break;
                        }

                    case 2:
                        {
                            index = 5;
                            break;
                        }

                    case 1:
                        {
                            index = 6;
                            break;
                        }
                    // case 0
                    default:
                        {
                            index = 7;
                            break;
                        }
                }
            }

            RemoveBits(ref input, (byte)((int)Math.Round(Math.Pow(2d, 8 - index - 1d))));
        }

        /// <summary>
        /// Output is row-major. Each row becomes one line of comma-joined values, and lines are
        /// separated by newlines. The optional header line lists the column names unquoted.
        /// </summary>
        public static void SaveAsCsv(DataTable data, string filePath, bool includeColumnHeaders = true, bool keepNumericColumnTypes = false, string textQualifier = "\"")
        {
            string delim;

            { 
                var csv = new StringBuilder();
                // The header is built before any conversion, so it follows the original column
                // order, which the snapshot loop below also follows.
                if (includeColumnHeaders)
                    csv.AppendLine(string.Join(",", data.Columns.Cast<DataColumn>().Select(a => a.ColumnName)));
                // The first column needs no leading separator. The last row line has no trailing
                // newline.
                delim = ""; 
                int characterCount;
                // Rows are ordered by the row-number column read as double, so that column must
                // exist and hold non-null doubles, or Field<double> throws InvalidCastException.
                // They are ordered once, before the conversions below turn that column to strings.
                var rows = data.AsEnumerable().OrderBy(a => a.Field<double>(solvodexDataTable.RowNumberColumnName)).ToList();
                // The slots start as null, and string concatenation treats null as empty, so the
                // first column's value becomes the whole line.
                var lines = new string[rows.Count];
                {
                    // The columns are copied to a list first because ConvertType moves, removes
                    // and re-adds each column, which changes the live Columns collection during
                    // the loop.
                    foreach (var columnData in data.Columns.Cast<DataColumn>().ToList())
                    {
                        // As a side effect every column of the caller's table ends up typed as
                        // string with a stored width. For a column that is already string and has
                        // no width property, the read below gets null, which Conversions.ToInteger
                        // turns into 0, so no padding is added.
                        ConvertType(columnData, typeof(string));
                        characterCount = Conversions.ToInteger(columnData.ExtendedProperties[solvodexDataTable.CharacterCountPropertyName]);
                        
                        // The two keepNumericColumnTypes clauses differ only in whether the first
                        // row's value is empty, so together they hold whenever
                        // keepNumericColumnTypes is set and the numeric flag is non-zero. A
                        // missing pass-through flag reads as false.
                        if (Conversions.ToBoolean(columnData.ExtendedProperties[solvodexDataTable.PassThroughColumnPropertyName]) || (keepNumericColumnTypes && data.AsEnumerable().Select(dr => dr.Field<string>(columnData.ColumnName)?.Length == 0).FirstOrDefault() && Conversions.ToInteger(columnData.ExtendedProperties[solvodexDataTable.IsNumericColumnPropertyName]) != 0) || (keepNumericColumnTypes && data.AsEnumerable().Select(dr => dr.Field<string>(columnData.ColumnName)?.Length == 0).FirstOrDefault() == false && Conversions.ToInteger(columnData.ExtendedProperties[solvodexDataTable.IsNumericColumnPropertyName]) != 0))
                        {
                            // Each value is padded on the right to the column's recorded character
                            // count and added to its row's line.
                            lines = lines.Zip(rows.Select(a => a[columnData.ColumnName].ToString().PadRight(characterCount, ' ')), (line, value) => line + delim + value).ToArray();
                        }
                        else
                        {
                            // Embedded qualifiers are doubled and the padding goes inside the
                            // quotes. For a"b with width 5 the cell is "a""b ". The width was
                            // measured before the doubling and PadRight never truncates, so a cell
                            // can be longer than the width.
                            lines = lines.Zip(rows.Select(a => textQualifier + a[columnData.ColumnName].ToString().Replace(textQualifier, textQualifier + textQualifier).PadRight(characterCount, ' ') + textQualifier), (line, value) => line + delim + value).ToArray();
                        }

                        delim = ",";
                    }
                }
                csv.Append(string.Join(Environment.NewLine, lines));
                // The file is overwritten if it exists.
                File.WriteAllText(filePath, csv.ToString());
            }
        }

        [Obsolete("Use 'SaveAsCsv'")]
        public static void ToCsv(DataTable data, string filePath, bool includeColumnHeaders = true, bool keepNumericColumnTypes = false, string textQualifier = "\"") => SaveAsCsv(data, filePath, includeColumnHeaders, keepNumericColumnTypes, textQualifier);

        public static void ConvertType(DataColumn dc, Type convertTo)
        {
            // When the type already matches, nothing changes, not even the stored width.
            if (dc.DataType == convertTo)
                return;
            if (!dc.ExtendedProperties.ContainsKey(solvodexDataTable.CharacterCountPropertyName))
            {
                int characterCount;
                // For a string target this is the longest non-null text in the column (null and
                // DBNull count as 0). For any other target the key is absent at this point, so the
                // read yields null and 0 is stored. Max on a table with no rows throws
                // InvalidOperationException.
                characterCount = convertTo == typeof(string) ? dc.Table.AsEnumerable().Max(a => a[dc.ColumnName] is object && !ReferenceEquals(a[dc.ColumnName], DBNull.Value) ? a[dc.ColumnName].ToString().Length : 0) : Conversions.ToInteger(dc.ExtendedProperties[solvodexDataTable.CharacterCountPropertyName]);
                dc.ExtendedProperties.Add(solvodexDataTable.CharacterCountPropertyName, characterCount);
            }

            List<int> expSizes, targetSizes;
            Type colType = dc.DataType;
            // The source type checked below is this column's own type.
            if (dc.Ordinal > 0)
                colType = dc.DataType;
            // prohibit conversion from decimal to integer, or double to single, because those would be lossy
            bool denyConvert = false;
            // Only these two source types are checked, so for example Double to Int32 is allowed.
            switch (colType.Name ?? "")
            {
                case "Decimal":
                    {
                        {
                            switch (convertTo.Name ?? "")
                            {
                                case "UInt64":
                                case "UInt32":
                                case "UInt16":
                                case "SByte":
                                case "Int64":
                                case "Int32":
                                case "Int16":
                                case "Byte":
                                    {
                                        denyConvert = true;
                                        break;
                                    }
                            }

                            break;
                        }
                    }

                case "Double":
                    {
                        {
                            switch (convertTo.Name ?? "")
                            {
                                case "Single":
                                    {
                                        denyConvert = true;
                                        break;
                                    }
                            }

                            break;
                        }
                    }
            }

            // The check runs before any cell is rewritten, so a refused conversion leaves the data
            // unchanged apart from the width property that may have been added.
            if (denyConvert)
                throw new InvalidOperationException("Conversion from " + colType.Name + " to " + convertTo.Name + " would result in a loss of infornation");
            // Commas are stripped from every non-null value's text, e.g. 1,234 becomes 1234, so
            // that the Int32 branch below can read it as a number.
            dc.Table.AsEnumerable().Where(a => a[dc.ColumnName] is not null && !ReferenceEquals(a[dc.ColumnName], DBNull.Value)).ForEach(a => a[dc.ColumnName] = a[dc.ColumnName].ToString().Replace(",", ""));
            // One width per column of the whole table, not just this column; a column without the
            // property counts as 0.
            expSizes = dc.Table.Columns.Cast<DataColumn>().Select(a => Conversions.ToInteger(a.ExtendedProperties[solvodexDataTable.CharacterCountPropertyName])).ToList();
            // Each width is divided by the text length of the source type's default value (1 for a
            // string source), multiplied by the target's, and rounded.
            targetSizes = expSizes.Select(a => (int)Math.Round((double)a / (colType == typeof(string) ? 1d : ValueHelpers.GetDefaultValue(colType, false)?.ToString().Length ?? 0) * (ValueHelpers.GetDefaultValue(convertTo, false)?.ToString() ?? "" ?? "").Length, 0)).ToList();
            string formatString;
            if (targetSizes.Count == 0)
            {
                formatString = "0";
            }
            else if (targetSizes.Max() <= 1d)
            {
                formatString = "0.0";
            }
            else
            {
                int resizeBy;
                // resizeBy is derived from the base-10 logarithm of the largest width and becomes
                // the number of decimal places.
                resizeBy = ValueHelpers.Int(Math.Log((double)targetSizes.Max(), 10d));
                // The format has (max - resizeBy) integer zeros, then a point and resizeBy zeros:
                // with max 12 and resizeBy 1 it is eleven zeros, a point and one zero.
                formatString = (new string('0', targetSizes.Max() - resizeBy) + (resizeBy == 0 ? "" : "." + new string('0', resizeBy)));
            }

            dc.SetOrdinal(dc.Table.Columns.Count - 1);
            {
                dynamic rows = dc.Table.AsEnumerable();
                foreach (var dr in rows)
                {
                    switch (Type.GetTypeCode(convertTo))
                    {
                        // An Int32 target first has its value rounded to a whole number through
                        // double; Math.Round rounds halves to even, so 2.5 becomes 2.
                        case TypeCode.Int32:
                            {
                                dr[dc.ColumnName] = Conversions.ToString(Math.Round(Conversions.ToDouble(dr[dc.ColumnName]), 0));
                                break;
                            }
                    }

                    // The format call is bound at run time on the value's actual type, and the
                    // resulting text is written back into the column, which still has its old
                    // type.
                    dr[dc.ColumnName] = ((dynamic)dr[dc.ColumnName]).ToString(formatString);
                }
            }

            // Auto-increment is switched off and its seed and step reset before the type change
            // below.
            dc.AutoIncrement = false;
            dc.AutoIncrementStep = 1L;
            dc.AutoIncrementSeed = 1L;
            // The stored width is refreshed to the longest formatted text, which SaveAsCsv then
            // uses for padding.
            dc.ExtendedProperties[solvodexDataTable.CharacterCountPropertyName] = dc.Table.AsEnumerable().Max(a => (int)((dynamic)a[dc.ColumnName]).ToString().Length);
            var table = dc.Table;
            // The values are captured by row index because removing the column drops its data, and
            // a DataColumn's type can't be changed while its table holds data.
            var values = table.AsEnumerable().Select(a => a[dc]).ToList();
            table.Columns.Remove(dc);
            dc.DataType = convertTo;
            table.Columns.Add(dc);
            // The column comes back as the last column, and each saved value is assigned back by
            // row index; the DataRow converts it to the new type, and text that the type can't
            // parse makes the assignment throw.
            for (int i = 0; i < values.Count; i++)
                table.Rows[i][dc] = values[i];
        }

        public static void RemoveBlankColumns(DataTable data)
        {
            {
                // Iterating a copied list lets columns be removed inside the loop.
                foreach (var c in data.Columns.Cast<DataColumn>().ToList().ToList())
                {
                    // A column is kept only if some row has non-empty text, and a table with no
                    // rows loses every column.
                    if (!data.AsEnumerable().Any(a => a[c.ColumnName] is not null && !ReferenceEquals(a[c.ColumnName], DBNull.Value) && a[c.ColumnName].ToString().Length > 0))
                    {
                        data.Columns.Remove(c);
                    }
                }
            }
        }

        /// <summary>
        /// An existing key has its value replaced instead of letting Dictionary.Add throw on the
        /// duplicate.
        /// </summary>
        public static void AddOrUpdateRange<K, V>(Dictionary<K, V> data, IEnumerable<KeyValuePair<K, V>> additionalValues)
        {
            additionalValues.ForEach(x =>
                {
                    if (data.ContainsKey(x.Key))
                    {
                        data[x.Key] = x.Value;
                    }
                    else
                    {
                        data.Add(x.Key, x.Value);
                    }
                });
        }

        /// <summary>
        /// With matchValue, a key is removed only when the current value Equals the given one, and
        /// a null current value never matches. For data {a:1,b:2} and dataToRemove {a:1,b:3}, only
        /// a is removed; with matchValue false both are removed.
        /// </summary>
        public static void RemoveRange<K, V>(IDictionary<K, V> data, IDictionary<K, V> dataToRemove, bool matchValue = true)
        {
            // The matches are materialised first, so removal also works when both arguments are
            // the same dictionary.
            dynamic listOfKVPtoRemove = dataToRemove.Where(a => data.ContainsKey(a.Key) && (matchValue == false || data[a.Key]?.Equals(a.Value) == true)).ToList();
            {
                foreach (var kvp in listOfKVPtoRemove)
                    data.Remove(kvp.Key);
            }
        }

        /// <summary>
        /// For a non-nullable value type T, item is never null and is always added; only null
        /// references and empty Nullable values are skipped.
        /// </summary>
        public static void AddIfNotNothing<T>(List<T> source, T item)
        {
            if (item is not null)
                source.Add(item);
        }

        /// <summary>
        /// Public properties are gathered from the base type upward. GetProperties includes
        /// inherited ones, so deeper ancestors' properties appear again in each later batch.
        /// </summary>
        public static void PopulateJSON<T>(string value, T target)
        {
            var finalProperties = target.GetType().GetProperties();
            var tempProperties = target.GetType().BaseType.GetProperties();
            var currentType = target.GetType().BaseType;
            var properties = new JProperty[] { };
            var cnt = 0;
            while (tempProperties.Length > 0)
            {
                // Each pass grows the array by the batch size plus one and copies the batch in
                // just before that spare slot, so null gaps sit between batches; the loop at 392
                // skips them.
                properties.CopyTo(properties = new JProperty[properties.Length + tempProperties.Length + 1], 0);
                Array.Copy(tempProperties.Select(p => new JProperty(p.Name, JValue.CreateNull())).ToArray(), 0, properties, properties.Length - tempProperties.Length - 1, tempProperties.Length);
                currentType = currentType.BaseType;
                if (currentType is not null)
                {
                    tempProperties = currentType.GetProperties();
                }
                else
                {
                    break;
                }
            }

            // The base type must expose at least one public property. Otherwise the array stays
            // empty and this index is -1, which throws IndexOutOfRangeException.
            properties[properties.Length - 1] = new JProperty("LastAction", Activator.CreateInstance(typeof(xCore.CK.Models.LastActionNfo)));
            var obj = (dynamic)JsonConvert.DeserializeObject(value);
            foreach (var b in properties)
            {
                if (b is null) continue;
                // The JObject lookup is by exact name. A JSON null yields a token rather than a C#
                // null, so it passes this check.
                if (!ReferenceEquals(obj[b.Name], null))
                {
                    // Path here is the JProperty's own name, so a target property matches only
                    // when its lower-cased name equals that name exactly.
                    if (finalProperties.Any(a => a.Name.ToLower() == b.Value.Path))
                    {
                        var property = finalProperties.Where(a => a.Name.ToLower() == b.Value.Path).First();
                        // Nullable and plain property types both go through CTypeDynamic to the
                        // declared property type.
                        if (Nullable.GetUnderlyingType(property.PropertyType) != null)
                        {
                            property.SetValue(target, Conversion.CTypeDynamic(obj[b.Name], property.PropertyType));
                        }
                        else
                        {
                            property.SetValue(target, Conversion.CTypeDynamic(obj[b.Name], property.PropertyType));
                        }
                    }
                    else if (b.Value.Path.Contains(".") && obj[b.Name].HasValues)
                    {
                        foreach (var c in b.Value)
                        {
                            if (c is not null && Conversions.ToBoolean(c.GetType().GetInterfaces().Contains(typeof(IEnumerable))) && !ReferenceEquals(c.GetType(), typeof(string)))
                            {
                                foreach (var d in c)
                                    FillDictionaryFromJToken(new Dictionary<string, string>(), d, "", false);
                                if (c.Count() == 1)
                                {
                                    // A single-element enumerable child is converted to
                                    // List<string> and set through reflection on a property named
                                    // after the entry with "a" appended.
                                    target.GetType().InvokeMember(b.Name + "a", BindingFlags.SetProperty, null, target, new object[] { Conversion.CTypeDynamic(c, System.Type.GetType("System.Collections.Generic.List`1[[System.String, System.Private.CoreLib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e]]")) });
                                }
                            }
                        }

                        if (b.Value.Count() == 1)
                        {
                            dynamic src = obj[b.Name];
                            string prefix = b.Name;
                            var dict = new Dictionary<string, string>();
                            // Nested keys become the entry name and inner names joined by
                            // GlobalConfig.NestedSplitSymbol, e.g. Address, then the separator,
                            // then City.
                            FillDictionaryFromJToken(dict, src, prefix, true);
                        }
                    }
                }

                cnt += 1;
            }

            return;
        }

        /// <summary>
        /// Leaves are stored as their text under the accumulated prefix. Without appendNestedPrefix
        /// only the innermost property name is kept, so {"a":{"b":1}} gives key b.
        /// </summary>
        private static void FillDictionaryFromJToken(Dictionary<string, string> dict, JToken token, string prefix, bool appendNestedPrefix)
        {
            if (token.GetType().ToString() == "Newtonsoft.Json.Linq.JObject")
            {
                foreach (JProperty prop in token.Children<JProperty>())
                {
                    string newPrefix = appendNestedPrefix ? prefix + (prefix == "" ? "" : GlobalConfig.NestedSplitSymbol) + prop.Name : prop.Name;
                    FillDictionaryFromJToken(dict, prop.Value, newPrefix, appendNestedPrefix);
                }
            }
            else if (token.GetType().ToString() == "Newtonsoft.Json.Linq.JArray")
            {
                // Every array item must be a JObject, or the cast throws InvalidCastException.
                // Items carry no index in the key, so two items with the same property name
                // collide and Dictionary.Add throws ArgumentException.
                foreach (JObject item in token.Children())
                {
                    foreach (JProperty prop in item.Properties())
                    {
                        string newPrefix = appendNestedPrefix ? prefix + (prefix == "" ? "" : GlobalConfig.NestedSplitSymbol) + prop.Name : prop.Name;
                        FillDictionaryFromJToken(dict, prop.Value, newPrefix, appendNestedPrefix);
                    }
                }
            }
            else
            {
                dict.Add($"{prefix}", (token.ToString() ?? "").ToString());
            }
        }

        /// <summary>
        /// A null source is accepted. The keys are copied to an array first so that removal does
        /// not run over the live key collection. Other references to the object see it emptied, and
        /// the caller's variable is set to null.
        /// </summary>
        public static void Wipe(ref solvodexDictionary source)
        {
            var keys = source is null ? new string[] { } : source.Keys.ToArray();
            foreach (var key in keys)
                source.Remove(key);
            source = null;
        }

        public static void Wipe(ref NameValueCollection source)
        {
            // source must not be null; there is no guard here.
            var keys = source.AllKeys;
            foreach (var key in keys)
                source.Remove(key);
            source = null;
        }

        /// <summary>
        /// Blocks the calling thread, polling every 100 ms, until the worker is no longer busy; it
        /// never returns while the worker keeps running.
        /// </summary>
        public static void Verify(BackgroundWorker workerBee)
        {
            while (workerBee.IsBusy)
                Thread.Sleep(100);
        }

        /// <summary>
        /// The action runs at most attempts times, sleeping only between failures. With attempts 3
        /// the order is fail, sleep, fail, sleep, fail, then the last exception is rethrown with
        /// its stack. With attempts of 0 or less the action never runs and nothing is thrown.
        /// </summary>
        public static void ExecuteWithRetry(int attempts, int sleepMilliseconds, Action action)
        {
            int tries = 0;
            while (tries < attempts)
            {
                try
                {
                    tries += 1;
                    action();
                    break;
                }
                catch (Exception e)
                {
                    if (tries == attempts)
                        throw;
                    Thread.Sleep(sleepMilliseconds);
                }
            }
        }

        /// <summary>
        /// forceBackup skips the action entirely and runs backup. If backup succeeds, the action's
        /// failure is not rethrown; it survives only in the error-trap file and in alertInfo.
        /// </summary>
        public static void ExecuteWithRetryAndBackup(Action action, Action backup, int attempts, int sleepMilliseconds, bool forceBackup, solvodexDictionary alertInfo)
        {
            System.Exception failure = null;
            if (forceBackup == false)
            {
                try
                {
                    // failure is reset at the start of each attempt, so only the last attempt's exception
                    // survives, and a success leaves it null.
                    foreach (var attempt in Range(1, attempts))
                    {
                        failure = null;
                        try
                        {
                            action();
                            break;
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                            // The delay blocks the calling thread, and it follows every failure,
                            // the last one included.
                            Task.Run(async () =>
                                {
                                    await Task.Delay(sleepMilliseconds).ConfigureAwait(false);
                                }).Wait();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the attempt loop itself, outside the per-attempt handler,
                    // also count as the failure.
                    failure = ex;
                }
            }

            if (failure is not null || forceBackup == true)
            {
                try
                {
                    if (failure is not null)
                    {
                        File.AppendAllText(@"c:\Users\Public\solvodexErrorTrap.txt", xCore.solvodexCommon.ExtractText(failure));
                        if (alertInfo is not null)
                        {
                            alertInfo.Add("ErrorMessage", failure.Message);
                            alertInfo.Add("ErrorSource", failure.Source);
                            alertInfo.Add("ExtendedText", xCore.solvodexCommon.ExtractText(failure));
                        }
                    }

                    backup();
                }
                catch (Exception ex)
                {
                    // If logging or backup throws, the original failure comes first in the
                    // AggregateException, followed by the new exception.
                    throw failure is null ? new AggregateException(ex) : new AggregateException(failure, ex);
                }
            }
        }
    }

    public class solvodexList : List<string>
    {
        public solvodexList()
        {
        }

        /// <summary>
        /// Rows whose value is null, DBNull or empty text are skipped; the other values keep row
        /// order as text.
        /// </summary>
        public solvodexList(DataTable source, string columnName)
        {
            this.AddRange(source.AsEnumerable().Where(a => a[columnName] is object && !ReferenceEquals(a[columnName], DBNull.Value) && a[columnName].ToString() != "").Select(a => a[columnName].ToString()));
        }

        public solvodexList(DataView source, string columnName)
        {
            // ToTable copies the rows the view exposes, so its filter and sort decide which values
            // are added and in what order.
            this.AddRange(source.ToTable().AsEnumerable().Where(a => a[columnName] is object && !ReferenceEquals(a[columnName], DBNull.Value) && a[columnName].ToString() != "").Select(a => a[columnName].ToString()));
        }

        public solvodexList(List<string> source)
        {
            // The items are copied as given, nulls included; a null source makes AddRange throw
            // ArgumentNullException.
            this.AddRange(source);
        }
    }
}

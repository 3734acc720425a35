/*
 * Turns a key=value&key=value reply into a typed RestResult: pairs are split out, keys with a
 * parse converter get cleaned wrapper values, and the dictionary is serialized to JSON and
 * deserialized into T, so JSON property matching decides which keys reach the DTO.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Mobile.Data.Http;
using Newtonsoft.Json;
using BelviLix.Mobile.Data.Parse;

namespace BelviLix.Mobile.Data
{
    public static class OneLineHttpResponseParser
    {
        public static RestResult<Dto.BaseDto> Parse(string input, params IParseConverter[] converters)
        {
            return Parse<Dto.BaseDto>(input, converters);
        }

        public static RestResult<T> Parse<T>(string input, params IParseConverter[] converters)
        {
            // Null, empty or whitespace input fails at once without throwing.
            if (string.IsNullOrWhiteSpace(input))
                return RestResult<T>.Failure(new BelviLixHttpException("invalid argument"));

            var propAndValues = new Dictionary<string, object>();
            var keyValues = input.Split('&');

            foreach (var kvp in keyValues)
            {
                var keyValue = kvp.Split('=');
                // Only pieces that split into exactly two parts are kept; "a=b=c" or a bare "a" is
                // ignored.
                if (keyValue?.Length == 2)
                {
                    // A converter passed by the caller wins over the registrar's one for the same
                    // key.
                    var converter = converters.FirstOrDefault(c => c.PropertyName.Equals(keyValue[0]));
                    if (converter == null)
                    {
                        converter = Model.ParseConverterRegistrar.Registrar.FirstOrDefault(c => c.Key.Equals(keyValue[0])).Value;
                    }

                    if (converter != null)
                    {
                        // A repeated key takes the value of its last pair.
                        propAndValues[keyValue[0]] = converter.Cleanup(keyValue[1]);
                        continue;
                    }

                    // Keys with no converter keep their raw, still URL-encoded text.
                    propAndValues[keyValue[0]] = keyValue[1];
                }
            }

            try
            {
                string finalResult = JsonConvert.SerializeObject(propAndValues);
                T result = default(T);
                result = JsonConvert.DeserializeObject<T>(finalResult);
                return RestResult<T>.Success(result);
            }
            catch (Exception ex)
            {
                return RestResult<T>.Failure(ex ?? new BelviLixHttpException("parse failure"));
            }
        }
    }
}

/*
 * Converts between JSON and bool or bool? for Newtonsoft.Json: WriteJson emits null or a boolean
 * literal, and ReadJson maps each incoming token by its kind. Null, undefined and blank strings
 * become null only for bool?; for bool they, like unknown text or other token kinds, raise
 * JsonSerializationException.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace BriviRen.Services
{
    /// <summary>
    /// JSON converter for bool and bool? values exchanged with the REST server. It writes the JSON
    /// literals true and false, and reads a boolean literal, a number (0 is false, any other value
    /// true) or a string ("true"/"false", "1"/"0", "Y"/"N", "yes"/"no", any case).
    /// </summary>
    public class BoolJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(bool) || objectType == typeof(bool?);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
            }
            else
            {
                // A bool? that has a value boxes as a plain bool, so both target types reach this
                // cast.
                writer.WriteValue((bool)value);
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Null:
                case JsonToken.Undefined:
                    if (objectType == typeof(bool?))
                    {
                        return null;
                    }
                    throw new JsonSerializationException("Cannot convert null to a boolean.");
                case JsonToken.Boolean:
                    return (bool)reader.Value;
                case JsonToken.Integer:
                case JsonToken.Float:
                    // Integers and floats both go through decimal with the invariant culture: 2
                    // and 0.5 read as true, while 0 and 0.0 read as false.
                    return Convert.ToDecimal(reader.Value, CultureInfo.InvariantCulture) != 0m;
                case JsonToken.String:
                    // Trimming and lowercasing let " YES " and "True" match, while the error
                    // message below still shows the untouched reader.Value.
                    string text = ((string)reader.Value).Trim().ToLowerInvariant();
                    switch (text)
                    {
                        case "true":
                        case "1":
                        case "y":
                        case "yes":
                            return true;
                        case "false":
                        case "0":
                        case "n":
                        case "no":
                            return false;
                        case "":
                            if (objectType == typeof(bool?))
                            {
                                return null;
                            }
                            // For bool, leaving the inner switch falls through to the throw below,
                            // so "" fails just like unrecognized text.
                            break;
                    }
                    throw new JsonSerializationException(string.Format("Cannot convert \"{0}\" to a boolean.", reader.Value));
                default:
                    throw new JsonSerializationException(string.Format("Unexpected token {0} when reading a boolean.", reader.TokenType));
            }
        }
    }
}

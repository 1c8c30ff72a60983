/*
 * Lets System.Text.Json store a PartialDate as a JSON string, handing the text format itself to
 * PartialDate.Serialize and PartialDate.Deserialize.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Playnite
{
    public class PartialDateConverter : JsonConverter<PartialDate>
    {
        public override PartialDate Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType ==  JsonTokenType.String)
            {
                var read = reader.GetString();
                // Empty or whitespace text is rejected here, before it reaches Deserialize.
                if (string.IsNullOrWhiteSpace(read))
                {
                    throw new Exception("Can't deserialize PartialDate object from empty string.");
                }

                return PartialDate.Deserialize(read);
            }

            // Numbers, objects and other non-string tokens end here.
            throw new NotSupportedException($"Can't deserialize partial date, unsupported format: {reader.TokenType}");
        }

        public override void Write(Utf8JsonWriter writer, PartialDate value, JsonSerializerOptions options)
        {
            // Always writes a string token, the only form Read accepts.
            writer.WriteStringValue(value.Serialize());
        }
    }
}

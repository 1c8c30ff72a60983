/*
 * Checks PartialDate, a date known to the year, month or day. The tests cover its text parsing,
 * JSON round trips through PartialDateConverter, equality that counts how precise a date is, and
 * the errors raised for bad input.
 */
using System;
using System.Text.Json;
using Playnite;
using Xunit;

public class PartialDateTests
{
    private static readonly JsonSerializerOptions options = new JsonSerializerOptions { Converters = { new PartialDateConverter() } };

    [Theory]
    [InlineData("2021")]
    [InlineData("2021-07")]
    [InlineData("2021-07-04")]
    public void JsonRoundTripKeepsWhatIsKnown(string text)
    {
        var date = PartialDate.Deserialize(text);
        var json = JsonSerializer.Serialize(date, options);
        // The JSON string matches the input text, so parts that were not given are not filled in
        // when writing.
        Assert.Equal($"\"{text}\"", json);
        var read = JsonSerializer.Deserialize<PartialDate>(json, options);
        Assert.Equal(date, read);
        Assert.Equal(date, date.GetCopy());
    }

    [Fact]
    public void DatesKnownToDifferentPartsDiffer()
    {
        // Precision is part of equality: "2021" and "2021-01" differ, even though a full date
        // would give January for both.
        Assert.NotEqual(PartialDate.Deserialize("2021"), PartialDate.Deserialize("2021-01"));
        Assert.NotEqual(PartialDate.Deserialize("2021-01"), PartialDate.Deserialize("2021-01-01"));
    }

    [Fact]
    public void UnreadableValuesAreRefused()
    {
        // Whitespace text must throw the base Exception type itself, because Assert.Throws rejects
        // subclasses.
        Assert.Throws<Exception>(() => JsonSerializer.Deserialize<PartialDate>("\" \"", options));
        // A bare JSON number, not a string, is refused with NotSupportedException.
        Assert.Throws<NotSupportedException>(() => JsonSerializer.Deserialize<PartialDate>("2021", options));
        Assert.Throws<FormatException>(() => PartialDate.Deserialize("2021-13"));
        // Parts must make a real calendar date: month 13 and February 30 both fail.
        Assert.Throws<FormatException>(() => PartialDate.Deserialize("2021-02-30"));
        Assert.Throws<FormatException>(() => PartialDate.Deserialize("1-2-3-4"));
        Assert.Throws<FormatException>(() => PartialDate.Deserialize("next year"));
    }
}

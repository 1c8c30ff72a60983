using System;
using System.Collections.Generic;
using System.Text.Json;
using Playnite;

// Uses the SDK as a library: copies a game and diffs the copy, makes an achievement id, and
// writes a release date to JSON and reads it back.
var game = new Game("Example Game")
{
    GenreIds = new HashSet<string> { "rpg" },
    ReleaseDate = PartialDate.Deserialize("2019-11"),
    TimeToBeat = new TimeToBeat(10, 20, 40)
};

var copy = game.GetCopy();
copy.Name = "Example Game: Definitive Edition";
copy.GenreIds.Add("action");
copy.TimeToBeat.Completionist = 55;
Console.WriteLine("Changed properties: " + string.Join(", ", game.GetDiffProperties(copy)));

Console.WriteLine("Achievement id: " + GameAchievement.GetId(game.Id, "first_steps"));

var options = new JsonSerializerOptions { Converters = { new PartialDateConverter() } };
var json = JsonSerializer.Serialize(game.ReleaseDate, options);
var readBack = JsonSerializer.Deserialize<PartialDate>(json, options);
Console.WriteLine($"Release date as JSON: {json}, read back: {readBack.Serialize()}, equal: {readBack.Equals(game.ReleaseDate)}");

/*
 * Checks how achievement and session identifiers are built. Both ignore case, and the achievement
 * id is the lowercase hex MD5 of the lowercased parts joined with no separator. Constructors set
 * Id to what GetId returns, and blank or null parts throw. It also checks that changing a
 * session's Length raises LengthChanged with the old and new values.
 */
using System;
using Playnite;
using Xunit;

public class IdTests
{
    [Fact]
    public void AchievementIdIsLowerCasedMd5()
    {
        Assert.Equal(GameAchievement.GetId("g1", "ach"), GameAchievement.GetId("G1", "ACH"));
        Assert.Equal(Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("g1ach"))), GameAchievement.GetId("G1", "Ach"));
        Assert.Equal(GameAchievement.GetId("game", "ach"), new GameAchievement("game", "ach").Id);
    }

    [Fact]
    public void SessionIdSeparatesItsParts()
    {
        // Plain joining would turn both calls into "abcd", so different ids show the session id
        // keeps its parts apart.
        Assert.NotEqual(GameSession.GetId("ab", "c", "d"), GameSession.GetId("a", "bc", "d"));
        Assert.Equal(GameSession.GetId("Game1", "Lib", "S"), GameSession.GetId("game1", "lib", "s"));
        Assert.Equal(GameSession.GetId("g", "l", "s"), new GameSession("g", "l", "s").Id);
    }

    [Fact]
    public void BlankPartsAreRejected()
    {
        Assert.ThrowsAny<ArgumentException>(() => GameAchievement.GetId(" ", "a"));
        Assert.ThrowsAny<ArgumentException>(() => new GameAchievement("g", null));
        Assert.ThrowsAny<ArgumentException>(() => GameSession.GetId("g", "", "s"));
        Assert.ThrowsAny<ArgumentException>(() => new GameSession("g", "l", "\t"));
    }

    [Fact]
    public void SessionRaisesLengthChanged()
    {
        // Length is set before the handler is attached, so only the change from 5 to 9 is seen.
        var session = new GameSession("g", "l", "s") { Length = 5 };
        GameSession.LengthChangedArgs seen = null;
        session.LengthChanged += (_, e) => seen = e;
        session.Length = 9;
        Assert.Equal(5u, seen.OldValue);
        Assert.Equal(9u, seen.NewValue);
    }
}

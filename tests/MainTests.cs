/*
 * Checks the main menu and the command runner. It covers splash timing, scene changes and
 * quitting, which panel each back call closes, unlocks by total score with the chosen skin, and
 * unreadable commands being reported while play goes on.
 */
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainTests : Play
{
    [Fact]
    public void SplashHidesAfterTwoSeconds()
    {
        Run("wait 1");
        Assert.True(Shown("Splash"));
        Run("wait 1.5");
        Assert.False(Shown("Splash"));
    }

    [Fact]
    public void MenuLoadsEachSceneAndQuits()
    {
        Run("call Menu Inicio");
        Assert.Equal("Nivel1", SceneManager.GetActiveScene().name);
        Run("call GameOver MainVolver", "call Menu ExtraLevel");
        Assert.Equal("Bonus", SceneManager.GetActiveScene().name);
        // Leaving the bonus level for Main brings the splash back, and 2.5 seconds is past its
        // two-second display.
        Run("call Timer Level Main", "wait 2.5", "call Menu Menu");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.True(Shown("Splash"));
        Run("call Menu Cerrar");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void BackCreditosClosesTheLastOpenedPanel()
    {
        Run("call Menu OpenObject Credits");
        Assert.True(Shown("Credits"));
        // BackCreditos also closes Controls, so it acts on the panel opened last rather than only
        // on Credits.
        Run("call Menu BackCreditos");
        Assert.False(Shown("Credits"));
        Run("call Menu OpenObject Controls", "call Menu BackCreditos");
        Assert.False(Shown("Controls"));
        Run("call Menu OpenObject Controls", "call Menu BackControles", "call Menu OpenObject Characters");
        Assert.False(Shown("Controls"));
        Assert.True(Shown("Characters"));
        Run("call Menu BackCharacter");
        Assert.False(Shown("Characters"));
    }

    /// <summary>
    /// A total of 50000 keeps both locks, 50001 lifts the first lock, and 100001 lifts both.
    /// </summary>
    [Theory]
    [InlineData(50000, true, true)]
    [InlineData(50001, false, true)]
    [InlineData(100001, false, false)]
    public void CharacterSelectUnlocksByTotalAndSetsTheSkin(int total, bool lock1, bool lock2)
    {
        Score.scoreGeneral = total;
        Run("call Menu OpenObject Characters", "wait 0.02");
        Assert.Equal("Score: " + total, TextOf("Total"));
        Assert.Equal(lock1, Shown("Lock1"));
        Assert.Equal(lock2, Shown("Lock2"));
        Run("call Characters Char1", "call Characters Char2");
        Assert.Equal("Skin2", Scenes.PenguinMaterial.GetTexture("_MainTex").name);
        Assert.Equal(new[] { false, true, false }, new[] { Shown("Got1"), Shown("Got2"), Shown("Got3") });
    }

    [Fact]
    public void UnreadableLinesAreReportedAndPlayGoesOn()
    {
        // A second host writing to a StringWriter collects its messages. Each of the three bad
        // lines adds one non-empty line, and the valid wait still hides the splash.
        var output = new StringWriter();
        var host = new Host(output);
        host.Run("jump");
        host.Run("wait soon");
        host.Run("touch Penguin Limit");
        host.Run("wait 2.5");
        Assert.Equal(3, output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.False(Shown("Splash"));
    }
}

/*
 * Drives the host with the same typed lines Main reads, then checks the state line or the script
 * fields left behind. The constructor clears held axes and reruns Setup, so each test starts in
 * the menu with no keys held. Time.timeScale and Application.hasQuit are static and are not reset
 * there. This is why the tests that change them put them back themselves.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Input.axes.Clear();
        Host.Setup();
    }

    // Plays the lines, split at ';', and gives the state line.
    static string Play(string lines)
    {
        // Each piece goes to Host.Play in order, and a piece that matches no command is ignored.
        Array.ForEach(lines.Split(';'), Host.Play);
        return Host.State();
    }

    [Fact]
    public void MenuButtonsOpenTheirScenes()
    {
        Assert.Equal("controls", Play("click controles"));
        Assert.Equal("menu", Play("click volver"));
        Assert.Equal("story 1", Play("click sn"));
        Assert.Equal("story 2", Play("click sn2"));
        Assert.StartsWith("game", Play("click volver;click jugar"));
    }

    [Fact]
    public void SalirQuits()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // The second line is never read, because quitting sets hasQuit before Main loops again.
        // The output therefore holds the menu state twice, with the SALIR line between them, and
        // no game.
        Console.SetIn(new StringReader("click salir\nclick jugar"));
        Host.Main();
        // hasQuit is static, so it is cleared here or a later Main in the same process would stop
        // at once.
        Application.hasQuit = false;
        Assert.Equal("menu\nSALIR\nmenu\n", output.ToString());
    }

    [Fact]
    public void HeldKeysWalk()
    {
        Assert.StartsWith("game (0.5, -0.5)", Play("click jugar;key Horizontal 1;key Vertical -1;frames 5 0;touch 0;frames 5 0"));
    }

    [Fact]
    public void CropsOpenTheNextQuestion()
    {
        Assert.EndsWith("overlay on | questions 0 | game over off | crops 2", Play("click jugar;frames 1 0;touch 1;touch 1"));
        Assert.True(Host.player.timeText.gameObject.activeSelf);
        Assert.EndsWith(": 2 | score 0 | overlay on | questions 0 1 | game over off | crops 0", Play("touch 0;touch 2;frames 1 0"));
    }

    [Fact]
    public void CountdownEndsTheGame()
    {
        Play("click jugar;frames 3 1;touch 0;frames 3 1");
        // That is 27 after six one-second frames, three of them after a crop was touched.
        Assert.Equal(27, Host.player.currentTime);
        Assert.EndsWith("overlay off | questions 0 | game over on | crops 2", Play("frames 27 1"));
        Assert.StartsWith("game (0, 0.1)", Play("click Resume;key Vertical 1;frames 3 0"));
    }

    [Fact]
    public void AnsweringScoresAndResumes()
    {
        Assert.StartsWith("game (0, 0.2) | Tiempo Restante: 30 | Preguntas Contestadas: 2 | score 1", Play("click jugar;frames 1 0;touch 0;touch 1;touch 2;frames 2 1;click IncreaseScore;click IsNoLongerAsking;click Resume;key Vertical 1;frames 2 0"));
    }

    [Fact]
    public void RestartAndMainMenu()
    {
        Play("click jugar;touch 0");
        // timeScale is set to 0 so the next check can show that Restart sets it back to 1.
        Time.timeScale = 0;
        Assert.EndsWith("overlay off | questions none | game over off | crops 3", Play("click Restart"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("menu", Play("click MainMenu"));
    }
}

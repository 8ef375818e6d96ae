// The jobs of ../shared/jobs.md, driven through the example's scenes and typed commands.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        System.Console.SetOut(output);
        Host.Start();
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines) Host.Command(line);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void Job1_IntroEndLoadsMainMenu()
    {
        Assert.Equal("Intro", Scene);
        Run("end Intro");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void Job2_LevelButtonsLoadTheirScenes()
    {
        Run("end Intro");
        foreach (var p in "A B1 B2 C D1 D2 D3 D4 E1 E2".Split())
        {
            var scene = p == "A" ? "Penalty Kick" : $"Free Kick at {p} Position";
            Run($"click {p}_Position");
            Assert.Equal(scene, Scene);
            Assert.Equal(scene, GameManager.instance.m_Scene.name);
            Run("click LoadMainMenu");
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void MenuButtonsLoadTheSceneByBuildIndex()
    {
        Engine.Register(0, () => new GameObject("Start").AddComponent<ClickButton>());
        SceneManager.LoadScene(0);
        GameObject.Find("Start").GetComponent<ClickButton>().StartGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        SceneManager.LoadScene(0);
        GameObject.Find("Start").GetComponent<ClickButton>().Instruct();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}

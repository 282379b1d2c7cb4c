using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a freshly loaded scene: the example's level, or the fewest objects a script reads.
public abstract class World
{
    protected World()
    {
        Time.timeScale = 1f;
        UnityEngine.Random.InitState(3);
        Scenes.Register();
    }

    protected static GameObject Level()
    {
        SceneManager.LoadScene(1);
        Engine.Step();
        return Host.Player;
    }

    protected static void Scene(Action build)
    {
        Engine.Register(9, build);
        SceneManager.LoadScene(9);
    }

    protected static GameObject Spawn(string enemy)
    {
        GameObject.Find(enemy + " spawner").GetComponent<spawnerEnemyScript>().Spawn();
        Engine.Step();
        return GameObject.Find(enemy + "(Clone)");
    }


    // -1 when the object is turned 180° about y, 1 when not.
    protected static float Facing(GameObject g) => (g.transform.rotation * new Vector3(1f, 0f, 0f)).x;

    protected static string Log(Action act)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}

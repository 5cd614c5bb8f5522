using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the scenes of example/Scenes.cs on the engine stand-in, frame by frame, and reports
// contacts with SendMessage, as the physics would.
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        UnityEngine.Random.InitState(7);
    }

    protected static GameManager Game => GameManager.instance;
    protected static Player Player => Player.instance;
    protected static CameraController Camera => CameraController.instance;

    // The scene is built at the end of the first frame and started in the second.
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run(0.04f);
    }

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < System.Math.Round(seconds * 50); frame++)
            Engine.Frame(0.02f);
    }

    protected static void Touch(Component receiver, Component other)
    {
        receiver.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    protected static T[] Named<T>(string name) where T : Component
    {
        return Engine.All<T>().Where(component => component.gameObject.name == name).ToArray();
    }
}

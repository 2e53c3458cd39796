// The host's part shared by the tests: a new run of the app for each test, the scenes of example/,
// and lookups of the objects that a scene holds. The engine's state is global, so tests run one by one.
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host
{
    protected Host()
    {
        Engine.Reset();
        Appodeal.Reset();
        PlayerPrefs.DeleteAll();
        Input.acceleration = Vector3.zero;
        Input.touches = new Touch[0];
        SystemInfo.supportsGyroscope = false;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Engine.sceneBuilder = Scenes.Build;
        GameModeAndLevel.current = new GameModeAndLevel();
    }

    protected static GameModeAndLevel Progress => GameModeAndLevel.current;

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static T Find<T>(string path) => GameObject.Find(path).GetComponent<T>();

    protected static string Text(string path) => Find<UnityEngine.UI.Text>(path).text;

    protected static AudioSource[] Sources(string path) => Find<Transform>(path).GetComponents<AudioSource>();

    /// <summary>The scene loads at the end of the frame.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(Time.fixedDeltaTime);
    }

    /// <summary>The Logo scene of a returning player: the Music and ads objects.</summary>
    protected static void Boot()
    {
        PlayerPrefs.SetInt("result_gdpr", 1);
        Scenes.Build("Logo");
        Engine.Run(0.04f);
    }

    /// <summary>Level 1 after its start button was pressed, the body running.</summary>
    protected static Body Playing()
    {
        Boot();
        Load("Level1");
        Engine.Run(2.6f);
        Find<GameMenu>("GameMenu").startButtonClicked();
        Engine.Run(0.2f);
        return Find<Body>("ToastGirl/Player");
    }

    protected static void Send(Component to, string message, Component other)
    {
        to.gameObject.SendMessage(message, other is Collider ? other : other.GetComponent<Collider>());
    }

    /// <summary>A trigger zone with the tag, and the child TurnBlock that a turn passes through.</summary>
    protected static Collider Zone(string tag)
    {
        Collider zone = Scenes.Trigger<Collider>(tag, tag, Vector3.zero);
        Scenes.Make("TurnBlock", zone.transform).AddComponent<Collider>();
        return zone;
    }

    protected static float Yaw(Component c) => c.transform.eulerAngles.y;

    /// <summary>How many active objects have that name.</summary>
    protected static int Count(string name)
    {
        int count = 0;
        for (GameObject found; (found = GameObject.Find(name)) != null; count++)
        {
            found.name += " counted";
        }
        return count;
    }
}

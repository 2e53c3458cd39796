// The start: one session of a returning player on the engine stand-in. It does the engine's part
// (frames, the scenes, the physics' triggers, the animator controller), presses what a player would
// and prints what the screens show; every value printed comes from the game's classes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static T Find<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    /// <summary>Runs frames until the body reaches the object, then reports it entering its trigger.</summary>
    static void RunTo(Transform body, string name)
    {
        Collider trigger = Find<Collider>(name);
        while (body.position.z < trigger.transform.position.z)
        {
            Engine.Frame(Time.fixedDeltaTime);
        }
        body.gameObject.SendMessage("OnTriggerEnter", trigger);
        Console.WriteLine(name + " reached, body at " + body.position);
    }

    public static void Main()
    {
        // A returning player: the ad SDK's consent screen was answered on an earlier run.
        PlayerPrefs.SetInt("result_gdpr", 1);
        Engine.sceneBuilder = name =>
        {
            Console.WriteLine("Scene loaded: " + name);
            Scenes.Build(name);
        };
        Engine.sceneBuilder("Logo");
        Engine.Run(1);
        GameObject.Find("Logo").SendMessage("goToStart");
        Engine.Run(0.1f);

        Find<StartScreenStartButton>("StartButton").pressed();
        Engine.Run(0.5f);
        Console.WriteLine("Level buttons: " + string.Join(" ", GameObject.Find("LevelButtons").GetComponentsInChildren<LevelButton>()
            .Select(b => b.lockObject.activeSelf ? "[locked]" : "[" + b.levelText.text + (b.checkObject.activeSelf ? " done]" : "]"))));
        Console.WriteLine("Page " + Find<Text>("PageNumber").text);

        Find<LevelButton>("LevelButtons/LevelButton1").buttonClicked();
        Engine.Run(1.5f);
        GameMenu menu = Find<GameMenu>("GameMenu");
        Engine.Run(2.6f);
        Console.WriteLine("Start button shown: " + menu.startButtonRef.activeSelf);
        menu.startButtonClicked();

        Transform body = GameObject.Find("ToastGirl/Player").transform;
        Player player = body.GetComponent<Player>();
        Input.acceleration = new Vector3(0.2f, 0, 0);
        Engine.Run(1);
        Console.WriteLine("Tilted right for 1 s: body at " + body.position + ", running at " + player.getSpeed() + " units/s");
        Input.acceleration = Vector3.zero;
        RunTo(body, "Jam");
        Input.touches = new[] { new Touch { position = Find<Transform>("JumpButton").position, phase = TouchPhase.Began } };
        Engine.Frame(Time.fixedDeltaTime);
        Input.touches = new Touch[0];
        Console.WriteLine("Jump button touched: jumping " + (player.getState() == Player.PLAYER_STATE_JUMP) + " at " + player.getSpeed() + " units/s");
        Engine.Run(1.5f);
        Console.WriteLine("1.5 s later: running " + (player.getState() == Player.PLAYER_STATE_RUN) + " at " + player.getSpeed() + " units/s");
        RunTo(body, "FinishLine");
        Engine.Run(1);
        Console.WriteLine("Walked past the line to " + body.position);
        Engine.Run(2);

        Console.WriteLine(Find<Text>("LevelText").text);
        Console.WriteLine(Find<Text>("GameOverMenu/GameOverText").text);
        Console.WriteLine(Find<Text>("GameOverMenu/ScoreText").text);
        Console.WriteLine("Jam count: " + Find<Text>("JamCount/Text").text);
        Find<GameOverMenuButton>("GameOverMenu/NextLevel").buttonClicked();
        Engine.Run(0.5f);
    }
}

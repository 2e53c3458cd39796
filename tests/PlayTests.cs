/*
 * Plays Level1 through the Host harness: loading screens, starting the run, tilt and touch
 * steering, jumps, turn zones, falls, jams, the finish line, continue points, math barriers,
 * hints, roaming schoolchildren, the camera, the gyro, the map layout and activation switches.
 * Tests either load the real scene and look up its objects, or build extra objects with Scenes.Add
 * and Scenes.Make and wire their fields by hand. They then feed input through Input.acceleration,
 * Input.touches, direct method calls or sent physics messages, advance time with Engine.Frame or
 * Engine.Run, and check positions, states and Progress values. The Girl and State properties look
 * the player up again on each use.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Host
{
    static Player Girl => Find<Player>("ToastGirl/Player");

    static int State => Girl.getState();

    /// <summary>
    /// Teleports the object onto the ground plane and runs one frame, so scripts that react to the
    /// player's position see the new spot.
    /// </summary>
    static void Move(Component c, float x, float z)
    {
        c.transform.position = new Vector3(x, 0, z);
        Engine.Frame(0.02f);
    }

    /// <summary>
    /// The touch lasts exactly one frame and is then cleared, so later frames do not see the same
    /// touch again.
    /// </summary>
    static void Touch(float x, float y)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
        Engine.Frame(0.02f);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void P1_LoadingScreens()
    {
        Load("Level1");
        // Builds a barrier-loading object with no barriers, its own loading screen and a start
        // button that must stay hidden until loading ends.
        LoadingMathBarriers barriers = Scenes.Add<LoadingMathBarriers>("BarrierLoading");
        barriers.barriers = new MathBarrier[0];
        barriers.loadingScreen = Scenes.Make("BarrierLoadingScreen");
        barriers.startButton = Scenes.Make("BarrierStartButton", null, false);
        GameObject startButton = Find<GameMenu>("GameMenu").startButtonRef;
        // Both start buttons appear, and the loading screen goes, between 2.44 s and 2.54 s after
        // the load.
        Engine.Run(2.44f);
        Assert.False(startButton.activeSelf || barriers.startButton.activeSelf);
        Assert.NotNull(GameObject.Find("LoadingScreen"));
        Engine.Run(0.1f);
        Assert.True(startButton.activeSelf && barriers.startButton.activeSelf);
        Assert.Null(GameObject.Find("LoadingScreen"));
        Assert.False(barriers.loadingScreen.activeSelf);
    }

    [Fact]
    public void P2_StartTheRun()
    {
        Boot();
        // MusicChoice 1 is expected to start the second Music source, index 1, when the run
        // begins.
        PlayerPrefs.SetInt("MusicChoice", 1);
        Load("Level1");
        Engine.Run(2.6f);
        GameMenu menu = Find<GameMenu>("GameMenu");
        menu.startButtonClicked();
        Assert.Equal(GameManager.GAME_STATE_PLAY, Find<GameManager>("GameManager").getState());
        Assert.True(Sources("Music")[1].isPlaying);
        Assert.False(menu.startButtonRef.activeSelf);
        Assert.Equal(Player.PLAYER_STATE_IDLE, State);
        // The player stays idle on the start frame and switches to running at speed 5.6 on the
        // next frame.
        Engine.Frame(0.02f);
        Assert.Equal(Player.PLAYER_STATE_RUN, State);
        Assert.Equal(5.6f, Girl.getSpeed());
    }

    [Fact]
    public void P3_TiltSteering()
    {
        Boot();
        Load("Level1");
        Transform body = Girl.transform;
        // Full sideways tilt is set before the run, and it must not move the player until the
        // start button is pressed.
        Input.acceleration = new Vector3(1, 0, 0);
        Engine.Run(2.6f);
        Assert.Equal(Vector3.zero, body.position);
        Find<GameMenu>("GameMenu").startButtonClicked();
        Engine.Run(1);
        // After 1 s the player is about 3 units to the side. Forward distance is 49 running frames
        // × 0.02 s × 5.6 = 5.488, since the first frame after starting is still idle.
        Assert.InRange(body.position.x, 2.99f, 3.01f);
        Assert.InRange(body.position.z, 5.48f, 5.5f);
        body.GetComponent<Body>().jump();
        Vector3 before = body.position;
        Engine.Run(0.2f);
        Assert.Equal(before.x, body.position.x);
        // Mid-jump, tilt is ignored (x unchanged) and forward speed drops to 5.4: 5.4 × 0.2 s =
        // 1.08.
        Assert.Equal(1.08f, body.position.z - before.z, 3);
        Girl.fall();
        before = body.position;
        Engine.Run(0.2f);
        // Once fallen, the player does not move at all.
        Assert.Equal(before, body.position);
    }

    [Fact]
    public void P4_Jump()
    {
        Body body = Playing();
        Animator anim = body.GetComponent<Animator>();
        Rigidbody rb = body.GetComponent<Rigidbody>();
        CapsuleCollider capsule = body.GetComponent<CapsuleCollider>();
        // JumpHeight 0.3 gives an upward velocity of 3, and GravityControl 1 keeps gravity off;
        // that velocity holds while the capsule shrinks to height 1.5 with its centre at 1.2.
        anim.SetFloat("JumpHeight", 0.3f);
        anim.SetFloat("GravityControl", 1);
        body.jump();
        Assert.Equal(Player.PLAYER_STATE_JUMP, State);
        Assert.Equal(5.4f, Girl.getSpeed());
        Engine.Frame(0.02f);
        Assert.Equal(3f, rb.velocity.y);
        Assert.True(anim.GetBool("Jump"));
        Engine.Run(0.2f);
        Assert.Equal(3f, rb.velocity.y);
        Assert.False(rb.useGravity);
        Assert.Equal(1.5f, capsule.height, 3);
        Assert.Equal(1.2f, capsule.center.y, 3);
        Assert.False(anim.GetBool("Jump"));
        // Dropping GravityControl to 0 turns gravity back on, and within 1 s the capsule is back
        // to 1.8 and the player runs again at 5.6.
        anim.SetFloat("GravityControl", 0);
        Engine.Run(1);
        Assert.True(rb.useGravity);
        Assert.Equal(1.8f, capsule.height, 3);
        Assert.Equal(Player.PLAYER_STATE_RUN, State);
        Assert.Equal(5.6f, Girl.getSpeed());
    }

    [Fact]
    public void Jump_RefusedBeforePlayAndWhileTurningOrFalling()
    {
        Boot();
        Load("Level1");
        Engine.Run(0.1f);
        Body body = Find<Body>("ToastGirl/Player");
        // The jump is ignored in three cases: before the run starts, while a turn is under way,
        // and after a fall.
        body.jump();
        Assert.Equal(Player.PLAYER_STATE_IDLE, State);
        Find<GameMenu>("GameMenu").startButtonClicked();
        Engine.Frame(0.02f);
        Send(body, "OnTriggerEnter", Zone("TurnLeft"));
        body.turnLeft();
        body.jump();
        Assert.Equal(Player.PLAYER_STATE_RUN, State);
        Engine.Run(0.4f);
        Girl.fall();
        body.jump();
        Assert.Equal(Player.PLAYER_STATE_FALL, State);
    }

    [Fact]
    public void Jump_WeakerInAnUnusedTurnZone()
    {
        Body body = Playing();
        // With default animator values, a jump inside a turn zone that has not been used launches
        // at 2 with the animator at speed 1.25.
        Send(body, "OnTriggerEnter", Zone("TurnRight"));
        body.jump();
        Engine.Frame(0.02f);
        Assert.Equal(2f, body.GetComponent<Rigidbody>().velocity.y);
        Assert.Equal(1.25f, body.GetComponent<Animator>().speed);
    }

    [Fact]
    public void P5_TurnsOnceAZone()
    {
        Body body = Playing();
        Rigidbody rb = body.GetComponent<Rigidbody>();
        Collider zone = Zone("TurnLeft");
        // A turn finishes within 0.4 s. The first left turn takes yaw from 0 to 270 and makes the
        // body ignore collisions with the zone's TurnBlock.
        Send(body, "OnTriggerEnter", zone);
        body.turnLeft();
        Assert.True(body.getIsTurning());
        Engine.Run(0.4f);
        Assert.False(body.getIsTurning());
        Assert.Equal(270f, Yaw(body));
        Assert.True(Physics.GetIgnoreCollision(body.GetComponent<Collider>(), Find<Collider>("TurnLeft/TurnBlock")));
        // Only one turn per zone visit: a second turnLeft without leaving the zone is ignored,
        // while exiting and re-entering allows 270 to 180.
        body.turnLeft();
        Engine.Run(0.4f);
        Assert.Equal(270f, Yaw(body));
        Send(body, "OnTriggerExit", zone);
        Send(body, "OnTriggerEnter", zone);
        body.turnLeft();
        Engine.Run(0.4f);
        Assert.Equal(180f, Yaw(body));
        Send(body, "OnTriggerExit", zone);
        float vx = rb.velocity.x;
        // Outside any zone, turnRight keeps the heading and only nudges the x velocity by -0.04.
        body.turnRight();
        Engine.Run(0.4f);
        Assert.Equal(180f, Yaw(body));
        Assert.Equal(-0.04f, rb.velocity.x - vx, 4);
        Send(body, "OnTriggerEnter", Zone("TurnRight"));
        body.turnRight();
        Engine.Run(0.4f);
        Assert.Equal(270f, Yaw(body));
    }

    [Fact]
    public void P6_TouchControls()
    {
        Body body = Playing();
        Collider left = Zone("TurnLeft");
        Send(body, "OnTriggerEnter", left);
        // Touch points are screen positions. (0, 3) neither turns nor jumps, (0, -4) turns left in
        // the left zone, and (6, -4) turns right in the right zone.
        Touch(0, 3);
        Engine.Run(0.4f);
        Assert.Equal(0f, Yaw(body));
        Assert.Equal(Player.PLAYER_STATE_RUN, State);
        Touch(0, -4);
        Engine.Run(0.4f);
        Assert.Equal(270f, Yaw(body));
        Send(body, "OnTriggerExit", left);
        Send(body, "OnTriggerEnter", Zone("TurnRight"));
        Touch(6, -4);
        Engine.Run(0.4f);
        Assert.Equal(0f, Yaw(body));
        // The right zone's turn is already used, so this touch gives a jump.
        Touch(-6, -4);
        Assert.Equal(Player.PLAYER_STATE_JUMP, State);
    }

    [Fact]
    public void P7_ObstacleFall()
    {
        Body body = Playing();
        Transform toast = GameObject.Find("ToastGirl/Player/Toast").transform;
        // A collision with the Obstacle-tagged bin causes a fall and the hit sound at once. On the
        // next frame the toast is detached with velocity (0, 0.6, 0.5).
        body.gameObject.SendMessage("OnCollisionEnter", new Collision(Scenes.Trigger<Collider>("Bin", "Obstacle", Vector3.zero)));
        Assert.Equal(Player.PLAYER_STATE_FALL, State);
        Assert.True(Sources("Sounds")[Sounds.HIT_SOUND].isPlaying);
        Engine.Frame(0.02f);
        Assert.Null(toast.parent);
        Assert.Equal(new Vector3(0, 0.6f, 0.5f), toast.GetComponent<Rigidbody>().velocity);
        // By 0.22 s the game is over, with no win and all music stopped; the animator freezes
        // between 0.22 s and 0.82 s.
        Engine.Run(0.2f);
        Assert.Equal(GameManager.GAME_STATE_GAMEOVER, Find<GameManager>("GameManager").getState());
        Assert.False(Progress.getWin());
        Assert.DoesNotContain(Sources("Music"), track => track.isPlaying);
        Assert.Equal(1f, body.GetComponent<Animator>().speed);
        Engine.Run(0.6f);
        Assert.Equal(0f, body.GetComponent<Animator>().speed);
        // GameOver loads between 2.62 s and 2.82 s after the hit.
        Engine.Run(1.8f);
        Assert.Equal("Level1", Scene);
        Engine.Run(0.2f);
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void P8_Jams()
    {
        Body body = Playing();
        Jam jam = Find<Jam>("Jam");
        float yaw = Yaw(jam);
        Engine.Run(0.5f);
        // The jam spins 45° in 0.5 s, that is 90° per second. Adding 360 before the modulo keeps
        // the difference positive when the yaw wraps past 0.
        Assert.Equal(45, (Yaw(jam) - yaw + 360) % 360, 1);
        Send(body, "OnTriggerEnter", jam);
        Engine.Frame(0.02f);
        Assert.Null(GameObject.Find("Jam"));
        Send(body, "OnTriggerEnter", Find<Collider>("FinishLine"));
        Engine.Frame(0.02f);
        // Only when the finish line is crossed is the collected jam recorded as earned.
        Assert.Equal(1, Progress.getJamsEarnedLast());
    }

    [Fact]
    public void P9_FinishLine()
    {
        Body body = Playing();
        Rigidbody rb = body.GetComponent<Rigidbody>();
        body.jump();
        Engine.Frame(0.02f);
        // Velocity (1, 3, 2) is set mid-jump. Crossing the line keeps only y = 3, puts the player
        // back to running and ends the game as a win.
        rb.velocity = new Vector3(1, 3, 2);
        Transform line = GameObject.Find("FinishLine").transform;
        line.position = body.transform.position + new Vector3(0, 0, 2);
        Send(body, "OnTriggerEnter", line);
        Assert.Equal(new Vector3(0, 3, 0), rb.velocity);
        Assert.Equal(Player.PLAYER_STATE_RUN, State);
        Assert.Equal(GameManager.GAME_STATE_GAMEOVER, Find<GameManager>("GameManager").getState());
        Assert.True(Progress.getWin());
        Engine.Run(0.4f);
        Assert.Equal(Player.PLAYER_STATE_RUN, State);
        // The player keeps running past the line and stops exactly 1 unit beyond it, going idle
        // between 0.4 s and 0.54 s.
        Assert.InRange(body.transform.position.z, line.position.z, line.position.z + 0.9f);
        Engine.Run(0.14f);
        Assert.Equal(line.position.z + 1, body.transform.position.z, 3);
        Assert.Equal(Player.PLAYER_STATE_IDLE, State);
    }

    [Fact]
    public void P10_ContinuePointsOnAFreshStart()
    {
        Body body = Playing();
        Assert.NotNull(GameObject.Find("StartSection"));
        Assert.Equal(0, Progress.getLastContinue());
        // A continue point records its number only when the player enters it: the Jam entering
        // point 1 leaves 2 stored.
        Send(Find<ContinuePoint>("ContinuePoint2"), "OnTriggerEnter", body);
        Assert.Equal(2, Progress.getLastContinue());
        Send(Find<ContinuePoint>("ContinuePoint1"), "OnTriggerEnter", Find<Collider>("Jam"));
        Assert.Equal(2, Progress.getLastContinue());
    }

    [Fact]
    public void P10_ContinuedStart()
    {
        Boot();
        Progress.setShouldContinue(true);
        Progress.setLastContinue(2);
        Progress.setJamsEarnedLast(5);
        Load("Level1");
        Engine.Frame(0.02f);
        Transform girl = Find<AccelerometerInput>("ToastGirl/Player").transform;
        Vector3 menu = GameObject.Find("GameMenu").transform.position;
        // Continuing from point 2 places the player at (-10, 120) facing 270, moves the game menu
        // to (-15, 1, 120) and loads Section2 in place of StartSection.
        Assert.Equal((-10f, 120f, 270f), (girl.position.x, girl.position.z, Yaw(girl)));
        Assert.Equal(-15, menu.x, 3);
        Assert.Equal(1, menu.y, 3);
        Assert.Equal(120, menu.z, 3);
        Assert.NotNull(GameObject.Find("Section2"));
        Assert.Null(GameObject.Find("StartSection"));
        Find<GameMenu>("GameMenu").startButtonClicked();
        Engine.Run(1);
        // Heading 270 runs along -x: -10 - 5.488 ≈ -15.49, the same 49 running frames as a fresh
        // start.
        Assert.InRange(girl.position.x, -15.5f, -15.48f);
        Assert.Equal(120, girl.position.z, 3);
        Find<GameManager>("GameManager").endGame();
        Engine.Frame(0.02f);
        // Ending a continued run keeps the 5 jams carried over from before.
        Assert.Equal(5, Progress.getJamsEarnedLast());
    }

    static MathBarrier Barrier(int type, int difficulty, float z)
    {
        MathBarrier barrier = Scenes.Add<MathBarrier>("Barrier");
        barrier.transform.position = new Vector3(0, 0, z);
        barrier.type = type;
        barrier.difficulty = difficulty;
        barrier.questionRef = Scenes.Add<MathBarrierQuestion>("Question", barrier.transform);
        barrier.questionRef.questionText = barrier.questionRef.gameObject.AddComponent<Text>();
        MathBarrierDoor[] doors = Enumerable.Range(1, 3).Select(i => Scenes.Add<MathBarrierDoor>("Door" + i, barrier.transform)).ToArray();
        foreach (MathBarrierDoor door in doors)
        {
            door.answerText = door.gameObject.AddComponent<Text>();
            // The door number is parsed from the name after the four letters of "Door", so the
            // doors get 1, 2 and 3.
            door.doorNum = int.Parse(door.gameObject.name.Substring(4));
        }
        barrier.door1Ref = doors[0];
        barrier.door2Ref = doors[1];
        barrier.door3Ref = doors[2];
        return barrier;
    }

    static MathBarrierDoor[] Doors(MathBarrier b) => new[] { b.door1Ref, b.door2Ref, b.door3Ref };

    static int Solve(string question)
    {
        // Questions have the form "<a><op><b>= ?", where x means multiply and / is integer
        // division; for example "12-5= ?" gives 7. A question that does not match makes int.Parse
        // throw and fails the test.
        Match m = Regex.Match(question, @"^(\d+)([-+x/])(\d+)= \?$");
        int x = int.Parse(m.Groups[1].Value), y = int.Parse(m.Groups[3].Value);
        return m.Groups[2].Value switch { "+" => x + y, "-" => x - y, "x" => x * y, _ => x / y };
    }

    [Fact]
    public void P11_MathBarrier()
    {
        Load("Level1");
        Body body = Find<Body>("ToastGirl/Player");
        MathBarrier barrier = Barrier(MathBarrier.ADD_SUB_TYPE, MathBarrier.MED_DIFFICULTY, 20);
        // With the barrier at z 20, the question is still empty at z 5.5 and the door answers are
        // filled in by z 6.5.
        Move(body, 0, 5.5f);
        Assert.Equal("", barrier.questionRef.questionText.text);
        Move(body, 0, 6.5f);
        string[] numbers = Doors(barrier).Select(d => d.answerText.text).ToArray();
        Move(body, 0, 17.5f);
        // By z 17.5 the open door is the one whose text was cleared. Its earlier number must solve
        // the question, and the two other doors show distinct non-empty numbers.
        int open = Doors(barrier).ToList().FindIndex(d => d.answerText.text == "");
        Assert.Equal(Solve(barrier.questionRef.questionText.text).ToString(), numbers[open]);
        Assert.Equal(2, numbers.Count(n => n != numbers[open] && n != ""));
        Engine.Run(0.5f);
        Vector3 door = Doors(barrier)[open].transform.position;
        // The open door ends at x 0.9 if it is door 1, otherwise at -0.9, with z 20.05.
        Assert.Equal((open == 0 ? 0.9f : -0.9f, 20.05f), (door.x, door.z));
        Move(body, 0, 16.5f);
        Assert.Null(GameObject.Find("Barrier"));
    }

    [Fact]
    public void MathBarrier_AnswerOnTheRightDoorForEachTypeAndDifficulty()
    {
        Load("Level1");
        foreach (int type in new[] { MathBarrier.ADD_SUB_TYPE, MathBarrier.MUL_DIV_TYPE })
        {
            foreach (int difficulty in new[] { MathBarrier.EASY_DIFFICULTY, MathBarrier.MED_DIFFICULTY })
            {
                // Thirty random barriers for each type and difficulty. The first frame fills in
                // the texts; the second clears the correct door, since the player is at the
                // origin.
                for (int i = 0; i < 30; i++)
                {
                    MathBarrier barrier = Barrier(type, difficulty, 0);
                    Engine.Frame(0.02f);
                    string question = barrier.questionRef.questionText.text;
                    string[] numbers = Doors(barrier).Select(d => d.answerText.text).ToArray();
                    Engine.Frame(0.02f);
                    int open = Doors(barrier).ToList().FindIndex(d => d.answerText.text == "");
                    Assert.Equal(Solve(question).ToString(), numbers[open]);
                    Assert.Matches(type == MathBarrier.ADD_SUB_TYPE ? "[-+]" : "x", question);
                    // Medium addition and subtraction questions must start with a two-digit
                    // number.
                    Assert.True(difficulty == MathBarrier.EASY_DIFFICULTY || type == MathBarrier.MUL_DIV_TYPE || int.Parse(question.Substring(0, 2)) >= 10);
                    Object.Destroy(barrier.gameObject);
                }
            }
        }
    }

    [Fact]
    public void P12_Hints()
    {
        Boot();
        Load("Level1");
        Engine.Run(0.1f);
        TiltHint tilt = Find<TiltHint>("Hints/TiltHint");
        JumpHint jump = Find<JumpHint>("Hints/JumpHint");
        TurnHint turn = Find<TurnHint>("Hints/TurnHint");
        Assert.False(tilt.phoneImage.activeSelf);
        Body body = Find<Body>("ToastGirl/Player");
        // Tilt input is switched off so that the positions set by Move are not changed by
        // steering.
        body.GetComponent<AccelerometerInput>().enabled = false;
        Find<GameMenu>("GameMenu").startButtonClicked();
        Move(body, 0, -15);
        Assert.True(tilt.phoneImage.activeSelf && tilt.hintText.activeSelf);
        Move(body, 0, 5);
        Assert.False(tilt.gameObject.activeSelf);
        // Each hint group shows its text over a stretch of road and hides it afterwards. Single
        // arrows then flash for under 1 s at later spots, and the whole hint turns off after its
        // last arrow.
        Move(body, 0, 40);
        Assert.True(jump.jumpArrow.activeSelf && jump.hintText.activeSelf);
        Move(body, 0, 55);
        Assert.False(jump.jumpArrow.activeSelf || jump.hintText.activeSelf);
        Move(body, 0, 57.5f);
        Assert.True(jump.jumpArrow.activeSelf);
        Engine.Run(1);
        Assert.False(jump.jumpArrow.activeSelf);
        Move(body, 0, 69.5f);
        Assert.True(jump.jumpArrow.activeSelf);
        Engine.Run(1);
        Assert.False(jump.gameObject.activeSelf);
        Move(body, 0, 82);
        Assert.True(turn.leftArrow.activeSelf && turn.rightArrow.activeSelf && turn.hintText.activeSelf);
        Move(body, 0, 97);
        Assert.False(turn.leftArrow.activeSelf || turn.rightArrow.activeSelf || turn.hintText.activeSelf);
        Move(body, 0, 104.5f);
        Assert.True(turn.leftArrow.activeSelf);
        Engine.Run(1);
        Assert.False(turn.leftArrow.activeSelf);
        Move(body, -36.5f, 110);
        Assert.True(turn.rightArrow.activeSelf);
        Engine.Run(1);
        Assert.False(turn.gameObject.activeSelf);
    }

    [Fact]
    public void Hints_OnAContinueHideThosePassed()
    {
        Boot();
        Progress.setShouldContinue(true);
        for (int point = 1; point <= 3; point++)
        {
            Progress.setLastContinue(point);
            Load("Level1");
            Engine.Frame(0.02f);
            // Continuing from point n removes the first n of the Tilt, Jump and Turn hints and
            // keeps the rest.
            Assert.Equal(Enumerable.Range(1, 3).Select(hint => hint > point),
                new[] { "Tilt", "Jump", "Turn" }.Select(hint => GameObject.Find("Hints/" + hint + "Hint") != null));
        }
    }

    static T Child<T>(string name, float x, float z) where T : Component, new()
    {
        // Each child gets its own Street parent at depth z, with the child offset sideways by x in
        // local space and given an Animator and a three-state StateMachine.
        Transform street = Scenes.Make("Street").transform;
        street.position = new Vector3(0, 0, z);
        T child = Scenes.Add<T>(name, street);
        child.transform.localPosition = new Vector3(x, 0, 0);
        child.gameObject.AddComponent<Animator>();
        child.gameObject.AddComponent<StateMachine>().states = new[] { "Idle", "Walk", "Run" };
        return child;
    }

    static GameObject Peel()
    {
        // The peel template sits under an Assets parent that the tests expect to be inactive, and
        // its spawned copies are counted as "Peel(Clone)".
        GameObject peel = Scenes.Make("Peel", Scenes.Make("Assets", null, false).transform);
        peel.AddComponent<Rigidbody>();
        return peel;
    }

    [Fact]
    public void P13_SchoolchildrenPaceWhileThePlayerIsNear()
    {
        Load("Level1");
        Behaviour[] children = { Child<SchoolBoyWalk>("BoyWalk", 0.5f, 30), Child<SchoolGirlWalk>("GirlWalk", 0.5f, 30),
            Child<SchoolBoyRun>("BoyRun", 0.5f, 30), Child<SchoolGirlRun>("GirlRun", 0.5f, 30) };
        float[] bounds = { 1.1f, 1.6f, 1.6f, 1.1f };
        Girl.transform.position = new Vector3(0, 0, 25);
        Engine.Run(0.5f);
        Assert.Equal(0.5f, children[1].transform.localPosition.x);
        // GirlWalk stays at 0.5 with the player nearby until it gets OnBecameVisible.
        children[1].gameObject.SendMessage("OnBecameVisible");
        float[][] xs = Enumerable.Range(0, 300).Select(_ =>
        {
            Engine.Frame(0.02f);
            return children.Select(c => c.transform.localPosition.x).ToArray();
        }).ToArray();
        for (int i = 0; i < 4; i++)
        {
            // Over 300 frames (6 s), each child paces between -bound and bound, overshooting by at
            // most 0.1. Walkers and runners use different bounds.
            Assert.InRange(xs.Max(x => x[i]), bounds[i], bounds[i] + 0.1f);
            Assert.InRange(xs.Min(x => x[i]), -bounds[i] - 0.1f, -bounds[i]);
        }
        Girl.transform.position = new Vector3(0, 0, 45);
        Engine.Run(0.5f);
        Vector3[] still = children.Select(c => c.transform.position).ToArray();
        Engine.Run(0.5f);
        // Once the player has passed them at z 45, all children stand still facing 180.
        Assert.Equal(still, children.Select(c => c.transform.position));
        Assert.All(children, c => Assert.Equal(180f, c.transform.localRotation.eulerAngles.y));
    }

    [Fact]
    public void P13_BananaBoyRunsAheadDroppingPeelsThenSwitchesOff()
    {
        Load("Level1");
        Transform body = Girl.transform;
        SchoolBoyBanana boy = Child<SchoolBoyBanana>("BananaBoy", 0, 5);
        boy.bananaPeel = Peel();
        Engine.Run(2.4f);
        body.position = new Vector3(0, 0, 12);
        Engine.Run(0.5f);
        // With the player at z 12, the boy has run to z 17 and dropped three peels, each with a
        // sideways speed within ±4.
        Assert.Equal(17, boy.transform.position.z, 3);
        Assert.InRange(GameObject.Find("Peel(Clone)").GetComponent<Rigidbody>().velocity.x, -4, 4);
        Assert.Equal(3, Count("Peel(Clone)"));
        Assert.Equal(180f, boy.transform.localRotation.eulerAngles.y);
        Assert.True(boy.enabled);
        body.position = new Vector3(0, 0, 9.9f);
        Engine.Frame(0.02f);
        // Moving the player back to z 9.9 disables the boy within one frame.
        Assert.False(boy.enabled);
    }

    [Fact]
    public void P13_ZigZagGirlDropsPeelsThroughFourWaypoints()
    {
        Load("Level1");
        SchoolGirlZigZag girl = Child<SchoolGirlZigZag>("ZigZagGirl", -1, 5);
        girl.bananaPeel = Peel();
        Engine.Run(0.8f);
        // The girl starts at (-1, 5), is near (2.2, 7) after 0.8 s and reaches (-1, 13) by 3.3 s
        // with six peels dropped.
        Assert.Equal(2.2, girl.transform.position.x, 0.1);
        Assert.Equal(7, girl.transform.position.z, 0.1);
        Engine.Run(2.5f);
        Assert.Equal((-1f, 13f), (girl.transform.position.x, girl.transform.position.z));
        Assert.Equal(6, Count("Peel(Clone)"));
        Engine.Run(0.3f);
        Assert.Equal(180f, girl.transform.localRotation.eulerAngles.y);
    }

    [Fact]
    public void P14_CameraFollows()
    {
        Load("Level1");
        Transform body = Girl.transform, camera = GameObject.Find("Main Camera").transform;
        body.position = new Vector3(5, 1, 5);
        body.eulerAngles = new Vector3(0, 90, 0);
        Engine.Frame(0.02f);
        // With the player at (5, 1, 5) and yaw 90, the camera sits 3.7 behind along x and 1.3
        // above, at the same yaw.
        Assert.Equal(1.3f, camera.position.x, 3);
        Assert.Equal(2.3f, camera.position.y, 3);
        Assert.Equal(5f, camera.position.z, 3);
        Assert.Equal(90f, Yaw(camera), 3);
    }

    [Fact]
    public void P15_Gyro()
    {
        GyroZ still = Scenes.Add<GyroZ>("Still");
        Engine.Frame(0.02f);
        SystemInfo.supportsGyroscope = true;
        Input.gyro.attitude = Quaternion.Euler(0, 0, 30);
        GyroZ gyro = Scenes.Add<GyroZ>("Gyro");
        Engine.Frame(0.02f);
        Assert.True(Input.gyro.enabled);
        // A GyroZ created once gyro support is reported enables the gyro and reads 30 + 180 = 210.
        // The earlier one still reads 0.
        Assert.Equal(210, gyro.getRotation());
        Assert.Equal(0, still.getRotation());
    }

    [Fact]
    public void P16_Level1Map()
    {
        Load("Level1");
        Engine.Frame(0.02f);
        Assert.Equal(new Vector3(0, 0, 40), GameObject.Find("CityBlock1(Clone)").transform.position);
        Assert.Equal(new Vector3(0, 0, 100), GameObject.Find("CityBlock2(Clone)").transform.position);
        Assert.Equal(new Vector3(-80, 0, 0), GameObject.Find("CityBackground1(Clone)").transform.position);
        Assert.Equal(90f, Yaw(GameObject.Find("CityBackground0(Clone)").transform));
        // Each of the two background pieces appears twice.
        Assert.Equal(new[] { 2, 2 }, new[] { Count("CityBackground0(Clone)"), Count("CityBackground1(Clone)") });
        Assert.Equal(new Vector3(-14, 0, 180), GameObject.Find("School").transform.position);
        Assert.Equal(new Vector3(0, 1, 210), GameObject.Find("EndBarrier").transform.position);
        Assert.Equal(270f, GameObject.Find("EndBarrier").transform.eulerAngles.x);
        Assert.Equal(new Vector3(0, 0, 240), GameObject.Find("EndPadding").transform.position);
    }

    [Fact]
    public void P17_Switches()
    {
        Load("Level1");
        ActivateDeactivatePoint point = Scenes.Add<ActivateDeactivatePoint>("Switch");
        GameObject off = Scenes.Make("Off"), on = Scenes.Make("On", null, false);
        point.objectsToDeactivate = new[] { off };
        point.objectsToActivate = new[] { on };
        // The Jam entering the switch changes nothing. Only the player deactivates and activates
        // the listed objects.
        Send(point, "OnTriggerEnter", Find<Collider>("Jam"));
        Assert.True(off.activeSelf);
        Send(point, "OnTriggerEnter", Find<Collider>("ToastGirl/Player"));
        Assert.False(off.activeSelf);
        Assert.True(on.activeSelf);
        Jam jam = Find<Jam>("Jam");
        BehaviorOnOff onOff = Scenes.Add<BehaviorOnOff>("OnOff");
        onOff.parentBehavior = jam;
        // BehaviorOnOff disables its parent behaviour when it becomes invisible and re-enables it
        // when it becomes visible again.
        onOff.gameObject.SendMessage("OnBecameInvisible");
        Assert.False(jam.enabled);
        onOff.gameObject.SendMessage("OnBecameVisible");
        Assert.True(jam.enabled);
    }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, run through the engine stand-in's frame loop as the game joins the scripts.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one. GetTempFileName
    /// creates an empty file, so Load finds no keys.
    /// </summary>
    public JobTests()
    {
        // A start with nothing saved.
        PlayerPrefs.Load(Path.GetTempFileName());
    }

    static void Level(string name, Action build)
    {
        // Registering the builder lets a script's later LoadLevel of the same name rebuild this
        // level, which the restart and hit tests count on.
        Application.levels[name] = build;
        Application.LoadLevel(name);
    }

    static void Seconds(float seconds)
    {
        // 0.25 adds exactly in binary floats, so the frame count is seconds / 0.25 rounded up: 3
        // gives 12 frames and 0.25 gives one.
        for (float time = 0; time < seconds; time += 0.25f) {
            Engine.Step(0.25f);
        }
    }

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            action();
        }
        finally {
            // Restoring in finally keeps later output going to the real console even when the
            // action throws.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void ScoreCountsEveryHalfSecond()
    {
        Text[] texts = { new Text(), new Text(), new Text(), new Text() };
        Level("0", () => {
            GameObject car = new GameObject();
            car.AddComponent<AddScore>().scoretext = texts[0];
            car.AddComponent<Score>().scoretext = texts[1];
            car.AddComponent<Mod>().scoretext = texts[2];
            car.AddComponent<WallScoreKeeper>().scoretext = texts[3];
        });
        // The first frame wakes the scripts, but the first point is expected only on the second
        // frame, at 0.5 s; 10 s in all expects 20.
        Seconds(0.25f);
        Assert.All(texts, text => Assert.Null(text.text));
        Seconds(0.25f);
        Assert.All(texts, text => Assert.Equal("Score: 1", text.text));
        Seconds(9.5f);
        Assert.All(texts, text => Assert.Equal("Score: 20", text.text));
    }

    /// <summary>
    /// Plays level "0" with a score script that attach sets up, ending runs as the script does:
    /// 6 beats the missing key, a tie (no savedLog printed) and a lower score keep it.
    /// </summary>
    static void KeepsBest(Func<Text, Action> attach, string savedLog, bool writesFile)
    {
        string prefsFile = Path.GetTempFileName();
        PlayerPrefs.Load(prefsFile);
        Text text = new Text();
        Action end = null;
        // Each rebuild of level "0" reassigns end, so after a restart end acts on the new script,
        // which still writes into the same text.
        Level("0", () => end = attach(text));
        Seconds(3);
        Assert.Contains(savedLog, Output(end));
        Assert.Equal(6, PlayerPrefs.GetInt("Score"));
        if (writesFile) {
            // A new start reads what Save wrote.
            PlayerPrefs.Load(prefsFile);
            Assert.Equal(6, PlayerPrefs.GetInt("Score"));
        }
        // "Score: 1" after 0.5 s shows that end restarted the run with the score back at zero.
        Seconds(0.5f);
        Assert.Equal("Score: 1", text.text);
        Seconds(2.5f);
        string tie = Output(end);
        // Every string contains "", so DoesNotContain would always fail for an empty savedLog; the
        // check is skipped in that case.
        if (savedLog != "") {
            Assert.DoesNotContain(savedLog, tie);
        }
        // Two more seconds give a score of 4, lower than the stored 6, which must stay.
        Seconds(2);
        end();
        Assert.Equal(6, PlayerPrefs.GetInt("Score"));
    }

    static Action GameOverOf<T>(Text text) where T : MonoBehaviour, new()
    {
        // dynamic binds scoretext and GameOver at run time, since MonoBehaviour declares neither.
        // The call runs inside the level builder, so the object joins the fresh level.
        dynamic script = new GameObject().AddComponent<T>();
        script.scoretext = text;
        return () => script.GameOver();
    }

    [Fact]
    public void GameOverKeepsOnlyABetterScoreAndRestarts()
    {
        KeepsBest(GameOverOf<AddScore>, "6", false);
        KeepsBest(GameOverOf<Score>, "", true);
        KeepsBest(GameOverOf<WallScoreKeeper>, "6", true);
        KeepsBest(text => {
            GameObject car = new GameObject();
            GameObject wall = new GameObject { tag = "Wall" };
            car.AddComponent<Mod>().scoretext = text;
            // Mod ends its run through a collision with a "Wall"-tagged object rather than through
            // a GameOver call.
            return () => car.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = wall });
        }, "Score Saved", true);
    }

    /// <summary>
    /// A hit of a "wall"-tagged object does nothing; one of a "Wall" reloads level "0".
    /// Returns what the second hit printed.
    /// </summary>
    static string Hit<T>(Action<T> setUp) where T : MonoBehaviour, new()
    {
        int loads = 0;
        GameObject car = null, wall = null, other = null;
        Level("0", () => {
            // loads counts builds: 1 after the first load and 2 once the Wall hit reloads.
            loads++;
            car = new GameObject();
            setUp(car.AddComponent<T>());
            wall = new GameObject { tag = "Wall" };
            // The lowercase tag checks that only the exact tag "Wall" ends the run.
            other = new GameObject { tag = "wall" };
        });
        // A second of frames wakes the scripts before any collision is sent.
        Seconds(1);
        // hit keeps the first run's car, since a reload reassigns car.
        GameObject hit = car;
        Assert.Equal("", Output(() => hit.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other })));
        Assert.Equal(1, loads);
        string printed = Output(() => hit.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = wall }));
        Assert.Equal(2, loads);
        return printed;
    }

    [Fact]
    public void OnlyAWallTaggedWallEndsTheRun()
    {
        Hit<WallScoreKeeper>(script => script.scoretext = new Text());
        Hit<Mod>(script => script.scoretext = new Text());
        Hit<OnCollisionWall>(script => { });
        // print goes through Console.WriteLine, hence the trailing newline.
        Assert.Equal("Game Over" + Environment.NewLine, Hit<OnCollisionCar>(script => { }));
    }

    [Fact]
    public void MenuShowsTheBestScoreSaved()
    {
        Text menuText = new Text(), loadText = new Text();
        Action menu = () => {
            GameObject canvas = new GameObject();
            canvas.AddComponent<ScoreMenu>().HighScore = menuText;
            canvas.AddComponent<HighScoreLoad>().highscoretext = loadText;
        };
        Level("MainMenu", menu);
        // One frame wakes the menu scripts; with nothing saved, the expected high score is 0.
        Seconds(0.25f);
        Assert.Equal("HighScore: 0", menuText.text);
        Assert.Equal("HighScore: 0", loadText.text);
        WallScoreKeeper keeper = null;
        Level("0", () => {
            keeper = new GameObject().AddComponent<WallScoreKeeper>();
            keeper.scoretext = new Text();
        });
        // Five seconds at a point per half second give 10, which GameOver is expected to store as
        // the best.
        Seconds(5);
        keeper.GameOver();
        Level("MainMenu", menu);
        Seconds(0.25f);
        Assert.Equal("HighScore: 10", menuText.text);
        Assert.Equal("HighScore: 10", loadText.text);
    }

    [Fact]
    public void SpawnersPutTrafficAtTheirSpots()
    {
        Level("0", () => {
            GameObject road = new GameObject();
            dynamic[] spawners = {
                road.AddComponent<SpawningOrangeCar>(), road.AddComponent<SpawningOrangeCar2>(),
                road.AddComponent<SpawningPoliceCar>(), road.AddComponent<SpawningRoadDestruct>(),
                road.AddComponent<SpawningVan>(), road.AddComponent<SpawningVan2>(),
            };
            foreach (dynamic spawner in spawners) {
                // The templates, made with new GameObject, stay in the level, so every count below
                // includes six of them.
                spawner.OBJ = new GameObject { tag = "Traffic" };
                spawner.destructtime = 2;
            }
            // Only the last spawner gets a 2.5 s SpawnDelay; the counts after 7 s tell its copies
            // apart from the other five.
            spawners[5].SpawnDelay = 2.5f;
        });
        Func<Vector3[]> traffic = () => Engine.objects.Where(obj => obj.tag == "Traffic").Select(obj => obj.transform.position).ToArray();
        // Nineteen frames bring no copy; the twentieth frame, at 5 s, is expected to bring all
        // six.
        Seconds(4.75f);
        // The templates stay, at the level's origin.
        Assert.Equal(6, traffic().Length);
        Seconds(0.25f);
        // Templates come first because objects keeps insertion order and Instantiate appends.
        // Vector3 compares its float fields exactly.
        Assert.Equal(new[] {
            new Vector3(), new Vector3(), new Vector3(), new Vector3(), new Vector3(), new Vector3(),
            new Vector3(-0.08f, 15.5f, 0), new Vector3(-3, 43.44f, 0), new Vector3(2.7f, 23.64f, 0),
            new Vector3(-0.12f, 15, 0), new Vector3(-2.9f, 28.6f, 0), new Vector3(-0.07f, 38.13f, 0),
        }, traffic());
        // Each copy is gone destructtime seconds after it came.
        Seconds(2);
        // At 7 s each copy's Destroy time, 5 + 2, has come, so only the templates are left.
        Assert.Equal(6, traffic().Length);
        Seconds(0.5f);
        // One copy is expected at 7.5 s, and six again at 10 s.
        Assert.Equal(7, traffic().Length);
        Seconds(2.5f);
        Assert.Equal(12, traffic().Length);
    }

    [Fact]
    public void MoverDrivesByVelocityPerSecond()
    {
        VelocityMover car = null;
        Level("0", () => {
            car = new GameObject().AddComponent<VelocityMover>();
            car.transform.position = new Vector3(1, 3, 0);
            car.Velocity = new Vector2(0, -2);
        });
        Seconds(1);
        // (1, 3) plus (0, -2) per second for one second gives (1, 1); the four quarter steps add
        // exactly.
        Assert.Equal(new Vector3(1, 1, 0), car.transform.position);
    }

    [Fact]
    public void BallMovesWhileHeldAndItsSphereOpensTheMenu()
    {
        int menus = 0;
        // Replacing the MainMenu builder turns each load of it into a count.
        Application.levels["MainMenu"] = () => menus++;
        DragBall ball = null;
        GameObject sphere = null, other = null;
        Level("0", () => {
            sphere = new GameObject();
            other = new GameObject();
            ball = new GameObject().AddComponent<DragBall>();
            ball.Sphere = sphere;
            ball.Velocity = new Vector2(4, 0);
        });
        Seconds(1);
        // Without the held button, the ball stays at the origin.
        Assert.Equal(new Vector3(0, 0, 0), ball.transform.position);
        Input.mouseButtonHeld[0] = true;
        Seconds(0.5f);
        // Releasing the button resets the static Input state for later tests. Half a second at x
        // speed 4 gives x = 2.
        Input.mouseButtonHeld[0] = false;
        Assert.Equal(new Vector3(2, 0, 0), ball.transform.position);
        ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
        Assert.Equal(0, menus);
        ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = sphere });
        Assert.Equal(1, menus);
    }
}

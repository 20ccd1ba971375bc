// The game's start: plays the host's part, on the engine stand-in in stubs/. It builds the levels
// in code, drives the road for the given seconds (10 unless given) with the left mouse button
// held, then delivers the car's crash into the wall and the ball's touch of its Sphere.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

int seconds = args.Length > 0 ? int.Parse(args[0]) : 10;
Text scoretext = new Text(), menuText = new Text(), loadText = new Text();
GameObject car = null, wall = null, ball = null, sphere = null;

Application.levels["0"] = () => {
    car = new GameObject();
    car.AddComponent<WallScoreKeeper>().scoretext = scoretext;
    car.AddComponent<VelocityMover>().Velocity = new Vector2(0, 2);
    wall = new GameObject { tag = "Wall" };
    dynamic[] spawners = {
        new GameObject().AddComponent<SpawningOrangeCar>(), new GameObject().AddComponent<SpawningOrangeCar2>(),
        new GameObject().AddComponent<SpawningPoliceCar>(), new GameObject().AddComponent<SpawningRoadDestruct>(),
        new GameObject().AddComponent<SpawningVan>(), new GameObject().AddComponent<SpawningVan2>(),
    };
    foreach (dynamic spawner in spawners) {
        GameObject traffic = new GameObject { tag = "Traffic" };
        traffic.AddComponent<VelocityMover>().Velocity = new Vector2(0, -3);
        // A prefab: the template stays outside the level; its copies drive for 3 s.
        Engine.objects.Remove(traffic);
        spawner.OBJ = traffic;
        spawner.destructtime = 3;
    }
    ball = new GameObject();
    sphere = new GameObject();
    DragBall drag = ball.AddComponent<DragBall>();
    drag.Ball = ball;
    drag.Sphere = sphere;
    drag.Velocity = new Vector2(1, 0);
};
Application.levels["MainMenu"] = () => {
    new GameObject().AddComponent<ScoreMenu>().HighScore = menuText;
    new GameObject().AddComponent<HighScoreLoad>().highscoretext = loadText;
};

Application.LoadLevel("0");
Input.mouseButtonHeld[0] = true;
for (int frame = 1; frame <= seconds * 4; frame++) {
    Engine.Step(0.25f);
    if (frame % 4 == 0) {
        Console.WriteLine($"{frame / 4} s: {scoretext.text}, traffic cars: {Engine.objects.Count(obj => obj.tag == "Traffic")}");
    }
}
Console.WriteLine("The car crashes into the wall.");
car.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = wall });
Console.WriteLine("The ball touches its Sphere.");
ball.SendMessage("OnCollisionEnter", new Collision { gameObject = sphere });
Engine.Step(0.25f);
Console.WriteLine(menuText.text);
Console.WriteLine(loadText.text);

/*
 * Creates each scene's objects in code when the engine asks for a scene by name, because Host
 * gives Build to SceneManager as its builder. Each scene method makes GameObjects through Make and
 * its wrappers, and each GameObject joins the engine's object list as it is constructed. The
 * method then fills the behaviours' fields with the objects it has just made. Objects made with
 * shown false, and anything under them, get no engine calls and no contacts while inactive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example;

/// <summary>
/// Builds each scene's objects in code, as Unity's scene files would: names, tags, components,
/// inspector values and every field the scene sets wired to a real object.
/// </summary>
public static class Scenes
{
    /// <summary>The penguin's material and its three skins: assets, so they last across scenes.</summary>
    public static readonly Material PenguinMaterial = new Material { name = "Penguin" };
    static readonly Texture[] skins = { new Texture { name = "Skin1" }, new Texture { name = "Skin2" }, new Texture { name = "Skin3" } };

    public static void Build(string scene)
    {
        // Any name other than Main or Nivel1 builds Bonus, so an unknown name still builds a
        // scene.
        if (scene == "Main") MainMenu();
        else if (scene == "Nivel1") Nivel1();
        else Bonus();
    }

    static GameObject Make(string name, GameObject parent = null, bool shown = true, string tag = "Untagged", float x = 0, float y = 0)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, y, 0);
        made.SetActive(shown);
        return made;
    }

    static Text Label(string name, GameObject parent = null, bool shown = true, string text = "")
    {
        var label = Make(name, parent, shown).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>An object with a Collider and a Renderer.</summary>
    static GameObject Solid(string name, GameObject parent = null, string tag = "Untagged", bool trigger = false, float x = 0, float y = 0)
    {
        var solid = Make(name, parent, true, tag, x, y);
        // A trigger makes Physics.Touch send OnTriggerEnter instead of OnCollisionEnter to both
        // sides of a contact.
        solid.AddComponent<Collider>().isTrigger = trigger;
        solid.AddComponent<Renderer>();
        return solid;
    }

    static void MainMenu()
    {
        var splash = Make("Splash");
        Make("SplashScreen").AddComponent<splasherScreen>().splash = splash;
        var menu = Make("Menu").AddComponent<Salir>();
        menu.creditos = Make("Credits", shown: false);
        menu.controles = Make("Controls", shown: false);
        menu.charas = Make("Characters", shown: false);
        var select = menu.charas.AddComponent<SelectChar>();
        select.mat = PenguinMaterial;
        select.img = skins;
        // These three are hidden. The two Lock objects below are shown, but all five stay inactive
        // in the hierarchy until Characters itself is made active.
        select.got = new[] { Make("Got1", menu.charas, false), Make("Got2", menu.charas, false), Make("Got3", menu.charas, false) };
        select.active = new[] { Make("Lock1", menu.charas), Make("Lock2", menu.charas) };
        select.texto = Label("Total", menu.charas);
    }

    static void Nivel1()
    {
        var penguin = Make("Penguin", tag: "Player");
        penguin.AddComponent<Rigidbody>();
        var character = penguin.AddComponent<Character>();
        character.anim = penguin.AddComponent<Animator>();
        character.anim.Play("Running");
        character.particles = penguin.AddComponent<ParticleSystem>();
        character.particles.Play();
        var head = Make("Head", penguin, y: 1);
        // The character gets two colliders: the penguin's own and the head's, one unit above it.
        character.collisionar = new[] { penguin.AddComponent<Collider>(), head.AddComponent<Collider>() };
        character.speed = 10;
        character.delimit = 0;
        character.turnSpeed = 2;
        character.jumpHeight = 2;
        character.gravity = 20;
        character.maxVelocityChange = 1;

        var score = Make("Score").AddComponent<Score>();
        score.txtScore = Label("ScoreText", text: "Score: 0");
        score.txtBest = Label("BestText", text: "Best: 0");
        score.txtDisplay = Label("RecordText", shown: false);
        character.textScore = Label("TrickText", shown: false);
        var gameOver = Make("GameOver").AddComponent<GameOver>();
        gameOver.endCanvas = Make("EndCanvas", shown: false);
        // The chained assignment gives GameOver and the character the same Score instance.
        gameOver.scorer = character.scoreando = score;
        // In the same way, the character and the head's GolpeCabeza share one GameOver.
        character.go = head.AddComponent<GolpeCabeza>().go = gameOver;

        var waves = Make("Waves").AddComponent<Waves>();
        waves.meshs = new[] { Wave("Wave1", 0), Wave("Wave2", 300) };
        waves.speed2 = 30;
        // This is a hidden holder. Coin, Shark and Bird under it are active themselves but
        // inactive in the hierarchy, so the engine calls none of their methods and OverlapSphere
        // ignores them. Copies made by Instantiate have no parent and keep activeSelf true, so
        // they are live.
        var prefabs = Make("Prefabs", shown: false);
        var dificultad = Make("Dificultad").AddComponent<Dificultad>();
        dificultad.olas = waves;
        dificultad.scorer = score;
        dificultad.moneda = Solid("Coin", prefabs, "Coins");
        dificultad.moneda.AddComponent<Coins>().speed = -20;
        dificultad.tiburon = Solid("Shark", prefabs);
        dificultad.tiburon.AddComponent<Folloow>();
        dificultad.ave = Solid("Bird", prefabs);
        var bird = dificultad.ave.AddComponent<Folloow>();
        bird.yDirection = true;
        bird.rotateSpeed = 2;

        Solid("Limit", x: -60).AddComponent<DeleteAll>().go = gameOver;
        var camera = Make("Camera");
        // Make always puts z at 0, so the camera's depth of -10 has to be set here.
        camera.transform.position = new Vector3(10, 5, -10);
        camera.AddComponent<FollowTarget2>().target = penguin.transform;
    }

    /// <summary>A wave tile: its own flat 11 x 11 plane mesh, in rows of 11 vertices, and a collider on it.</summary>
    static GameObject Wave(string name, float x)
    {
        var wave = Make(name, tag: "Waves", x: x);
        var plane = new Vector3[121];
        // Vertex i sits at column i % 11 and row i / 11, shifted by 5 so the grid runs from -5 to
        // 5 in x and z. For example, i 0 gives (-5, 0, -5), i 12 gives (-4, 0, -4) and i 120 gives
        // (5, 0, 5).
        for (int i = 0; i < plane.Length; i++) plane[i] = new Vector3(i % 11 - 5, 0, i / 11 - 5);
        var mesh = new Mesh { name = name + " plane", vertices = plane };
        wave.AddComponent<MeshFilter>().mesh = mesh;
        // The filter and the collider hold the same Mesh, so vertices set on it reach both. The
        // vertices property copies arrays in and out, so an edited array must be assigned back.
        wave.AddComponent<MeshCollider>().sharedMesh = mesh;
        return wave;
    }

    static void Bonus()
    {
        var ball = Solid("Ball", y: -3);
        var player = ball.AddComponent<BallPlayer>();
        player.starsContainer = Make("StarsContainer");
        for (int i = 1; i <= 3; i++) Make("StarIcon" + i, player.starsContainer, false);
        player.end = Make("End", shown: false);

        player.timers = Make("Timer");
        var timer = player.timers.AddComponent<Timer>();
        timer.textoImprimir = Label("TimerText");
        timer.textoFin = Label("FinText");
        timer.textoMejor = Label("BestText");
        timer.textoScore = Label("ScoreText", text: "Score: 0");
        timer.panelFin = Make("EndPanel", shown: false);
        timer.playerB = ball;
        // The star template is a trigger tagged "Sta", under its own hidden Prefabs root.
        player.timers.AddComponent<Instantiate>().star = Solid("Star", Make("Prefabs", shown: false), "Sta", true);

        string[] rings = { "Aro", "Aro2", "Aro3" };
        for (int i = 0; i < 3; i++)
        {
            // For i 0, 1 and 2 the rings stand at x -6, 0 and 6, at y 11. Each has trigger cubes
            // one unit below and one unit above, tagged Aro, Aro2 and Aro3.
            var ring = Make("Ring" + (i + 1), x: 6 * i - 6, y: 11);
            // Every ring names its cubes Cube1 and Cube2, so Host needs a path such as
            // "Ring2/Cube1" to reach any cube after the first.
            Solid("Cube1", ring, rings[i], true, 6 * i - 6, 10);
            Solid("Cube2", ring, rings[i], true, 6 * i - 6, 12);
        }

        var water1 = Water("Water1", -6);
        var water2 = Water("Water2", 6);
        var pumps = Make("Pumps");
        var scale = pumps.AddComponent<Agrandar>();
        scale.sphere1 = water1;
        scale.sphere2 = water2;
        scale.MaxWater = 3;
        scale.speed = 2;
        var radius = pumps.AddComponent<AgrandarColl>();
        radius.sphere1 = water1;
        radius.sphere2 = water2;
        radius.MaxWater = 1.5f;
        radius.speed = 2;
    }

    /// <summary>A water sphere at rest, as Unity makes one: scale 1, collider radius 0.5.</summary>
    static SphereCollider Water(string name, float x)
    {
        var water = Make(name, x: x, y: -6);
        water.AddComponent<Renderer>();
        var sphere = water.AddComponent<SphereCollider>();
        sphere.radius = 0.5f;
        return sphere;
    }
}

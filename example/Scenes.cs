// The game's scenes, built in code as the Unity editor would have saved them: just the objects,
// components, tags and names that the scripts' fields and look-ups need, every button wired to its
// handler. Art is left out: an Image stands for anything the player sees.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Still birds of the species that each stage counts, the one bird it leaves uncounted where it
    /// filters by name, and the bird that circles overhead. Fire.fire's rules decide what counts.</summary>
    static readonly (string bird, int count, string uncounted, string flier)[] Stages =
    {
        ("Duck", 4, "Pigeon", "Crow"),        // BhLevel1: Duck, Crow, ScareBird
        ("Seagull", 5, "Duck", "Crow"),       // BhLevel2: Seagull, Crow
        ("Duck", 5, null, "Pigeon"),          // BhLevel3: every bird
        ("Sparrow", 8, null, "Seagull"),      // BhLevel4: every bird
        ("Crow", 10, null, "Vulture"),        // BhLevel5: every bird
        ("Pigeon", 10, "Duck", "Seagull"),    // BhLevel6: Seagull, Pigeon
        ("Duck", 8, null, "Crow"),            // BhLevel7: every bird
        ("Sparrow", 7, "Crow", "Pigeon"),     // BhLevel8: Sparrow
        ("Vulture", 4, "Crow", "Vulture"),    // BhLevel9: Vulture
        ("Seagull", 10, null, "Crow"),        // BhLevel10: every bird
    };
    static readonly string[] Flying = { "Pigeon", "Seagull", "Sparrow", "Crow", "Vulture" };
    static readonly Vector3 Eye = new Vector3(0, 2, 0);

    public static string Build(int index) => index == 0 ? MainMenu() : index == 1 ? Picker() : Stage(index - 1);

    static string MainMenu()
    {
        var menu = Obj("Menu").AddComponent<MainMenuScene>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.play = Btn("Play", menu.Play);
        menu.moreApps = Btn("MoreGames", menu.MoreGames);
        menu.removeAds = Img("RemoveAds").gameObject;
        menu.panel = Img("Shade", active: false).gameObject;
        menu.exitScreen = Img("ExitDialog", active: false);
        menu.no = Btn("No", menu.noResume, menu.exitScreen);
        menu.yes = Btn("Yes", menu.yesExit, menu.exitScreen);
        menu.noSound = menu.no.gameObject;
        return "MainMenu";
    }

    static string Picker()
    {
        var picker = Obj("Picker").AddComponent<LevelSelection>();
        var menu = picker.gameObject.AddComponent<MainMenu>();
        picker.levels = new Image[10];
        picker.img = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            picker.levels[i] = Img("Level" + (i + 1), active: i == 0);
            picker.img[i] = Img("Picture" + (i + 1), active: i == 0);
        }
        picker.locked = Img("Lock");
        picker.leftbtn = Btn("Left", picker.left);
        picker.rightbtn = Btn("Right", picker.right);
        picker.selectbtn = Btn("Select", picker.okey);
        picker.backbtn = menu.backbtn = Btn("Back", menu.home);
        picker.lockDialog = Img("LockDialog", active: false);
        Btn("LockOK", picker.lockOkBtn, picker.lockDialog);
        picker.loadImage = Img("Loading", active: false);
        return "LevelSelection";
    }

    static string Stage(int stage)
    {
        var camera = Obj("MainCamera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        camera.transform.position = Eye;
        // The touch panel comes before the gun, so a drag turns the camera before Fire aims in that frame.
        var touch = Obj("TouchPanel").AddComponent<TouchInput>();
        touch.cam = camera;
        var rifle = Obj("Rifle");
        rifle.transform.position = Eye;
        var gun = rifle.AddComponent<Fire>();
        rifle.AddComponent<AudioSource>();
        gun.gunAnimator = rifle.AddComponent<Animator>();
        gun.gunFire = AudioClip.Create("shot", 44100, 1, 44100, false);
        gun.reload = AudioClip.Create("reload", 44100, 1, 44100, false);
        var scope = camera.gameObject.AddComponent<ZoomView>();
        scope.cam = camera;
        scope.rifle = rifle;
        scope.zoomImage = gun.zoomImage = Img("Scope", active: false).gameObject;
        scope.white = gun.white = Img("White").gameObject;
        scope.red = gun.red = Img("Red", active: false).gameObject;
        gun.muzzle = Img("Muzzle", active: false).gameObject;

        var level = Obj("Level").AddComponent<LevelManager>();
        var menu = Obj("Menus").AddComponent<MainMenu>();
        var retry = menu.gameObject.AddComponent<RestartGame>();
        menu.touchPanel = level.touchpanel = touch.gameObject;
        menu.fire = level.fire = Btn("Fire", gun.fire);
        menu.zoom = level.zoom = Btn("Zoom", scope.zoom);
        menu.pausebtn = level.pausebtn = Btn("Pause", menu.pause);
        menu.reviewBtn = Btn("ObjectivesBtn", menu.ObjectiveReview);
        var points = Obj("Points");
        points.AddComponent<UpdatePoints>().updatePoints = points.AddComponent<Text>();
        var bullets = Obj("Bullets");
        bullets.AddComponent<Text>();
        bullets.AddComponent<remainingBullets>();

        menu.objectivesScreen = Img("Objectives");
        Btn("ObjectivesNext", menu.next, menu.objectivesScreen);
        menu.objectiveImg = Img("ObjectivesReview", active: false);
        Btn("Close", menu.close, menu.objectiveImg);
        menu.pauseDialogue = Img("PauseDialog", active: false);
        Btn("Resume", menu.resume, menu.pauseDialogue);
        Btn("Restart", menu.restart, menu.pauseDialogue);
        Btn("MainMenu", menu.back, menu.pauseDialogue);
        menu.levelCompletion = level.LevelComplete = Img("LevelComplete", active: false);
        Btn("WinNext", menu.ok, menu.levelCompletion);
        Btn("WinReplay", menu.onCompletionrestart, menu.levelCompletion);
        Btn("WinHome", menu.onCompletionhome, menu.levelCompletion);
        menu.gameOver = level.gameOver = Img("GameOver", active: false);
        Btn("LoseHome", menu.OnGameOverback, menu.gameOver);
        Btn("LoseRestart", menu.OnGameOverrestart, menu.gameOver);
        Btn("Retry", retry.restart, menu.gameOver);
        menu.reviewImage = Img("RatePrompt", active: false);
        Btn("RateNo", menu.no, menu.reviewImage);
        Btn("Rate", menu.review, menu.reviewImage);
        menu.loadImage = Img("Loading", active: false);

        // Still birds at eye level, 20 units out, one every 7 degrees of yaw from straight ahead.
        var (bird, count, uncounted, flier) = Stages[stage - 1];
        var still = Enumerable.Repeat(bird, count).Concat(uncounted == null ? new string[0] : new[] { uncounted }).ToArray();
        for (int i = 0; i < still.Length; i++) Bird(still[i], Ahead(7 * i, 0));
        var circle = Enumerable.Range(0, 6).Select(k => new Vector3(20 * MathF.Cos(k * MathF.PI / 3), 15, 20 * MathF.Sin(k * MathF.PI / 3))).ToArray();
        Fly(Bird(flier, circle[0]), true, circle);
        if (stage == 1)
        {
            // A tree to the left whose shot startles the ScareBird on top of it.
            var tree = Obj("Tree");
            tree.transform.position = Ahead(-7, 0);
            tree.AddComponent<BoxCollider>().size = new Vector3(2, 6, 2);
            Obj("Trunk", tree.transform);
            Obj("Leaves", tree.transform);
            var scared = Obj("ScareBird", tree.transform);
            scared.tag = "ScareBird";
            scared.transform.position = Ahead(-7, 3.5f);
            scared.AddComponent<BoxCollider>();
            scared.AddComponent<Animator>();
            Fly(scared, false, Ahead(-15, 8), Ahead(0, 12), Ahead(15, 16)).enabled = false;
        }
        return "BhLevel" + stage;
    }

    static Vector3 Ahead(float yaw, float height) =>
        Eye + new Vector3(20 * MathF.Sin(yaw * Mathf.Deg2Rad), height, 20 * MathF.Cos(yaw * Mathf.Deg2Rad));

    static GameObject Bird(string name, Vector3 position)
    {
        var bird = Obj(name);
        bird.transform.position = position;
        bird.AddComponent<BoxCollider>();
        bool flying = Flying.Contains(name);
        bird.tag = flying ? "BirdFlying" : "BirdOnGround";
        if (flying) bird.AddComponent<Animation>();
        else bird.AddComponent<Animator>();
        return bird;
    }

    /// <summary>Puts the bird on a path of its own whose nodes are the path object's children.</summary>
    static Way_Points Fly(GameObject bird, bool circular, params Vector3[] nodes)
    {
        var path = Obj(bird.name + "Path").AddComponent<PathWay>();
        path.isCircular = circular;
        var follower = bird.AddComponent<Way_Points>();
        follower.path = path;
        follower.speed = 6;
        follower.turnSpeed = 3;
        // Way_Points.Start holds a follower still unless it has a custom start node: here its first node.
        follower.isCustomStart = true;
        // PathWay runs in edit mode, so the saved scene already holds its nodes.
        path.nodes = new Transform[nodes.Length];
        for (int i = 0; i < nodes.Length; i++)
        {
            var node = Obj(path.name + (i + 1), path);
            node.transform.position = nodes[i];
            path.nodes[i] = node.transform;
            if (i == 0) follower.objectToMoveTowards = node.transform;
        }
        return follower;
    }

    static GameObject Obj(string name, Component parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        o.transform.parent = parent?.transform;
        return o;
    }

    static Image Img(string name, Component parent = null, bool active = true) => Obj(name, parent, active).AddComponent<Image>();

    static Button Btn(string name, UnityAction onClick, Component parent = null)
    {
        var o = Obj(name, parent);
        o.AddComponent<Image>();
        o.AddComponent<AudioSource>();
        var button = o.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}

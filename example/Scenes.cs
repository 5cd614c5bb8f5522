// The host's part: builds in code the two scenes that Unity would load from its scene files.
// Art is a blank placeholder.
using TMPro;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("MainMenu", BuildMainMenu);
        Engine.AddScene("MainGame", BuildMainGame);
    }

    static void BuildMainMenu()
    {
        Make("HighScoreManager").AddComponent<HighScoreManager>();
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.highscoreText = Make("HighscoreText").AddComponent<TextMeshProUGUI>();
        menu.creditScreen = Make("CreditScreen");
        menu.creditScreen.SetActive(false);
    }

    static void BuildMainGame()
    {
        // Follows the player at home; the start road's zone turns scrolling on.
        var camera = Make("Main Camera", "MainCamera", x: 6);
        camera.AddComponent<BoxCollider2D>();
        camera.AddComponent<CameraController>().scroll = false;

        var player = Make("Player", "Player", x: 6);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Player>();

        var game = Make("GameManager").AddComponent<GameManager>();
        var sounds = game.gameObject;
        game.music = sounds.AddComponent<AudioSource>();
        game.doorClose = sounds.AddComponent<AudioSource>();
        game.pickupAudio = sounds.AddComponent<AudioSource>();
        game.addHealth = sounds.AddComponent<AudioSource>();
        game.bell = sounds.AddComponent<AudioSource>();
        game.pizzaUp = sounds.AddComponent<AudioSource>();
        game.pizzaDown = sounds.AddComponent<AudioSource>();
        game.dayText = Make("DayText").AddComponent<TextMeshProUGUI>();
        game.numPaperAirplanesText = Make("PaperAirplanesText").AddComponent<TextMeshProUGUI>();
        game.numSodaText = Make("SodaText").AddComponent<TextMeshProUGUI>();
        game.pizzas = new GameObject[5];
        game.pizza = Engine.Prefab(Make("Pizza"));
        game.healthBar = Make("HealthBar");
        game.pizzaDrop = Body("PizzaDrop");
        game.gameOverText = Make("GameOverText");
        game.gameOverText.SetActive(false);
        game.smallExplosion = Engine.Prefab(Make("SmallExplosion"));
        game.smallExplosion.AddComponent<SpriteRenderer>();
        game.bigExplosion = Engine.Prefab(Make("BigExplosion"));
        game.bigExplosion.AddComponent<SpriteRenderer>();

        game.Home = BuildHome();
        game.Classroom = SchoolRoom("Classroom");
        game.Hallway = SchoolRoom("Hallway");
        game.Cafeteria = SchoolRoom("Cafeteria");
        game.Gym = SchoolRoom("Gym");
        game.PrincipalOffice = SchoolRoom("PrincipalOffice");
        game.StartRoad = Road("StartRoad", true);
        game.EndRoad = Road("EndRoad", false);

        game.PatrolEnemy = Body("PatrolEnemy", "Enemy").AddComponent<PatrolEnemy>().gameObject;
        game.ChaseEnemy = Body("ChaseEnemy", "Enemy").AddComponent<ChaseEnemy>().gameObject;
        var shooter = Body("ProjectileEnemy", "Enemy").AddComponent<ProjectileEnemy>();
        shooter.projectile = Body("Projectile").AddComponent<Item>().gameObject;
        game.ProjectileEnemy = shooter.gameObject;
        var soosy = Body("Soosy", "Enemy").AddComponent<Sally>();
        soosy.kiss = Body("Kiss").AddComponent<Kiss>().gameObject;
        game.Soosy = soosy.gameObject;
        var principle = Body("Principle", "Enemy").AddComponent<Principle>();
        principle.reportCard = Body("ReportCard").AddComponent<Item>().gameObject;
        game.Principle = principle.gameObject;
        game.Nerd = Engine.Prefab(Make("Nerd"));
        game.GymTeacher = Engine.Prefab(Make("GymTeacher"));
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null)
            made.transform.parent = parent.transform;
        made.transform.position = new Vector2(x, 0);
        return made;
    }

    // A prefab that moves by its velocity and is touched through its collider.
    static GameObject Body(string name, string tag = "Untagged")
    {
        var body = Engine.Prefab(Make(name, tag));
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        return body;
    }

    static GameObject BuildHome()
    {
        var home = Engine.Prefab(Make("Home"));
        home.AddComponent<Room>().firstDoor = AddDoor(home, 31);
        var bed = Make("Bed", parent: home, x: 2).AddComponent<Bed>();
        bed.lunchSpot = Make("LunchSpot", parent: bed.gameObject, x: 10).transform;
        bed.deskSpot = Make("DeskSpot", parent: bed.gameObject, x: 14).transform;
        bed.arrow = Make("Arrow", parent: bed.gameObject, x: 2);
        bed.soda = Body("Soda").AddComponent<Bottle>().gameObject;
        bed.apple = Body("Apple").AddComponent<Apple>().gameObject;
        bed.paper = Body("Paper");
        return home;
    }

    // 32 units wide, as GameManager's offsets say: the entrance, then the exit.
    static GameObject SchoolRoom(string name)
    {
        var room = Engine.Prefab(Make(name));
        AddDoor(room, 1);
        AddDoor(room, 31);
        return room;
    }

    static Door AddDoor(GameObject room, float x)
    {
        var door = Make("Door", "Door", room, x);
        door.AddComponent<BoxCollider2D>();
        door.AddComponent<SpriteRenderer>();
        var script = door.AddComponent<Door>();
        script.openSprite = new Sprite { name = "DoorOpen" };
        script.closedSprite = new Sprite { name = "DoorClosed" };
        return script;
    }

    static GameObject Road(string name, bool startScroll)
    {
        var road = Engine.Prefab(Make(name));
        Make("ScrollZone", parent: road, x: 16).AddComponent<AffectScroll>().startScroll = startScroll;
        return road;
    }
}

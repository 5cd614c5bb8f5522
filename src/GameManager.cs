/*
 * Builds the game's levels as a strip of rooms laid left to right along x, counts days, keeps the
 * pizza health icons in step with the player's health, and ends the game. Start builds the first
 * level while day is still 0, then calls IncrementDay, which needs the home room that
 * GenerateLevel stored in currentRoom. Each Generate method places its prefab at currentOffset and
 * then advances it by that piece's width, so pieces never overlap and each new level continues
 * after the previous end road. Update watches the exit door of the final school room and builds
 * the next level when it opens. Health lives on Player; AddHealth and SubtractHealth expect the
 * new value to be set first and add or remove the matching icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public float scrollSpeed = 6;
    public bool home = true;

    /// <summary>
    /// Days reached so far; 0 until Start's first IncrementDay, and also the value saved as the
    /// high score on game over.
    /// </summary>
    public int day = 0;

    /// <summary>
    /// Set by GameOver; Item and Kiss check it to ignore hits once the game has ended.
    /// </summary>
    [HideInInspector]
    public bool gameOver = false;

    public AudioSource music;
    public AudioSource doorClose;
    public AudioSource pickupAudio;
    public AudioSource addHealth;
    public AudioSource bell;
    public AudioSource pizzaUp;
    public AudioSource pizzaDown;


    public TextMeshProUGUI dayText;
    public TextMeshProUGUI numPaperAirplanesText;
    public TextMeshProUGUI numSodaText;

    /// <summary>
    /// Health icons indexed by slot: slot n holds the icon for health point n+1, so FullHealth's
    /// cap of 5 needs at least five entries.
    /// </summary>
    public GameObject[] pizzas;
    public GameObject pizza;
    public GameObject healthBar;
    public GameObject pizzaDrop;

    public GameObject gameOverText;

    public GameObject smallExplosion;
    public GameObject bigExplosion;

    public GameObject Home;
    public GameObject Classroom;
    public GameObject Hallway;
    public GameObject Cafeteria;
    public GameObject Gym;
    public GameObject PrincipalOffice;
    public GameObject StartRoad;
    public GameObject EndRoad;

    public GameObject PatrolEnemy;
    public GameObject ChaseEnemy;
    public GameObject ProjectileEnemy;
    public GameObject Soosy;
    public GameObject Nerd;
    public GameObject Principle;
    public GameObject GymTeacher;

    /// <summary>
    /// X position where the next room or road goes; it is never reset, so every level extends to
    /// the right of the last.
    /// </summary>
    private float currentOffset = 0;
    /// <summary>
    /// Widths of each piece along x; each Generate method adds its own width after placing and
    /// spreads its enemies over that width.
    /// </summary>
    public float homeOffset = 32;
    public float classroomOffset = 32;
    public float hallwayOffset = 32;
    public float cafeteriaOffset = 32;
    public float gymOffset = 32;
    public float principalOfficeOffset = 32;
    public float roadOffset = 32;

    /// <summary>
    /// Home room of the newest level; IncrementDay resets its first door and Start asks its Bed for
    /// items.
    /// </summary>
    private Room currentRoom;
    /// <summary>
    /// Every generated school room overwrites this, so after GenerateLevel it is the exit of that
    /// level's final room.
    /// </summary>
    private Door lastDoor;
    /// <summary>
    /// True from the moment the final exit opens until the next IncrementDay.
    /// </summary>
    [HideInInspector]
    public bool levelComplete = false;


    /// <summary>
    /// Keeps Update from ringing the bell and rebuilding the level on every frame the door stays
    /// open; cleared in IncrementDay.
    /// </summary>
    private bool playedBell = false;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Must run before IncrementDay, which dereferences the currentRoom set here.
        GenerateLevel();
        IncrementDay();
        currentRoom.GetComponentInChildren<Bed>().GenerateItems();
    }

    // Update is called once per frame
    void Update()
    {
        // lastDoor is the exit of the last school room built, so when that exit opens the bell
        // rings once per day, the level is complete and the next day's level is laid after it.
        if (!playedBell && lastDoor.open)
        {
            bell.Play();
            playedBell = true;
            levelComplete = true;
            // The new level starts after this one's end road, and lastDoor now refers to the new
            // level's final exit.
            GenerateLevel();
        }
    }

    public void GenerateLevel()
    {
        GenerateHome();
        GenerateStartRoad();
        
        int numRooms = 1;
        int maxRooms = 3;
        // maxRooms is an exclusive bound on room indices: days 0 to 2 give 3 rooms from 0 to 3 (no
        // principal office), days 3 to 5 give 4 rooms from 0 to 4, and later days 5 rooms. The
        // tier uses day at build time, so the level built during day 2 has 3 rooms.
        if(day <= 2)
        {
            numRooms = 3;
            maxRooms = 4;
        } else if(day <= 5)
        {
            numRooms = 4;
            maxRooms = 5;
        } else
        {
            numRooms = 5;
            maxRooms = 5;
        }

        int lastRoom = -1;
        int rand = 0;
        for(int i = 0; i < numRooms; i++)
        {
            // Redraws until the room differs from the previous one, so no two neighbouring rooms
            // match, though a room may recur later in the level.
            do
            {
                rand = Random.Range(0, maxRooms);
            } while (rand == lastRoom);
            lastRoom = rand;

            GenerateNextRoom(rand);
        }

        
        GenerateEndRoad();
    }

    public void GenerateNextRoom(int roomNum)
    {
        switch (roomNum)
        {
            case 0:
                GenerateClassroom();
                break;
            case 1:
                GenerateHallway();
                break;
            case 2:
                GenerateCafeteria();
                break;
            case 3:
                GenerateGym();
                break;
            case 4:
                GeneratePrincipalOffice();
                break;
        }
    }

    public void AddHealth()
    {
        // Expects health already incremented: at health 3 the new icon goes into slot 2.
        pizzas[Player.instance.health - 1] = Instantiate(pizza, healthBar.transform);
        pizzaUp.Play();
    }

    public void SubtractHealth()
    {
        // Expects health already decremented, so pizzas[health] is the icon just lost; going from
        // 4 to 3 destroys slot 3. At -1 no slot is removed and only the sound plays.
        if(Player.instance.health > -1)
        {
            Destroy(pizzas[Player.instance.health]);
        }

        pizzaDown.Play();
    }

    public void IncrementDay()
    {
        day++;
        dayText.text = "Day: " + day;
        // Game speed grows by a sixth per day: day 1 runs at 1x, day 4 at 1.5x, day 7 at 2x.
        Time.timeScale = 1 + (day - 1) / 6f;
        StartCoroutine(FullHealth());

        levelComplete = false;
        // Opening and then silently closing puts the home's first door back in its closed state
        // for the new day.
        currentRoom.firstDoor.OpenDoor();
        currentRoom.firstDoor.CloseDoorNoSound();
        playedBell = false;
    }

    public IEnumerator FullHealth()
    {
        // Refills to 5 one point at a time; from health 0 the first two points are each followed
        // by a half-second pause and the last three arrive together. The pause is in scaled time,
        // so it shortens as timeScale rises.
        for (int i = Player.instance.health; i < 5; i++)
        {
            Player.instance.health++;
            AddHealth();
            if (i < 2)
                yield return new WaitForSeconds(0.5f);
        }
    }

    public void GenerateHome()
    {
        GameObject room = Instantiate(Home, new Vector2(currentOffset, 0), Quaternion.identity);

        // Only this method assigns currentRoom, so it always refers to a Home.
        currentRoom = room.GetComponent<Room>();
        currentOffset += homeOffset;
    }

    public void GenerateStartRoad()
    {
        Instantiate(StartRoad, new Vector2(currentOffset, 0), Quaternion.identity);

        currentOffset += roadOffset;
    }

    public void GenerateEndRoad()
    {
        Instantiate(EndRoad, new Vector2(currentOffset, 0), Quaternion.identity);

        currentOffset += roadOffset;
    }

    public void GenerateClassroom()
    {
        GameObject room = Instantiate(Classroom, new Vector2(currentOffset, 0), Quaternion.identity);

        // The second Door in the room's hierarchy is taken as the room's exit.
        lastDoor = room.GetComponentsInChildren<Door>()[1];

        // Four fixed enemies at 1/5 to 4/5 of the width; with a width of 32 they sit 6.4, 12.8,
        // 19.2 and 25.6 past the room's start.
        Instantiate(ChaseEnemy, new Vector2(currentOffset + 1 * classroomOffset / 5, 0), Quaternion.identity);
        Instantiate(PatrolEnemy, new Vector2(currentOffset + 2 * classroomOffset / 5, 0), Quaternion.identity);
        Instantiate(ChaseEnemy, new Vector2(currentOffset + 3 * classroomOffset / 5, 0), Quaternion.identity);
        Instantiate(ProjectileEnemy, new Vector2(currentOffset + 4 * classroomOffset / 5, 0), Quaternion.identity);
        // Day divided by a random factor from 1.8 to 2.2, rounded and capped at 8: day 0 gives
        // none, day 5 gives 2 or 3, and from day 17 on the result is always 8.
        int numExtraEnemies = Mathf.Clamp(Mathf.RoundToInt(instance.day / Random.Range(1.8f, 2.2f)), 0, 8);
        for (int i = 0; i < numExtraEnemies; i++)
        {
            // Each branch draws a new Random.value, so the odds chain to about 16% Soosy, 28%
            // ChaseEnemy, 19% PatrolEnemy and 38% ProjectileEnemy, each placed between 20% and 80%
            // of the width.
            if (Random.value < 0.16f)
            {
                Instantiate(Soosy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * classroomOffset, 0), Quaternion.identity);
            }
            else if (Random.value < 0.33f)
            {
                Instantiate(ChaseEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * classroomOffset, 0), Quaternion.identity);
            }
            else if (Random.value < 0.33f)
            {
                Instantiate(PatrolEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * classroomOffset, 0), Quaternion.identity);
            } else
            {
                Instantiate(ProjectileEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * classroomOffset, 0), Quaternion.identity);
            }
        }

        currentOffset += classroomOffset;
    }

    public void GenerateHallway()
    {
        GameObject room = Instantiate(Hallway, new Vector2(currentOffset, 0), Quaternion.identity);

        lastDoor = room.GetComponentsInChildren<Door>()[1];

        Instantiate(PatrolEnemy, new Vector2(currentOffset + 1 * hallwayOffset / 5, 0), Quaternion.identity);
        Instantiate(ChaseEnemy, new Vector2(currentOffset + 2 * hallwayOffset / 5, 0), Quaternion.identity);
        Instantiate(PatrolEnemy, new Vector2(currentOffset + 3 * hallwayOffset / 5, 0), Quaternion.identity);
        Instantiate(Soosy, new Vector2(currentOffset + 4 * hallwayOffset / 5, 0), Quaternion.identity);

        int numExtraEnemies = Mathf.Clamp(Mathf.RoundToInt(instance.day / Random.Range(1.8f, 2.2f)), 0, 8);
        for (int i = 0; i < numExtraEnemies; i++)
        {
            // With a fresh draw per branch this gives 16% Soosy and 42% each for ChaseEnemy and
            // PatrolEnemy.
            if (Random.value < 0.16f)
            {
                Instantiate(Soosy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * hallwayOffset, 0), Quaternion.identity);
            } else if(Random.value < 0.5f)
            {
                Instantiate(ChaseEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * hallwayOffset, 0), Quaternion.identity);
            } else
            {
                Instantiate(PatrolEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * hallwayOffset, 0), Quaternion.identity);
            }
        }

        currentOffset += hallwayOffset;
    }

    public void GenerateCafeteria()
    {
        GameObject room = Instantiate(Cafeteria, new Vector2(currentOffset, 0), Quaternion.identity);

        lastDoor = room.GetComponentsInChildren<Door>()[1];

        Instantiate(ProjectileEnemy, new Vector2(currentOffset + 1 * cafeteriaOffset / 5, 0), Quaternion.identity);
        Instantiate(ChaseEnemy, new Vector2(currentOffset + 2 * cafeteriaOffset / 5, 0), Quaternion.identity);
        Instantiate(ProjectileEnemy, new Vector2(currentOffset + 3 * cafeteriaOffset / 5, 0), Quaternion.identity);
        Instantiate(ProjectileEnemy, new Vector2(currentOffset + 4 * cafeteriaOffset / 5, 0), Quaternion.identity);

        int numExtraEnemies = Mathf.Clamp(Mathf.RoundToInt(instance.day / Random.Range(1.8f, 2.2f)), 0, 8);
        for (int i = 0; i < numExtraEnemies; i++)
        {
            // Chained draws give 16% Soosy and 42% each for ChaseEnemy and ProjectileEnemy.
            if (Random.value < 0.16f)
            {
                Instantiate(Soosy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * cafeteriaOffset, 0), Quaternion.identity);
            }
            else if (Random.value < 0.5f)
            {
                Instantiate(ChaseEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * cafeteriaOffset, 0), Quaternion.identity);
            }
            else
            {
                Instantiate(ProjectileEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * cafeteriaOffset, 0), Quaternion.identity);
            }
        }

        currentOffset += cafeteriaOffset;
    }

    public void GenerateGym()
    {
        GameObject room = Instantiate(Gym, new Vector2(currentOffset, 0), Quaternion.identity);

        lastDoor = room.GetComponentsInChildren<Door>()[1];

        Instantiate(ProjectileEnemy, new Vector2(currentOffset + 1 * gymOffset / 5, 0), Quaternion.identity);
        Instantiate(PatrolEnemy, new Vector2(currentOffset + 2 * gymOffset / 5, 0), Quaternion.identity);
        Instantiate(Soosy, new Vector2(currentOffset + 3 * gymOffset / 5, 0), Quaternion.identity);
        Instantiate(ProjectileEnemy, new Vector2(currentOffset + 4 * gymOffset / 5, 0), Quaternion.identity);

        int numExtraEnemies = Mathf.Clamp(Mathf.RoundToInt(instance.day / Random.Range(1.8f, 2.2f)), 0, 8);
        for (int i = 0; i < numExtraEnemies; i++)
        {
             // Chained draws give 16% Soosy and 42% each for PatrolEnemy and ProjectileEnemy.
             if (Random.value < 0.16f)
            {
                Instantiate(Soosy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * gymOffset, 0), Quaternion.identity);
            }
            else if (Random.value < 0.5f)
            {
                Instantiate(PatrolEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * gymOffset, 0), Quaternion.identity);
            }
            else
            {
                Instantiate(ProjectileEnemy, new Vector2(currentOffset + Random.Range(0.2f, 0.8f) * gymOffset, 0), Quaternion.identity);
            }
        }

        currentOffset += gymOffset;
    }

    public void GeneratePrincipalOffice()
    {
        GameObject room = Instantiate(PrincipalOffice, new Vector2(currentOffset, 0), Quaternion.identity);

        lastDoor = room.GetComponentsInChildren<Door>()[1];

        // A single Principle at 4/5 of the width, with no extra enemies whatever the day.
        Instantiate(Principle, new Vector2(currentOffset + 4 * principalOfficeOffset / 5, 0), Quaternion.identity);

        currentOffset += principalOfficeOffset;
    }

    public void GameOver()
    {
        if (gameOverText)
        {
            gameOverText.SetActive(true);
        }
        if (Player.instance.gameObject)
        {
            Destroy(Player.instance.gameObject);
        }

        // Freezing scaled time stops gameplay, which is why EndGame waits in real time.
        Time.timeScale = 0;
        gameOver = true;

        if(HighScoreManager.instance != null)
        {
            // Keeps the best day count across games because HighScoreManager survives scene loads;
            // skipped when no instance exists.
            HighScoreManager.instance.highscore = Mathf.Max(HighScoreManager.instance.highscore, day);
        }

        StartCoroutine(EndGame());
    }

    public IEnumerator EndGame()
    {
        // With timeScale at 0, a scaled WaitForSeconds would never finish and the menu would never
        // load.
        yield return new WaitForSecondsRealtime(3);
        SceneManager.LoadScene("MainMenu");
    }
}

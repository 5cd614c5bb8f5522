/*
 * Checks the MainGame layout and its day-to-day progression through the GameTest helpers. The
 * checks cover door and scroll-zone positions, enemy spacing in each room, room and enemy counts
 * per day, the day-one state at the bed, and what opening the exit and touching a bed do.
 * OpenLastExit and AssertItemsAt are shared by the later tests. OpenLastExit makes the rightmost
 * door complete the level, which the bed test needs before the day can advance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelIsLaidLeftToRightWithFourEnemiesInEachRoom()
    {
        Load("MainGame");
        var doors = Engine.All<Door>().Select(door => door.transform.position.x).OrderBy(x => x);
        Assert.Equal(new float[] { 31, 65, 95, 97, 127, 129, 159 }, doors);
        var zones = Engine.All<AffectScroll>();
        Assert.Equal(new float[] { 48, 176 }, zones.Select(zone => zone.transform.position.x));
        Assert.Equal(new[] { true, false }, zones.Select(zone => zone.startScroll));

        // Day 0 lays no extras: each room has its enemies at 1/5 to 4/5 of its width.
        var enemies = Engine.All<Enemy>().Select(enemy => enemy.transform.position.x / 6.4f).ToList();
        Assert.Equal(12, enemies.Count);
        // Every enemy must sit on a whole fifth.
        Assert.All(enemies, fifths => Assert.Equal(System.Math.Round(fifths), fifths, 0.001));
        // A whole fifth modulo 5 must be 1 to 4, which keeps enemies off both ends of each 32-unit
        // span; 13 % 5 = 3 passes.
        Assert.All(enemies, fifths => Assert.InRange(fifths % 5, 0.5, 4.5));
    }

    [Theory]
    [InlineData(2, 3, 5)]
    [InlineData(4, 4, 6)]
    [InlineData(6, 5, 7)]
    [InlineData(40, 5, 12)]
    public void RoomsAndExtraEnemiesFollowTheDay(int day, int rooms, int enemiesInRoom)
    {
        Load("MainGame");
        Game.day = day;
        // Four levels are generated at the same day, each appended after the ones already built,
        // so counts are taken before each call.
        for (int level = 0; level < 4; level++)
        {
            int doorsBefore = Engine.All<Door>().Count;
            int enemiesBefore = Engine.All<Enemy>().Count;
            Game.GenerateLevel();
            // After the doors already present and one more new door, the test takes every second
            // new door as a room entrance.
            var entrances = Engine.All<Door>().Skip(doorsBefore + 1).Where((door, i) => i % 2 == 0).ToList();
            var enemies = Engine.All<Enemy>().Skip(enemiesBefore).Select(enemy => enemy.transform.position.x).ToList();

            Assert.Equal(rooms, entrances.Count);
            for (int i = 0; i < rooms; i++)
            {
                string room = entrances[i].transform.parent.gameObject.name;
                // A room starts one unit left of its entrance and is 32 wide: an entrance at 65
                // counts enemies in [64, 96).
                float left = entrances[i].transform.position.x - 1;
                // PrincipalOffice always holds exactly one enemy, whatever the day.
                Assert.Equal(room == "PrincipalOffice" ? 1 : enemiesInRoom, enemies.Count(x => x >= left && x < left + 32));
                if (i > 0)
                    Assert.NotEqual(entrances[i - 1].transform.parent.gameObject.name, room);
                // Up to day 2 the office never appears.
                if (day <= 2)
                    Assert.NotEqual("PrincipalOffice", room);
            }
        }
    }

    [Fact]
    public void DayOneStartsWithFullHealthAndItemsAtTheBed()
    {
        Load("MainGame");
        Run(1.1f);
        Assert.Equal("Day: 1", Game.dayText.text);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(5, Player.health);
        Assert.All(Game.pizzas, slice => Assert.True(slice));
        Assert.True(Game.pizzaUp.isPlaying);

        // The first Room's firstDoor is the home door, which starts closed and solid.
        var homeDoor = Engine.All<Room>()[0].firstDoor;
        Assert.True(homeDoor.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(homeDoor.closedSprite, homeDoor.GetComponent<SpriteRenderer>().sprite);
        AssertItemsAt(Engine.All<Bed>()[0]);
    }

    [Fact]
    public void ExitOpeningRingsTheBellOnceAndLaysTheNextLevel()
    {
        Load("MainGame");
        OpenLastExit();
        Assert.True(Game.bell.isPlaying);
        Assert.True(Game.levelComplete);
        var homes = Engine.All<Room>();
        Assert.Equal(2, homes.Count);
        // The next level starts 192 units to the right.
        Assert.Equal(192, homes[1].transform.position.x);

        // The bell is stopped by hand, so staying silent for ten more frames shows it does not
        // ring again.
        Game.bell.Stop();
        Run(0.2f);
        Assert.False(Game.bell.isPlaying);
    }

    [Fact]
    public void BedStartsTheNextDayOnlyAfterTheBell()
    {
        Load("MainGame");
        // Before the exit has been opened, touching the bed must leave the day at 1.
        Touch(Engine.All<Bed>()[0], Player);
        Run(0.02f);
        Assert.Equal("Day: 1", Game.dayText.text);

        OpenLastExit();
        var bed = Engine.All<Bed>()[1];
        Touch(bed, Player);
        Run(0.02f);
        Assert.Equal("Day: 2", Game.dayText.text);
        // Day 2 runs the game at 7/6 speed.
        Assert.Equal(7 / 6f, Time.timeScale, 0.0001);
        Assert.False(Game.levelComplete);
        AssertItemsAt(bed);
    }

    static void OpenLastExit()
    {
        // The rightmost door is the exit; the camera receives the trigger message with it.
        var exit = Engine.All<Door>().OrderBy(door => door.transform.position.x).Last();
        Touch(Camera, exit);
        Run(0.02f);
    }

    static void AssertItemsAt(Bed bed)
    {
        var lunch = Engine.All<Bottle>().Select(soda => soda.transform.position.x)
            .Concat(Engine.All<Apple>().Select(apple => apple.transform.position.x));
        Assert.Contains(bed.lunchSpot.position.x, lunch);
        Assert.Contains(bed.deskSpot.position.x, Named<Rigidbody2D>("Paper").Select(paper => paper.transform.position.x));
        // A false arrow means it was removed or never set.
        Assert.False(bed.arrow);
    }
}

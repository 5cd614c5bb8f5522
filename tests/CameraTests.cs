using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void CameraFollowsOrScrollsAndOpensAndClosesTheDoorsItPasses()
    {
        Load("MainGame");
        Input.SetAxis("Horizontal", 1);
        Run(0.5f);
        Assert.Equal(Player.transform.position.x, Camera.transform.position.x, 0.2);

        Camera.scroll = true;
        float start = Camera.transform.position.x;
        Run(1);
        Assert.Equal(start + Game.scrollSpeed, Camera.transform.position.x, 0.01);

        var door = Engine.All<Door>()[1];
        Touch(Camera, door);
        Assert.False(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(door.openSprite, door.GetComponent<SpriteRenderer>().sprite);
        Camera.gameObject.SendMessage("OnTriggerExit2D", door.GetComponent<Collider2D>());
        Assert.True(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(door.closedSprite, door.GetComponent<SpriteRenderer>().sprite);
        Assert.True(Game.doorClose.isPlaying);
    }

    [Fact]
    public void ScrollZonesTurnScrollingAndMusicOnAndOffForTheCameraOnly()
    {
        Load("MainGame");
        var zones = Engine.All<AffectScroll>();
        Touch(zones[0], Player);
        Assert.False(Camera.scroll);

        Touch(zones[0], Camera);
        Assert.True(Camera.scroll);
        Assert.True(Game.music.isPlaying);
        Touch(zones[1], Camera);
        Assert.False(Camera.scroll);
        Assert.False(Game.music.isPlaying);
    }

    [Fact]
    public void DoorsCloseQuietlyAndOpenAgainOnceClosed()
    {
        Load("MainGame");
        var door = Engine.All<Door>()[1];
        door.OpenDoor();
        door.CloseDoorNoSound();
        Assert.True(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Same(door.closedSprite, door.GetComponent<SpriteRenderer>().sprite);

        door.openOnceDoor = true;
        door.bellRing = Game.bell;
        door.CloseDoor();
        Assert.False(Game.doorClose.isPlaying);
        Assert.True(Game.bell.isPlaying);
        door.OpenDoor();
        Assert.False(door.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void FloatBobsAroundWhereItStartedOnRealTime()
    {
        var pickup = new GameObject("Pickup");
        pickup.transform.position = new Vector2(3, 1);
        pickup.AddComponent<Float>();
        Time.timeScale = 0;
        var heights = new List<float>();
        for (int frame = 0; frame < 110; frame++)
        {
            Engine.Frame(0.02f);
            heights.Add(pickup.transform.position.y);
        }
        Assert.Equal(1.25, heights.Max(), 0.01);
        Assert.Equal(0.75, heights.Min(), 0.01);
        Assert.Equal(3, pickup.transform.position.x);
    }
}

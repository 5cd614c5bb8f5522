using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
    [Fact]
    public void EnemyTouchTakesASliceAndShakesTheCameraHard()
    {
        Load("MainGame");
        Run(1.1f);
        Touch(Engine.All<Enemy>()[0], Player);
        Run(0.02f);
        Assert.Equal(4, Player.health);
        Assert.False(Game.pizzas[4]);
        Assert.True(Game.pizzas[3]);
        Assert.True(Game.pizzaDown.isPlaying);
        Assert.Equal(0.4f, Camera.transform.position.x - Player.transform.position.x, 0.001);

        Run(0.2f);
        Assert.Equal(Player.transform.position.x, Camera.transform.position.x, 0.001);
    }

    [Fact]
    public void HitsMissWhileRollingOrAfterGameOverAndOnlyAKissHitRemovesIt()
    {
        Load("MainGame");
        Run(1.1f);
        var enemy = Engine.All<Enemy>()[0];
        var card = Object.Instantiate(Game.Principle.GetComponent<Principle>().reportCard, Vector3.up, Quaternion.identity);
        var kiss = Object.Instantiate(Game.Soosy.GetComponent<Sally>().kiss, new Vector3(20, 0, 0), Quaternion.identity);
        Run(0.02f);
        Assert.True(kiss.GetComponent<Rigidbody2D>().velocity.x < 0);

        Input.PressButton("Roll");
        Run(0.02f);
        Touch(enemy, Player);
        Touch(card.GetComponent<Item>(), Player);
        Touch(kiss.GetComponent<Kiss>(), Player);
        Touch(kiss.GetComponent<Kiss>(), Camera);
        Run(1);
        Assert.Equal(5, Player.health);
        Assert.True(kiss);

        Touch(card.GetComponent<Item>(), Player);
        Touch(kiss.GetComponent<Kiss>(), Player);
        Run(0.02f);
        Assert.Equal(3, Player.health);
        Assert.False(kiss);

        Player.health = 0;
        Run(0.02f);
        Touch(enemy, Player);
        Touch(card.GetComponent<Item>(), Player);
        Assert.Equal(0, Player.health);
    }

    [Fact]
    public void PlayerMovesWithTheAxisAndRollsForAShortTime()
    {
        Load("MainGame");
        float start = Player.transform.position.x;
        Input.SetAxis("Horizontal", 1);
        Run(1);
        Assert.Equal(start + Player.moveSpeed, Player.transform.position.x, 0.01);

        Input.PressButton("Roll");
        Run(0.02f);
        Assert.True(Player.rolling);
        Run(Player.rollTime + 0.04f);
        Assert.False(Player.rolling);
    }

    [Fact]
    public void EnemyWakesInRangeChasesThePlayerForGoodAndDiesAtZeroHealth()
    {
        Load("MainGame");
        var chaser = Engine.All<ChaseEnemy>()[0];
        var body = chaser.GetComponent<Rigidbody2D>();
        Run(0.5f);
        Assert.Equal(0, body.velocity.x);

        Player.transform.position = chaser.transform.position - new Vector3(15, 0, 0);
        Run(0.02f);
        Assert.InRange(body.velocity.x, -1, -0.001);
        Run(1);
        Assert.Equal(-chaser.moveSpeed, body.velocity.x, 0.1);
        Assert.True(chaser.transform.localScale.x < 0);

        Player.transform.position = chaser.transform.position + new Vector3(100, 0, 0);
        Run(1);
        Assert.Equal(chaser.moveSpeed, body.velocity.x, 0.1);
        Assert.True(chaser.transform.localScale.x > 0);

        Engine.All<Enemy>().ForEach(enemy => enemy.health = 0);
        Run(0.02f);
        Assert.Empty(Engine.All<Enemy>());
        var drops = Named<Rigidbody2D>("PizzaDrop");
        Assert.NotEmpty(drops);
        Assert.All(drops, drop => Assert.NotEqual(0, drop.velocity.y));
        Run(15.1f);
        Assert.Empty(Named<Rigidbody2D>("PizzaDrop"));
    }

    [Fact]
    public void ShootersFireAtThePlayer()
    {
        Load("MainGame");
        float x = Player.transform.position.x;
        var shooter = Object.Instantiate(Game.ProjectileEnemy, new Vector3(x + 20, 0, 0), Quaternion.identity);
        Object.Instantiate(Game.Soosy, new Vector3(x + 5, 0, 0), Quaternion.identity);
        Object.Instantiate(Game.Principle, new Vector3(x + 5, 0, 0), Quaternion.identity);

        Run(1.1f);
        Assert.Single(Engine.All<Kiss>());
        Assert.Empty(Named<Item>("ReportCard"));
        Run(1);
        Assert.Equal(new Vector2(-8, 0), Named<Rigidbody2D>("ReportCard").Single().velocity);
        Run(2);
        Assert.InRange(shooter.transform.position.x - x, 8, 10);
        Assert.Equal(0, shooter.GetComponent<Rigidbody2D>().velocity.x, 0.01);
        Assert.NotEmpty(Named<Rigidbody2D>("Projectile"));
        Assert.All(Named<Rigidbody2D>("Projectile"), shot => Assert.True(shot.velocity.x < 0));
    }

    [Fact]
    public void AppleHurtsAnEnemyAndABottleBreaksOnlyOnAnObstacle()
    {
        Load("MainGame");
        var bed = Engine.All<Bed>()[0];
        var enemy = Engine.All<Enemy>()[0];
        var apple = Object.Instantiate(bed.apple, Vector3.up, Quaternion.identity).GetComponent<Apple>();
        Touch(apple, enemy);
        Run(0.02f);
        Assert.Equal(4, enemy.health);
        Assert.Equal(0.18f, Camera.transform.position.x - Player.transform.position.x, 0.001);
        Assert.Single(Named<SpriteRenderer>("SmallExplosion"));
        Run(0.2f);
        Assert.Empty(Named<SpriteRenderer>("SmallExplosion"));

        var bottle = Object.Instantiate(bed.soda, Vector3.up, Quaternion.identity).GetComponent<Bottle>();
        var locker = new GameObject("Locker") { tag = "Obstacle" }.AddComponent<BoxCollider2D>();
        Touch(bottle, enemy);
        Run(0.02f);
        Assert.True(bottle);
        Touch(bottle, locker);
        Run(0.02f);
        Assert.False(bottle);
        Assert.Single(Named<SpriteRenderer>("BigExplosion"));
    }
}

/*
 * Checks the first level, which each test enters through the menu's Inicio call and a 0.02 second
 * step. It covers steering and jumps, trick and coin points, enemy spawning and the birds' chase,
 * wave growth, mesh shape and scrolling, game-over saving and the camera's offset. Bonus isolates
 * trick and coin points by subtracting the distance mts from the shown score.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Nivel1Tests : Play
{
    public Nivel1Tests() => Run("call Menu Inicio", "wait 0.02");

    static Vector3 Velocity => Get<Rigidbody>("Penguin").velocity;
    static Animator Anim => Get<Animator>("Penguin");
    static Waves Olas => Get<Waves>("Waves");

    /// <summary>What the tricks and coins added: the score beyond the distance.</summary>
    static int Bonus => int.Parse(TextOf("ScoreText").Substring(7)) - (int)Get<Score>("Score").mts;

    [Fact]
    public void SteeringPullsVelocityTurnsAndFalls()
    {
        // The first 0.02 step pulls x velocity to -1, which is 50 per second. After 0.22 seconds
        // that rate would reach -11, so the -10 read here is a limit.
        Run("axis Vertical 1", "wait 0.02");
        Assert.Equal(-1, Velocity.x, 3);
        Assert.False(Anim.bools["Running"]);
        Run("wait 0.2");
        Assert.Equal(-10, Velocity.x, 3);
        float fall = Velocity.y;
        // One step with Horizontal at 1 drops y velocity a further 0.4. The quaternion z of
        // -sin(1°) means the penguin turned by 2 degrees.
        Run("axis Vertical 0", "axis Horizontal 1", "wait 0.02");
        Assert.Equal(fall - 0.4f, Velocity.y, 3);
        Assert.Equal(-(float)System.Math.Sin(System.Math.PI / 180), Get<Transform>("Penguin").rotation.z, 4);
        Run("axis Horizontal 0", "wait 0.02");
        Assert.True(Anim.bools["Running"]);
    }

    [Fact]
    public void JumpTrickAndWaveRefill()
    {
        // A jump sets y velocity to sqrt(80), about 8.94.
        Run("down Jump", "wait 0.02");
        Assert.Equal(Mathf.Sqrt(80), Velocity.y, 3);
        Assert.Equal("Jump", Anim.state);
        Assert.False(Get<ParticleSystem>("Penguin").emission.enabled);
        Run("touch Penguin Wave1", "up Jump", "down Jump", "wait 0.02");
        Assert.Equal("Jump2", Anim.state);
        Assert.False(Get<ParticleSystem>("Penguin").emission.enabled);
        // Replaying the Jump animation shows the Turn Arround trick worth about 50, and its text
        // hides 2 seconds later.
        Run("wait 1", "play Penguin Jump", "wait 0.04");
        Assert.Equal("Turn Arround", TextOf("TrickText"));
        Assert.True(Shown("TrickText"));
        Assert.InRange(Bonus, 49, 51);
        Run("wait 2");
        Assert.False(Shown("TrickText"));
        // A wave touch after landing turns emission on again, and the next jump again gets
        // sqrt(80).
        Run("touch Penguin Wave1");
        Assert.True(Get<ParticleSystem>("Penguin").emission.enabled);
        Run("down Jump", "wait 0.02");
        Assert.Equal(Mathf.Sqrt(80), Velocity.y, 3);
    }

    [Fact]
    public void WaveDuringTrickMakesBothCollidersTriggers()
    {
        Run("down Jump", "wait 0.02", "down Jump", "wait 1", "touch Penguin Wave1", "wait 0.02");
        Assert.True(Get<Collider>("Penguin").isTrigger && Get<Collider>("Head").isTrigger);
    }

    [Fact]
    public void FlipAddsAHundred()
    {
        Run("call Penguin Round", "wait 0.02");
        Assert.Equal("Flip In", TextOf("TrickText"));
        Assert.True(Shown("TrickText"));
        Assert.InRange(Bonus, 99, 101);
        Run("wait 2");
        Assert.False(Shown("TrickText"));
    }

    [Fact]
    public void CoinsComeEveryTwoSecondsAndPayTen()
    {
        // The first coin appears at 2 seconds, not at 1.98.
        Run("wait 1.98");
        Assert.Equal(0, Count("Coin(Clone)"));
        Run("wait 0.02");
        var coin = Find("Coin(Clone)").transform.position;
        Assert.Equal((100, 50), (coin.x, coin.y));
        Assert.InRange(coin.z, -5, 4);
        Assert.Equal(coin.z, (int)coin.z);
        Run("wait 0.5");
        // x falls by 10 in 0.5 seconds, which is 20 units per second.
        Assert.Equal(90, Find("Coin(Clone)").transform.position.x, 1);
        Run("touch Penguin Coin(Clone)", "wait 0.02");
        Assert.Equal(0, Count("Coin(Clone)"));
        Assert.InRange(Bonus, 9, 11);
    }

    [Fact]
    public void EnemiesComeSoonerAndBirdsFollowUnlessP()
    {
        int Enemies() => Count("Shark(Clone)") + Count("Bird(Clone)");
        // The first enemies come at about 5 seconds, and the next come between 4.7 and 4.76
        // seconds after that, which is sooner.
        Run("wait 4.98");
        Assert.Equal(0, Enemies());
        Run("wait 0.04");
        int first = Enemies();
        Assert.InRange(first, 1, 2);
        Run("wait 4.7");
        Assert.Equal(first, Enemies());
        Run("wait 0.06");
        Assert.True(Enemies() > first);
        // The test waits up to 60 seconds for a bird, since a spawn can be a shark.
        for (int i = 0; i < 60 && Count("Bird(Clone)") == 0; i++) Run("wait 1");
        var bird = Find("Bird(Clone)").transform;
        float y = bird.position.y, x = bird.position.x;
        Run("wait 0.02");
        // In one 0.02 step the bird moves 2% of the way to the penguin's y, and its x drops by
        // speed times 0.02.
        Assert.Equal(Mathf.Lerp(y, Find("Penguin").transform.position.y, 0.02f), bird.position.y, 3);
        Assert.Equal(x - Get<Folloow>("Bird(Clone)").speed * 0.02f, bird.position.x, 3);
        // Holding p freezes the bird's y, and releasing p and pressing it again lets the bird move
        // again.
        Run("down p", "wait 0.02");
        y = bird.position.y;
        Run("wait 0.1");
        Assert.Equal(y, bird.position.y);
        Run("up p", "down p", "wait 0.02");
        Assert.NotEqual(y, bird.position.y);
    }

    [Fact]
    public void DistanceRaisesHeightThenSpeedUpToTheirCaps()
    {
        // Height steps from 10 to 11 at about 10 seconds and speed2 from 30 to 31 about 5 seconds
        // later. Values set by hand to 20 and 35 then hold for 10 seconds.
        Run("wait 9.9");
        Assert.Equal((10f, 30f), (Olas.waveHeight, Olas.speed2));
        Run("wait 0.2");
        Assert.Equal((11f, 30f), (Olas.waveHeight, Olas.speed2));
        Run("wait 5");
        Assert.Equal((11f, 31f), (Olas.waveHeight, Olas.speed2));
        Olas.waveHeight = 20;
        Olas.speed2 = 35;
        Run("wait 10");
        Assert.Equal((20f, 35f), (Olas.waveHeight, Olas.speed2));
    }

    [Fact]
    public void WavesAreShapedScrollWrapAndGetTheirMeshBackAtQuit()
    {
        var original = Get<MeshFilter>("Wave1").mesh;
        var shape = original.vertices;
        // The vertices form rows of 11. The first and last of each row stay at y 0, and every
        // other vertex is raised.
        Assert.All(shape.Where((v, i) => i % 11 == 0 || i % 11 == 10), v => Assert.Equal(0, v.y));
        Assert.All(shape.Where((v, i) => i % 11 != 0 && i % 11 != 10), v => Assert.NotEqual(0, v.y));
        Run("wait 1");
        // By 10 seconds the wave has wrapped from about -30 to between 290 and 300.
        Assert.Equal(-30.6f, Find("Wave1").transform.position.x, 2);
        Run("wait 9");
        Assert.InRange(Find("Wave1").transform.position.x, 290, 300);
        Assert.NotEqual(shape[5].y, Get<MeshFilter>("Wave1").mesh.vertices[5].y);
        Assert.Same(Get<MeshFilter>("Wave1").mesh, Get<MeshCollider>("Wave1").sharedMesh);
        // Quitting gives each wave's filter and collider back the starting mesh.
        Application.Quit();
        foreach (var wave in new[] { "Wave1", "Wave2" })
        {
            Assert.Same(original, Get<MeshFilter>(wave).mesh);
            Assert.Same(original, Get<MeshCollider>(wave).sharedMesh);
        }
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1000, false)]
    public void ScoreGrowsAndGameOverSavesTheBestAndTotal(int best, bool record)
    {
        PlayerPrefs.SetInt("Puntos", best);
        PlayerPrefs.SetInt("General", 7);
        // After 1.1 seconds the score is 5. Game over saves 5 as the best only when it beats the
        // stored best, and it adds 5 to the total of 7, giving 12.
        Run("call GameOver Restart", "wait 1.1");
        Assert.Equal("Score: 5", TextOf("ScoreText"));
        Assert.Equal("Best: " + best, TextOf("BestText"));
        Run("touch Penguin Limit");
        Assert.Equal(record, Shown("RecordText"));
        Assert.Equal(record ? 5 : best, PlayerPrefs.GetInt("Puntos"));
        Assert.Equal("Best: " + (record ? 5 : best), TextOf("BestText"));
        Assert.Equal(12, PlayerPrefs.GetInt("General"));
        Assert.Equal(12, Score.scoreGeneral);
    }

    [Fact]
    public void GameOverStopsTimeRemovesCoinsKeepsWavesAndRestarts()
    {
        PlayerPrefs.SetInt("Puntos", 0);
        // After game over the score still reads 12 a second later.
        Run("wait 2.5", "touch Penguin Limit", "wait 1");
        Assert.True(Shown("EndCanvas"));
        Assert.Equal("Score: 12", TextOf("ScoreText"));
        Run("touch Limit Coin(Clone)", "touch Limit Wave1");
        Assert.Equal(0, Count("Coin(Clone)"));
        Assert.NotNull(Find("Wave1"));
        Run("call GameOver Restart", "wait 0.1");
        Assert.Equal(("Nivel1", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
        Assert.Equal("Best: 12", TextOf("BestText"));
        Assert.False(Shown("EndCanvas"));
        Run("touch Head Wave1");
        Assert.True(Shown("EndCanvas"));
        Run("call GameOver MainVolver");
        Assert.Equal(("Main", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
    }

    [Fact]
    public void CameraKeepsItsOffsetOnXAndY()
    {
        Run("axis Vertical 1", "wait 1");
        var penguin = Find("Penguin").transform.position;
        // The camera sits 10 to the right of the penguin, 5 above it, and at z -10.
        Assert.Equal((penguin.x + 10, penguin.y + 5, -10f), (Find("Camera").transform.position.x, Find("Camera").transform.position.y, Find("Camera").transform.position.z));
    }
}

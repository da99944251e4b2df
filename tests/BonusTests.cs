/*
 * Checks the bonus level through the host's text commands. Each test opens the level from the menu
 * and lets 0.02 seconds pass. It then presses keys, touches objects, calls methods and waits, and
 * reads back scales, collider radii, texts, saved values and the active scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BonusTests : Play
{
    public BonusTests() => Run("call Menu ExtraLevel", "wait 0.02");

    static Vector3 Scale(string water) => Find(water).transform.localScale;
    static float Radius(string water) => Get<SphereCollider>(water).radius;

    [Fact]
    public void PumpsGrowToTheTopShrinkWhileHeldAndRestOnRelease()
    {
        // Holding d for half a second takes Water1 to height 2 and radius 1.5, while Water2 stays
        // at 1.
        Run("down d", "wait 0.5");
        Assert.Equal(2, Scale("Water1").y, 3);
        Assert.Equal(1.5f, Radius("Water1"), 3);
        Assert.Equal(1, Scale("Water2").y);
        // Another 0.52 seconds brings Water1 to its top of 3 to 3.04, and 0.1 more while still
        // held has it shrinking.
        Run("wait 0.52");
        Assert.InRange(Scale("Water1").y, 3, 3.04f);
        Run("wait 0.1");
        Assert.True(Scale("Water1").y < 3);
        Run("up d", "wait 2");
        Assert.Equal((1f, 0.5f), (Scale("Water1").y, Radius("Water1")));
        Run("down a", "wait 0.1");
        float scale = Scale("Water2").y, radius = Radius("Water2");
        // One 0.02 step after releasing a takes 0.04 off the height and 0.08 off the radius, which
        // is a fall of 2 and 4 per second.
        Run("up a", "wait 0.02");
        Assert.Equal(scale - 0.04f, Scale("Water2").y, 4);
        Assert.Equal(radius - 0.08f, Radius("Water2"), 4);
    }

    [Fact]
    public void ACaughtStarScoresAndIsReplaced()
    {
        var stars = Roots("Star(Clone)");
        Assert.Equal(3, stars.Count);
        foreach (var star in stars.Select(o => o.transform.position))
        {
            Assert.Equal((star.x, star.y), ((int)star.x, (int)star.y));
            Assert.InRange(star.x, -4, 3);
            Assert.InRange(star.y, 1, 8);
        }
        Run("touch Ball Star(Clone)");
        Assert.Equal("Score: 100", TextOf("ScoreText"));
        // The touch caught stars[0], the first star found, which is now deactivated.
        Assert.False(stars[0].activeInHierarchy);
        Assert.Equal(3, Count("Star(Clone)"));

        // With all but the top row covered, new stars land only there, apart from each other.
        Roots("Star(Clone)").ForEach(Object.Destroy);
        var block = new GameObject("Block");
        block.AddComponent<Collider>();
        block.AddComponent<Renderer>();
        // The block spans x -5 to 4 and y 0 to 7, which covers every star row below 8.
        block.transform.position = new Vector3(-0.5f, 3.5f, 0);
        block.transform.localScale = new Vector3(9, 7, 1);
        Get<Instantiate>("Timer").instanciar = 0;
        Run("call Timer Instantiar");
        var placed = Roots("Star(Clone)").Select(o => o.transform.position).OrderBy(p => p.x).ToList();
        Assert.All(placed, p => Assert.Equal(8, p.y));
        // Sorted by x, each star is at least 2 to the right of the one before it.
        Assert.True(placed[1].x - placed[0].x >= 2 && placed[2].x - placed[1].x >= 2);
    }

    [Fact]
    public void RingsScoreOnlyForCube2WithinTwoSecondsOfCube1()
    {
        // Cube2 touched 1.9 seconds after Cube1 scores 1500 once, and a second touch of Cube2 adds
        // nothing.
        Run("touch Ball Ring1/Cube1", "wait 1.9", "touch Ball Ring1/Cube2", "touch Ball Ring1/Cube2");
        Assert.Equal("Score: 1500", TextOf("ScoreText"));
        // Cube2 before Cube1, and Cube2 2.1 seconds after Cube1, both score nothing.
        Run("touch Ball Ring2/Cube2", "touch Ball Ring2/Cube1", "wait 2.1", "touch Ball Ring2/Cube2");
        Assert.Equal("Score: 1500", TextOf("ScoreText"));
        Run("touch Ball Ring2/Cube1", "touch Ball Ring2/Cube2", "touch Ball Ring3/Cube1", "touch Ball Ring3/Cube2");
        Assert.Equal("Score: 3000", TextOf("ScoreText"));
    }

    [Fact]
    public void TimerEndsTheRoundAndSavesTheBest()
    {
        PlayerPrefs.SetInt("Player Score", 150);
        // Going to Main and back discards the first catch, so only the later catch counts, for
        // 100.
        Run("touch Ball Star(Clone)", "call Timer Level Main", "call Menu ExtraLevel", "wait 0.02", "touch Ball Star(Clone)", "wait 0.02");
        Assert.Equal("Score: 100", TextOf("ScoreText"));
        Assert.Equal("Timer: 00:59", TextOf("TimerText"));
        Run("wait 30");
        Assert.Equal("Timer: 00:29", TextOf("TimerText"));
        Run("touch Ball Star(Clone)", "wait 30");
        Assert.False(Shown("Ball"));
        Assert.False(Shown("EndPanel"));
        // The ball hides at the end of the minute and the panel shows 5 seconds later. 200 beats
        // the stored 150, so it is saved.
        Run("wait 5");
        Assert.True(Shown("EndPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Nuevo Record:200", TextOf("BestText"));
        Assert.Equal(200, PlayerPrefs.GetInt("Player Score"));
        // A restart and one catch give 100, below the saved 200, so the old record is shown.
        Run("call Timer Restart", "wait 0.02", "touch Ball Star(Clone)", "wait 65");
        Assert.Equal("Record Anterior:200", TextOf("BestText"));
        Run("call Timer Level Main");
        Assert.Equal(("Main", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
    }
}

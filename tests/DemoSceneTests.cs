/*
 * Runs the demo scene frame by frame and checks what its scripts do to the enemies, the blood
 * chunks and splatters, the flickering light, the radar arrows and the camera. Each test starts
 * from Engine.Reset and a freshly built demo, then feeds input lines to Program.Step and reads the
 * results back from the scene. The tests count each Step call as one frame of Engine.step seconds.
 * Objects of one type are fetched sorted by their z position, so an index such as [0] or [1] names
 * the same object in every run. Parallel runs are turned off because the tests share static state,
 * such as Time, Graphics.drawn and the console writer, and would disturb each other otherwise.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine scripts in the demo scene, as the example builds it and runs its input lines.
public class DemoSceneTests
{
    /// <summary>
    /// The object Program.BuildDemo returns; the tests treat it as the camera, which carries
    /// RadarArrows and is moved by the keys.
    /// </summary>
    readonly GameObject camera;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets a reset engine and a newly
    /// built scene.
    /// </summary>
    public DemoSceneTests()
    {
        Engine.Reset();
        camera = Program.BuildDemo();
    }

    /// <summary>
    /// Every live component of type T, ordered by world z; ties keep the order FindObjectsOfType
    /// gave, because LINQ's OrderBy is stable.
    /// </summary>
    static T[] All<T>() where T : Component
    {
        return Object.FindObjectsOfType(typeof(T)).Cast<T>().OrderBy(each => each.transform.position.z).ToArray();
    }

    static void Frames(int count)
    {
        // Empty input lines, so only time passes between checks.
        for (int i = 0; i < count; i++)
            Program.Step("");
    }

    [Fact]
    public void EnemiesLoseHpAndBleedWhereTheyStandWhileTheMouseIsHeld()
    {
        // One frame with the mouse held is expected to take 1 to 4 HP from each enemy. It should
        // also leave one chunk at each enemy's position, matched pair by pair after both lists are
        // sorted by z.
        Program.Step("mouse");
        EnemyHealth[] enemies = All<EnemyHealth>();
        Assert.All(enemies, enemy => Assert.InRange(enemy.HP, 96, 99));
        Assert.Equal(enemies.Select(enemy => enemy.transform.position), All<BloodSplatter>().Select(chunk => chunk.transform.position));
    }

    [Fact]
    public void AnInvincibleEnemyKeepsItsHpAndOneAtLowHpIsReplacedByItsDeadPrefab()
    {
        Program.Step("");
        EnemyHealth[] enemies = All<EnemyHealth>();
        // The nearest enemy in z order drops to 2 HP, so one mouse frame's loss of at least 1 is
        // expected to kill it, while the next one is made invincible and must stay at 100.
        enemies[0].HP = 2;
        enemies[1].Invincible = true;
        Program.Step("mouse");
        // A destroyed Unity object tests false, and the dead prefab's clone is expected at (-30,
        // -30, -20).
        Assert.False(enemies[0]);
        Assert.Equal(new Vector3(-30, -30, -20), All<Rigidbody>().Single(body => body.gameObject.name == "DeadEnemy(Clone)").transform.position);
        Assert.Equal(100, enemies[1].HP);
    }

    [Fact]
    public void AChunkFliesAndLeavesASplatterWhereItStrikesTheGround()
    {
        Program.Step("mouse");
        Program.Step("");
        // One frame after the chunks appear, the second chunk's rigidbody must carry a nonzero
        // force.
        Assert.NotEqual(new Vector3(), All<BloodSplatter>()[1].gameObject.rigidbody.force);
        // The hit line must leave no chunk behind. It must also leave a splatter at (0, -40, 60)
        // with its up axis along world y to four places, a scale from 0.3 to 1, one of the two
        // blood materials, and Ground as its parent.
        Program.Step("hit");
        Assert.Empty(All<BloodSplatter>());
        Transform splatter = All<SplatterInitialization>()[1].transform;
        Assert.Equal(new Vector3(0, -40, 60), splatter.position);
        Assert.Equal(1, splatter.up.y, 4);
        Assert.InRange(splatter.localScale.x, 0.3f, 1);
        Assert.Contains(splatter.renderer.material.name, new[] { "Blood", "Dark blood" });
        Assert.Equal("Ground", splatter.parent.gameObject.name);
    }

    [Fact]
    public void AChunkIgnoresTagsNotAllowedAndIsGoneAfterItsTimeToLive()
    {
        Program.Step("mouse");
        // With only Water allowed, the first chunk is expected to survive the hit; the 51 frames
        // after it must outlast its time to live.
        All<BloodSplatter>()[0].AllowedTags = new[] { "Water" };
        Program.Step("hit");
        Assert.Single(All<BloodSplatter>());
        Frames(51);
        Assert.Empty(All<BloodSplatter>());
    }

    [Fact]
    public void ASplatterFadesInThenOutAndIsDestroyedAfterManualDestroyTime()
    {
        Program.Step("mouse");
        Program.Step("hit");
        Material material = All<SplatterInitialization>()[0].renderer.material;
        // Alpha starts at 0.02 on the hit frame.
        Assert.Equal(0.02f, material.color.a, 4);
        Frames(60);
        float before = material.color.a;
        Frames(180);
        // Across 180 frames the alpha is expected to fall by 0.05 per second, that is 0.05 * 180 *
        // Engine.step in total, checked to three places.
        Assert.Equal(before - 0.05f * 180 * Engine.step, material.color.a, 3);
        // Both splatters still exist 240 frames after the hit and are gone 15 frames later, which
        // brackets their manual destroy time.
        Assert.Equal(2, All<SplatterInitialization>().Length);
        Frames(15);
        Assert.Empty(All<SplatterInitialization>());
    }

    [Fact]
    public void ASmartSplatterIsDestroyedOnceFadedOut()
    {
        Program.Step("mouse");
        Transform prefab = All<BloodSplatter>()[0].BloodSplatterPrefabSmall;
        ((SplatterInitialization)prefab.gameObject.GetComponent(typeof(SplatterInitialization))).SmartDestroy = true;
        Program.Step("hit");
        Frames(60);
        Assert.Equal(2, All<SplatterInitialization>().Length);
        // Cutting the first splatter's fade-out to 5 must remove it within 15 frames, which leaves
        // only the other one.
        All<SplatterInitialization>()[0].fadeOutTime = 5;
        Frames(15);
        Assert.Single(All<SplatterInitialization>());
    }

    [Fact]
    public void TheLightScrollsBreathesAndFlickers()
    {
        Flickeringlight flickering = All<Flickeringlight>()[0];
        float[] intensities = Enumerable.Range(0, 50).Select(i => { Program.Step(""); return flickering.light.intensity; }).ToArray();
        Material material = flickering.renderer.material;
        // The checks take the last update to have run one step before the current Time.time. The
        // offset y is then time * scrollSpeed and the scale y is sin(time) * 0.2 + 1.6, so a time
        // of 0 would give a scale of 1.6.
        float time = Time.time - Engine.step;
        Assert.Equal(time * flickering.scrollSpeed, material.GetTextureOffset("_Interlace").y, 4);
        Assert.Equal(Mathf.Sin(time) * 0.2f + 1.6f, material.GetTextureScale("_Interlace").y, 4);
        // At least one of the 50 intensities must differ from 1, all of them must lie from 0.2 to
        // 1.2, and the tint's red channel must follow the current intensity.
        Assert.Contains(intensities, intensity => intensity != 1);
        Assert.All(intensities, intensity => Assert.InRange(intensity, 0.2f, 1.2f));
        Assert.Equal(flickering.light.intensity, material.GetColor("_TintColor").r, 4);
    }

    [Fact]
    public void ArrowsPointAtEnemiesOffScreenAndHoverOverThoseOnScreen()
    {
        Program.Step("");
        Assert.Equal(2, Graphics.drawn.Count);
        // Two arrows are expected: one turned by 90 degrees that hovers at x 400 with y from 0 to
        // 300, and one drawn at x 0.
        Rect hover = Graphics.drawn.Single(drawn => drawn.angle == 90).rect;
        Assert.Equal(400, hover.x, 2);
        Assert.InRange(hover.y, 0, 300);
        Assert.Equal(0, Graphics.drawn.Single(drawn => drawn.angle != 90).rect.x);
        // After the first enemy moves to (-30, 3, -20), two arrows must still be drawn.
        All<EnemyHealth>()[0].transform.position = new Vector3(-30, 3, -20);
        Program.Step("");
        Assert.Equal(2, Graphics.drawn.Count);
    }

    [Fact]
    public void RadarArrowsWithoutATextureOrOffACameraLogWhyAndDrawNothing()
    {
        StringWriter log = new StringWriter();
        // Debug.Log writes to the console here, so capturing the console captures the log.
        Console.SetOut(log);
        ((RadarArrows)camera.GetComponent(typeof(RadarArrows))).arrow = null;
        new GameObject("Box").AddComponent<RadarArrows>().arrow = new Texture();
        Program.Step("");
        Assert.Contains("Please attach an arrow texture", log.ToString());
        Assert.Contains("RadarArrows must be attach to a camera", log.ToString());
        Assert.Empty(Graphics.drawn);
    }

    [Fact]
    public void KeysFlyTheCameraAndTheGuiSpawnsEnemiesAndTunesTheArrows()
    {
        // One frame holding w, d, space and right must move the camera by 0.5 on each axis and yaw
        // it by 1 degree, checked to three places.
        Program.Step("w, d, space, right");
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), camera.transform.position);
        Assert.Equal(1, camera.transform.rotation.eulerAngles.y, 3);
        RadarArrows arrows = (RadarArrows)camera.GetComponent(typeof(RadarArrows));
        // The GUI lines must add a third Enemy-tagged object, set blindSpot to 0.6, and then turn
        // hoverOnScreen off and set hoverAngle to 90.
        Program.Step("click 0");
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Program.Step("click 4");
        Assert.Equal(0.6f, arrows.blindSpot);
        Program.Step("click 13");
        Program.Step("slide 15 90");
        Assert.False(arrows.hoverOnScreen);
        Assert.Equal(90, arrows.hoverAngle);
    }
}

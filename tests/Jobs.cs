/*
 * Drives the player through Engine.Frame in 0.05 s steps and checks position, Animator values,
 * spawned swords and health against fixed numbers. Each test starts from Example.Scene, which
 * clears the static scene and held keys first, so earlier tests leave no objects or keys behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Example;

public class Jobs
{
    /// <summary>
    /// The same keys are held in every frame, so GetKeyDown fires only in the first one, and
    /// Frames(2) with no keys just lets time pass.
    /// </summary>
    static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.05f, keys);
        }
    }

    [Theory]
    [InlineData(KeyCode.W, 0, 0, 1, 0)]
    [InlineData(KeyCode.S, 1, 0, -1, 180)]
    [InlineData(KeyCode.D, 2, 1, 0, -90)]
    [InlineData(KeyCode.A, 3, -1, 0, 90)]
    public void WalkingAndFacings(KeyCode key, int dir, float x, float y, float angle)
    {
        player p = Scene();
        Animator animator = p.GetComponent<Animator>();
        Frames(1, key);
        // One 0.05 s frame is expected to move 0.05 along the key's axis, e.g. D gives (0.05, 0).
        Assert.Equal((x * 0.05f, y * 0.05f), (p.transform.position.x, p.transform.position.y));
        Assert.Equal((dir, 1f), (animator.GetInteger("dir"), animator.speed));
        Frames(1, KeyCode.Space);
        Assert.Equal(0f, animator.speed);
        Assert.Equal(dir, animator.GetInteger("dirataque"));
        // The Space frame is expected to spawn exactly one sword, turned and pushed along the
        // facing, e.g. D gives angle -90 and force (500, 0).
        Rigidbody2D sword = Swords().Single();
        Assert.Equal((angle, x * 500, y * 500), (sword.transform.rotation.z, sword.force.x, sword.force.y));
    }

    [Fact]
    public void NormalSwing()
    {
        player p = Scene();
        Frames(1, KeyCode.P);
        Frames(1, KeyCode.Space);
        Assert.Equal(250, Swords().Single().force.y);
        Frames(1, KeyCode.W);
        Frames(1, KeyCode.Space);
        Assert.Equal(0, p.transform.position.y);
        Assert.Single(Swords());
        Assert.Equal(5, p.GetComponent<Animator>().GetInteger("dirataque"));
        Frames(2);
        Assert.Empty(Swords());
        Assert.True(p.sePuedeMover && p.PuedeAtacar);
    }

    [Fact]
    public void SpecialSwing()
    {
        player p = Scene();
        Frames(1, KeyCode.Space);
        Assert.Equal(500, Swords().Single().force.y);
        Frames(4, KeyCode.W);
        Frames(1, KeyCode.Space);
        Assert.Equal(0.2f, p.transform.position.y, 5);
        Assert.Single(Swords());
        Assert.False(p.PuedeAtacar);
        Frames(2);
        Assert.Empty(Swords());
        Assert.True(p.PuedeAtacar);
    }

    [Theory]
    [InlineData(KeyCode.P, 1, 2)]
    [InlineData(KeyCode.P, 4, 0)]
    [InlineData(KeyCode.E, 3, 5)]
    public void Health(KeyCode key, int presses, int salud)
    {
        player p = Scene();
        for (int i = 0; i < presses; i++)
        {
            Frames(1, key);
            // The empty frame releases the key so the next press is a fresh GetKeyDown, e.g. one P
            // press expects health 2 with only the first two hearts active.
            Frames(1);
        }
        Assert.Equal(salud, p.saludActual);
        Assert.Equal(Enumerable.Range(0, 5).Select(i => i < salud), p.hearts.Select(h => h.activeSelf));
    }
}

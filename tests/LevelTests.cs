/*
 * Plays the level with scripted keys and frame counts, sometimes teleporting the player or cube to
 * skip walking, then checks positions and vertical velocity against values worked out from
 * 0.02-second frames.
 */
using UnityEngine;
using Xunit;

// One class: its tests run one at a time, as the stand-in's live objects are static.
public class LevelTests
{
    readonly Level level = new();

    Vector3 Position(GameObject gameObject) => gameObject.transform.position;

    float JumpVelocity() => level.player.GetComponent<Rigidbody2D>().velocity.y;

    [Fact]
    public void Running()
    {
        level.Play("right", 25);
        // 25 frames of 0.02 seconds reach 2.5, so the run speed expected is 5 units a second.
        Assert.Equal(2.5f, Position(level.player).x, 3);
        level.Play("left", 25);
        Assert.Equal(0f, Position(level.player).x, 3);
    }

    [Fact]
    public void JumpingNeedsGroundOutsideTheCheckpoint()
    {
        level.Play("jump", 1);
        Assert.Equal(8.5f, JumpVelocity());
        level.Play("right", 30);
        level.Play("jump", 1);
        // At y 5 the player touches neither ground nor checkpoint, so the jump there is expected
        // to leave velocity.y unchanged.
        level.player.transform.position = new(0, 5, 0);
        level.Play("jump", 1);
        Assert.Equal(8.5f, JumpVelocity());
    }

    [Fact]
    public void JumpPadBoostsOnlyWhileOnIt()
    {
        // 60 frames reach x 6, on the jumper; 20 frames back reach x 4, off it, where the plain
        // 8.5 is expected on top of the 15 still held.
        level.Play("right", 60);
        level.Play("jump", 1);
        Assert.Equal(15f, JumpVelocity());
        level.Play("left", 20);
        level.Play("jump", 1);
        Assert.Equal(15f + 8.5f, JumpVelocity());
    }

    [Fact]
    public void PitAndTrapRespawnAtTheCheckpoint()
    {
        // The run ends on the checkpoint at x 3, to which each teleport, into the pit at 27 or
        // onto the trap at 33, is expected to return the player.
        level.Play("right", 30);
        level.Play("wait", 1);
        foreach (float x in new[] { 27f, 33f })
        {
            level.player.transform.position = new(x, 0.25f, 0);
            level.Play("wait", 1);
            Assert.Equal(3f, Position(level.player).x, 3);
        }
    }

    [Fact]
    public void FinishMovesThePlayerToIt()
    {
        level.player.transform.position = new(13, 0.25f, 0);
        // Three frames take the player to 13.3, whose box edge at 13.55 overlaps the Finish box
        // from 13.5.
        level.Play("right", 3);
        level.Play("wait", 1);
        Assert.Equal(new Vector3(30, 0.25f, 0), Position(level.player));
    }

    [Fact]
    public void ButtonRaisesTheDoorWhilePressed()
    {
        level.Play("right", 90);
        level.Play("wait", 200);
        Assert.Equal(0.2f, Position(level.button).y, 1);
        Assert.Equal(4f, Position(level.door).y, 1);
        level.Play("left", 20);
        Assert.Equal(0.5f, Position(level.button).y);
        level.Play("wait", 200);
        Assert.Equal(1f, Position(level.door).y, 1);
    }

    [Fact]
    public void CubeOnTheSideButtonSlidesTheSideDoor()
    {
        level.Play("wait", 200);
        Assert.Equal(27f, Position(level.sideDoor).x, 1);
        level.cube.transform.position = new(17, 0.25f, 0);
        level.Play("wait", 200);
        Assert.Equal(24f, Position(level.sideDoor).x, 1);
    }

    [Fact]
    public void TrapSinksUnderACubeAndSnapsBack()
    {
        level.cube.transform.position = new(33, 0.25f, 0);
        level.Play("wait", 50);
        Assert.Equal(0.2f, Position(level.trap).y, 1);
        level.cube.transform.position = new(17, 0.25f, 0);
        level.Play("wait", 1);
        Assert.Equal(0.5f, Position(level.trap).y);
    }

    [Fact]
    public void CameraSettlesAboveThePlayer()
    {
        // Only z of the offset changes; camera z is expected to stay -10.
        level.camera.GetComponent<cameramove>().offset = new(0, 0.3f, -5);
        level.Play("right", 60);
        level.Play("wait", 200);
        Vector3 player = Position(level.player), camera = Position(level.camera);
        Assert.Equal(player.x, camera.x, 2);
        Assert.Equal(player.y + 0.3f, camera.y, 2);
        Assert.Equal(-10f, camera.z);
    }
}

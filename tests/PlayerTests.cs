/*
 * Drives PlayerController through whole scenes built with Scene's helpers and checks its results
 * on the body, animator, audio and spawned effects. Each test builds ground and the player, lets
 * the engine settle for a short run, then alternates input changes (axes, Press, teleporting the
 * transform) with timed Engine.Run calls. Assertions read velocities, animator parameters, played
 * clips and clone counts. Because the engine is rebuilt in Scene's constructor, the tests share no
 * state, but each test's steps depend on the state left by the step before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    [Fact]
    public void RunAndTurn()
    {
        Ground(0, -0.5f, 40, 1);
        PlayerController pc = Player();
        // Both the interval and the running timer are set, so the first trail waits a full 0.5 s
        // like every later one.
        pc.startTimeBtwTrail = pc.timeBtwTrail = 0.5f;
        Rigidbody2D rb = pc.GetComponent<Rigidbody2D>();
        AudioSource audio = pc.GetComponent<AudioSource>();
        // Lets the player land before any input, so the checks below start from a grounded state.
        Engine.Run(0.2f);

        Input.SetAxis("Horizontal", 1);
        Engine.Run(1.1f);
        // Axis 1 times speed 5 gives 5.
        Assert.Equal(5, rb.velocity.x);
        Assert.Equal(1, pc.animator.GetFloat("Speed"));
        Assert.Equal(1, pc.transform.localScale.x);
        Assert.Contains(pc.walkingClip, audio.played);
        // Two trails are expected after 1.1 s of running at one per 0.5 s.
        Assert.Equal(2, Count("Trail"));

        Input.SetAxis("Horizontal", -0.5f);
        Engine.Run(0.05f);
        // Half the axis gives -0.5 × 5 = -2.5, and the sprite flips to face left.
        Assert.Equal(-2.5f, rb.velocity.x);
        Assert.Equal(-1, pc.transform.localScale.x);

        Input.SetAxis("Horizontal", 0);
        Engine.Run(2f);
        Assert.False(audio.isPlaying);
        // Still two, so no trail is expected while the player stands still.
        Assert.Equal(2, Count("Trail"));
    }

    [Fact]
    public void JumpExtraJumpsAndLanding()
    {
        Ground(0, -0.5f, 40, 1);
        PlayerController pc = Player();
        // Two extra jumps allowed, so the third mid-air press in the loop below must not reset the
        // upward velocity to 8.
        pc.extaJumpValue = 2;
        Rigidbody2D rb = pc.GetComponent<Rigidbody2D>();
        AudioSource audio = pc.GetComponent<AudioSource>();
        Engine.Run(0.5f);
        // Taken after the settle run, because landing at spawn may already have created Landing
        // clones.
        int landings = Count("Landing");

        Press("Jump");
        Assert.Equal(8, rb.velocity.y);
        Assert.True(pc.animator.GetBool("IsJumping"));
        Assert.Contains(pc.jumpClip, audio.played);
        Assert.Equal(1, Count("JumpDust"));
        Engine.Run(0.1f);
        Assert.True(audio.isPlaying);
        for (int jump = 0; jump < 3; jump++)
        {
            Engine.Run(0.3f);
            Assert.True(rb.velocity.y < 7);
            Press("Jump");
        }
        Assert.True(rb.velocity.y < 7);

        Engine.Run(3f);
        Assert.Equal(landings + 1, Count("Landing"));
        Assert.True(pc.animator.GetBool("IsLanding"));
        Assert.False(pc.animator.GetBool("IsJumping"));
        // The walking clip may play after touching down, so it is skipped when finding the latest
        // clip.
        Assert.Equal(pc.landClip, audio.played.Last(c => c != pc.walkingClip));
    }

    [Fact]
    public void ClimbALadder()
    {
        Ground(0, -0.5f, 40, 1);
        PlayerController pc = Player();
        pc.playerGravity = 2;
        Rigidbody2D rb = pc.GetComponent<Rigidbody2D>();
        // The trigger spans y 0.5 to 5.5, so it already overlaps the player standing at y 0.5.
        GameObject ladder = Box("Ladder", 0, 3, trigger: true, h: 5);
        ladder.layer = LadderLayer;
        Engine.Run(0.2f);
        Assert.True(pc.animator.GetBool("IsClimbing"));
        Assert.Equal(0, rb.gravityScale);

        Input.SetAxis("Vertical", 1);
        Engine.Run(0.5f);
        // Climbing at 5 for 0.5 s from y 0.5 ends near 3, compared to zero decimals.
        Assert.Equal(3, pc.transform.position.y, 0);
        Input.SetAxis("Vertical", -1);
        Engine.Run(0.1f);
        Assert.Equal(-5, rb.velocity.y);

        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Engine.Run(0.5f);
        Assert.False(pc.animator.GetBool("IsClimbing"));
        // Moving sideways without vertical input leaves the ladder and restores playerGravity,
        // here 2.
        Assert.Equal(2, rb.gravityScale);
    }

    [Fact]
    public void WallSectionSlideHopJumpAndSuperJump()
    {
        Ground(0, -0.5f, 40, 1);
        // A wall from x 2.5 to 3.5 and 20 high, for the sliding and jumping checks below.
        Ground(3, 10, 1, 20);
        Zone("StepTrigger", 2.45f, 10, 0.1f, 20);
        PlayerController pc = Player(0.5f);
        pc.superJump = 12;
        pc.maxWallSlidingVelocity = 1;
        pc.wallHopForce = pc.wallJumpForce = 4;
        pc.wallHopDirection = pc.wallJumpDirection = new Vector2(1, 1);
        MakePlayerSmallerWhenTrigger smaller = pc.gameObject.AddComponent<MakePlayerSmallerWhenTrigger>();
        smaller.scaleForJumpingWalls = new Vector3(0.8f, 0.8f, 1);
        WallsTrailParticleEffect trails = pc.gameObject.AddComponent<WallsTrailParticleEffect>();
        trails.wallsTrailEffect = Prefab("WallTrail");
        trails.wallsTrailEffectPosition = pc.gameObject;
        trails.startTimeBtwTrail = trails.timeBtwTrail = 0.1f;
        Rigidbody2D rb = pc.GetComponent<Rigidbody2D>();
        AudioSource audio = pc.GetComponent<AudioSource>();
        Animator cam = pc.camAnim;
        // Overlaps the player at its spawn point, which is expected to start the camera shake and
        // the 0.8 scale.
        Zone("WallSliding", 0.5f, 0.5f);
        Engine.Run(0.3f);
        Assert.True(cam.GetBool("Shake"));
        Assert.Equal(0.8f, pc.transform.localScale.x);

        Press("Jump");
        Assert.Equal(12, rb.velocity.y);
        Assert.Contains(pc.superJumpSound, audio.played);

        // Placed just left of the wall in mid-air, with velocity cleared so the slide starts from
        // rest.
        pc.transform.position = new Vector3(2.1f, 5);
        rb.velocity = Vector2.zero;
        Engine.Run(0.6f);
        // The fall stays well under free-fall speed, near maxWallSlidingVelocity 1.
        Assert.True(rb.velocity.y > -1.3f);
        Assert.True(Count("WallTrail") > 0);
        Press("Jump");
        // With no horizontal input this is a hop away from the wall: direction (1, 1) normalised
        // is 0.7071 per axis, times force 4, negated in x; y adds that to jumpForce 8.
        Assert.Equal(-4 * 0.7071f, rb.velocity.x, 3);
        Assert.Equal(8 + 4 * 0.7071f, rb.velocity.y, 3);

        Engine.Run(1.5f);
        Assert.True(rb.velocity.y > -1.3f);
        Input.SetAxis("Horizontal", 1);
        Press("Jump");
        // Holding toward +x gives the wall jump, so x becomes +4 × 0.7071.
        Assert.Equal(4 * 0.7071f, rb.velocity.x, 3);

        Input.SetAxis("Horizontal", 0);
        // Covers the wall's face, so sliding, the shake and the slowed fall must end.
        Zone("NoWallSliding", 2, 10, 1, 40);
        Engine.Run(1.8f);
        Assert.False(cam.GetBool("Shake"));
        Assert.True(rb.velocity.y < -3);
    }

    [Fact]
    public void ZonesThatChangeThePlayerAndTime()
    {
        Ground(0, -0.5f, 80, 1);
        PlayerController pc = Player();
        pc.timeForSucker = 0.5f;
        pc.slipperyEffectorSpeed = 9;
        pc.slipperyEffectorJump = 3;
        pc.slipperyEffectorColor = Color.blue;
        pc.playerOriginalColor = Color.white;
        pc.slowDownSpeedBall = 2;
        pc.jumpForceBall = 4;
        Rigidbody2D rb = pc.GetComponent<Rigidbody2D>();
        SpriteRenderer sprite = pc.GetComponent<SpriteRenderer>();
        Zone("FlyingSaucer", 10, 0.5f);
        Zone("Slippery Effector", 20, 0.5f);
        Zone("Slow Ball", 30, 0.5f);
        Zone("NoGravity", 40, 0.5f);
        Zone("DeathPlayerStop", 50, 0.5f);
        Engine.Run(0.2f);
        // Teleports along the ground line, where each zone is placed every 10 units.
        void MoveTo(float x) => pc.transform.position = new Vector3(x, 0.5f);

        MoveTo(10);
        // Longer than timeForSucker 0.5, so gravity is expected to flip.
        Engine.Run(0.6f);
        Assert.True(rb.gravityScale < 0);
        MoveTo(0);
        Engine.Run(0.1f);
        Assert.Equal(1, rb.gravityScale);
        Assert.Equal(180, pc.transform.eulerAngles.z, 1);
        // This visit is shorter than timeForSucker, so gravity must stay 1 after leaving.
        MoveTo(10);
        Engine.Run(0.1f);
        MoveTo(0);
        Engine.Run(0.6f);
        Assert.Equal(1, rb.gravityScale);
        pc.transform.eulerAngles = Vector3.zero;
        // Clears the private flag through reflection, alongside the rotation reset above, before
        // the next zone.
        Set(pc, "top", false);
        Engine.Run(1f);

        MoveTo(20);
        Engine.Run(0.05f);
        Assert.True(Time.timeScale > 1.9f);
        // The physics step is expected to scale with time: 0.02 × timeScale.
        Assert.Equal(0.02f * Time.timeScale, Time.fixedDeltaTime, 5);
        Assert.Equal(Color.blue, sprite.color);
        Assert.Equal(9, pc.speed);
        Assert.Equal(3, pc.jumpForce);
        Engine.Run(2.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pc.timeManager.speeded);
        MoveTo(0);
        Engine.Run(0.1f);
        Assert.Equal(Color.white, sprite.color);
        // The test expects 6 here, not the 5 the helper set.
        Assert.Equal(6, pc.speed);

        MoveTo(30);
        Engine.Run(0.05f);
        Assert.True(Time.timeScale < 0.1f);
        Assert.Equal(2, pc.speed);
        Assert.Equal(4, pc.jumpForce);
        Engine.Run(2.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, pc.speed);
        // Speed and jump stay slowed after time returns to normal, and are only expected back
        // after this longer run.
        Engine.Run(4f);
        Assert.Equal(6, pc.speed);
        Assert.Equal(8, pc.jumpForce);

        MoveTo(40);
        Engine.Run(0.1f);
        Assert.Equal(9.81f, Physics2D.gravity.y);
        Assert.Equal(180, pc.transform.eulerAngles.z, 1);
        Engine.Run(4f);
        // After 4 s the global gravity is expected back at its usual -9.81.
        Assert.Equal(-9.81f, Physics2D.gravity.y);

        rb.constraints = RigidbodyConstraints2D.FreezeRotation;
        MoveTo(50);
        // Enter, leave, then enter again with input held, so dying and the stop it causes can be
        // checked in one step.
        Engine.Run(0.1f);
        MoveTo(0);
        Engine.Run(0.1f);
        MoveTo(50);
        Input.SetAxis("Horizontal", 1);
        Engine.Run(0.5f);
        Assert.True(pc.animator.GetBool("IsDead"));
        // The death clip must have played exactly once, despite the repeated entry.
        Assert.Single(pc.GetComponent<AudioSource>().played, pc.Death);
        Assert.Equal(1, Count("DeadFX"));
        // The horizontal input held above must not move the player while dead.
        Assert.Equal(50, pc.transform.position.x);
        Engine.Run(2.5f);
        Assert.False(pc.animator.GetBool("IsDead"));
        Assert.True(pc.transform.position.x > 51);
    }
}

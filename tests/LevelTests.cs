/*
 * Covers level scripts: skate rides, energy looks, objects revealed by triggers, the intro, portal
 * and saucer, moving, falling and shaking platforms, removal, breakable walls, fades, footprints
 * and splashes, sounds, camera, hit stop, menus and collectables. Each test builds its objects
 * with the Scene helpers and moves the player or a named body into or out of trigger zones. It
 * then runs the engine for fixed seconds and checks positions, active flags, animator booleans,
 * played clips and the Time values the scripts change.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : Scene
{
    [Fact]
    public void RideTheSkate()
    {
        Ground(0, -0.5f, 80, 1);
        PlayerController pc = Player();
        // The drone patrols between x 18 and 25 on its own. SkateDrivingController is held through
        // its SkateFloating base type, and the skate stays at x 5 until the player boards.
        SkateFloating drone = Obj("Drone", 20, 5).AddComponent<SkateFloating>();
        drone.Waypoint1 = Obj("W0", 18);
        drone.Waypoint2 = Obj("W9", 25);
        GameObject skate = Zone("Skate", 5, 0.5f);
        SkateFloating floating = skate.AddComponent<SkateDrivingController>();
        floating.Waypoint1 = Obj("W1", 3);
        floating.Waypoint2 = Obj("W2", 8);
        ActivationDriveOnSkate drive = skate.AddComponent<ActivationDriveOnSkate>();
        drive.skateAudio = Obj("SkateAudio");
        drive.skateAudio.SetActive(false);
        Engine.Run(0.5f);
        Assert.Equal(5, skate.transform.position.x);
        Assert.True(drone.enabled && drone.transform.position.x > 22);

        // Stepping onto the skate makes the player's body kinematic and enables the driving script
        // and its audio object. After 0.5 s the skate is past x 7, carrying the player at the same
        // x.
        pc.transform.position = new Vector3(5, 0.5f);
        Engine.Run(0.5f);
        Assert.True(pc.GetComponent<Rigidbody2D>().isKinematic && floating.enabled && drive.skateAudio.activeSelf);
        Assert.True(skate.transform.position.x > 7);
        Assert.Equal(skate.transform.position.x, pc.transform.position.x, 3);
        // After another second the skate has turned back near its x 8 waypoint (localScale.x -1).
        // Pressing ControlVehicle drops the player off: the body turns dynamic, the parent is
        // cleared and the driving script is disabled.
        Engine.Run(1f);
        Assert.Equal(-1, skate.transform.localScale.x);
        Assert.True(skate.transform.position.x < 8);
        Press("ControlVehicle");
        Assert.False(pc.GetComponent<Rigidbody2D>().isKinematic || pc.transform.parent || floating.enabled);

        // Hide is set after timeToActive (0.5 s) and the object is deactivated after
        // timeToDeactivate (1 s), checked at 0.6 s and 1.1 s.
        SkateHiding hiding = Obj("SkateEnd").AddComponent<SkateHiding>();
        hiding.skateAnim = hiding.gameObject.AddComponent<Animator>();
        hiding.timeToActive = 0.5f;
        hiding.timeToDeactivate = 1;
        Engine.Run(0.6f);
        Assert.True(hiding.skateAnim.GetBool("Hide"));
        Engine.Run(0.5f);
        Assert.False(hiding.gameObject.activeSelf);

        GameObject end = Zone("DisolveEnd", 30, 0.5f);
        Material material = end.AddComponent<SpriteRenderer>().material;
        SkateDisolveEffect disolve = end.AddComponent<SkateDisolveEffect>();
        disolve.playerRB = pc.GetComponent<Rigidbody2D>();
        disolve.playerController = pc;
        disolve.playerAudio = pc.GetComponent<AudioSource>();
        disolve.timeToDeact = 0.5f;
        // Entering the dissolve zone brings _Fade to 0 within 1.1 s, turns off the player's
        // animator and audio, and leaves only FreezePositionX as the body's constraint.
        pc.transform.position = new Vector3(30, 0.5f);
        Engine.Run(1.1f);
        Assert.Equal(0, material.GetFloat("_Fade"));
        Assert.False(pc.animator.enabled || disolve.playerAudio.enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX, disolve.playerRB.constraints);

        GameObject deadly = Zone("Skate2", 50, 0.5f);
        AnimationActivationOnTrigger death = deadly.AddComponent<AnimationActivationOnTrigger>();
        death.animtr = deadly.AddComponent<Animator>();
        death.disableScript = deadly.AddComponent<SkateFloating>();
        death.disableScript.Waypoint1 = death.disableScript.Waypoint2 = Obj("W3", 60);
        death.disableObj = deadly;
        // A body named Corp entering the second skate sets Dead and disables its floating script.
        // The skate object is destroyed within another 0.6 s.
        Body("Corp", 50, 0.5f);
        Engine.Run(0.5f);
        Assert.True(death.animtr.GetBool("Dead"));
        Assert.False(death.disableScript.enabled);
        Engine.Run(0.6f);
        Assert.True(deadly == null);
    }

    [Fact]
    public void EnergyLooks()
    {
        GameObject player = Body("Player", -10);
        var pieces = new Dictionary<string, GameObject>();
        // Look adds the script to a trigger zone at x and fills each public GameObject field from
        // pieces by field name, so scripts with the same field name share one object. Shown checks
        // every piece whose name starts with the prefix, except defaultEye, which is asserted
        // separately.
        T Look<T>(float x) where T : MonoBehaviour, new()
        {
            T look = Zone(typeof(T).Name, x, 0).AddComponent<T>();
            foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            {
                f.SetValue(look, pieces.TryGetValue(f.Name, out GameObject o) ? o : pieces[f.Name] = Obj(f.Name));
            }
            return look;
        }
        bool Shown(string prefix, bool on = true) => pieces.Where(p => p.Key.StartsWith(prefix) && p.Key != "defaultEye").All(p => p.Value.activeSelf == on);
        bool Hidden(string prefix) => Shown(prefix, false);
        Look<CharacterHappyEnergySystem>(0);
        Look<DeactivateHappyEnergyOnTrigger>(10).timeToDeactive = 0.5f;
        Look<CharacterHappyEnergySystem>(10);
        Look<CharacterAngryEnergySystem>(20);
        Look<DeactivateEnergyInTime>(20).timeToDeactivate = 0.5f;
        Look<CharacterAffraidEnergy>(30);
        Look<DeactivateAffraidEnergyInTime>(30).timeToDeactivate = 2;
        EnergyChangeTransition change = Source<EnergyChangeTransition>(Zone("Change", 40, 0));
        change.changeEnergySound = Clip("change");
        change.camAnim = Obj("Main Camera").AddComponent<Animator>();
        void Enter(float x, float seconds)
        {
            player.transform.position = new Vector3(x, 0);
            Engine.Run(seconds);
        }
        // The zone at x 0 shows the happy look only while the player is inside. At x 10 the look
        // stays after the player leaves, until its deactivator restores the default 0.5 s later.
        Enter(-10, 0.1f);
        Assert.True(Shown("default") && Hidden("happy") && Hidden("angry") && Hidden("affraid"));
        Enter(0, 0.1f);
        Assert.True(Hidden("default") && Shown("happy"));
        Enter(-10, 0.1f);
        Assert.True(Shown("default") && Hidden("happy"));
        Enter(10, 0.1f);
        Assert.True(Shown("happy"));
        Engine.Run(0.5f);
        Assert.True(Shown("default") && Hidden("happy"));

        Enter(20, 0.1f);
        Assert.True(Hidden("default") && Shown("angry"));
        Engine.Run(0.5f);
        Assert.True(Shown("default") && Hidden("angry"));

        // The afraid zone also hides defaultEye and sets Time.timeScale to 0.5. The scale is back
        // to 1 after 2 s, and the default look with its eye returns within a further 1.2 s.
        Enter(30, 0.1f);
        Assert.True(Hidden("default") && !pieces["defaultEye"].activeSelf && Shown("affraid"));
        Assert.Equal(0.5f, Time.timeScale);
        Engine.Run(2f);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(1.2f);
        Assert.True(Shown("default") && pieces["defaultEye"].activeSelf && Hidden("affraid"));

        // The player enters the change zone, leaves and enters again, and its sound is played only
        // once. Shooting is then on and timeScale is 0.2. Shooting clears within 1.5 s, and 2 s
        // later timeScale is 1 with fixedDeltaTime at 0.02.
        Enter(40, 0.1f);
        Enter(-10, 0.1f);
        Enter(40, 0.1f);
        Assert.Single(change.GetComponent<AudioSource>().played);
        Assert.True(change.camAnim.GetBool("Shooting"));
        Assert.Equal(0.2f, Time.timeScale);
        Engine.Run(1.5f);
        Assert.False(change.camAnim.GetBool("Shooting"));
        Engine.Run(2f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
    }

    [Fact]
    public void ThingsRevealedByATrigger()
    {
        GameObject player = Body("Player");
        GameObject zone = Zone("Button", 5, 0);
        AudioSource audio = zone.AddComponent<AudioSource>();
        ActivationButton button = zone.AddComponent<ActivationButton>();
        button.animtr = zone.AddComponent<Animator>();
        button.platform1 = Obj("Platform1");
        ActivationButtonForChangingDirection direction = zone.AddComponent<ActivationButtonForChangingDirection>();
        direction.animtr = button.animtr;
        direction.normalDirection = Obj("Normal");
        direction.ChangingDirection = Obj("Changed");
        ActivationFloatingPlatform floating = zone.AddComponent<ActivationFloatingPlatform>();
        floating.platformToActivate = Obj("Platform2");
        floating.platClip = Clip("platform");
        ActivationOfGameObjectOnTriggerWaitTime wait = zone.AddComponent<ActivationOfGameObjectOnTriggerWaitTime>();
        wait.objectToActivate = Obj("Platform3");
        // The four delayed scripts each wait 0.5 s after entry, so their objects are still off at
        // 0.2 s and on by 0.6 s. GameObjectActivationTrigger shows its object at once.
        button.timeForActivation = direction.timeForActivation = floating.timeForActivation = wait.timeToWait = 0.5f;
        GameObjectActivationTrigger reveal = zone.AddComponent<GameObjectActivationTrigger>();
        reveal.obj = Obj("Platform4");
        ScriptActivationOnTrigger script = zone.AddComponent<ScriptActivationOnTrigger>();
        // The entering object must match the string Player. The mover it activates then goes from
        // (0, 3) to B at (4, 3), a distance of 4 at speed 2, well within the 2.6 s allowed.
        script.triggerObject = "Player";
        script.objToActivate = Obj("Mover", 0, 3);
        MoveObjectFromPointAtoBOneWay mover = script.objToActivate.AddComponent<MoveObjectFromPointAtoBOneWay>();
        mover.pointB = Obj("B", 4, 3).transform;
        mover.speed = 2;
        GameObject[] delayed = { button.platform1, direction.ChangingDirection, floating.platformToActivate, wait.objectToActivate };
        Engine.Run(0.2f);
        // Before the player arrives, everything delayed and the revealed object are off, the
        // normal-direction object is on and the mover is still at its start.
        Assert.True(delayed.All(o => !o.activeSelf) && !reveal.obj.activeSelf && direction.normalDirection.activeSelf);
        Assert.Equal(new Vector3(0, 3), mover.transform.position);

        player.transform.position = new Vector3(5, 0);
        Engine.Run(0.2f);
        Assert.True(reveal.obj.activeSelf && button.animtr.GetBool("OnTrigger"));
        // The zone's shared AudioSource has played only the floating platform's clip.
        Assert.Single(audio.played, floating.platClip);
        Assert.True(delayed.All(o => !o.activeSelf));
        Engine.Run(0.4f);
        Assert.True(delayed.All(o => o.activeSelf) && !direction.normalDirection.activeSelf);
        Engine.Run(2f);
        Assert.Equal(new Vector3(4, 3), mover.transform.position);
    }

    [Fact]
    public void IntroPortalAndPlayerSize()
    {
        Ground(0, -0.5f, 80, 1);
        PlayerController pc = Player();
        Rigidbody2D rb = pc.GetComponent<Rigidbody2D>();
        CharacterActivation intro = Source<CharacterActivation>(Obj("Intro"));
        intro.playerObject = pc.gameObject;
        intro.playerRigidbody = rb;
        intro.audioC = Clip("intro");
        intro.timeForActivation = 1;
        Zone("Controls", 10, 0.5f).AddComponent<CharacterDeactivationOnTrigger>().characterCont = pc;
        PortalToTheAlienWorld portal = Source<PortalToTheAlienWorld>(Zone("Portal", 20, 0.5f));
        portal.player = pc.gameObject;
        portal.portal = Obj("Exit", 30, 5);
        portal.timeToTeleport = 0.5f;
        portal.audioClip = Clip("portal");
        portal.speWorldBackgSound1 = Obj("Spe1");
        portal.speWorldBackgSound2 = Obj("Spe2");
        portal.alienWorldBackgSound1 = Obj("Alien1");
        portal.alienWorldBackgSound2 = Obj("Alien2");
        FlyingSaucerSucker saucer = Source<FlyingSaucerSucker>(Zone("Saucer", 40, 0.5f));
        saucer.player = pc.transform;
        saucer.suckingSound = Clip("suck");
        // For the intro's first 0.5 s the player object is inactive, its body kinematic and its x
        // scale 0.1. By 1.1 s it is active and dynamic, and its scale is back to 1 by 2.1 s.
        Engine.Run(0.5f);
        Assert.True(!pc.gameObject.activeSelf && rb.isKinematic && pc.transform.localScale.x == 0.1f);
        Assert.Single(intro.GetComponent<AudioSource>().played);
        Engine.Run(0.6f);
        Assert.True(pc.gameObject.activeSelf && !rb.isKinematic);
        Engine.Run(1f);
        Assert.Equal(Vector3.one, pc.transform.localScale);

        // The portal swaps the background-sound objects and plays its clip at once. It moves the
        // player to the exit at (30, 5) only after timeToTeleport, 0.5 s.
        pc.transform.position = new Vector3(20, 0.5f);
        Engine.Run(0.1f);
        Assert.True(portal.alienWorldBackgSound1.activeSelf && portal.alienWorldBackgSound2.activeSelf);
        Assert.False(portal.speWorldBackgSound1.activeSelf || portal.speWorldBackgSound2.activeSelf);
        Assert.Single(portal.GetComponent<AudioSource>().played);
        Assert.Equal(20, pc.transform.position.x);
        Engine.Run(0.5f);
        Assert.Equal(30, pc.transform.position.x);
        Assert.Equal(5, pc.transform.position.y, 0);

        // The saucer zone halves the player's x and y scale. Entering the Controls zone at x 10
        // afterwards disables the PlayerController.
        pc.transform.position = new Vector3(40, 0.5f);
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), pc.transform.localScale);
        Assert.Single(saucer.GetComponent<AudioSource>().played);
        pc.transform.position = new Vector3(10, 0.5f);
        Engine.Run(0.1f);
        Assert.False(pc.enabled);
    }

    [Fact]
    public void MovingPlatforms()
    {
        FloatingPlatform floating = Obj("Floating", 1, 0).AddComponent<FloatingPlatform>();
        floating.Waypoint1 = Obj("W1", 0);
        floating.Waypoint2 = Obj("W2", 4);
        // The boat is kinematic, with a solid box 3 wide and a taller 3-by-2 trigger box, so a
        // player standing on the solid box is inside the trigger.
        GameObject boat = Box("Boat", 20, 0, body: true, w: 3);
        boat.GetComponent<Rigidbody2D>().isKinematic = true;
        boat.AddComponent<BoxCollider2D>().size = new Vector2(3, 2);
        boat.GetComponents<BoxCollider2D>()[1].isTrigger = true;
        BoatPlatform boatPlatform = boat.AddComponent<BoatPlatform>();
        boatPlatform.Waypoint1 = Obj("W3", 17);
        boatPlatform.Waypoint2 = Obj("W4", 21.5f);
        Zone("StopPlatform", 16, 0);
        GameObject player = Box("Player", 0, 10, "Player", body: true);
        // The ground block under (0, 10) keeps the player from falling until it is placed on the
        // boat.
        Ground(0, 9, 4, 1);
        Transform center = Obj("Center", 50, 0).transform;
        GameObject circle = Obj("Circle");
        CircularMovement circular = circle.AddComponent<CircularMovement>();
        // The orbit center is at (50, 0). After 1 s the asserts place the circle at angle 2 and
        // radius 2, that is x = 50 + 2 cos 2 and y = 2 sin 2.
        Set(circular, "rotationCenter", center);
        Rotator rotator = Obj("Rotator").AddComponent<Rotator>();
        RotatorReverse reverse = Obj("RotatorReverse").AddComponent<RotatorReverse>();
        // With rotationSpeed 2 both rotators reach a quarter turn after 1 s, read as 90 for one
        // and 270 for the reverse one.
        rotator.rotationSpeed = reverse.rotationSpeed = 2;
        PlatformEffector2D effector = Obj("OneWay").AddComponent<PlatformEffector2D>();
        effector.gameObject.AddComponent<PlatformTopAndDown>();
        Engine.Run(0.5f);
        // The floating platform starts at x 1 and heads toward W2 at x 4: it is about 3.5 after
        // 0.5 s and moves vertically as well. By 1 s it has turned (scale -1) and come back to
        // about 2.2. The boat stays at 20 until boarded.
        Assert.Equal(3.5f, floating.transform.position.x, 1);
        Assert.NotEqual(0, floating.transform.position.y, 2);
        Assert.Equal(20, boat.transform.position.x);
        Engine.Run(0.5f);
        Assert.Equal(-1, floating.transform.localScale.x);
        Assert.Equal(2.2f, floating.transform.position.x, 1);
        Assert.Equal(50 + 2 * Mathf.Cos(2), circle.transform.position.x, 1);
        Assert.Equal(2 * Mathf.Sin(2), circle.transform.position.y, 1);
        Assert.Equal(90, rotator.transform.eulerAngles.z, 0);
        Assert.Equal(270, reverse.transform.eulerAngles.z, 0);

        // Boarding parents the player to the boat, which carries it to about x 21 in 1 s. Once the
        // player leaves, the boat halts within 0.5 s and the player has no parent.
        player.transform.position = new Vector3(20, 1.2f);
        Engine.Run(1f);
        Assert.Equal(boat.transform, player.transform.parent);
        Assert.Equal(21, boat.transform.position.x, 1);
        Assert.Equal(boat.transform.position.x, player.transform.position.x, 1);
        player.transform.position = new Vector3(0, 10);
        Engine.Run(0.5f);
        float stopped = boat.transform.position.x;
        Engine.Run(0.5f);
        Assert.Equal(stopped, boat.transform.position.x);
        Assert.Null(player.transform.parent);

        // Boarding again at x 21 turns the boat around near W4 at 21.5 (scale -1). It then halts
        // at about 17.5 and stays there.
        player.transform.position = new Vector3(21, 1.2f);
        Engine.Run(1.5f);
        Assert.Equal(-1, boat.transform.localScale.x);
        Engine.Run(3f);
        stopped = boat.transform.position.x;
        Assert.Equal(17.5f, stopped, 0);
        Engine.Run(0.5f);
        Assert.Equal(stopped, boat.transform.position.x);

        // Holding Vertical at -1 sets the one-way effector's rotationalOffset to 180, and
        // releasing it resets the offset to 0.
        Input.SetAxis("Vertical", -1);
        Engine.Frame();
        Assert.Equal(180, effector.rotationalOffset);
        Input.SetAxis("Vertical", 0);
        Engine.Frame();
        Assert.Equal(0, effector.rotationalOffset);

        // At angular speed 20, each of 1200 frames must move the circle no more than 0.7 along its
        // radius-2 path, so the angle never jumps between frames.
        Set(circular, "angularSpeed", 20f);
        for (int i = 0; i < 1200; i++)
        {
            Vector3 before = circle.transform.position;
            Engine.Frame();
            Assert.InRange((circle.transform.position - before).magnitude, 0, 0.7f);
        }
    }

    [Fact]
    public void FallingAndShakingPlatforms()
    {
        GameObject falling = Box("Falling", 0, 0, body: true, w: 3);
        Rigidbody2D fallingBody = falling.GetComponent<Rigidbody2D>();
        fallingBody.isKinematic = true;
        FallingPlatform fall = falling.AddComponent<FallingPlatform>();
        fall.shaker = falling.AddComponent<Animator>();
        fall.fallDelay = 0.5f;
        GameObject shaking = Box("Shaking", 10, 0, w: 3);
        ShackingPlatfrom shake = shaking.AddComponent<ShackingPlatfrom>();
        shake.shaker = shaking.AddComponent<Animator>();
        shake.spawnees = new[] { Prefab("Rock"), Prefab("Rock") };
        shake.spawnPos1 = Obj("S1", 8, 5).transform;
        shake.spawnPos2 = Obj("S2", 9, 5).transform;
        shake.spawnPos3 = Obj("S3", 11, 5).transform;
        shake.spawnPos4 = Obj("S4", 12, 5).transform;
        // The player starts on the falling platform. At 0.3 s it shakes but stays kinematic; after
        // fallDelay (0.5 s) the body turns dynamic and has dropped below y -0.05 by 0.7 s.
        GameObject player = Box("Player", 0, 1, "Player", body: true);
        Engine.Run(0.3f);
        Assert.True(fall.shaker.GetBool("Shake") && fallingBody.isKinematic);
        Engine.Run(0.4f);
        Assert.False(fallingBody.isKinematic);
        Assert.True(falling.transform.position.y < -0.05f);

        // Moving to the shaking platform ends the first shake and starts the second. Within 0.5 s
        // it spawns four rocks from the two prefabs, the last at S4 (12, 5).
        player.transform.position = new Vector3(10, 1);
        Engine.Run(0.1f);
        Assert.False(fall.shaker.GetBool("Shake"));
        Assert.True(shake.shaker.GetBool("Shake"));
        Engine.Run(0.5f);
        Assert.Equal(4, Count("Rock"));
        Assert.Equal(new Vector3(12, 5), Engine.Objects.Last().transform.position);

        // Leaving stops the shake, and a 0.2 s revisit adds no rocks, so the count stays 4.
        player.transform.position = new Vector3(30, 1);
        Engine.Run(0.1f);
        Assert.False(shake.shaker.GetBool("Shake"));
        player.transform.position = new Vector3(10, 1);
        Engine.Run(0.2f);
        player.transform.position = new Vector3(30, 1);
        Engine.Run(0.5f);
        Assert.Equal(4, Count("Rock"));
    }

    [Fact]
    public void Removal()
    {
        GameObject timed = Obj("Timed");
        timed.AddComponent<Destroy>();
        Ground(0, -0.5f, 3, 1);
        Box("Stone", 5, -0.5f, w: 3);
        GameObject rock = Box("Rock", 0, 2, body: true), pebble = Box("Pebble", 5, 2, body: true);
        rock.AddComponent<DestroyOnCollision>().objectToDestroy = rock;
        pebble.AddComponent<DestroyOnCollision>().objectToDestroy = pebble;
        GameObject pickup = Zone("Pickup", 10, 0), door = Obj("Door");
        pickup.AddComponent<DestroyOnTrigger>().timeToDestroy = 0.2f;
        Zone("Key", 20, 0).AddComponent<DestroyOtherGameObjectOnCollision>().objectToDestroy = door;
        GameObject player = Body("Player", 30);
        Body("Bullet", 10);
        Body("Bullet", 20);
        // The Destroy script removes its object between 0.25 s and 0.35 s.
        Engine.Run(0.25f);
        Assert.False(timed == null);
        Engine.Run(0.1f);
        Assert.True(timed == null);
        // The rock lands on the ground and destroys itself within 1.25 s, while the pebble lands
        // on Stone and survives. The bullets sitting in the pickup and key zones remove neither
        // the pickup nor the door.
        Engine.Run(0.9f);
        Assert.True(rock == null);
        Assert.False(pebble == null || pickup == null || door == null);

        // The pickup goes only after timeToDestroy (0.2 s) once the player is inside. Touching the
        // key zone destroys the door within 0.1 s.
        player.transform.position = new Vector3(10, 0);
        Engine.Run(0.1f);
        Assert.False(pickup == null);
        Engine.Run(0.2f);
        Assert.True(pickup == null);
        player.transform.position = new Vector3(20, 0);
        Engine.Run(0.1f);
        Assert.True(door == null);
    }

    [Fact]
    public void BreakableWallAndDebris()
    {
        GameObject wall = Box("Wall", 0, 0);
        SpriteRenderer sprite = wall.AddComponent<SpriteRenderer>();
        GreenWallExplosion green = Source<GreenWallExplosion>(wall);
        green.greenWallExplosion = Clip("boom");
        green.timeToDestroy = 3;
        green.lights = new[] { Obj("Light") };
        GreenWallExplosion quick = Source<GreenWallExplosion>(Box("Quick", 5, 0));
        quick.gameObject.AddComponent<SpriteRenderer>();
        quick.shotsToExplosion = 1;
        quick.lights = new[] { Obj("Light2") };
        // The bullet at x 5.9 is enough for Quick's one-shot limit, and Quick's light is off by
        // the end.
        Body("Bullet", 5.9f);
        Rigidbody2D debris = Obj("Debris").AddComponent<Rigidbody2D>();
        debris.gravityScale = 0;
        // On the first frame, forceDirection (100, 200) becomes a velocity of roughly 1 to 4 by 3
        // to 6 plus a nonzero spin.
        debris.gameObject.AddComponent<ExplosionObject>().forceDirection = new Vector2(100, 200);
        Engine.Frame();
        Assert.InRange(debris.velocity.x, 1, 4);
        Assert.InRange(debris.velocity.y, 3, 6);
        Assert.NotEqual(0, debris.angularVelocity);

        List<AudioClip> played = wall.GetComponent<AudioSource>().played;
        // A new bullet touches the wall on each pass. The explosion clip plays on the second shot
        // and not again on the third.
        for (int shot = 1; shot <= 3; shot++)
        {
            Body("Bullet", 0.9f);
            Engine.Run(0.1f);
            Assert.Equal(shot >= 2 ? 1 : 0, played.Count);
        }
        // After the explosion, _Fade reaches 0 within a second and the light stays on one more
        // second. The wall is destroyed at timeToDestroy, 3 s.
        Engine.Run(1f);
        Assert.Equal(0, sprite.material.GetFloat("_Fade"));
        Assert.True(green.lights[0].activeSelf);
        Engine.Run(1f);
        Assert.False(green.lights[0].activeSelf);
        Assert.False(wall == null);
        Engine.Run(1f);
        Assert.True(wall == null);
        Assert.False(quick.lights[0].activeSelf);
    }

    [Fact]
    public void FadesDissolvesAndFlicker()
    {
        GameObject ghost = Zone("Ghost", 5, 0);
        SpriteRenderer sprite = ghost.AddComponent<SpriteRenderer>();
        ghost.AddComponent<FadeInObjects>();
        ghost.AddComponent<DisolveOnTrigger>();
        DisableComponent disable = ghost.AddComponent<DisableComponent>();
        disable.animtr = ghost.AddComponent<Animator>();
        disable.timeToDisable = 0.5f;
        disable.spriteObj = new Sprite();
        SpriteRenderer fading = Obj("Fading").AddComponent<SpriteRenderer>();
        fading.gameObject.AddComponent<FadeOutObjects>().fadeOutTime = 2;
        Flickering flicker = Obj("Flicker").AddComponent<Flickering>();
        flicker.light1 = Obj("Light");
        flicker.minWaitTime = 0.5f;
        flicker.maxWaitTime = 1;
        GameObject player = Body("Player");
        // The ghost starts transparent. After entry its alpha rises and _Fade falls, reaching 1
        // and 0 by 1.55 s. By then DisableComponent has disabled the animator and set the sprite
        // to spriteObj.
        Engine.Run(0.1f);
        Assert.Equal(0, sprite.material.color.a);

        player.transform.position = new Vector3(5, 0);
        Engine.Run(0.45f);
        Assert.InRange(sprite.material.color.a, 0.2f, 0.5f);
        Assert.InRange(sprite.material.GetFloat("_Fade"), 0.5f, 0.8f);
        Assert.True(disable.animtr.enabled);
        // With fadeOutTime 2, alpha is about 1 - 0.55 / 2 = 0.725 at 0.55 s and reaches 0 by 2.45
        // s.
        Assert.InRange(fading.color.a, 0.7f, 0.8f);
        // The light, toggled at waits between 0.5 and 1 s, is expected off at 0.55 s, on at 1.65 s
        // and off at 2.55 s.
        Assert.False(flicker.light1.activeSelf);
        Engine.Run(1.1f);
        Assert.Equal(1, sprite.material.color.a);
        Assert.Equal(0, sprite.material.GetFloat("_Fade"));
        Assert.False(disable.animtr.enabled);
        Assert.Equal(disable.spriteObj, sprite.sprite);
        Assert.True(flicker.light1.activeSelf);
        Engine.Run(0.9f);
        Assert.Equal(0, fading.color.a);
        Assert.False(flicker.light1.activeSelf);
    }

    [Fact]
    public void FootprintsAndSplashes()
    {
        GameObject player = Body("Player");
        WalkingFootprints prints = player.AddComponent<WalkingFootprints>();
        prints.footPrintBlue = Prefab("Blue");
        prints.footPrintYellow = Prefab("Yellow");
        prints.footPrintPosition = player;
        Zone("StepTrigger", 10, 0);
        Zone("Slippery Effector", 20, 0);
        WaterSplashWhenPlayerFalls water = Source<WaterSplashWhenPlayerFalls>(Zone("Water", 40, 0));
        water.waterSplashParticleEffect = Prefab("Splash");
        water.waterSplashClip = Clip("splash");
        // Outside any step zone no prints appear. In StepTrigger the player leaves 6 to 12 blue
        // prints in 0.5 s, and in Slippery Effector yellow ones.
        Engine.Run(0.5f);
        Assert.Equal(0, Count("Blue") + Count("Yellow"));
        player.transform.position = new Vector3(10, 0);
        Engine.Run(0.5f);
        Assert.InRange(Count("Blue"), 6, 12);
        Assert.Equal(0, Count("Yellow"));
        player.transform.position = new Vector3(20, 0);
        Engine.Run(0.5f);
        Assert.InRange(Count("Yellow"), 6, 12);

        player.transform.position = new Vector3(40, 0);
        // The player and three bodies named Bullet, StepTrigger and Enemy enter the water
        // together, yet only three splashes and three clips follow. The splashes are gone within
        // 1.5 s.
        foreach (string tag in new[] { "Bullet", "StepTrigger", "Enemy" })
        {
            Body(tag, 40);
        }
        Engine.Run(0.1f);
        Assert.Equal(3, Count("Splash"));
        Assert.Equal(3, water.GetComponent<AudioSource>().played.Count);
        Engine.Run(1.5f);
        Assert.Equal(0, Count("Splash"));
    }

    [Fact]
    public void Sounds()
    {
        GameObject player = Body("Player", -10);
        PlayClipOnTrigger onBullet = Source<PlayClipOnTrigger>(Zone("Clip", 0, 0));
        onBullet.audioClip = Clip("hit");
        onBullet.triggerObj = "Bullet";
        PlaySoundOnTime timed = Source<PlaySoundOnTime>(Obj("Timed"));
        timed.audioClip = Clip("timed");
        timed.timeToPlay = 1;
        PlaySpundOnTrigger own = Source<PlaySpundOnTrigger>(Zone("Own", 0, 0), Clip("own"));
        Statue2Animations statue = Source<Statue2Animations>(Zone("Statue", 0, 0), Clip("alarm"));
        statue.gameObject.AddComponent<Animator>();
        statue.timeForAlarm = 0.5f;
        Statue2ShakeSound shake = Source<Statue2ShakeSound>(Zone("Shake", 0, 0), new AudioClip("shake", 10));
        shake.timeForAlarm = 0.5f;
        AudioSource Audio(Component c) => c.GetComponent<AudioSource>();
        // Turning off playOnAwake leaves own silent until the player enters, when it plays once.
        Audio(own).playOnAwake = false;
        Engine.Run(0.1f);
        Assert.False(Audio(statue).isPlaying);
        // At 0.1 s the statue's alarm is silent while the 10-second shake clip is playing. Half a
        // second after entry the alarm plays and the shake has stopped.
        Assert.True(Audio(shake).isPlaying);

        player.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        // This zone reacts only to triggerObj, Bullet, so the player alone plays nothing; the
        // bullet added next plays the clip once.
        Assert.Empty(Audio(onBullet).played);
        Assert.Single(Audio(own).played);
        Assert.True(statue.GetComponent<Animator>().GetBool("isActive"));
        Body("Bullet");
        Engine.Run(0.5f);
        Assert.Single(Audio(onBullet).played);
        Assert.True(Audio(statue).isPlaying);
        Assert.False(Audio(shake).isPlaying);
        // timeToPlay is 1, so no clip has played at 0.7 s and one has by 1.7 s.
        Assert.Empty(Audio(timed).played);
        Engine.Run(1f);
        Assert.Single(Audio(timed).played);
    }

    [Fact]
    public void CameraFollowParallaxAndShake()
    {
        GameObject player = Body("Player");
        GameObject cam = Obj("Main Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        Animator camAnim = cam.AddComponent<Animator>();
        CameraFollow2 follow = cam.AddComponent<CameraFollow2>();
        follow.smoothTimeX = follow.smoothTimeY = 0.1f;
        follow.bounds = true;
        follow.minCameraPos = new Vector3(-10, -10, -10);
        follow.maxCameraPos = new Vector3(5, 10, 10);
        Transform far = Obj("Far").transform, near = Obj("Near").transform;
        far.position = new Vector3(0, 0, -2);
        near.position = new Vector3(0, 0, -1);
        ParallaxEffect parallax = Obj("Parallax").AddComponent<ParallaxEffect>();
        parallax.backgrounds = new[] { far, near };
        parallax.smoothing = 10;
        MeteorCameraShake meteor = Zone("Meteor", 20, 3).AddComponent<MeteorCameraShake>();
        meteor.camAnimator = camAnim;
        meteor.timeToWaitForStopAnim = 0.5f;
        MeleeAttack melee = player.AddComponent<MeleeAttack>();
        melee.camAnim = camAnim;
        melee.playerAnim = player.AddComponent<Animator>();
        melee.audioSrc = player.AddComponent<AudioSource>();
        melee.meeleSound = Clip("melee");
        // The meteor zone sets MeteorFalling and clears it 0.5 s later. The camera follows to y 3
        // but stops at maxCameraPos.x 5. Parallax moves the far layer (z -2) twice as far left as
        // the near one (z -1).
        Engine.Run(0.1f);
        player.transform.position = new Vector3(20, 3);
        Engine.Run(0.1f);
        Assert.True(camAnim.GetBool("MeteorFalling"));
        Engine.Run(1.5f);
        Assert.False(camAnim.GetBool("MeteorFalling"));
        Assert.Equal(5, cam.transform.position.x);
        Assert.Equal(3, cam.transform.position.y, 1);
        Assert.True(far.position.x < near.position.x && near.position.x < -0.5f);
        Assert.Equal(2 * near.position.x, far.position.x, 1);

        // Fire1 acts at once: the camera shakes, MeleeAttack is set and the melee clip plays once.
        // Shake clears within 0.45 s.
        Press("Fire1");
        Assert.True(camAnim.GetBool("Shake") && melee.playerAnim.GetBool("MeleeAttack"));
        Assert.Single(melee.audioSrc.played, melee.meeleSound);
        Engine.Run(0.45f);
        Assert.False(camAnim.GetBool("Shake"));
    }

    [Fact]
    public void HitStop()
    {
        WhenHitStopTime hit = Obj("HitStop").AddComponent<WhenHitStopTime>();
        Engine.Frame();
        // StopTime(0.1, 2, 0) sets timeScale to 0.1 at once. It is 0.2 to 0.4 after 0.5 s and back
        // to 1 by 1.5 s.
        hit.StopTime(0.1f, 2, 0);
        Assert.Equal(0.1f, Time.timeScale);
        Engine.Run(0.5f);
        Assert.InRange(Time.timeScale, 0.2f, 0.4f);
        Engine.Run(1f);
        Assert.Equal(1, Time.timeScale);

        // With the third argument 1, a second call 0.5 s after the first keeps timeScale at 0.1
        // for 0.9 s. The scale is back to 1 by 2.4 s after that call.
        hit.StopTime(0.1f, 2, 1);
        Engine.Run(0.5f);
        hit.StopTime(0.1f, 2, 1);
        Engine.Run(0.9f);
        Assert.Equal(0.1f, Time.timeScale);
        Engine.Run(1.5f);
        Assert.Equal(1, Time.timeScale);
        // Even a zero scale is back to 1 within 2 s.
        hit.StopTime(0, 2, 0);
        Engine.Run(2f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuAndSceneChange()
    {
        MainMenu menu = Obj("Menu").AddComponent<MainMenu>();
        menu.mainMenu = Obj("Main");
        menu.optionsMenu = Obj("Options");
        menu.optionsMenu.SetActive(false);
        DemoEndChangingScene end = Obj("DemoEnd").AddComponent<DemoEndChangingScene>();
        end.timeToChangeScene = 1;
        end.sceneToChange = "Credits";
        Engine.Run(0.5f);
        // Before anything is saved, ContinueButton leaves the active scene as SampleScene and
        // PlayButton loads Intro_Video_Scene. With LoadSaved 1 and SavedScene 3, ContinueButton
        // loads build index 3.
        menu.ContinueButton();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        menu.PlayButton();
        Assert.Equal("Intro_Video_Scene", SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("LoadSaved", 1);
        PlayerPrefs.SetInt("SavedScene", 3);
        menu.ContinueButton();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        menu.OptionsButton();
        Assert.False(menu.mainMenu.activeSelf);
        Assert.True(menu.optionsMenu.activeSelf);
        // DemoEndChangingScene switches to Credits once its 1 s has passed (0.5 + 0.6).
        Engine.Run(0.6f);
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);

        menu.ExitButton();
        // After ExitButton, Time.time no longer advances across the next engine run.
        float quitAt = Time.time;
        Engine.Run(1f);
        Assert.Equal(quitAt, Time.time);
    }

    [Fact]
    public void CollectableAddsItsValueSpawnsItsEffectAndGoes()
    {
        LevelManager level = Obj("LevelManager").AddComponent<LevelManager>();
        GameObject coin = Zone("Coin", 3, 0);
        Collectables collectable = coin.AddComponent<Collectables>();
        collectable.collectableValue = 5;
        collectable.collectableParticleEffect = Prefab("Sparkle");
        GameObject player = Body("Player");

        // With the coin at x 3, the player at the origin has not touched it. At x 2.5 the player
        // touches the coin, which adds collectableValue 5, spawns one Sparkle and destroys itself.
        Engine.Run(0.1f);
        Assert.Equal(0, level.collectables);
        player.transform.position = new Vector3(2.5f, 0);
        Engine.Run(0.1f);

        Assert.Equal(5, level.collectables);
        Assert.Equal(1, Count("Sparkle"));
        Assert.True(coin == null);
    }
}

// The example level: does the engine's part of loading a scene (creating the objects with the
// game's own scripts and setting their Inspector fields), then runs frames on the engine
// stand-in while Horizontal is held, and prints what happened.
using System;
using UnityEngine;

GameObject Make(string name, float x, float y, string tag = "Untagged")
{
    GameObject o = new GameObject(name) { tag = tag };
    o.transform.position = new Vector3(x, y);
    return o;
}

GameObject Prefab(string name)
{
    GameObject p = new GameObject(name);
    p.SetActive(false);
    return p;
}

const int groundLayer = 8;

GameObject ground = Make("Ground", 10, -0.5f);
ground.layer = groundLayer;
ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);

GameObject cam = Make("Main Camera", 0, 1, "MainCamera");
cam.AddComponent<Camera>();
AudioListener listener = cam.AddComponent<AudioListener>();
listener.enabled = false;
Animator camAnim = cam.AddComponent<Animator>();
CameraFollow2 follow = cam.AddComponent<CameraFollow2>();
follow.smoothTimeX = follow.smoothTimeY = 0.2f;

GameObject player = Make("Player", 0, 0.5f, "Player");
player.AddComponent<BoxCollider2D>();
player.AddComponent<Rigidbody2D>();
Animator playerAnim = player.AddComponent<Animator>();
player.AddComponent<AudioSource>().playOnAwake = false;
player.AddComponent<SpriteRenderer>();
PlayerController controller = player.AddComponent<PlayerController>();
controller.speed = 5;
controller.jumpForce = 8;
controller.playerGravity = 1;
controller.animator = playerAnim;
controller.camAnim = camAnim;
controller.groundCheck = Make("GroundCheck", 0, 0).transform;
controller.groundCheck.SetParent(player.transform);
controller.wallCheck = controller.groundCheck;
controller.checkRadius = 0.1f;
controller.whatIsGround = 1 << groundLayer;
controller.trailEffect = Prefab("Trail");
controller.trailEffectPosition = player;
controller.landingEffect = Prefab("Landing");
controller.startJumpEffect = Prefab("JumpDust");
controller.walkingClip = new AudioClip("Walking", 0.3f);
PlayerHealthManager health = player.AddComponent<PlayerHealthManager>();
health.playerDeadEffects = Prefab("PlayerDeadEffects");
health.helmetSpriteRenderer = Make("Helmet", 0, 1).AddComponent<SpriteRenderer>();
health.helmetComplete = new Sprite { name = "HelmetComplete" };

GameObject gameMaster = Make("GameMaster", 0, 0, "GameMaster");
gameMaster.AddComponent<GameMaster>().lastCheckpointPos = new Vector2(1, 0.5f);

GameObject healthMasterObject = Make("HealthMaster", 0, 0, "HealthMaster");
AudioSource respawnAudio = healthMasterObject.AddComponent<AudioSource>();
HealthMaster healthMaster = healthMasterObject.AddComponent<HealthMaster>();
healthMaster.player = player;
healthMaster.playerHealth = health;
healthMaster.playerAnim = playerAnim;
healthMaster.camAudio = listener;
healthMaster.spawnPrefab = Prefab("SpawnEffect");
healthMaster.audioClip = new AudioClip("Respawn", 1f);

GameObject audioManagerObject = Make("AudioManager", 0, 0);
AudioSource soundSource = audioManagerObject.AddComponent<AudioSource>();
AudioManager audioManager = audioManagerObject.AddComponent<AudioManager>();
audioManager.sounds = new[]
{
    new AudioManager.Sound { name = "DeathPlayer", clip = new AudioClip("DeathPlayer", 1f) },
    new AudioManager.Sound { name = "HurtPlayer", clip = new AudioClip("HurtPlayer", 0.5f) }
};

LevelManager level = Make("LevelManager", 0, 0).AddComponent<LevelManager>();
GameObject coin = Make("Collectable", 4, 0.5f);
coin.AddComponent<BoxCollider2D>().isTrigger = true;
Collectables collectable = coin.AddComponent<Collectables>();
collectable.collectableValue = 1;
collectable.collectableParticleEffect = Prefab("CollectableEffect");

GameObject killZone = Make("KillPlayer", 9, 0.5f, "KillPlayer");
killZone.AddComponent<BoxCollider2D>().isTrigger = true;

void Report(string what) =>
    Console.WriteLine($"{Time.time,5:F2}s  {what}; player at {player.transform.position}, collectables {level.collectables}, health {health.stats.curHealth}");

Console.WriteLine("Example level: the player runs right, past a collectable into a KillPlayer zone, and respawns.");
Input.SetAxis("Horizontal", 1);
int collected = 0;
bool hidden = false;
for (int frame = 1; frame <= 300; frame++)
{
    Engine.Frame();
    if (level.collectables != collected)
    {
        collected = level.collectables;
        Report("picked up the collectable");
    }
    if (!hidden && player.transform.localScale.y == 0)
    {
        hidden = true;
        Input.SetAxis("Horizontal", 0);
        Report($"died in the KillPlayer zone (sound {soundSource.played[^1].name}, listener on: {listener.enabled})");
    }
    else if (hidden && player.transform.localScale.y == 1)
    {
        hidden = false;
        Report($"respawned at the checkpoint {gameMaster.GetComponent<GameMaster>().lastCheckpointPos} (sound {respawnAudio.played[^1].name})");
    }
    else if (frame % 60 == 0)
    {
        Report("still");
    }
}
Report("end");

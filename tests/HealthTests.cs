/*
 * Covers the player's health, death and respawn, the first boss fight and its aftermath, enemy
 * kills, and the orb that turns into an enemy. Each test builds a scene with the Scene helpers,
 * runs the engine for set seconds, and then checks positions, health, helmet sprites and played
 * clips. Health() wires up the player, the GameMaster checkpoint, HealthMaster and AudioManager
 * that the damage and death tests share. Sounds reads back, in order, every clip that
 * AudioManager.instance's AudioSource has played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HealthTests : Scene
{
    /// <summary>The player with its health, the GameMaster's checkpoint, HealthMaster and AudioManager.</summary>
    static PlayerHealthManager Health()
    {
        GameObject player = Body("Player");
        PlayerHealthManager health = player.AddComponent<PlayerHealthManager>();
        health.helmetSpriteRenderer = Obj("Helmet", parent: player).AddComponent<SpriteRenderer>();
        health.playerHit1 = new Sprite { name = "hit1" };
        health.playerHit2 = new Sprite { name = "hit2" };
        health.playerHit3 = new Sprite { name = "hit3" };
        health.playerHit4 = new Sprite { name = "hit4" };
        health.helmetComplete = new Sprite { name = "complete" };
        health.playerDeadEffects = Prefab("PlayerDeadFX");
        // The checkpoint at (-5, 2) is where PlayerPos places the player on the first frame and
        // where HealthMaster brings it back after a death.
        Obj("GameMaster", tag: "GameMaster").AddComponent<GameMaster>().lastCheckpointPos = new Vector2(-5, 2);
        HealthMaster master = Source<HealthMaster>(Obj("HealthMaster", tag: "HealthMaster"));
        master.player = player;
        master.playerHealth = health;
        master.playerAnim = player.AddComponent<Animator>();
        master.camAudio = Obj("Main Camera", tag: "MainCamera").AddComponent<AudioListener>();
        // The listener starts disabled so DieAndRespawnAtTheCheckpoint can see it switched on
        // while the player is dead and off again after the respawn.
        master.camAudio.enabled = false;
        master.spawnPrefab = Prefab("SpawnFX");
        master.audioClip = Clip("respawn");
        AudioManager audio = Source<AudioManager>(Obj("AudioManager"));
        // Only these two names get clips, so TakeDamage can check that an unknown name plays
        // nothing.
        audio.sounds = new[] { "DeathPlayer", "HurtPlayer" }.Select(n => new AudioManager.Sound { name = n, clip = Clip(n) }).ToArray();
        return health;
    }

    static string[] Sounds => AudioManager.instance.GetComponent<AudioSource>().played.Select(c => c.name).ToArray();

    [Fact]
    public void TakeDamage()
    {
        PlayerHealthManager health = Health();
        // Every entry into the spikes zone at x 5 costs 30: from 150, hits 1 to 4 leave 120, 90,
        // 60 and 30, and the helmet shows hit1 to hit4.
        RespawnWhenDying spikes = Zone("Spikes", 5, 0).AddComponent<RespawnWhenDying>();
        spikes.stats.damage = 30;
        GameObject explosion = Prefab("Explosion");
        explosion.AddComponent<BoxCollider2D>().isTrigger = true;
        explosion.AddComponent<Boss1ExplosionGrenade>();
        Engine.Run(0.1f);
        Assert.Equal("complete", health.helmetSpriteRenderer.sprite.name);

        string[] sprites = { "hit1", "hit2", "hit3", "hit4" };
        for (int hit = 0; hit < 4; hit++)
        {
            // Leaving the zone before the next pass ends the contact, so each pass into the spikes
            // is a fresh trigger entry.
            health.transform.position = new Vector3(5, 0);
            Engine.Run(0.1f);
            health.transform.position = Vector3.zero;
            Engine.Run(0.1f);
            Assert.Equal(150 - 30 * (hit + 1), health.stats.curHealth);
            Assert.Equal(sprites[hit], health.helmetSpriteRenderer.sprite.name);
        }
        Assert.Equal(new[] { "HurtPlayer", "HurtPlayer", "HurtPlayer", "HurtPlayer" }, Sounds);

        // From 40, the explosion's single hit of 30 leaves 10 even though the player stays inside
        // it for 0.5 s. Its clone is gone within 1.1 s.
        health.stats.curHealth = 40;
        Object.Instantiate(explosion, Vector3.zero, Quaternion.identity);
        Engine.Run(0.5f);
        Assert.Equal(10, health.stats.curHealth);
        Assert.Equal("hit4", health.helmetSpriteRenderer.sprite.name);
        Engine.Run(0.6f);
        Assert.Equal(0, Count("Explosion"));

        // The asserts expect curHealth to clamp a negative value to 0, and a full 150 to bring
        // back the complete helmet on the next frame.
        health.stats.curHealth = -70;
        Assert.Equal(0, health.stats.curHealth);
        health.stats.curHealth = 150;
        Engine.Frame();
        Assert.Equal("complete", health.helmetSpriteRenderer.sprite.name);

        // The five sounds are the four spike hits plus the explosion's hit; the unknown name adds
        // none.
        AudioManager.instance.PlaySound("NoSuchSound");
        Assert.Equal(5, Sounds.Length);
    }

    [Fact]
    public void DieAndRespawnAtTheCheckpoint()
    {
        PlayerHealthManager health = Health();
        HealthMaster master = Object.FindObjectOfType<HealthMaster>();
        Zone("KillPlayer", 5, 0);
        DyingOnTrigger pit = Zone("Pit", 10, 0).AddComponent<DyingOnTrigger>();
        pit.healthMaster = master;
        health.gameObject.AddComponent<PlayerPos>();
        // One frame is enough for PlayerPos to move the player onto the GameMaster checkpoint.
        Engine.Frame();
        Assert.Equal(new Vector3(-5, 2), health.transform.position);

        // Entering KillPlayer with 60 health still kills. The death sound and effect play, health
        // is reset to 150 at once, the scale becomes (1, 0, 0) and the camera listener is switched
        // on.
        health.stats.curHealth = 60;
        health.transform.position = new Vector3(5, 0);
        Engine.Run(0.1f);
        Assert.Equal(new[] { "DeathPlayer" }, Sounds);
        Assert.Equal(1, Count("PlayerDeadFX"));
        Assert.Equal(150, health.stats.curHealth);
        Assert.Equal(new Vector3(1, 0, 0), health.transform.localScale);
        Assert.True(master.camAudio.enabled);

        // The player stays where it died for 1.5 s. By 2 s it is at the checkpoint with full scale
        // and the listener off. HealthMaster's AudioSource has played one respawn clip, and the
        // one SpawnFX is removed within 2.1 s.
        Engine.Run(1.5f);
        Assert.Equal(new Vector3(5, 0), health.transform.position);
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(-5, 2), health.transform.position);
        Assert.Equal(Vector3.one, health.transform.localScale);
        Assert.False(master.camAudio.enabled);
        Assert.Equal("respawn", master.GetComponent<AudioSource>().played.Single().name);
        Assert.Equal(1, Count("SpawnFX"));
        Engine.Run(2.1f);
        Assert.Equal(0, Count("SpawnFX"));

        // The pit at x 10 returns the player to the checkpoint without a death: health stays 90
        // and no second sound plays.
        health.stats.curHealth = 90;
        health.transform.position = new Vector3(10, 0);
        Engine.Run(2.1f);
        Assert.Equal(new Vector3(-5, 2), health.transform.position);
        Assert.Equal(90, health.stats.curHealth);
        Assert.Single(Sounds);
    }

    [Fact]
    public void BossFight()
    {
        PlayerHealthManager health = Health();
        // A floor with its top at y 0, a ceiling with its bottom at y 4 and a wall spanning x 8 to
        // 9 enclose the boss at (4, 2). With gravityScale 0, only its controller moves it.
        Ground(4, -0.5f, 20, 1);
        Ground(4, 4.5f, 20, 1);
        Ground(8.5f, 2, 1, 10);
        GameObject walls = Obj("ArenaWalls"), music = Obj("BossMusic");
        // While the player waits at x -3, the section keeps walls and music off. Both switch on
        // once the player steps into the zone at the origin.
        Boss1SectionActivation section = Zone("BossSection", 0, 0).AddComponent<Boss1SectionActivation>();
        section.bossLimitsColliders = walls;
        section.bossMusic = music;

        GameObject explosion = Prefab("Explosion");
        explosion.AddComponent<BoxCollider2D>().isTrigger = true;
        explosion.AddComponent<Boss1ExplosionGrenade>();
        GameObject grenade = Prefab("Grenade");
        grenade.AddComponent<Boss1Granade>().explosion = explosion;
        GameObject bossObject = Box("Boss", 4, 2, body: true);
        bossObject.GetComponent<Rigidbody2D>().gravityScale = 0;
        Boss1Controller boss = bossObject.AddComponent<Boss1Controller>();
        boss.circleRadius = 0.2f;
        boss.groundLayer = 1 << GroundLayer;
        boss.rightCheck = Obj("RightCheck", 5, 2, parent: bossObject);
        boss.roofCheck = Obj("RoofCheck", 4, 3, parent: bossObject);
        boss.groundCheck = Obj("GroundCheck", 4, 1, parent: bossObject);
        boss.granade = grenade;
        boss.granadePos = Obj("GrenadePos", 0, 0).transform;
        // The grenade spawn point is at z 5, yet the explosion clone is expected at z 0.
        boss.granadePos.position = new Vector3(0, 0, 5);
        health.transform.position = new Vector3(-3, 0);
        Engine.Frame();
        Assert.False(walls.activeSelf || music.activeSelf);
        health.transform.position = Vector3.zero;

        Engine.Run(0.7f);
        Assert.True(walls.activeSelf && music.activeSelf);
        // After 0.7 s the boss heads left (dirX -1, turned 180 degrees about y) and down at dirY
        // -0.25. Another 1.4 s later dirY has flipped to 0.25.
        Assert.Equal(-1, boss.dirX);
        Assert.Equal(180, boss.transform.eulerAngles.y, 1);
        Assert.Equal(-0.25f, boss.dirY);
        Engine.Run(1.4f);
        Assert.Equal(0.25f, boss.dirY);

        // One grenade exists at 3.1 s and two at 6.1 s, with one explosion that has cost the
        // player 30 (150 to 120). Half a second later one grenade is left and health is still 120.
        // The explosion is gone 0.6 s after that.
        Engine.Run(1f);
        Assert.Equal(1, Count("Grenade"));
        Engine.Run(3f);
        Assert.Equal(2, Count("Grenade"));
        Assert.Equal(1, Count("Explosion"));
        Assert.Equal(0, Engine.Objects.First(o => o.name == "Explosion(Clone)").transform.position.z);
        Assert.Equal(120, health.stats.curHealth);
        Engine.Run(0.5f);
        Assert.Equal(1, Count("Grenade"));
        Assert.Equal(120, health.stats.curHealth);
        Engine.Run(0.6f);
        Assert.Equal(0, Count("Explosion"));
    }

    [Fact]
    public void AfterTheBoss()
    {
        // The player body starts at the origin inside the section zone, so after 0.1 s walls and
        // music are on while the skate section stays off.
        Body("Player");
        GameObject walls = Obj("ArenaWalls"), music = Obj("BossMusic"), skate = Obj("SkateSection");
        Boss1SectionActivation section = Zone("BossSection", 0, 0).AddComponent<Boss1SectionActivation>();
        section.bossLimitsColliders = walls;
        section.bossMusic = music;
        GameObject boss = Obj("Boss");
        boss.AddComponent<Boss1Controller>().enabled = false;
        ActivationSkateFterBossDeath skateActivation = Obj("SkateActivation").AddComponent<ActivationSkateFterBossDeath>();
        skateActivation.skateSection = skate;
        GameObject afterDeath = Obj("AfterDeath");
        afterDeath.SetActive(false);
        Boss1AfterDeath after = afterDeath.AddComponent<Boss1AfterDeath>();
        after.sectionAct = section;
        after.skateSection = skate;
        after.bossLimitsColliders = walls;
        after.bossAnim = boss.AddComponent<Animator>();
        Engine.Run(0.1f);
        Assert.True(walls.activeSelf && music.activeSelf);
        Assert.False(skate.activeSelf);

        // With the boss object destroyed, ActivationSkateFterBossDeath switches the skate section
        // on.
        Object.Destroy(boss);
        Engine.Run(0.1f);
        Assert.True(skate.activeSelf);

        skate.SetActive(false);
        // Activating AfterDeath turns the skate section back on, turns walls and music off, sets
        // isDead on the boss animator and destroys the section component within 0.2 s.
        afterDeath.SetActive(true);
        Engine.Frame();
        Assert.True(skate.activeSelf);
        Assert.False(walls.activeSelf || music.activeSelf);
        Assert.True(after.bossAnim.GetBool("isDead"));
        Engine.Run(0.2f);
        Assert.True(section == null);
    }

    [Fact]
    public void KillAnEnemy()
    {
        EnemyController enemy = Obj("Enemy", 3, 1).AddComponent<EnemyController>();
        enemy.enemyDeadEffects = Prefab("EnemyDeadFX");
        Engine.Frame();
        // KillEnemy is static. After one frame the enemy is destroyed, and a single EnemyDeadFX
        // clone stands at its position (3, 1).
        HealthMaster.KillEnemy(enemy);
        Engine.Frame();
        Assert.True(enemy == null);
        Assert.Equal(new Vector3(3, 1), Engine.Objects.Single(o => o.name == "EnemyDeadFX(Clone)").transform.position);
    }

    [Fact]
    public void OrbBecomesAnEnemy()
    {
        GameObject orb = Zone("Orb", 0, 0);
        EnemyActivator activator = orb.AddComponent<EnemyActivator>();
        activator.enemy = Obj("Enemy", 0, 0);
        GameObject bullet = Body("Bullet", 10);
        // Over 1.2 s the orb turns to 180 degrees about z and moves to about x -1.52 with y
        // unchanged. The bullet, far away at x 10, leaves the enemy inactive.
        Engine.Run(1.2f);
        Assert.False(activator.enemy.activeSelf);
        Assert.Equal(180, orb.transform.eulerAngles.z, 0);
        Assert.Equal(-1.52f, orb.transform.position.x, 1);
        Assert.Equal(0, orb.transform.position.y, 1);

        // Putting the bullet on the orb activates the enemy and deactivates the orb.
        bullet.transform.position = orb.transform.position;
        Engine.Run(0.1f);
        Assert.True(activator.enemy.activeSelf);
        Assert.False(orb.activeSelf);
    }
}

using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    [Fact]
    public void Job26_CollectableAddsItsValueSpawnsItsEffectAndGoes()
    {
        LevelManager level = Obj("LevelManager").AddComponent<LevelManager>();
        GameObject coin = Zone("Coin", 3, 0);
        Collectables collectable = coin.AddComponent<Collectables>();
        collectable.collectableValue = 5;
        collectable.collectableParticleEffect = Prefab("Sparkle");
        GameObject player = Box("Player", 0, 0, "Player", body: true);
        player.GetComponent<Rigidbody2D>().gravityScale = 0;

        Engine.Run(0.1f);
        Assert.Equal(0, level.collectables);
        player.transform.position = new Vector3(2.5f, 0);
        Engine.Run(0.1f);

        Assert.Equal(5, level.collectables);
        Assert.Equal(1, Count("Sparkle"));
        Assert.True(coin == null);
    }
}

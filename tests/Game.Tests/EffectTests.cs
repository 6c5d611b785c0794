/*
 * Tests the battle effects made by EffectManager: timed, open-ended and number effects, bullets,
 * and the clearing of them all. Battle builds the scene objects the manager reads (the battle core
 * with its offsets and scaled base, and the sound volume), and Prefab builds an effect as a scene
 * object with its sprites. Each test starts effects through the manager's coroutines and then
 * checks the tagged objects, their sprites, the sound and the battle core's WaitEffectNum count
 * against the game clock. An effect started with -1 is counted in WaitEffectNum until it is
 * destroyed; the ones started with 0 leave the count at 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : Scene
{
    /// <summary>
    /// Added to an effect's position: CommonAdd moves (1,2,0) to (1,2,-1), and NumAdd moves a
    /// number at (3,0,0) to (3,1,0).
    /// </summary>
    static readonly Vector3 CommonAdd = new Vector3(0, 0, -1), NumAdd = new Vector3(0, 1, 0);
    BattleCore core;

    /// <summary>The battle's objects as the scene holds them: "battle" with its base scaled 2, "base" with the sound volumes.</summary>
    EffectManager Battle()
    {
        core = Make<BattleCore>("battle");
        core.EffectCommonAddPosition = CommonAdd;
        core.EffectNumAddPosition = NumAdd;
        core.GameBaseClass = Make<UILabel>("battle/GameBase");
        // Effects copy this scale, which is why the fire effect checks for (2,2,2).
        core.GameBaseClass.transform.localScale = new Vector3(2, 2, 2);
        // The 0.5 volume is what the effect sounds are expected to play at.
        Make<AudioManager>("base").EffectVolume = 0.5f;
        var mgr = Make<EffectManager>("EffectMgr");
        // With UseAsset off, the prefabs are the scene objects that Prefab makes; the bundle test
        // turns it on.
        mgr.UseAsset = false;
        return mgr;
    }

    /// <summary>An effect prefab as a scene object: its control (or bullet control) and sprites over one container and animation.</summary>
    static GameObject Prefab(string name, int sprites, float duration, bool destroyWhenFinished, System.Type control = null, GameObject containers = null)
    {
        var obj = Make(name, control ?? typeof(EffectControl));
        // Given a parent, the container is made under it, so the clear test can keep it in an
        // inactive object.
        var cont = Make<OTContainer>((containers ? containers.name + "/" : "") + "Cont");
        var anim = Make<OTAnimation>("Anim");
        anim.duration = duration;
        for (int i = 0; i < sprites; i++)
        {
            var spt = Make<OTAnimatingSprite>(name + "/Sprite" + i);
            spt.spriteContainer = cont;
            spt.animation = anim;
            spt.destroyWhenFinished = destroyWhenFinished;
            // The sprites start inactive; the played clone's sprites are expected to be active.
            spt.gameObject.SetActive(false);
        }
        return obj;
    }

    /// <summary>
    /// Every started effect carries this tag, so counting tagged objects counts the live effects.
    /// </summary>
    static GameObject[] Tagged() => GameObject.FindGameObjectsWithTag("EffectObj");

    [Fact]
    public void TimedEffectIsPlacedScaledTurnedFlippedPlaysWithItsSoundAndEndsAfterItsTime()
    {
        var mgr = Battle();
        var control = Prefab("Fire", 2, 5f, false).GetComponent<EffectControl>();
        control.FlipHorizontal = true;
        control.gameObject.GetComponentsInChildren<OTAnimatingSprite>()[0].flipVertical = true;
        control.SoundName = "FireSound";
        var sound = Make<AudioSource>("FireSound");
        // Delay 0.1 s and life 0.5 s: nothing exists on the first frame, the effect appears at
        // about 0.1 s and is destroyed about 0.5 s later.
        mgr.StartCoroutine(mgr.AddTypeEffect("Fire", "Effect", new Vector3(1, 2, 0), 0.1f, 0.5f, 0, false, true));
        Host.Frame();
        Assert.Empty(Tagged());

        RunUntil(() => Tagged().Length == 1);
        Assert.InRange(Time.time, 0.1f, 0.15f);
        var fx = Tagged()[0];
        Assert.Equal("Fire(Clone)", fx.name);
        Assert.Equal(new Vector3(1, 2, -1), fx.transform.position);
        Assert.Equal(new Vector3(2, 2, 2), fx.transform.localScale);
        // FlipHorizontal turns the clone 180 degrees about y, and every sprite is flipped
        // horizontally with its own vertical flip cleared.
        Assert.Equal(180f, fx.transform.eulerAngles.y, 3);
        var sprites = fx.GetComponentsInChildren<OTAnimatingSprite>();
        // The clone carries four sprites, two of them additive, for the prefab's two.
        Assert.Equal(4, sprites.Length);
        Assert.Equal(2, sprites.Count(s => s.additive));
        Assert.All(sprites, s => Assert.True(s.isPlaying && s.flipHorizontal && !s.flipVertical && s.gameObject.activeSelf));
        Assert.True(sound.isPlaying);
        Assert.Equal(0.5f, sound.volume);
        Assert.Equal(0, core.WaitEffectNum);

        float start = Time.time;
        RunUntil(() => fx == null);
        Assert.InRange(Time.time - start, 0.5f, 0.55f);
        RunUntil(() => !sound.isPlaying, 40);
    }

    [Fact]
    public void InnerLastTimeEndsTheEffectAndSrcDownKeepsTheSpritesOwnFlips()
    {
        var mgr = Battle();
        mgr.UseAudioManager = true;
        var prefab = Prefab("Ice", 1, 5f, false);
        prefab.transform.Find("Sprite0").GetComponent<OTAnimatingSprite>().flipVertical = true;
        var control = prefab.GetComponent<EffectControl>();
        control.InnerLastTime = 0.3f;
        control.AddtiveStat = 2;
        control.FlipHorizontal = true;
        control.SoundName = "IceSound";
        var sound = Make<AudioSource>("IceSound");
        // The true before the last argument keeps the sprites' own flips and no additive sprites
        // are added, despite FlipHorizontal and AddtiveStat.
        mgr.StartCoroutine(mgr.AddTypeEffect("Ice", "Effect", Vector3.zero, 0f, 0.1f, 0, true, true));
        var fx = Tagged()[0];
        var sprite = fx.GetComponentsInChildren<OTAnimatingSprite>().Single();
        Assert.True(sprite.flipVertical && !sprite.flipHorizontal && !sprite.additive);
        Assert.True(sound.isPlaying);
        Assert.Equal(0.5f, sound.volume);

        // At 0.2 s the effect is still alive but its sound has stopped; InnerLastTime of 0.3 s,
        // not the 0.1 s life, decides when it ends.
        RunUntil(() => Time.time > 0.2f);
        Assert.True(fx);
        Assert.False(sound.isPlaying);
        RunUntil(() => fx == null);
        Assert.InRange(Time.time, 0.3f, 0.35f);
    }

    [Fact]
    public void OpenEndedEffectIsCountedUntilItsSpritesHaveFinished()
    {
        var mgr = Battle();
        // Started at -3, the count reads 1 right after the start, not -2.
        core.WaitEffectNum = -3;
        Prefab("Burst", 1, 0.5f, true);
        mgr.StartCoroutine(mgr.AddTypeEffect("Burst", "Effect", Vector3.zero, 0.1f, 2f, -1, false, true));
        Assert.Equal(1, core.WaitEffectNum);
        RunUntil(() => Tagged().Length == 1);
        var fx = Tagged()[0];
        Assert.Equal(1, core.WaitEffectNum);

        // The sprites destroy themselves after their 0.5 s animation, yet the empty effect stays
        // counted until it is destroyed at about 0.7 to 0.85 s.
        RunUntil(() => Time.time > 0.65f);
        Assert.Equal(0, fx.transform.childCount);
        Assert.True(fx);
        Assert.Equal(1, core.WaitEffectNum);
        RunUntil(() => fx == null);
        Assert.InRange(Time.time, 0.7f, 0.85f);
        Assert.Equal(0, core.WaitEffectNum);
    }

    [Fact]
    public void PrefabsComeFromTheEffectBundlesAndBadOnesArePrinted()
    {
        var res = Make<ResManager>("ResMgr");
        res.WWWURL = Server.UpdateUrl;
        res.NewsURL = Server.UpdateUrl + "news.txt";
        res.UseAsset = true;
        // Only this bundle is used; the manager then takes the prefab from it and keeps it in its
        // cache.
        res.ResSet = new ResUseSet { e_1 = true };
        RunUntil(() => res.AssetLoaded);
        var mgr = Battle();
        mgr.UseAsset = true;

        // With the last argument false the prefab is cached but no effect is made.
        mgr.StartCoroutine(mgr.AddTypeEffect("Wbullet_1", "Effect", Vector3.zero, 0f, 1f, 0, false, false));
        Assert.Same(res.GetTypeAsset(GameAssetType.ASSET_EFFECT, "Wbullet_1"), mgr.MemoryPrefabDictionary["Wbullet_1"]);
        Assert.Empty(Tagged());

        // This bundle prefab has no control: the message is printed and the effect is gone after
        // one frame.
        mgr.StartCoroutine(mgr.AddTypeEffect("Wbullet_1", "Effect", Vector3.zero, 0f, 1f, 0, false, true));
        Assert.Contains("effect no control    type name : Wbullet_1", Printed);
        Assert.Single(Tagged());
        Host.Frame();
        Assert.Empty(Tagged());

        // An unknown name is printed, not cached, and not counted, even with -1.
        mgr.StartCoroutine(mgr.AddTypeEffect("Nothing", "Effect", Vector3.zero, 0f, 1f, -1, false, true));
        Assert.Contains("effect not fond Nothing", Printed);
        Assert.False(mgr.MemoryPrefabDictionary.ContainsKey("Nothing"));
        Assert.Equal(0, core.WaitEffectNum);
    }

    [Fact]
    public void NumberEffectShowsItsNumberOrMissAfterTheDelayAndIsCountedUntilDestroyed()
    {
        var mgr = Battle();
        var num = Make<EffectNumber>("NumberEffectBase");
        num.NumberLabel = Make<UILabel>("NumberEffectBase/Num");
        num.MissObj = Make("NumberEffectBase/Miss");
        num.MissObj.SetActive(false);
        // The first is a hit counted by -1; the second, with 1, shows Miss and is not counted.
        mgr.StartCoroutine(mgr.CreateNumberEffect(120, 0, new Vector3(3, 0, 0), 0.2f, 0.5f, -1));
        mgr.StartCoroutine(mgr.CreateNumberEffect(50, 1, Vector3.zero, 0.2f, 0.1f, 0));
        Assert.Equal(1, core.WaitEffectNum);
        var hit = Tagged()[0];
        var miss = Tagged()[1];
        Assert.Equal(new Vector3(3, 1, 0), hit.transform.position);
        var label = hit.transform.Find("Num").GetComponent<UILabel>();
        Assert.Equal("", label.text);

        RunUntil(() => label.text != "");
        Assert.Equal("120", label.text);
        Assert.InRange(Time.time, 0.2f, 0.25f);
        Assert.True(miss.transform.Find("Miss").gameObject.activeSelf);
        Assert.Equal("", miss.transform.Find("Num").GetComponent<UILabel>().text);
        RunUntil(() => hit == null);
        // The hit ends at about 0.2 + 0.5 = 0.7 s; the miss, with a 0.1 s life, is already gone.
        Assert.InRange(Time.time, 0.71f, 0.75f);
        Assert.False(miss);
        Assert.Equal(0, core.WaitEffectNum);
    }

    [Fact]
    public void BulletPlaysAndFliesFromSourceToDestinationTurnedToIt()
    {
        var mgr = Battle();
        Prefab("Arrow", 1, 5f, false, typeof(BulletControl));
        // A bullet is made from the "Bullet" prefab by hand, and InitBulletEffect starts its
        // sprite.
        var bullet = ((GameObject)Object.Instantiate(mgr.GetEffectPrefab("Arrow", "Bullet"))).GetComponent<BulletControl>();
        bullet.InitBulletEffect(mgr);
        Assert.True(bullet.gameObject.GetComponentsInChildren<OTAnimatingSprite>().Single().isPlaying);

        // Source (0,0,0) and destination (4,4,0) over 0.4 s with offset (0,1,0): it starts at
        // (0,1,0), passes about (2,3) at 0.2 s and ends near (4,5), then turns itself off.
        bullet.StartCoroutine(bullet.ShootToDest(Vector3.zero, new Vector3(4, 4, 0), 0.4f, new Vector3(0, 1, 0), true));
        Assert.Equal(new Vector3(0, 1, 0), bullet.transform.position);
        Assert.Equal(315f, bullet.transform.eulerAngles.z, 2);
        RunUntil(() => Time.time > 0.2f);
        Assert.InRange(bullet.transform.position.x, 1.8f, 2.2f);
        Assert.InRange(bullet.transform.position.y, 2.8f, 3.2f);
        RunUntil(() => !bullet.OnActive);
        Assert.False(bullet.enabled);
        Assert.InRange(bullet.transform.position.x, 4f, 4.25f);
        Assert.InRange(bullet.transform.position.y, 5f, 5.25f);
    }

    [Fact]
    public void ClearAllEffectsEndsEveryEffectAndEmptiesTheCaches()
    {
        var mgr = Battle();
        var res = Make("OT Res");
        // The container sits under "OT Res", which is then made inactive; effects get a clone of
        // it while sharing the animation.
        Prefab("Burst", 2, 5f, true, null, res);
        res.SetActive(false);
        Make<EffectNumber>("NumberEffectBase");
        mgr.StartCoroutine(mgr.AddTypeEffect("Burst", "Effect", Vector3.zero, 0f, 0f, -1, false, true));
        mgr.StartCoroutine(mgr.CreateNumberEffect(1, 1, Vector3.zero, 1f, 1f, 0));
        var fx = Tagged()[0];
        var sprite = fx.GetComponentsInChildren<OTAnimatingSprite>()[0];
        Assert.Equal("Cont(Clone)", sprite.spriteContainer.name);
        Assert.Same(sprite.animation, GameObject.Find("Anim").GetComponent<OTAnimation>());
        Assert.True(mgr.MemoryPrefabDictionary.ContainsKey("Cont"));
        Assert.Equal(2, Tagged().Length);
        Assert.Equal(1, core.WaitEffectNum);

        // ClearAllEffects stops the sprites at once; after a frame no effect is left, the count is
        // 0, the cache is empty and the cloned container and the animation are gone.
        mgr.ClearAllEffects();
        Assert.False(sprite.isPlaying);
        Host.Frame();
        Assert.Empty(Tagged());
        Assert.False(fx);
        Assert.Equal(0, core.WaitEffectNum);
        Assert.Empty(mgr.MemoryPrefabDictionary);
        Assert.Null(OT.ContainerByName("Cont(Clone)"));
        Assert.Null(OT.AnimationByName("Anim"));
    }
}

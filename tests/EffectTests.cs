/*
 * Runs two xUnit tests on simulated host frames: one builds effect objects and checks texture
 * animation, spin, drift and timed removal, and the other drives a lone player and a weapon
 * through simulated input. Each test starts with Host.Reset, and every assertion depends on all
 * the time run before it, so adding or removing a Frame or Run call shifts the expected values.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Effects, and the lone player and its weapon.</summary>
public class EffectTests
{
    [Fact]
    public void TexturesAdvanceAndWrapObjectsSpinAndDriftAndOneShotsGo()
    {
        Host.Reset();
        var animated = MenuTests.Scene<AnimatedTexture>("Animated");
        animated.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        animated.fps = 10;
        animated.frames = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
        MenuTests.Scene<CFX_AutoRotate>("Spin").rotation = new Vector3(0, 0, 90);
        var drift = MenuTests.Scene<CFX_Demo_RandomDirectionTranslate>("Drift");
        drift.baseDir = Vector3.right;
        drift.axis = Vector3.zero;
        drift.gravity = true;
        MenuTests.Scene<CFX_Demo_RandomDirectionTranslate>("Forward");
        MenuTests.Scene<MoneySound>("MoneySound");
        MenuTests.Scene<SoundMisle>("SoundMisle");
        MenuTests.Scene<deatheffectplayer>("DeathEffect");

        // With fps 10, each 0.1 s run advances one frame, so three runs go 0 → 1 → 2 and then wrap
        // back to 0.
        Texture2D Shown() => animated.GetComponent<MeshRenderer>().sharedMaterial.GetTexture("_MainTex");
        Host.Frame();
        Assert.Same(animated.frames[0], Shown());
        Host.Run(0.1f);
        Assert.Same(animated.frames[1], Shown());
        Host.Run(0.1f);
        Assert.Same(animated.frames[2], Shown());
        Host.Run(0.1f);
        Assert.Same(animated.frames[0], Shown());
        Assert.NotNull(GameObject.Find("DeathEffect"));
        Host.Run(0.25f);
        Assert.Null(GameObject.Find("DeathEffect"));
        // The spin and drift checks below read state built up over every step so far (the first
        // Frame, then 0.55 s, then 26/60 s), so changing any earlier step changes them.
        Host.Run(26f / 60);
        Assert.NotNull(GameObject.Find("MoneySound"));
        Assert.Equal(90f, GameObject.Find("Spin").transform.eulerAngles.z, 1);
        Vector3 drifted = GameObject.Find("Drift").transform.position;
        Assert.Equal((30f, -9.81f), (MathF.Round(drifted.x, 2), MathF.Round(drifted.y, 2)));
        Vector3 forward = GameObject.Find("Forward").transform.position;
        Assert.True(forward.x == 0 && forward.y == 0 && forward.z >= 0 && forward.z <= 30);
        Host.Frame();
        Assert.Null(GameObject.Find("MoneySound"));
        Assert.Null(GameObject.Find("SoundMisle"));
    }

    [Fact]
    public void LonePlayerWalksTurnsJumpsFromLayer12ShootsAtEachPressAndOnlyLogsDamage()
    {
        Host.Reset();
        GameObject ground = Arena.Make("Ground", new Vector3(0, -1, 0));
        ground.layer = 12;
        Arena.Box(ground, 20, 2, trigger: false);
        GameObject o = Arena.Make("Player", new Vector3(0, 1, 0), null, typeof(Rigidbody2D));
        o.AddComponent<CapsuleCollider2D>().size = new Vector2(1, 2);
        var player = o.AddComponent<PlayerUdemy>();
        player.firePoint = Arena.Make("FirePoint", new Vector3(0.8f, 1, 0), o.transform).transform;
        player.bulletPrefab = Host.Prefab("Bullet");
        player.bulletPrefab.tag = "Bullet";
        var weapon = MenuTests.Scene<Weapon>("Weapon");
        weapon.firepoint = player.firePoint;
        weapon.bulletPrefab = player.bulletPrefab;
        Rigidbody2D body = o.GetComponent<Rigidbody2D>();

        // One frame with Horizontal at −1 must already turn the player 180° about y and set a
        // velocity of −5, not build it up over several frames.
        Host.Axis("Horizontal", -1);
        Host.Frame();
        Assert.Equal(180f, o.transform.eulerAngles.y, 3);
        Assert.Equal(-5f, body.velocity.x, 3);
        Host.Axis("Horizontal", 0);
        Host.Press("Beta_Jump");
        Host.Frame();
        Assert.Equal(5f, body.velocity.y, 3);
        Host.Run(1.5f);

        // Each Beta_Fire press, made in its own frame, gives one bullet, and Fire1 then makes the
        // Weapon place a third bullet at the shared fire point.
        Host.Press("Beta_Fire");
        Host.Frame();
        Host.Press("Beta_Fire");
        Host.Frame();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);
        Host.Press("Fire1");
        Host.Frame();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Bullet").Length);
        Assert.True(player.firePoint.position == GameObject.FindGameObjectsWithTag("Bullet")[2].transform.position);

        Assert.Contains("Player::Damage()", MenuTests.Logged(player.Damage));
        Assert.Equal(0, player.Health);

        // Once the ground moves from layer 12 to layer 8, a jump press must leave the body not
        // rising, so jumping needs ground on layer 12.
        ground.layer = 8;
        Host.Press("Beta_Jump");
        Host.Frame();
        Assert.True(body.velocity.y <= 0);
    }
}

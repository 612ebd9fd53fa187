/*
 * Drives whole matches built by MatchTests.Fresh to check power-ups, shots, coins and the shop.
 * Each case spawns prefabs on or near a player, advances the host by set times and presses inputs.
 * It then asserts on found clones, health, velocities and UI state. Drop and Fire are the shared
 * steps, and every loop pass starts from a fresh arena, so one pass leaves nothing behind for the
 * next.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Power-ups on players, coins and shops. Pickups and coins are placed on a player.</summary>
public class PowerupShopTests
{
    /// <summary>
    /// Instantiates the prefab at the player's position and runs 0.05 seconds so the contact is
    /// processed; a pickup that was used up then compares equal to null, which callers check.
    /// </summary>
    static GameObject Drop(GameObject prefab, PlayerAll on)
    {
        GameObject o = Object.Instantiate(prefab, on.transform.position, Quaternion.identity);
        Host.Run(0.05f);
        return o;
    }

    /// <summary>
    /// Waits 0.4 seconds before pressing so back-to-back calls are spread out, then runs one frame
    /// so the shot exists when the caller looks for it.
    /// </summary>
    static void Fire(string side)
    {
        Host.Run(0.4f);
        Host.Press(side + "_Fire");
        Host.Frame();
    }

    [Fact]
    public void EachPowerUpSetsWhatTheNextShotsSpawn()
    {
        // Each tuple is (power-up id, shot prefab stem, shots it gives), and both sides run every
        // case.
        foreach (bool beta in new[] { true, false })
            foreach (var (id, shot, count) in new[] { (0, "Special", 1), (1, "Bullet", 1), (2, "Bullet", 1), (3, "Bullet", 1),
                (4, "Missile", 1), (17, "IceShot", 4), (18, "HandGrenade", 6), (19, "IceShot", 4) })
            {
                Arena arena = MatchTests.Fresh();
                string side = beta ? "Beta" : "Alfa";
                PlayerAll player = beta ? arena.Beta : arena.Alfa;
                GameObject pickup = Drop(Arena.Pickup("Pickup", id), player);
                // Only id 19 leaves its pickup in the scene after touching the player.
                Assert.Equal(id == 19, pickup != null);
                if (count > 1)
                {
                    // One shot, then rockets, then this power-up again: it gives its full count.
                    Fire(side);
                    Drop(Arena.Pickup("Rockets", 4), player);
                    Drop(Arena.Pickup("Pickup", id), player);
                }
                // Clone names depend on the side: for Beta, id 0 looks for
                // SpecialBullet2Rot(Clone) and id 17 for IceShotBeta(Clone).
                string name = (shot == "Special" ? (beta ? "SpecialBullet2Rot" : "SpecialBulletRot") : shot + side) + "(Clone)";
                for (int i = 0; i < count; i++)
                {
                    Fire(side);
                    Assert.NotNull(GameObject.Find(name));
                }
                // The frame lets the last shot move: id 3 shots travel at 40 and the others at 20,
                // while the grenade's speed (id 18) is not checked.
                Host.Frame();
                if (id != 18)
                    Assert.Equal(id == 3 ? 40f : 20f, GameObject.Find(name).GetComponent<Rigidbody2D>().velocity.magnitude, 3);
                // A power-up shot replaces the plain bullet rather than being added to it.
                if (shot != "Bullet")
                    Assert.Null(GameObject.Find("Bullet" + side + "(Clone)"));
                if (id == 4)
                    Assert.NotNull(GameObject.Find("SoundMissile(Clone)"));
                // With the count spent, the next shot falls back to the side's plain bullet.
                if (count > 1)
                {
                    Fire(side);
                    Assert.NotNull(GameObject.Find("Bullet" + side + "(Clone)"));
                }
            }
    }

    [Fact]
    public void ShieldAndJumpBoostLastTenSeconds()
    {
        Arena arena = MatchTests.Fresh();
        // The shield is spawned without Drop's wait, so both pickups are taken within the same
        // 0.05 seconds.
        Object.Instantiate(Arena.Pickup("Shield", 2), arena.Beta.transform.position, Quaternion.identity);
        Drop(Arena.Pickup("Jump", 1), arena.Beta);
        Assert.NotNull(GameObject.Find("One shot audio"));
        // The first pass checks at about 9.55 seconds that a hit leaves health at 6 and a jump
        // gives 6. The second pass, near 11 seconds, sees health at 5 and jump at 5, so both
        // boosts ran out in between.
        foreach (var (wait, health, jump) in new[] { (9f, 6, 6f), (1.5f, 5, 5f) })
        {
            Host.Run(wait);
            Host.Press("Alfa_Fire");
            Host.Run(0.5f);
            Assert.Equal(health, arena.Beta.Health);
            Host.Press("Beta_Jump");
            Host.Frame();
            Assert.Equal(jump, arena.Beta.GetComponent<Rigidbody2D>().velocity.y, 3);
        }
    }

    [Fact]
    public void MissileMisleGrenadeAndIceBallDamageWhatTheyHit()
    {
        Arena arena = MatchTests.Fresh();
        // Misle comes from Arena.Shot and gets the arena's explosion effect before it is cloned
        // below.
        Misle misle = Arena.Shot<Misle>("Misle", null);
        misle.explosionEffect = arena.Effect;
        // Four shots land on Alfa at once; the grenade at (0, 5, 0) is kept away from the players
        // to time its fuse.
        foreach (GameObject shot in new[] { Host.Get<GameObject>(arena.Beta, "_misle"), misle.gameObject, arena.Beta.handgrenadePrefab, arena.Beta.IceShot })
            Object.Instantiate(shot, arena.Alfa.transform.position, Quaternion.identity);
        GameObject fused = Object.Instantiate(arena.Beta.handgrenadePrefab, new Vector3(0, 5, 0), Quaternion.identity);
        // Horizontal1 drives Alfa; holding it shows Alfa moving at 2.5 while slowed and at 5 once
        // that ends, between about 2.85 and 3.15 seconds.
        Host.Axis("Horizontal1", 1);
        Host.Run(0.05f);
        // Together the four hits bring Alfa down to 1 health.
        Assert.Equal(1, arena.Alfa.Health);
        Assert.Equal(2.5f, arena.Alfa.GetComponent<Rigidbody2D>().velocity.x, 3);
        Host.Run(2.8f);
        Assert.Equal(2.5f, arena.Alfa.GetComponent<Rigidbody2D>().velocity.x, 3);
        Host.Run(0.3f);
        Assert.Equal(5f, arena.Alfa.GetComponent<Rigidbody2D>().velocity.x, 3);
        // The fused grenade still exists at 4.85 seconds and is gone by 5.05.
        Host.Run(1.7f);
        Assert.True(fused != null);
        Host.Run(0.2f);
        Assert.True(fused == null);
    }

    [Fact]
    public void CoinsBuyTheShopsWeaponsAndASpecialBulletTakesThem()
    {
        foreach (bool beta in new[] { true, false })
        {
            Arena arena = MatchTests.Fresh();
            // Beta pairs with Shop, playerGemCount and selectionImg, and Alfa with Shop1 and the B
            // or 1 variants, while both walk to Shop's position.
            PlayerAll player = beta ? arena.Beta : arena.Alfa, rival = beta ? arena.Alfa : arena.Beta;
            Vector3 home = player.transform.position;
            Text text = beta ? arena.UI.playerGemCount : arena.UI.playerGemCountB;
            GameObject panel = beta ? arena.Shop.shopPanel : arena.Shop1.shopPanelb;
            Image selection = beta ? arena.UI.selectionImg : arena.UI.selectionImg1;
            Action<int> select = beta ? arena.Shop.SelectItem : arena.Shop1.SelectItemB;
            Action buy = beta ? arena.Shop.BuyItem : arena.Shop1.BuyItemB;
            // Beta's counter puts the x first ("x21") and Alfa's puts it last ("21x").
            string Coins(int n) => beta ? "x" + n : n + "x";

            // A coin worth 21 is used up on contact and plays a sound.
            GameObject coin = Drop(Arena.CoinPrefab(21), player);
            Assert.True(coin == null);
            Assert.NotNull(GameObject.Find("MoneySound(Clone)"));
            Assert.Equal(21, player.moneys);
            Assert.Equal(Coins(21), text.text);

            player.transform.position = arena.Shop.transform.position;
            Host.Run(0.05f);
            Assert.True(panel.activeSelf);
            // The coin counter is hidden while the panel is open.
            Assert.False(text.gameObject.activeSelf);
            // Item 1 costs 12 (21 to 9) and item 0 costs 8 (9 to 1); each bought weapon appears at
            // (15, 3, 0), and the selection image moves to a side-specific y.
            foreach (var (item, y, left, weapon) in new[] { (1, beta ? -155 : -157, 9, "GrenadePickup"), (0, beta ? -89 : -85, 1, "SniperPickup") })
            {
                select(item);
                buy();
                Assert.Equal(y, selection.rectTransform.anchoredPosition.y);
                Assert.Equal(left, player.moneys);
                Assert.Equal(new Vector3(15, 3, 0), GameObject.Find(weapon + "(Clone)").transform.position);
            }
            // Buying item 1 again with 1 coin closes the panel and takes nothing.
            select(1);
            buy();
            Assert.False(panel.activeSelf);
            Assert.Equal(1, player.moneys);

            player.transform.position = home;
            Host.Run(0.05f);
            Assert.Equal(Coins(1), text.text);
            Assert.True(text.gameObject.activeSelf);
            // Leaving the shop shows the counter again and parks the selection image at y 1000.
            Assert.Equal(1000f, selection.rectTransform.anchoredPosition.y);

            // The rival takes the special shot, steps one frame toward the player to face it and
            // fires; the hit empties the player's coins and pushes the player away from the rival.
            Drop(Arena.Pickup("Special", 0), rival);
            Host.Axis(beta ? "Horizontal1" : "Horizontal", beta ? 1 : -1);
            Host.Frame();
            Host.Axis(beta ? "Horizontal1" : "Horizontal", 0);
            Fire(beta ? "Alfa" : "Beta");
            Host.Run(0.5f);
            Assert.Equal(0, player.moneys);
            Assert.Equal(Coins(0), text.text);
            Assert.True(beta ? player.transform.position.x > home.x : player.transform.position.x < home.x);
        }
    }
}

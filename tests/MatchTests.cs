/*
 * Plays two-player matches through the Arena scaffolding and the Host driver, which feeds input,
 * frames and elapsed time. Each test starts from Fresh and then scripts input with Axis and Press.
 * It advances the game with Frame or Run, and reads private fields through Host.Get. The checks
 * cover lives, score, weapons, UI panels and the prefs saved at the end of a match. Static values
 * such as the four-player flag are shared by every test, so a test that sets one clears it again.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The match, through the example's arena.</summary>
public class MatchTests
{
    /// <summary>
    /// Gives each test the same start: the shared static counters are zeroed before Host.Reset, and
    /// the flag is set before Build. The frame after Build lets start-up code run, so the first
    /// scripted input reaches a live scene.
    /// </summary>
    internal static Arena Fresh(bool fourPlayers = false)
    {
        Static_value.valueExp = Static_value.TimesPlayed = Static_value.rewWatch = Static_value.videoAds = 0;
        Static_value.Is4PlayerActive = fourPlayers;
        Host.Reset();
        Arena arena = Arena.Build();
        Host.Frame();
        return arena;
    }

    [Fact]
    public void BetaWinsTheExampleMatchThreeToNil()
    {
        // Only the experience and play counters are zeroed here; Program.Play plays the example
        // match into a null writer, so nothing is printed, and returns the arena as it ended.
        Static_value.valueExp = Static_value.TimesPlayed = 0;
        Arena arena = Program.Play(TextWriter.Null);

        // After the third point the loser is back at its spawn with full health, the shop and coin
        // text are closed, 10 experience and one play are saved, and the pause menu is open with
        // time stopped.
        Assert.Equal(3, Host.Get<int>(arena.Beta, "_score"));
        Assert.Equal(0, Host.Get<int>(arena.Alfa, "_score"));
        Assert.Equal(6, arena.Alfa.Health);
        Assert.Equal(new Vector3(-4, 1, 0), arena.Alfa.transform.position);
        Assert.True(Host.Get<GameObject>(arena.Alfa, "BarLife").activeSelf);
        Assert.False(arena.Alfa.SpawnPointalfa.activeSelf);
        Assert.False(arena.Shop.shopPanel.activeSelf);
        Assert.False(arena.UI.TextCoin.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("ScoreGame"));
        Assert.Equal(1, PlayerPrefs.GetInt("TimesPlayed"));
        Assert.True(arena.UI.PauseMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AHitCostsALifeItsIconAndTheLifeBar()
    {
        Arena arena = Fresh();
        // One frame of leftward input on Horizontal moves Beta before it fires at Alfa; the axis
        // is released so only the shot matters afterwards.
        Host.Axis("Horizontal", -1);
        Host.Frame();
        Host.Axis("Horizontal", 0);
        Host.Press("Beta_Fire");
        // Half a second is enough for the bullet to reach Alfa. Health drops from 6 to 5, so
        // healthBar2[5], the sixth icon, goes off while healthBar2[4] stays on. The bullet must
        // also be gone after the hit.
        Host.Run(0.5f);

        Assert.Equal(5, arena.Alfa.Health);
        Assert.False(Host.Get<GameObject>(arena.Alfa, "BarLife").activeSelf);
        Assert.False(arena.UI.healthBar2[5].enabled);
        Assert.True(arena.UI.healthBar2[4].enabled);
        Assert.Null(GameObject.Find("BulletBeta(Clone)"));
    }

    [Fact]
    public void ShotsAreRateLimitedAndFlyFasterWithTheSniper()
    {
        Arena arena = Fresh();
        // Clones take the prefab's tag, so tagging the prefab makes every spawned bullet findable
        // with FindGameObjectsWithTag.
        Host.Get<GameObject>(arena.Beta, "_bulletPrefab").tag = "Bullet";
        // Seventeen presses on consecutive frames still give one bullet, because presses during
        // the fire cooldown are ignored; 0.05 s more is enough for the next shot.
        for (int i = 0; i < 17; i++)
        {
            Host.Press("Beta_Fire");
            Host.Frame();
        }
        Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        Host.Run(0.05f);
        Host.Press("Beta_Fire");
        Host.Frame();
        Host.Frame();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Length);
        // A bullet fired without a power-up moves at 20 along x, checked to three decimals.
        Assert.Equal(20f, GameObject.FindGameObjectsWithTag("Bullet")[1].GetComponent<Rigidbody2D>().velocity.x, 3);

        // After SniperActiveBeta, and 0.3 s so the cooldown has passed, the new bullet flies at
        // 40, twice the plain 20.
        arena.Beta.SniperActiveBeta();
        Host.Run(0.3f);
        Host.Press("Beta_Fire");
        Host.Frame();
        Host.Frame();
        GameObject[] bullets = GameObject.FindGameObjectsWithTag("Bullet");
        Assert.Equal(40f, bullets[bullets.Length - 1].GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void PlayersTurnRoundAndJumpOnlyFromTheGround()
    {
        Arena arena = Fresh();
        // Horizontal1 drives Alfa: positive input leaves it unrotated, while negative input turns
        // it to 180 degrees on y and sets its x velocity to -5.
        Host.Axis("Horizontal1", 1);
        Host.Frame();
        Assert.Equal(0f, arena.Alfa.transform.eulerAngles.y, 3);
        Host.Axis("Horizontal1", -1);
        Host.Frame();
        Assert.Equal(180f, arena.Alfa.transform.eulerAngles.y, 3);
        Assert.Equal(-5f, arena.Alfa.GetComponent<Rigidbody2D>().velocity.x, 3);
        Host.Axis("Horizontal1", 0);

        // A jump from the ground sets upward velocity to 5. A second press 0.2 s later, while
        // airborne, must not add speed, so the velocity is only lower than before. After 1.5 s
        // more Alfa is back on the ground at y = 1.
        Host.Press("Alfa_Jump");
        Host.Frame();
        Assert.Equal(5f, arena.Alfa.GetComponent<Rigidbody2D>().velocity.y, 3);
        Host.Run(0.2f);
        float rising = arena.Alfa.GetComponent<Rigidbody2D>().velocity.y;
        Host.Press("Alfa_Jump");
        Host.Frame();
        Assert.True(arena.Alfa.GetComponent<Rigidbody2D>().velocity.y < rising);
        Host.Run(1.5f);
        Assert.Equal(1f, arena.Alfa.transform.position.y, 2);
    }

    [Fact]
    public void BetaFallingThreeTimesLosesItsWeaponsAndCoinsAndAlfaWins()
    {
        // Beta gets gems and the rocket gun and is moved off its spawn, so the respawn can be seen
        // undoing each of them.
        Arena arena = Fresh();
        arena.Beta.AddGems(5);
        arena.Beta.RocketActiveBeta();
        arena.Beta.transform.position = new Vector3(8, 1, 0);
        // Six hits take all six lives: Beta respawns at (4, 1, 0) with full health and no money.
        // The rocket gun is replaced by the laser base, the coin text is hidden and Alfa scores
        // one point.
        for (int i = 0; i < 6; i++)
            arena.Beta.Damage();

        Assert.Equal(6, arena.Beta.Health);
        Assert.Equal(0, arena.Beta.moneys);
        Assert.False(Host.Get<GameObject>(arena.Beta, "rocketGunBeta").activeSelf);
        Assert.True(Host.Get<GameObject>(arena.Beta, "_laserbase").activeSelf);
        Assert.False(arena.UI.TextCoin.activeSelf);
        Assert.True(arena.Beta.gameObject.activeSelf);
        Assert.Equal(new Vector3(4, 1, 0), arena.Beta.transform.position);
        Assert.Equal(1, Host.Get<int>(arena.Alfa, "_score"));
        // The spawn marker shows at once and is hidden two frames later, when the life bar is
        // back.
        Assert.True(arena.Beta.SpawnpointBeta.activeSelf);
        Host.Frame();
        Host.Frame();
        Assert.False(arena.Beta.SpawnpointBeta.activeSelf);
        Assert.True(arena.Beta.BarLife.activeSelf);

        // Twelve more hits are two more falls, three in all, which ends the match: Beta's shop and
        // coin text close and the result is saved, but the pause menu appears only after about a
        // second.
        for (int i = 0; i < 12; i++)
            arena.Beta.Damage();
        Assert.False(arena.Shop1.shopPanelb.activeSelf);
        Assert.False(arena.UI.TextCoin2.activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("ScoreGame"));
        Assert.Equal(1, PlayerPrefs.GetInt("TimesPlayed"));
        Host.Run(1.1f);
        Assert.True(arena.UI.PauseMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void FourPlayerScreensShowTheNumbersAndSwapThemAtEachDeath()
    {
        // The flag set as the four-player menu would set it before the match.
        Arena arena = Fresh(fourPlayers: true);
        try
        {
            // With the flag on, the four-player text and the first number of each side show at
            // start, and the text goes away after about a second.
            Assert.True(arena.UI.PlayerText4.activeSelf);
            Assert.True(arena.UI.NumberBeta1.activeSelf);
            Assert.True(arena.UI.NumberAlfa1.activeSelf);
            Host.Run(1.1f);
            Assert.False(arena.UI.PlayerText4.activeSelf);

            SpawnManager spawn = arena.Spawn;
            // The spawn manager's number and change-player objects are assigned here, with the
            // second of each pair hidden, so each swap can be seen.
            arena.UI.NumberBeta1.name = "Number1";
            spawn.NumberBeta1 = arena.UI.NumberBeta1;
            spawn.NumberBeta2 = Arena.Hidden("Number2");
            spawn.NumberAlfa1 = arena.UI.NumberAlfa1;
            spawn.NumberAlfa2 = Arena.Hidden("NumberAlfa2");
            spawn.Changeplayer = Arena.Hidden("Changeplayer");
            spawn.ChangeplayerA = Arena.Hidden("ChangeplayerA");

            // Each death of Beta shows Changeplayer for about a second and flips which number is
            // visible. The first death shows NumberBeta2; the second shows NumberBeta1 again.
            foreach (bool one in new[] { false, true })
            {
                for (int i = 0; i < 6; i++)
                    arena.Beta.Damage();
                Assert.True(spawn.Changeplayer.activeSelf);
                Assert.Equal(one, spawn.NumberBeta1.activeSelf);
                Assert.Equal(!one, spawn.NumberBeta2.activeSelf);
                Host.Run(1.1f);
                Assert.False(spawn.Changeplayer.activeSelf);
            }
            Assert.True(spawn.NumberAlfa1.activeSelf);
            // Alfa's first death works the same way with ChangeplayerA and its own pair of
            // numbers.
            for (int i = 0; i < 6; i++)
                arena.Alfa.Damage();
            Assert.True(spawn.ChangeplayerA.activeSelf);
            Assert.False(spawn.NumberAlfa1.activeSelf);
            Assert.True(spawn.NumberAlfa2.activeSelf);
            Host.Run(1.1f);
            Assert.False(spawn.ChangeplayerA.activeSelf);
        }
        finally
        {
            // The flag is static and would carry into later tests, so it is cleared even when an
            // assertion fails.
            Static_value.Is4PlayerActive = false;
        }
    }
}

/*
 * Builds one arena per test with the spawn manager, SM_4S, the touch controls and four inactive
 * ships. The tests then walk players onto trigger pads, portals and buttons and time what follows.
 * Scene must run first, because it fills the fields that helpers and tests share; xUnit makes a
 * new instance per test, so x restarts at -30. Spot, Pad and Ship create the scene pieces, and
 * Walk and Home move players and advance 0.05 seconds so contacts register. Count and Tags find
 * spawned objects by tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The spawn manager's drops, pickups, buttons and portals, and the ships.</summary>
public class SpawnVehicleTests
{
    Arena arena;
    SpawnManager sm;
    SM_4S sm4;
    GameObject[] ships;
    /// <summary>
    /// Holds the position of the last Spot and starts left of every spot it hands out.
    /// </summary>
    float x = -30;

    /// <summary>
    /// Found objects are counted by tag, which is why Scene and TaggedPrefab tag everything a
    /// hazard spawns.
    /// </summary>
    static GameObject[] Tags(string tag) => GameObject.FindGameObjectsWithTag(tag);
    internal static int Count(string tag) => Tags(tag).Length;

    /// <summary>A prefab with a body and no gravity, tagged with its name.</summary>
    internal static GameObject TaggedPrefab(string tag)
    {
        GameObject o = Host.Prefab(tag, typeof(Rigidbody2D));
        o.tag = tag;
        o.GetComponent<Rigidbody2D>().gravityScale = 0;
        return o;
    }

    /// <summary>
    /// Makes n points spaced 3 apart starting at x -12; eight points at y 20 run from -12 to 9, so
    /// spawnPosition[4] sits at (0, 20).
    /// </summary>
    static GameObject[] Points(int n, float y, Transform parent = null) =>
        Enumerable.Range(0, n).Select(i => Arena.Make("Point", new Vector3(i * 3 - 12, y, 0), parent)).ToArray();

    /// <summary>A trigger on the ground, each one further along, clear of the players and the shop.</summary>
    GameObject Spot(string name)
    {
        // Steps 2 to the right, jumping from inside -5..5 to 6 and from inside 13..17 to 17: from
        // -30 the spots go -28, -26, ..., -6, 6, 8, 10, 12, 17, 19.
        x += 2;
        x = x > -5 && x < 5 ? 6 : x > 13 && x < 17 ? 17 : x;
        GameObject o = Arena.Make(name, new Vector3(x, 1, 0));
        Arena.Box(o, 1, 1);
        return o;
    }

    GameObject Pad(int id)
    {
        GameObject o = Spot("Pad" + id);
        o.AddComponent<Powerup>().powerupID = id;
        return o;
    }

    static void Walk(PlayerAll p, GameObject to)
    {
        // Teleports the player onto the object and runs 0.05 seconds so the trigger fires; the
        // player stays there until moved again.
        p.transform.position = to.transform.position;
        Host.Run(0.05f);
    }

    GameObject Ship<T>(string name, string tag, PlayerAll p, int joystick, params (string, object)[] fields) where T : MonoBehaviour
    {
        // The ship starts inactive at the origin, and a pad's Powerup is what places and activates
        // it.
        GameObject o = Arena.Make(name, Vector3.zero, null, typeof(Rigidbody2D));
        o.tag = tag;
        o.GetComponent<Rigidbody2D>().gravityScale = 0;
        Arena.Box(o, 1, 1, false);
        T ship = o.AddComponent<T>();
        // Fields that every ship shares are appended to the caller's list. Host.Set assigns each
        // one by name, so each string must match a member of T, and each ship gets its own three
        // spawn points as children.
        fields = fields.Append(("speed", 8f)).Append(("bomb", sm._bomb)).Append(("playerbeta", p.gameObject))
            .Append(("joystickNormal", sm.joystick[joystick]))
            .Append(("spawnposition", Points(3, 0, o.transform).Select(t => t.transform).ToArray())).ToArray();
        foreach (var (field, value) in fields)
            Host.Set(ship, field, value);
        o.SetActive(false);
        return o;
    }

    /// <summary>The arena with the spawn manager's hazards, SM_4S, the controls and the four ships wired as a scene would.</summary>
    void Scene()
    {
        // Clearing the four-player flag and calling Host.Reset come before Arena.Build, so state
        // left by an earlier test is cleared before the arena is built.
        Static_value.Is4PlayerActive = false;
        Host.Reset();
        arena = Arena.Build();
        sm = arena.Spawn;
        // Tagging the spawn manager's power-up drops lets the tests count them.
        foreach (GameObject drop in Host.Get<GameObject[]>(sm, "powerups"))
            drop.tag = "Drop";
        // Each named field gets a hidden object, so the tests can see it being switched on or off.
        foreach (string f in "flames flames2 bombButton bombButtonAlfa _TrapsUfo JoystikXbeta IcebuttonXbeta ElektrikbuttonXbeta JoystikXalfa IceButtonXalfa ElektrikbuttonXalfa".Split())
            Host.Set(sm, f, Arena.Hidden(f));
        sm._bomb = TaggedPrefab("Bomb");
        sm.Arrow = TaggedPrefab("Arrow");
        sm.button2bomb = Spot("BUTTON2bomb");
        sm.button2bomb.AddComponent<ButtonTwoBomb>();
        sm.button2bombB = Pad(6);
        sm.SpawnArrow = Points(3, 15);
        sm.spawnPosition = Points(8, 20);
        sm.Turrets = new[] { "turret_Beta", "turret_Alfa", "turret_BetaB", "turret_AlfaB" }.Select(n => Arena.Hidden(n)).ToArray();
        // Entries 0, 3 and 4 are tagged prefabs that get spawned; entries 1 and 2 are scene
        // objects below the floor at y -10 that the traps toggle.
        sm.objects = new[] { TaggedPrefab("O0"), Arena.Make("O1", new Vector3(0, -10, 0)), Arena.Make("O2", new Vector3(2, -10, 0)), TaggedPrefab("O3"), TaggedPrefab("O4") };
        sm.objects[1].tag = "O1";
        sm.objects[2].tag = "O2";
        // Indexes 0 and 2 are the normal Beta and Alfa joysticks and 1 and 3 their hidden UFO
        // joysticks; the ship test relies on this order.
        sm.joystick = new[] { Arena.Make("Joystick", Vector3.zero), Arena.Hidden("JoystickUfo"), Arena.Make("Joystick1", Vector3.zero), Arena.Hidden("JoystickUfo1") };

        sm4 = sm.gameObject.AddComponent<SM_4S>();
        sm4.turret = Arena.Hidden("Turret4S");
        sm4.grenade = TaggedPrefab("Grenade");
        sm4.misle = TaggedPrefab("Misle");
        sm4.spawn = sm.spawnPosition.Select(o => o.transform).ToArray();
        sm4.Wall = new[] { Arena.Make("Wall", Vector3.zero), Arena.Make("Wall", Vector3.zero) };

        // Both normal ships share one pair of laser prefabs and both X ships share one ice prefab,
        // so laser and ice counts add up across ships.
        GameObject[] lasers = { TaggedPrefab("LaserL"), TaggedPrefab("LaserR") };
        GameObject ice = TaggedPrefab("Ice");
        ships = new[]
        {
            Ship<SpaceShip>("1", "UfoBeta", arena.Beta, 0, ("joystickUfo", sm.joystick[1]), ("bombButton", sm.bombButton), ("specialshot", lasers)),
            Ship<SpaceShipAlfa>("2", "UfoAlfa", arena.Alfa, 2, ("joystickUfo", sm.joystick[3]), ("bombButton", sm.bombButtonAlfa), ("specialshot", lasers)),
            Ship<ShipXBeta>("SpaceShipXBeta", "UfoBetaX", arena.Beta, 0, ("joystickXUfo", sm.JoystikXbeta), ("IceButton", sm.IcebuttonXbeta), ("ElecktrikButton", sm.ElektrikbuttonXbeta), ("Iceshot", ice)),
            Ship<ShipXAlfa>("SpaceShipXAlfa", "UfoAlfaX", arena.Alfa, 2, ("joystickXUfo", sm.JoystikXalfa), ("IceButton", sm.IceButtonXalfa), ("Elektrikbutton", sm.ElektrikbuttonXalfa), ("Iceshot", ice)),
        };
        Host.Frame();
    }

    void Home()
    {
        // Puts Beta at x 4 and Alfa at x -4, off every Spot, then lets 0.05 seconds pass.
        arena.Beta.transform.position = new Vector3(4, 1, 0);
        arena.Alfa.transform.position = new Vector3(-4, 1, 0);
        Host.Run(0.05f);
    }

    /// <summary>
    /// Both bomb buttons must agree, so NoButton is not simply the opposite of Buttons.
    /// </summary>
    bool Buttons => sm.button2bomb.activeSelf && sm.button2bombB.activeSelf;
    bool NoButton => !sm.button2bomb.activeSelf && !sm.button2bombB.activeSelf;

    [Fact]
    public void DropsPickupsAndButtonsSetOffTheSpawnManagersHazardsOnTheirTimers()
    {
        Scene();
        PlayerBeta b = arena.Beta;
        // A single drop exists at y 10 right after Scene. Four coins are there by 15.8 seconds,
        // and a second drop appears between about 15.8 and 19.1 seconds.
        Assert.Equal(10f, Tags("Drop").Single().transform.position.y);
        Host.Run(15.8f);
        Assert.Single(Tags("Drop"));
        Assert.Equal(4, Count("Money"));
        Host.Run(3.3f);
        Assert.Equal(2, Count("Drop"));
        Assert.Equal(4, Count("Money"));

        // Pressing both buttons fires four bombs moving right and hides the buttons; they come
        // back between about 4.75 and 5.15 seconds later.
        Walk(b, sm.button2bomb);
        Walk(arena.Alfa, sm.button2bombB);
        Home();
        Assert.Equal(4, Count("Bomb"));
        Assert.All(Tags("Bomb"), o => Assert.True(o.GetComponent<Rigidbody2D>().velocity.x > 0));
        Assert.True(NoButton);
        Host.Run(4.7f);
        Assert.True(NoButton);
        Host.Run(0.4f);
        Assert.True(Buttons);

        // Pad 20 adds eight more bombs and hides the buttons for about 15 seconds.
        Walk(b, Pad(20));
        Assert.Equal(12, Count("Bomb"));
        Assert.True(NoButton);
        Host.Run(14.8f);
        Assert.True(NoButton);
        Host.Run(0.3f);
        Assert.True(Buttons);

        // Pads 21 and 22 light both flames, which go out between about 5.85 and 6.25 seconds
        // later; the buttons return within 8 more seconds.
        Walk(b, Pad(21));
        Walk(arena.Alfa, Pad(22));
        Assert.True(sm.flames.activeSelf && sm.flames2.activeSelf && NoButton);
        Host.Run(5.8f);
        Assert.True(sm.flames.activeSelf && sm.flames2.activeSelf);
        Host.Run(0.4f);
        Assert.False(sm.flames.activeSelf || sm.flames2.activeSelf);
        Assert.True(NoButton);
        Host.Run(8f);
        Assert.True(Buttons);

        // Pad 7 lights both flames and is destroyed on use.
        GameObject chaos = Pad(7);
        Walk(b, chaos);
        Assert.True(sm.flames.activeSelf && sm.flames2.activeSelf && chaos == null);

        // Pad 8 spawns two arrows, a third at SpawnArrow[2] by 3 seconds and five in total by 6
        // seconds.
        Walk(b, Pad(8));
        Assert.Equal(2, Count("Arrow"));
        Host.Run(3f);
        Assert.Equal(sm.SpawnArrow[2].transform.position, Tags("Arrow")[2].transform.position);
        Host.Run(3f);
        Assert.Equal(5, Count("Arrow"));

        GameObject hazard = sm.objects[1];
        // Pad 13 sends two O0 shots right and starts a cycle on objects[1]: off, then on at about
        // 3 seconds, off 2 seconds later and on again after 2 more.
        Walk(b, Pad(13));
        Assert.Equal(2, Tags("O0").Count(o => o.GetComponent<Rigidbody2D>().velocity.x > 0));
        Assert.False(hazard.activeSelf);
        Host.Run(2.8f);
        Assert.False(hazard.activeSelf);
        Host.Run(0.3f);
        Assert.True(hazard.activeSelf);
        Host.Run(2f);
        Assert.False(hazard.activeSelf);
        Host.Run(2f);
        Assert.True(hazard.activeSelf);

        GameObject turret = sm.Turrets[0];
        // Pad 9 switches on Turrets[0], which adds O0 shots only while it is active: 3 right away,
        // 4 after 0.5 seconds, none while it is off, and one more soon after it is back.
        Walk(b, Pad(9));
        Assert.True(turret.activeSelf);
        Assert.Equal(3, Count("O0"));
        Host.Run(0.5f);
        Assert.Equal(4, Count("O0"));
        turret.SetActive(false);
        Host.Run(2f);
        Assert.Equal(4, Count("O0"));
        turret.SetActive(true);
        Host.Run(0.2f);
        Assert.Equal(5, Count("O0"));

        Walk(b, Pad(24));
        Assert.True(sm._TrapsUfo.activeSelf);

        // Pad 26 becomes SM_4S's button; touching it spawns six Misle and hides the pad for about
        // 8 seconds.
        GameObject missiles = sm4.button = Pad(26);
        Walk(b, missiles);
        Home();
        Assert.Equal(6, Count("Misle"));
        Assert.False(missiles.activeSelf);
        Host.Run(7.8f);
        Assert.False(missiles.activeSelf);
        Host.Run(0.3f);
        Assert.True(missiles.activeSelf);

        // A ButtonBomb is destroyed on touch and drops a bomb at (-4, 11.3), then another at (4,
        // 11.3) 3 seconds later; indexing by the earlier count reads the new bombs.
        GameObject button = Spot("ButtonBomb");
        button.AddComponent<ButtonBomb>();
        int bombs = Count("Bomb");
        Walk(b, button);
        Assert.True(button == null);
        Assert.Equal(new Vector3(-4, 11.3f, 0), Tags("Bomb")[bombs].transform.position);
        Host.Run(3f);
        Assert.Equal(new Vector3(4, 11.3f, 0), Tags("Bomb")[bombs + 1].transform.position);
    }

    [Fact]
    public void EachTeamsPickupsWorkItsOwnTurretsTrapsAndFireRooms()
    {
        Scene();
        PlayerBeta b = arena.Beta;
        PlayerAlfa a = arena.Alfa;
        // Tuples are (player, pad id, turret index, shot tag index, spawn point index), and the
        // same pad id acts differently per player; for example, Beta on pad 10 turns on Turrets[2]
        // and puts an O2 at spawnPosition[4], (0, 20).
        foreach (var (p, id, turret, shot, at) in new (PlayerAll, int, int, int, int)[] { (b, 10, 2, 2, 4), (a, 9, 1, 1, 2), (a, 10, 3, 3, 6), (b, 15, 0, 3, 4), (a, 16, 1, 4, 6) })
        {
            Walk(p, Pad(id));
            Assert.True(sm.Turrets[turret].activeSelf);
            Assert.Contains(Tags("O" + shot), o => o.transform.position == sm.spawnPosition[at].transform.position);
        }

        // Pads 11 and 12 each work for one side only: Alfa on 11 and Beta on 12 do nothing, Beta
        // on 11 lights flames, Alfa on 12 lights flames2, and both pads are then gone.
        GameObject pad11 = Pad(11), pad12 = Pad(12);
        Walk(a, pad11);
        Walk(b, pad12);
        Assert.False(sm.flames.activeSelf || sm.flames2.activeSelf);
        Walk(b, pad11);
        Assert.True(sm.flames.activeSelf && !sm.flames2.activeSelf);
        Walk(a, pad12);
        Assert.True(sm.flames2.activeSelf && pad11 == null && pad12 == null);

        // Pad 14 sends two O0 shots right and hides objects[2], which shows after 3 seconds and is
        // off again by 5.2.
        Walk(b, Pad(14));
        Assert.False(sm.objects[2].activeSelf);
        Assert.Equal(2, Tags("O0").Count(o => o.GetComponent<Rigidbody2D>().velocity.x > 0));
        Host.Run(3f);
        Assert.True(sm.objects[2].activeSelf);
        // While the trap's template is off, the Beta B turret still fires shots that show.
        Host.Run(2.2f);
        Assert.False(sm.objects[2].activeSelf);
        int shots = Count("O2");
        Host.Run(1.1f);
        Assert.True(Count("O2") > shots);
    }

    [Fact]
    public void PortalsSendEitherPlayerToItsPlaceAndFourSetsTheHouseOnFireForTenSeconds()
    {
        Scene();
        Vector3 bush = Arena.Make("SpawnBush", new Vector3(10, 1, 0)).transform.position;
        Vector3 floor3 = Arena.Make("spawnpoint3floor", new Vector3(12, 5, 0)).transform.position;
        // Holds the target for each portal id in order; ids 3 and 4 both lead to the bush.
        Vector3[] to = { new Vector3(0, 7.7f, 0), new Vector3(-15, 10, 0), new Vector3(15, 10, 0), bush, bush, floor3 };
        for (int id = 0; id < 6; id++)
        {
            GameObject portal = Spot("Portal");
            portal.AddComponent<PowerPortal>().powerportalID = id;
            // Each portal stays after use, so both players take the same one.
            foreach (PlayerAll p in new PlayerAll[] { arena.Beta, arena.Alfa })
            {
                Walk(p, portal);
                Assert.True(Vector2.Distance(p.transform.position, to[id]) < 0.05f);
            }
        }
        // Portal 4 lit the flames; they are still on after 9.6 more seconds and out 0.5 seconds
        // after that.
        Assert.True(sm.flames.activeSelf && sm.flames2.activeSelf);
        Host.Run(9.6f);
        Assert.True(sm.flames.activeSelf && sm.flames2.activeSelf);
        Host.Run(0.5f);
        Assert.False(sm.flames.activeSelf || sm.flames2.activeSelf);
    }

    [Fact]
    public void EachPlayerFliesItsShipsAndComesBackWhereTheShipWasAfterSixHits()
    {
        Scene();
        // There are two pads per ship kind, id 23 for normal ships and 25 for X ships. Each pad
        // gets both ships of its kind, and the loop expects Beta's pad to fly index 0 and Alfa's
        // index 1.
        GameObject[] pads = { Pad(23), Pad(23), Pad(25), Pad(25) };
        for (int i = 0; i < 4; i++)
            pads[i].GetComponent<Powerup>().Ufo = i < 2 ? ships[..2] : ships[2..];
        SM_3S sm3 = Arena.Make("SM_3S", Vector3.zero).AddComponent<SM_3S>();
        (sm3.powerupUfo, sm3.powerupUfo2, sm3.powerupUfoX, sm3.powerupUfoX2) = (pads[0], pads[1], pads[2], pads[3]);
        GameObject[][] controls =
        {
            new[] { sm.joystick[1], sm.bombButton }, new[] { sm.joystick[3], sm.bombButtonAlfa },
            new[] { sm.JoystikXbeta, sm.IcebuttonXbeta, sm.ElektrikbuttonXbeta }, new[] { sm.JoystikXalfa, sm.IceButtonXalfa, sm.ElektrikbuttonXalfa },
        };
        for (int i = 0; i < 4; i++)
        {
            // Even passes are Beta and odd passes Alfa, and passes 2 and 3 use X ships; Beta reads
            // the unsuffixed axes and Alfa the ones ending in 1.
            bool beta = i % 2 == 0, xShip = i > 1;
            PlayerAll p = beta ? arena.Beta : arena.Alfa;
            GameObject ship = ships[i], pad = pads[i], normal = sm.joystick[beta ? 0 : 2], shield = Host.Get<GameObject>(p, "_shield");
            GameObject[] ctrl = controls[i];
            string n = beta ? "" : "1", side = beta ? "Beta" : "Alfa", fire = "Ufo" + side + (xShip ? "X_Fire" : "_Fire"), bomb = "Ufo" + side + "Bomb" + (xShip ? "X_Fire" : "_Fire");
            // The shield is turned on so the test can check that boarding turns it off.
            shield.SetActive(true);
            Walk(p, pad);
            Assert.Equal(pad.transform.position, ship.transform.position);
            Assert.True(ship.activeSelf && ctrl.All(c => c.activeSelf));
            Assert.False(p.gameObject.activeSelf || pad.activeSelf || shield.activeSelf || normal.activeSelf);

            // Each normal ship, firing once here and four more times below, adds one LaserL and
            // one LaserR over its whole pass, so after pass i each total is i + 1.
            if (!xShip)
            {
                Host.Press(fire);
                Host.Frame();
            }
            Host.Axis("Horizontal" + n, -1);
            Host.Axis("Vertical" + n, 1);
            Host.Run(0.05f);
            Host.Axis("Horizontal" + n, 0);
            Host.Axis("Vertical" + n, 0);
            Vector2 v = ship.GetComponent<Rigidbody2D>().velocity;
            Assert.True(v.x < 0 && v.y > 0);
            // Flying left turns the ship to 180 degrees about y.
            Assert.Equal(180f, ship.transform.eulerAngles.y, 1);
            Host.Run(0.1f);
            int bombs = Count("Bomb"), ice = Count("Ice");
            // Four presses of fire and bomb give four bombs, plus four Ice on X ships.
            for (int k = 0; k < 4; k++)
            {
                Host.Press(fire);
                Host.Press(bomb);
                Host.Frame();
            }
            Assert.Equal(bombs + 4, Count("Bomb"));
            if (xShip)
                Assert.Equal(ice + 4, Count("Ice"));
            else
                Assert.Equal(new[] { i + 1, i + 1 }, new[] { Count("LaserR"), Count("LaserL") });
            // After firing, the last control is hidden, along with the ice button on X ships,
            // until between about 7.85 and 8.15 seconds later.
            Assert.False(ctrl[^1].activeSelf || xShip && ctrl[1].activeSelf);
            Host.Run(7.8f);
            Assert.False(ctrl[^1].activeSelf);
            Host.Run(0.3f);
            Assert.True(ctrl.All(c => c.activeSelf));

            var hits = ship.GetComponent<IDamageable>();
            // Five hits keep the ship going; the sixth sets it inactive, hides its controls and
            // puts the player back, active, where the ship was.
            for (int k = 0; k < 5; k++)
                hits.Damage();
            Assert.True(ship.activeSelf);
            hits.Damage();
            Assert.False(ship.activeSelf || ctrl.Any(c => c.activeSelf));
            Assert.True(p.gameObject.activeSelf && normal.activeSelf);
            Assert.Equal(ship.transform.position, p.transform.position);
            Home();
        }
        // After the loop only pads[1] is active; Host.Run(40.2f - Time.time) advances until
        // Time.time reaches 40.2, by which point pads 0 and 2 are back but pads[3] is not.
        Assert.Equal(new[] { false, true, false, false }, pads.Select(o => o.activeSelf));
        Host.Run(40.2f - Time.time);
        Assert.Equal(new[] { true, true, true, false }, pads.Select(o => o.activeSelf));
    }

    [Fact]
    public void StaticDamagexUfoHurtsOnlyTheTwoUfoTags()
    {
        Scene();
        GameObject zone = Arena.Make("UfoDamage", new Vector3(0, 1, 0));
        Arena.Box(zone, 40, 4);
        zone.AddComponent<StaticDamagexUfo>().impactEffect = TaggedPrefab("Impact");
        for (int i = 0; i < 4; i++)
        {
            // Ships sit at x -12, -10, -8 and -6, inside the 40-wide zone.
            ships[i].transform.position = new Vector3(i * 2 - 12, 1, 0);
            ships[i].SetActive(true);
        }
        Host.Run(0.1f);
        // Only the UfoBeta and UfoAlfa ships drop to 5, while the X ships and both players stay at
        // 6, and two impact effects appear.
        Assert.Equal(new[] { 5, 5, 6, 6, 6, 6 }, ships.Select(s => s.GetComponent<IDamageable>().Health).Append(arena.Beta.Health).Append(arena.Alfa.Health));
        Assert.Equal(2, Count("Impact"));
    }
}

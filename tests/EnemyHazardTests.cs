/*
 * Builds small scenes in a fresh arena and drives them through Host frames and simulated input to
 * check patrolling and chasing enemies, timed arena managers, billiard balls and contact hazards.
 * Helper methods assemble the objects and set private fields by name through Host.Set. The Stamp
 * script and its static log record when timed objects appear or switch and which way they were
 * pushed. Since each check depends on the time run before it, the order and length of Run and
 * Frame calls are part of what is tested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>Patrolling and chasing enemies, arena hazards and contact damage, in the example's arena.</summary>
public class EnemyHazardTests
{
    /// <summary>
    /// Builds an enemy of the given type at (x, y), with a 1×2 box and a child sprite that holds
    /// its Animator and SpriteRenderer. Its patrol runs from point A at its own position to point B
    /// four units to the left. Health 2 is why the second bullet in the patrol test kills it, and
    /// gems 3 is what its loot must carry.
    /// </summary>
    static Enemy Foe(Type type, float x = 24, float y = 1, string tag = "Dragon")
    {
        GameObject o = Arena.Make(type.Name, new Vector3(x, y, 0));
        o.tag = tag;
        Arena.Box(o, 1, 2);
        GameObject sprite = Arena.Make("Sprite", o.transform.position, o.transform, typeof(Animator), typeof(SpriteRenderer));
        var foe = (Enemy)o.AddComponent(type);
        // These fields are named by strings, so renaming them in the enemy classes is caught only
        // when these tests run.
        Host.Set(foe, "health", 2);
        Host.Set(foe, "speed", 2);
        Host.Set(foe, "gems", 3);
        Host.Set(foe, "pointA", Arena.Make("A", o.transform.position).transform);
        Host.Set(foe, "pointB", Arena.Make("B", new Vector3(x - 4, y, 0)).transform);
        Host.Set(foe, "deathEffect", Host.Prefab("Burst", typeof(deatheffectplayer)));
        foe.moneyPrefab = Arena.CoinPrefab(0);
        foe.moneyPrefab.name = "Loot";
        // A dragon gets DragonEvent on its sprite plus grenade and fireball prefabs, and its
        // fireball script follows the tag: BallEffect for "Dragon" and BallEffect2 for any other
        // tag. Other enemies get the two hitbox children instead.
        if (foe is Dragon dragon)
        {
            sprite.AddComponent<DragonEvent>();
            dragon._grenade = Host.Prefab("DragonGrenade");
            dragon.ballfire = Host.Prefab("FireBall", tag == "Dragon" ? typeof(BallEffect) : typeof(BallEffect2));
            Arena.Box(dragon.ballfire, 0.5f, 0.5f);
        }
        else
        {
            Host.Set(foe, "Hitbox1", Arena.Make("Hitbox1", o.transform.position, o.transform));
            Host.Set(foe, "Hitbox2", Arena.Make("Hitbox2", o.transform.position, o.transform));
        }
        return foe;
    }

    /// <summary>A scene object with a 1×1 trigger box and the script, floating on a body if asked.</summary>
    static T Put<T>(float x, float y, bool body = false) where T : MonoBehaviour
    {
        GameObject o = Arena.Make(typeof(T).Name, new Vector3(x, y, 0));
        Arena.Box(o, 1, 1);
        // A body with gravity scale 0 stays at the height it is put. It also satisfies the trigger
        // rule that at least one collider in a contact has a body.
        if (body)
            o.AddComponent<Rigidbody2D>().gravityScale = 0;
        return o.AddComponent<T>();
    }

    /// <summary>A projectile that launches itself through its "rb".</summary>
    static T Fly<T>(float x, float y) where T : MonoBehaviour
    {
        // The scripts launch themselves through this body, as the velocity checks after the first
        // frame of the hazard test show.
        T shot = Put<T>(x, y, true);
        Host.Set(shot, "rb", shot.GetComponent<Rigidbody2D>());
        return shot;
    }

    /// <summary>A floating target with five lives (a TrapUfo).</summary>
    static TrapUfo Dummy(float x, float y)
    {
        TrapUfo ufo = Put<TrapUfo>(x, y, true);
        ufo.damageline = Arena.Make("UfoLine", ufo.transform.position, ufo.transform);
        return ufo;
    }

    [Theory]
    [InlineData(typeof(knight), false)]
    [InlineData(typeof(knightbeta), true)]
    [InlineData(typeof(Dragon), false)]
    public void EnemiesPatrolIdleFaceTheNearerPlayerInRangeAndDropLoot(Type type, bool flipWhenFacingLeft)
    {
        // Alfa stands on a ledge over the patrol, in reach but higher; Beta, level with the enemy, is
        // the player it looks at. Point A is on the right, where the enemy starts.
        Arena arena = MatchTests.Fresh();
        Arena.Box(Arena.Make("Ledge", new Vector3(23, 2.5f, 0)), 2, 1, false);
        arena.Alfa.transform.position = new Vector3(23, 4, 0);
        Enemy foe = Foe(type);
        Animator anim = foe.GetComponentInChildren<Animator>();
        // Dragons have no hitboxes, so this reads false for them; for other enemies it is whether
        // the named child is active.
        bool Hitbox(int i) => !(foe is Dragon) && Host.Get<GameObject>(foe, "Hitbox" + i).activeSelf;

        // The enemy starts on point A, so the first second must leave it idle at x 24, checked to
        // one decimal.
        Host.Run(1);
        Assert.Equal(24f, foe.transform.position.x, 1);
        anim.Play("Walk"); // the animator's way back from "Idle"
        // After the walk is restarted, 2.5 s must bring the enemy the 4 units to point B at x 20,
        // unflipped, and only the knight may still have Hitbox1 on there.
        Host.Run(2.5f);
        Assert.Equal(20f, foe.transform.position.x, 1);
        Assert.False(foe.sprite.flipX);
        Assert.Equal(foe is knight, Hitbox(1));
        // Restarting the walk at point B turns the enemy back towards point A: flipX becomes true
        // and Hitbox1 goes off.
        anim.Play("Walk");
        Host.Run(0.5f);
        Assert.True(foe.sprite.flipX);
        Assert.False(Hitbox(1));

        // With Beta at x 17.5 on its level, the enemy must hold its x for 0.5 s and face left,
        // which sets flipX only for knightbeta; the enemies that have hitboxes must also show
        // Hitbox1.
        arena.Beta.transform.position = new Vector3(17.5f, 1, 0);
        Host.Frame();
        float x = foe.transform.position.x;
        Host.Run(0.5f);
        Assert.Equal(x, foe.transform.position.x);
        Assert.Equal(flipWhenFacingLeft, foe.sprite.flipX);
        Assert.Equal(!(foe is Dragon), Hitbox(1));
        Assert.False(Hitbox(2));

        // The first bullet must bring health from 2 to 1 within 0.4 s, and the second must destroy
        // the enemy within 0.2 s more. The drop must be a Loot clone carrying the 3 gems plus a
        // Burst clone, and only a dragon leaves a grenade.
        Host.Press("Beta_Fire");
        Host.Run(0.4f);
        Assert.Equal(1, ((IDamageable)foe).Health);
        Host.Press("Beta_Fire");
        Host.Run(0.2f);
        Assert.True(foe == null);
        Assert.Equal(3, GameObject.Find("Loot(Clone)").GetComponent<Money>().gems);
        Assert.NotNull(GameObject.Find("Burst(Clone)"));
        Assert.Equal(foe is Dragon, GameObject.Find("DragonGrenade(Clone)") != null);
    }

    [Fact]
    public void TheDragonsFireEventSpitsABallByItsFacingThatHurtsAPlayer()
    {
        Arena arena = MatchTests.Fresh();
        Arena.Box(Arena.Make("Ledge", new Vector3(16, 2.5f, 0)), 2, 1, false);
        arena.Beta.transform.position = new Vector3(16, 4, 0);
        // The two dragons carry different tags, so Foe gives the left one's ball BallEffect and
        // the right one's BallEffect2.
        Enemy left = Foe(typeof(Dragon), 24, 4), right = Foe(typeof(Dragon), -12, 1, "Dragon2");
        Host.Run(0.5f);
        // Fire is called directly on each sprite's DragonEvent after half a second. 1.5 s later
        // both players must read Health 5, and no FireBall clone may remain.
        left.GetComponentInChildren<DragonEvent>().Fire();
        right.GetComponentInChildren<DragonEvent>().Fire();
        Host.Run(1.5f);
        Assert.Equal(5, arena.Beta.Health);
        Assert.Equal(5, arena.Alfa.Health);
        Assert.Null(GameObject.Find("FireBall(Clone)"));
    }

    [Fact]
    public void ChasersFollowTheirTargets()
    {
        Arena arena = MatchTests.Fresh();
        GameObject bird = Arena.Make("Bird", new Vector3(0, 4, 0), null, typeof(Rigidbody2D), typeof(Seeker));
        // Without gravity the bird's height changes only through EnemyAI. After one second it must
        // be right of x 1 and below y 3, with its graphic's x scale at −1.
        bird.GetComponent<Rigidbody2D>().gravityScale = 0;
        EnemyAI ai = bird.AddComponent<EnemyAI>();
        ai.target = arena.Beta.transform;
        ai.enemyGFX = Arena.Make("BirdGFX", bird.transform.position, bird.transform).transform;
        GameObject walker = Arena.Make("Walker", new Vector3(-10, 1, 0), null, typeof(NavMeshAgent));
        walker.AddComponent<EnemyAgent>().agent = walker.GetComponent<NavMeshAgent>();

        Host.Run(1);
        Assert.True(bird.transform.position.x > 1 && bird.transform.position.y < 3);
        Assert.Equal(-1f, ai.enemyGFX.localScale.x);
        // Moving from x −10 to −6.5 in the first second is a pace of 3.5 units per second.
        Assert.Equal(-6.5f, walker.transform.position.x, 1);
        // Holding Horizontal at −1 for 1.5 s must flip the bird's graphic back to x scale 1. After
        // 2 s more with the axis released, the walker must stand exactly at Beta's position.
        Host.Axis("Horizontal", -1);
        Host.Run(1.5f);
        Assert.Equal(1f, ai.enemyGFX.localScale.x);
        Host.Axis("Horizontal", 0);
        Host.Run(2);
        Assert.Equal(arena.Beta.transform.position, walker.transform.position);
    }

    /// <summary>Notes, 0.05 s after the object appears, when it appeared and which way it was pushed.</summary>
    class Stamp : MonoBehaviour
    {
        /// <summary>
        /// log and start are static and shared by every Stamp, so the timed test clears log before
        /// it runs.
        /// </summary>
        internal static Dictionary<string, string> log = new Dictionary<string, string>();
        internal static double start;
        /// <summary>
        /// Holds the Time.time of Awake and becomes −1 once the entry is made, so each object notes
        /// itself at most once.
        /// </summary>
        double born;

        void Awake() => born = Time.time;

        void Update()
        {
            if (born < 0 || Time.time - born < 0.05)
                return;
            // Reads the object's own Rigidbody2D, so any object carrying Stamp needs one.
            float vx = GetComponent<Rigidbody2D>().velocity.x;
            // The entry is the number of seconds since start, rounded to 0.1, followed by the sign
            // of the x velocity. For example, born 13.04 s after start with vx −2 gives "13<".
            Note(tag, Math.Round(born - start, 1) + (vx < 0 ? "<" : vx > 0 ? ">" : ""));
            born = -1;
        }

        /// <summary>Keeps the first four entries under each name.</summary>
        internal static void Note(string key, string entry)
        {
            log.TryGetValue(key, out string seen);
            // Every entry is stored after a space, so n entries split into n + 1 parts. Null gives
            // 1 part and " 0 3 6 9" gives 5, so a fifth entry is dropped. The leading space is
            // also why joined lines read "Arrow 0 3 6 9".
            if ((seen ?? "").Split(' ').Length < 5)
                log[key] = seen + " " + entry;
        }
    }

    /// <summary>
    /// Makes a tagged prefab that carries Stamp, so that each clone notes itself under the tag.
    /// Each listed script is added with a child "Line" set as its damageline.
    /// </summary>
    static GameObject Thing(string tag, params Type[] scripts)
    {
        GameObject prefab = SpawnVehicleTests.TaggedPrefab(tag);
        prefab.AddComponent<Stamp>();
        foreach (Type type in scripts)
            Host.Set(prefab.AddComponent(type), "damageline", Arena.Make("Line", Vector3.zero, prefab.transform));
        return prefab;
    }

    [Fact]
    public void ArenaManagersRunTheirTimedCycles()
    {
        Arena arena = MatchTests.Fresh();
        var watched = new List<GameObject>();
        // Watched objects sit at (0, 40) with the given active state, and the loop below checks
        // them every frame for changes.
        GameObject Watched(string name, bool active = true, Transform parent = null)
        {
            GameObject o = Arena.Make(name, new Vector3(0, 40, 0), parent);
            o.SetActive(active);
            watched.Add(o);
            return o;
        }
        // The point at (x, 20 + x) gives each spawn slot a place of its own.
        Transform Point(float x) => Arena.Make("Point", new Vector3(x, 20 + x, 0)).transform;
        T Manager<T>(bool turned = false) where T : MonoBehaviour
        {
            T manager = MenuTests.Scene<T>(typeof(T).Name);
            // A turned manager is rotated 180° about y, so its right points left in world space,
            // and the direction marks in the expected log depend on this.
            if (turned)
                manager.transform.Rotate(0, 180, 0);
            return manager;
        }

        Watched("MoneyTrap");
        Watched("MoneyTrap2");
        Manager<SM_2>();
        SM_4S sm4 = Manager<SM_4S>(true);
        sm4.turret = Watched("Turret", false);
        sm4.grenade = Thing("TurretGrenade");
        sm4.spawn = new[] { Point(1), Point(2) };
        sm4.thrust = 300;
        sm4.Wall = new[] { Watched("Wall"), Watched("Wall2") };
        Manager<SM_5S>().Mine = Watched("Mine", false);
        SM_6S sm6 = Manager<SM_6S>(true);
        // The same prefab fills all six slots, so every ball clone notes itself under one tag; the
        // same holds for the shop's balls below.
        sm6._BilliardBall = Enumerable.Repeat(Thing("Ball", typeof(Billiard_Ball)), 6).ToArray();
        sm6.Boost = new[] { Watched("Boost", false), Watched("Boost2", false) };
        sm6._positionBilliardBall = new[] { Point(3), Point(4) };
        Manager<SM_7S>().Buttons = Watched("Buttons");
        arena.Spawn.Arrow = Thing("Arrow");
        arena.Spawn.SpawnArrow = new[] { Point(5).gameObject };
        Manager<SM_14>();
        ManagePortals portals = Manager<ManagePortals>(true);
        portals.spawnposition = new[] { Point(6).gameObject, Point(7).gameObject, Point(8).gameObject, Point(9).gameObject };
        portals.powerupIce = Thing("Ice");
        portals.atomball = Thing("Atom", typeof(AtomBall));
        portals.blueportal = Watched("BluePortal", false);
        portals.yellowportal = new[] { Watched("YellowPortal", false), Watched("YellowPortal2", false) };
        Spawn_BilliardBall billiards = Manager<Spawn_BilliardBall>();
        billiards._BilliardBall = Enumerable.Repeat(Thing("BallS", typeof(Billiard_Ball)), 6).ToArray();
        billiards._positionBilliardBall = Point(10);
        Manager<GroundSky>().damageline = Watched("GroundLine");
        Manager<StaticDamageChanging>().damageline = Watched("ChangingLine");
        TrapUfo ufo = Manager<TrapUfo>();
        ufo.damageline = Watched("UfoLine", true, ufo.transform);
        watched.Add(ufo.gameObject);
        AtomBall atom = Manager<AtomBall>();
        atom.damageline = Watched("AtomLine", true, atom.transform);
        watched.Add(atom.gameObject);
        Billiard_Ball ball = Manager<Billiard_Ball>();
        ball.damageline = Watched("BallLine", true, ball.transform);
        watched.Add(ball.gameObject);

        Stamp.log.Clear();
        Stamp.start = Time.time + Host.FrameTime;
        bool[] was = watched.Select(o => o.activeSelf).ToArray();
        // 47 s is long enough to catch the portal changes at 46 s, the latest ones expected.
        while (Time.time - Stamp.start < 47)
        {
            Host.Frame();
            for (int i = 0; i < watched.Count; i++)
                if (was[i] != (was[i] = watched[i] && watched[i].activeSelf))
                    Stamp.Note(watched[i].name, Math.Round(Time.time - Stamp.start, 1).ToString());
        }
        // Seconds from the start; "<" or ">": pushed left or right. The turned managers' right is
        // left, the shop's right is right.
        Assert.Matches("^ 0> 1[23]> 2[4-6]>", Stamp.log["BallS"]);
        Stamp.log.Remove("BallS");
        // Ordinal order keeps the listing independent of culture, e.g. "Atom", "AtomBall" and
        // "AtomLine" come in that order, and "BallLine" comes before "Billiard_Ball".
        Assert.Equal(@"Arrow 0 3 6 9
Atom 28< 28> 33> 33<
AtomBall 7
AtomLine 0 0.2 0.4 0.6
Ball 0< 8> 16< 24>
BallLine 0 0.5 1 1.5
Billiard_Ball 20
BluePortal 0 23 46
Boost 1 9 19 27
Boost2 10 18 28 36
Buttons 3 6 9 12
ChangingLine 0 0.5 1 1.5
GroundLine 0 0.1 0.2 0.3
Ice 5< 10> 15< 20>
Mine 5 6.5 11.5 13
MoneyTrap 2 4 6 8
MoneyTrap2 2 4 6 8
TrapUfo 15
Turret 8
TurretGrenade 14< 14> 20< 20>
UfoLine 0 0.4 0.8 1.2
Wall 3 6 9 12
Wall2 3 6 9 12
YellowPortal 23 46
YellowPortal2 23 46", string.Join("\n", Stamp.log.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + p.Value)));
    }

    [Fact]
    public void BilliardBallsArePushedByTheBoosterTheyTouchAndGoAtTheSky()
    {
        MatchTests.Fresh();
        GameObject Zone(string name, string tag, float x, float y)
        {
            GameObject o = Arena.Make(name, new Vector3(x, y, 0));
            o.tag = tag;
            Arena.Box(o, 2, 1);
            return o;
        }
        // Only the left booster is turned 180° about y. After a second, the ball over it must move
        // at −8, the right one at 8, and the ball in the Sky zone must be gone.
        Zone("Boost_speedBall", "Ground_speed", -10, 0).transform.Rotate(0, 180, 0);
        Zone("Boost_speedBall2", "Ground_speed2", 10, 0);
        Zone("Sky", "Sky", 0, 12);
        Rigidbody2D Ball(float x, float y)
        {
            GameObject o = Arena.Make("Ball", new Vector3(x, y, 0), null, typeof(Rigidbody2D));
            Arena.Box(o, 0.5f, 0.5f, false);
            o.AddComponent<Billiard_Ball>().damageline = Arena.Make("Line", o.transform.position, o.transform);
            return o.GetComponent<Rigidbody2D>();
        }
        Rigidbody2D left = Ball(-10, 1), right = Ball(10, 1), sky = Ball(0, 12);
        Host.Run(1);
        Assert.Equal(-8f, left.velocity.x, 3);
        Assert.Equal(8f, right.velocity.x, 3);
        Assert.True(sky == null);
    }

    [Fact]
    public void TrapUfoTakesFiveHitsAndAnAtomBallThree()
    {
        MatchTests.Fresh();
        TrapUfo ufo = Dummy(7, 1);
        AtomBall atom = Put<AtomBall>(10, 1, true);
        atom.damageline = Arena.Make("AtomLine", atom.transform.position, atom.transform);
        void Shoot(int shots)
        {
            for (; shots > 0; shots--)
            {
                Host.Press("Beta_Fire");
                Host.Run(0.35f);
            }
        }
        // The UFO at x 7 stands ahead of the atom ball at x 10 on the same row. Four shots must
        // leave the UFO at 1 and the fifth must remove it; then two shots must leave the atom ball
        // at 1 and the third must remove it.
        Shoot(4);
        Assert.Equal(1, ufo.Health);
        Shoot(1);
        Assert.True(ufo == null);
        Shoot(2);
        Assert.Equal(1, atom.Health);
        Shoot(1);
        Assert.True(atom == null);
    }

    [Fact]
    public void HazardsHurtLaunchExplodeAndTeleportOnContactOrOnTheirTimers()
    {
        Arena arena = MatchTests.Fresh();
        Put<Increase_Exp>(0, 30);
        arena.Alfa.SniperActiveAlfa();
        Put<StaticDamage>(4, 1).impactEffect = SpawnVehicleTests.TaggedPrefab("Impact");
        ExplosiveMine mine = Put<ExplosiveMine>(-4, 1);
        mine.explosionEffect = SpawnVehicleTests.TaggedPrefab("MineBoom");
        CannonBall ballPrefab = Arena.Shot<CannonBall>("CannonBall", null);
        ballPrefab.explosionEffect = SpawnVehicleTests.TaggedPrefab("CannonBoom");
        Cannon cannon = Put<Cannon>(4, 1);
        (cannon.CannonBomb, cannon.thrust, cannon.spawn) = (ballPrefab.gameObject, 300, Arena.Make("Muzzle", new Vector3(6, 12, 0)).transform);
        TrapUfo cannonTarget = Dummy(9, 12);
        Cannon2 cannon2 = Put<Cannon2>(-4, 1);
        cannon2.transform.Rotate(0, 180, 0);
        (cannon2.CannonBomb, cannon2.thrust, cannon2.shop) = (ballPrefab.gameObject, 300, GameObject.Find("shop").transform);
        cannon2.spawn = Arena.Make("Muzzle2", new Vector3(-20, 14, 0)).transform;
        GameObject grenadeBoom = SpawnVehicleTests.TaggedPrefab("GrenadeBoom");
        Grenade Nade(float x, float y)
        {
            Grenade g = Put<Grenade>(x, y);
            g.explosionEffect = grenadeBoom;
            return g;
        }
        // Most shots start at x −20, each at its own height with something ahead at that height.
        // Electrik meets the grenade "shot" at y 18, dd0 and the fireball meet targets at 20 and
        // 26, and Elektrik2 meets one at 32. lostFireBall at y 28 has nothing ahead of it.
        Grenade onAlfa = Nade(-4, 1), fused = Nade(20, 16), shot = Nade(-16, 18);
        BulletElectrik electrik = Fly<BulletElectrik>(-20, 18);
        GameObject spark = SpawnVehicleTests.TaggedPrefab("Spark");
        Host.Set(electrik, "_impact", spark);
        DifferentDamages dd0 = Fly<DifferentDamages>(-20, 20);
        TrapUfo dd0Target = Dummy(-16, 20), dd1Target = Dummy(0, 22), dd2Target = Dummy(5, 24);
        DifferentDamages dd1 = Put<DifferentDamages>(0, 22), dd2 = Put<DifferentDamages>(5, 24);
        (dd1.DamageID, dd2.DamageID) = (1, 2);
        dd1._childFlame = Arena.Make("Flame", dd1.transform.position, dd1.transform);
        FireBall fireBall = Fly<FireBall>(-20, 26), lostFireBall = Fly<FireBall>(-20, 28);
        TrapUfo fireTarget = Dummy(-16, 26);
        Fireballinclude include = Fly<Fireballinclude>(-20, 30);
        BulletElektrik2 elektrik2 = Fly<BulletElektrik2>(-20, 32);
        Host.Set(elektrik2, "_impact", spark);
        TrapUfo elektrikTarget = Dummy(-10, 32);

        // After one frame the shots must already move right at their set speeds: 20 for dd0, the
        // Fireballinclude and Electrik, and 40 for Elektrik2.
        Host.Frame();
        Assert.Equal(20f, dd0.rb.velocity.x, 3);
        Assert.Equal(20f, include.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(20f, electrik.rb.velocity.x, 3);
        Assert.Equal(40f, elektrik2.rb.velocity.x, 3);
        Host.Run(0.5f);
        Assert.Equal(5, arena.Beta.Health);
        Assert.Equal(3, arena.Alfa.Health);
        Assert.Equal(new[] { 1, 1, 1, 2, 2 }, new[] { "Impact", "MineBoom", "CannonBoom", "GrenadeBoom", "Spark" }.Select(SpawnVehicleTests.Count));
        Assert.False(mine.gameObject.activeSelf);
        // The targets start with five lives, so these values mean: the cannon's UFO lost 2, dd0's
        // target lost 1, dd1's lost none, dd2's lost 3, and the fireball's and Elektrik2's lost 1
        // each.
        Assert.Equal(new[] { 3, 4, 5, 2, 4, 4 }, new[] { cannonTarget, dd0Target, dd1Target, dd2Target, fireTarget, elektrikTarget }.Select(t => t.Health));
        Assert.Equal(6f, GameObject.Find("CannonBall(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(onAlfa == null && shot == null && dd0 == null && fireBall == null && fused != null && lostFireBall != null && dd2 != null);
        Assert.False(dd1._childFlame.activeSelf);
        Host.Run(0.55f);
        Assert.True(dd1._childFlame.activeSelf);

        Put<Capsule>(0, 1).GetComponent<Collider2D>().size = new Vector2(10, 1);
        Host.Run(0.1f);
        Assert.Equal(new Vector3(11.8f, 1, 0), arena.Beta.transform.position);
        Assert.Equal(new Vector3(11.8f, 1, 0), arena.Alfa.transform.position);

        // The 5 s run must add a second cannon blast and remove the fireball that found no target.
        // The grenade left alone at (20, 16) outlasts it and must go off within the next 9 s,
        // making the third GrenadeBoom.
        Host.Run(5);
        Assert.Equal(2, SpawnVehicleTests.Count("CannonBoom"));
        Assert.True(lostFireBall == null);
        Host.Run(9);
        Assert.True(fused == null);
        Assert.Equal(3, SpawnVehicleTests.Count("GrenadeBoom"));

        // Alfa takes Damage until Beta's score reaches 3. The next frame must store 20 under
        // "ScoreGame" and reset scoreBeta, and valueExp must show 20 one frame later.
        while (arena.UI.scoreBeta < 3)
            arena.Alfa.Damage();
        Host.Frame();
        Assert.Equal(20, PlayerPrefs.GetInt("ScoreGame"));
        Assert.Equal(0, arena.UI.scoreBeta);
        Host.Frame();
        Assert.Equal(20, Static_value.valueExp);
    }

    [Fact]
    public void MinesAndCannonBallsHitOnceWhenTheFirstHitEndsALife()
    {
        Arena arena = MatchTests.Fresh();
        // Both players take five Damage calls before the mine at x −4 and the cannon ball at x 4
        // are placed; afterwards both must read Health 6.
        for (int i = 0; i < 5; i++)
        {
            arena.Alfa.Damage();
            arena.Beta.Damage();
        }
        Put<ExplosiveMine>(-4, 1).explosionEffect = SpawnVehicleTests.TaggedPrefab("Boom");
        Put<CannonBall>(4, 1).explosionEffect = SpawnVehicleTests.TaggedPrefab("Boom");
        // A ball that hits an enemy on its last life kills it once: one effect and one drop each.
        foreach (var (type, x) in new[] { (typeof(knight), 24), (typeof(Dragon), -16) })
        {
            Enemy foe = Foe(type, x);
            Host.Set(foe, "health", 1);
            (foe.moneyPrefab.tag, Host.Get<GameObject>(foe, "deathEffect").tag) = ("Loot", "Burst");
            Put<CannonBall>(x, 1, true).explosionEffect = SpawnVehicleTests.TaggedPrefab("Boom");
        }
        Host.Run(0.1f);
        Assert.Equal(6, arena.Alfa.Health);
        Assert.Equal(6, arena.Beta.Health);
        // Boom 4 is one blast each from the mine and the three cannon balls, and Loot 2 and Burst
        // 2 are one drop and one death effect per enemy.
        Assert.Equal(new[] { 4, 2, 2 }, new[] { "Boom", "Loot", "Burst" }.Select(SpawnVehicleTests.Count));
    }
}

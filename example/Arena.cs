using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of a match scene: the objects that the match scripts look up, with their fields
/// wired as the scene loader would. Beta stands at x = 4 and Alfa at x = -4, on the ground.
/// </summary>
public class Arena
{
    public const int GroundLayer = 8;

    public PlayerBeta Beta;
    public PlayerAlfa Alfa;
    public UIManager UI;
    public SpawnManager Spawn;
    public Shop Shop;
    public Shop1 Shop1;
    public Pausemenu Pause;
    public GameObject Coin, Effect;

    public static GameObject Make(string name, Vector3 position, Transform parent = null, params Type[] components)
    {
        var o = new GameObject(name, components);
        o.transform.position = position;
        o.transform.parent = parent;
        return o;
    }

    /// <summary>A trigger box the size given, or a solid one.</summary>
    public static Collider2D Box(GameObject o, float width, float height, bool trigger = true)
    {
        var box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A prefab with a trigger box, a body without gravity and the given script.</summary>
    public static T Shot<T>(string name, string rigidbodyField = "rb") where T : MonoBehaviour
    {
        GameObject prefab = Host.Prefab(name, typeof(Rigidbody2D));
        prefab.GetComponent<Rigidbody2D>().gravityScale = 0;
        Box(prefab, 0.2f, 0.2f);
        T script = prefab.AddComponent<T>();
        if (rigidbodyField != null)
            Host.Set(script, rigidbodyField, prefab.GetComponent<Rigidbody2D>());
        return script;
    }

    public static GameObject Hidden(string name, Transform parent = null)
    {
        GameObject o = Make(name, parent == null ? Vector3.zero : parent.position, parent);
        o.SetActive(false);
        return o;
    }

    public static Arena Build()
    {
        var arena = new Arena();
        GameObject ground = Make("Ground", new Vector3(0, -1, 0));
        ground.layer = GroundLayer;
        Box(ground, 60, 2, trigger: false);

        arena.Effect = Host.Prefab("Effect", typeof(deatheffectplayer));
        arena.BuildCanvas();
        arena.BuildShop();
        arena.Beta = arena.BuildPlayer<PlayerBeta>("PlayerBeta", "Player", "Beta", 4, "SpecialBullet2");
        arena.Alfa = arena.BuildPlayer<PlayerAlfa>("PlayerAlfa", "Player1", "Alfa", -4, "SpecialBullet");
        arena.BuildSpawnManager();
        return arena;
    }

    void BuildCanvas()
    {
        GameObject canvas = Make("Canvas", Vector3.zero);
        UI = canvas.AddComponent<UIManager>();
        Text Counter(string name)
        {
            GameObject o = Make(name, Vector3.zero, canvas.transform, typeof(Text));
            o.SetActive(false);
            return o.GetComponent<Text>();
        }
        Image[] Lives(string name)
        {
            var icons = new Image[6];
            for (int i = 0; i < icons.Length; i++)
                icons[i] = Make(name + i, Vector3.zero, canvas.transform, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
            return icons;
        }
        UI.playerGemCount = Counter("CoinsBeta");
        UI.playerGemCountB = Counter("CoinsAlfa");
        UI.TextCoin = UI.playerGemCount.gameObject;
        UI.TextCoin2 = UI.playerGemCountB.gameObject;
        UI.healthBar = Lives("LifeBeta");
        UI.healthBar2 = Lives("LifeAlfa");
        UI.PlayerText4 = Hidden("PlayerText4", canvas.transform);
        UI.NumberBeta1 = Hidden("NumberBeta1", canvas.transform);
        UI.NumberAlfa1 = Hidden("NumberAlfa1", canvas.transform);
        UI.PauseMenu = Hidden("PauseMenu", canvas.transform);
        UI.selectionImg = Make("SelectionBeta", Vector3.zero, canvas.transform, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        UI.selectionImg1 = Make("SelectionAlfa", Vector3.zero, canvas.transform, typeof(RectTransform), typeof(Image)).GetComponent<Image>();

        Pause = canvas.AddComponent<Pausemenu>();
        Pause.pauseMenu = UI.PauseMenu;
        Pause.buttonpause = Make("ButtonPause", Vector3.zero, canvas.transform);
    }

    void BuildShop()
    {
        GameObject shop = Make("shop", new Vector3(15, 1, 0));
        Box(shop, 2, 2);
        Transform spawnpoint = Make("ShopSpawnPoint", new Vector3(15, 3, 0)).transform;
        Shop = shop.AddComponent<Shop>();
        Shop.shopPanel = Hidden("ShopPanelBeta", UI.transform);
        Shop.sniper = Pickup("SniperPickup", 3);
        Shop.weaponGrenade = Pickup("GrenadePickup", 18);
        Shop._spawnpoint = spawnpoint;
        Shop1 = shop.AddComponent<Shop1>();
        Shop1.shopPanelb = Hidden("ShopPanelAlfa", UI.transform);
        Shop1.sniper = Shop.sniper;
        Shop1._spawnpoint = spawnpoint;
        Host.Set(Shop1, "_weaponGrenade", Shop.weaponGrenade);
    }

    /// <summary>A power-up prefab that stays where it appears until a player touches it.</summary>
    public static GameObject Pickup(string name, int id)
    {
        GameObject prefab = Host.Prefab(name);
        Box(prefab, 1, 1);
        Powerup powerup = prefab.AddComponent<Powerup>();
        powerup.powerupID = id;
        powerup._clip = new AudioClip { name = "shield" };
        return prefab;
    }

    public static GameObject CoinPrefab(int gems)
    {
        GameObject prefab = Host.Prefab("Coin");
        prefab.tag = "Money";
        Box(prefab, 0.5f, 0.5f);
        Money money = prefab.AddComponent<Money>();
        money.gems = gems;
        money.soundmoney = Host.Prefab("MoneySound", typeof(MoneySound));
        return prefab;
    }

    T BuildPlayer<T>(string name, string tag, string side, float x, string specialTag) where T : PlayerAll
    {
        GameObject o = Make(name, new Vector3(x, 1, 0), null, typeof(Rigidbody2D), typeof(AudioSource));
        o.tag = tag;
        o.AddComponent<CapsuleCollider2D>().size = new Vector2(1, 2);
        T player = o.AddComponent<T>();
        bool beta = typeof(T) == typeof(PlayerBeta);
        Transform FirePoint(string label, float turn = 0)
        {
            Transform point = Make(label + side, new Vector3(x + 0.8f, 1, 0), o.transform).transform;
            point.Rotate(0, 0, turn);
            return point;
        }
        GameObject Weapon(string label, bool active = false)
        {
            GameObject weapon = Make(label + side, o.transform.position, o.transform);
            weapon.SetActive(active);
            return weapon;
        }

        Host.Set(player, "firePoint", FirePoint("FirePoint"));
        Host.Set(player, "firePointMissle", FirePoint("FirePointMissile", -90));
        Host.Set(player, "firePointIce", FirePoint("FirePointIce", -90));
        Host.Set(player, "_groundLayer", (LayerMask)(1 << GroundLayer));
        Host.Set(player, "_laserbase", Weapon("Laser", true));
        Host.Set(player, "_sniper", Weapon("Sniper"));
        Host.Set(player, beta ? "rocketGunBeta" : "rocketGunAlfa", Weapon("RocketGun"));
        Host.Set(player, "IceWeapon", Weapon("IceWeapon"));
        Host.Set(player, "_shield", Weapon("Shield"));
        Host.Set(player, "BarLife", Weapon("BarLife", true));
        // A special shot pushes its target away from the shooter: the plain one is fired facing left.
        GameObject dir = Make("BulletDir" + side, Vector3.zero);
        dir.transform.Rotate(0, 180, 0);
        Host.Set(player, "_Bulletdir", dir);
        Host.Set(player, "_BulletdirRot", Make("BulletDirRot" + side, Vector3.zero));

        GameObject Bullet(string shotName) => beta ? Shot<BulletBase>(shotName).gameObject : Shot<BulletBase2>(shotName).gameObject;
        Host.Set(player, "_bulletPrefab", Bullet("Bullet" + side));
        GameObject Special(string shotTag)
        {
            GameObject shot = Bullet(shotTag);
            shot.tag = shotTag;
            return shot;
        }
        Host.Set(player, "SpecialShotPrefab", Special(specialTag));
        Host.Set(player, "SpecialShotPrefabRot", Special(specialTag + "Rot"));
        Missile missile = Shot<Missile>("Missile" + side);
        Host.Set(missile, "_impact", Effect);
        Host.Set(player, "_misle", missile.gameObject);
        Host.Set(player, beta ? "soundmisle" : "soundmislealfa", Host.Prefab("SoundMissile", typeof(SoundMisle)));
        Host.Set(player, beta ? "deatheffectsound" : "deatheffectsoundalfa", Effect);
        Host.Set(player, "IceShot", Shot<IceBall>("IceShot" + side).gameObject);
        HandGrenade grenade = Shot<HandGrenade>("HandGrenade" + side, null);
        grenade._explosion = Effect;
        grenade.GetComponent<Rigidbody2D>().gravityScale = 1;
        Host.Set(player, "handgrenadePrefab", grenade.gameObject);
        Host.Set(player, beta ? "_laserSoundClip" : "_laserSoundClipalfa", new AudioClip { name = "laser" });

        GameObject spawn = Make("Spawn__" + side, o.transform.position);
        GameObject marker = Make("SpawnPoint" + side, spawn.transform.position);
        Box(marker, 1, 2);
        if (beta)
            marker.AddComponent<ResetLife>();
        else
            marker.AddComponent<resetLifealfa>();
        marker.SetActive(false);
        Host.Set(player, beta ? "PlayerB" : "PlayerA", o);
        Host.Set(player, beta ? "Spawnpointbeta" : "Spawnpointalfa", spawn.transform);
        Host.Set(player, beta ? "SpawnpointBeta" : "SpawnPointalfa", marker);
        return player;
    }

    void BuildSpawnManager()
    {
        GameObject o = Make("Spawn_Manager", Vector3.zero);
        Spawn = o.AddComponent<SpawnManager>();
        Host.Set(Spawn, "powerups", new[] { Pickup("SpecialShot", 0), Pickup("JumpBoost", 1), Pickup("Shield", 2), Pickup("Sniper", 3) });
        Host.Set(Spawn, "_moneyPrefab", CoinPrefab(1));
        Spawn.PlayerBE = Beta.gameObject;
        Spawn.PlayerAE = Alfa.gameObject;
        Coin = UnityEngine.Object.Instantiate(CoinPrefab(1), new Vector3(25, 8, 0), Quaternion.identity);
    }
}

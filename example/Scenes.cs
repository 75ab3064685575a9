// The host's scenes, laid out in code in place of the engine's scene files: each game's build list
// and, for each index, the objects, components, tags and field values that the scripts find or are
// handed. Art is a blank placeholder named after its field.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Build order for gunship: 0 wires, 1 main menu, 2 to 8 the battle missions, 9 riddle, 10
    /// equipment, matching the index branches of LayOut.
    /// </summary>
    static readonly string[] gunship =
    {
        "wires", "mainmenu", "gunshipbattlescene1", "gunshipbattlescene2", "gunshipbattlescene3", "gunshipbattlescene4",
        "gunshipbattlescene5", "gunshipbattlescene6", "gunshipbattlescene7", "riddle", "equipment"
    };

    /// <summary>hunt: 0 the menu, odd indexes loading screens, even ones the hunting levels.</summary>
    static readonly string[] hunt = Enumerable.Range(0, 19).Select(i => i == 0 ? "menu" : i % 2 == 1 ? "loading" + i : "hunt" + i).ToArray();

    /// <summary>
    /// Null for any other game name, which Main uses to reject it.
    /// </summary>
    public static string[] BuildList(string game)
    {
        return game == "gunship" ? gunship : game == "hunt" ? hunt : null;
    }

    /// <summary>
    /// Gunship starts at its main menu, index 1, rather than the wires scene at 0.
    /// </summary>
    public static int First(string game)
    {
        return game == "gunship" ? 1 : 0;
    }

    /// <summary>
    /// Runs inside Engine.Load while layout is under way, so the components added here are not
    /// awoken until it returns; fields set after AddComponent are therefore in place by the time
    /// Awake runs.
    /// </summary>
    public static void LayOut(string game, int index)
    {
        if (game == "hunt")
        {
            if (index == 0)
            {
                GameObject menu = Obj("Menu");
                Add<AudioSource>(menu);
                Add<MainMenuScript>(menu).guns = Guns();
            }
            else if (index % 2 == 1)
            {
                LoadingScreenScript loading = Add<LoadingScreenScript>(Obj("LoadingScreen"));
                loading.guns = Guns();
                loading.loadingText = Obj("LoadingText", active: false);
            }
            // The hunting levels at even indexes above 0 lay out no objects.
            return;
        }
        if (index == 0)
        {
            Add<Bombdisposal>(Obj("Wires")).player = Obj("Player");
        }
        else if (index == 1)
        {
            GameObject menu = Obj("MainMenu");
            // Fill has already given clip a placeholder named "clip"; this replaces it with one
            // named "music".
            Add<AudioSource>(menu).clip = Art<AudioClip>("music");
            Add<MainMenu>(menu);
            Add<RotateCar>(Obj("Car", 0, 0, 10));
        }
        else if (index <= 8)
        {
            Mission(index);
        }
        else if (index == 9)
        {
            GameObject riddle = Obj("Riddle");
            Add<Riddles>(riddle);
            Add<WordsPuzzle>(riddle);
        }
        else
        {
            // Any index past 9 lays out the equipment scene; the list ends at 10.
            Equipment();
        }
    }

    /// <summary>
    /// Each call makes three new inactive guns, Gun0 to Gun2, so the menu and each loading screen
    /// get their own set.
    /// </summary>
    static GameObject[] Guns()
    {
        return Enumerable.Range(0, 3).Select(i => Obj("Gun" + i, active: false)).ToArray();
    }

    static void Equipment()
    {
        InvDatabase database = Add<InvDatabase>(Obj("Database"));
        database.items.Add(new InvBaseItem { id16 = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10 });
        database.items.Add(new InvBaseItem { id16 = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 2, maxItemLevel = 8 });
        database.items.Add(new InvBaseItem { id16 = 3, name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 1, maxItemLevel = 5 });
        GameObject hero = Obj("Hero");
        InvEquipment equipment = Add<InvEquipment>(hero);
        // Id 99 matches none of the three items above, so InvDatabase.FindByID gives null for it.
        Add<EquipItems>(hero).itemIDs = new[] { 1, 3, 99 };
        // The random-item button and the weapon slot both work on the hero's one InvEquipment.
        Add<EquipRandomItem>(Obj("RandomItemButton")).equipment = equipment;
        UIEquipmentSlot slot = Add<UIEquipmentSlot>(Obj("WeaponSlot"));
        slot.equipment = equipment;
        slot.slot = InvBaseItem.Slot.Weapon;
    }

    /// <summary>
    /// Build indexes 2 to 8: the gunship on its base faces the pad 60 units ahead; the squad slides
    /// down beside the pad, runs to the bomb 6 units away and back; the sea lies far beyond. Where
    /// the gunship parks on the pad, the squad slides 6 down and the Helipad stands beside the rope,
    /// so backtoHeli hides the returning squad; where it deploys from the hover (3, 5, 8), the squad
    /// slides 15 down and the Helipad stands on the base, so each member climbs back up the rope.
    /// </summary>
    static void Mission(int index)
    {
        // Hover missions are 3, 5 and 8; top is the rope's upper end and the squad's starting
        // height, 15 there and 6 elsewhere.
        bool hover = index == 3 || index == 5 || index == 8;
        float top = hover ? 15 : 6;
        // Tagged GUIMan so that DamageManager's FindGameObjectWithTag reaches the Pause added
        // below.
        GameObject guiMan = Obj("GUIMan", tag: "GUIMan");
        GameObject gunship = Obj("Gunship", 0, 1, 0, "Player");
        GameObject camera = Obj("MainCamera", 0, 7, -20);
        GameObject pad = Solid("Pad", 0, 60, "BombPlace", 12);
        Solid("Base", 0, 0, "Untagged", 12);
        GameObject helipad = Obj("Helipad", 0, 3, hover ? 0 : 60);
        GameObject water = Solid("Water", 0, 200, "water", 0);
        Obj("WaterSplash", 0, 0, 200, "WaterSplash");
        Solid("Barrier", 30, 30, "Barrier", 0);
        Solid("Fire", -30, 30, "Fire", 0);
        // FlightOnHit only reacts to hits on objects tagged Terrain, such as this one.
        Solid("Terrain", 0, 100, "Terrain", 0);
        // The bomb lies 6 units beyond the rope ends at z 62.
        GameObject bomb = Obj("GroundBomb", 0, 0, 68);
        // These prefabs stay out of the scene and are shared by both squad members and the police.
        GameObject ragdoll = Prefab("Ragdoll"), blast = Prefab("Blast"), particles = Prefab("Particles");

        GameObject[] squad = new GameObject[2];
        for (int i = 0; i < squad.Length; i++)
        {
            // Members start inactive at x 0 and 2, at the top of their rope.
            squad[i] = Obj("Squad" + (i + 1), 2 * i, top, 60, active: false);
            Add<Animator>(squad[i]);
            Add<Animation>(squad[i]);
            Add<AudioSource>(squad[i]);
            RopeClimb climb = Add<RopeClimb>(squad[i]);
            climb.ragdol = ragdoll;
            climb.Blast = blast;
            // Each rope runs from ground level at z 62 up to height top at z 60, at the member's
            // own x.
            climb.down = Obj("RopeEnd" + (i + 1), 2 * i, 0, 62).transform;
            climb.UP1 = Obj("RopeTop" + (i + 1), 2 * i, top, 60).transform;
            climb.bomb = bomb.transform;
            climb.Bomb = bomb;
            climb.Gunship = gunship;
            climb.mainCam = camera;
            climb.deathcam = Obj("SquadDeathCam" + (i + 1));
        }

        Pause pause = Add<Pause>(guiMan);
        pause.gunship = gunship;
        pause.maincam = camera;
        pause.TopBar = Obj("TopBar");
        pause.PauseMenu = Obj("PauseMenu");
        pause.GameOverDialog = Obj("GameOverDialog");
        pause.MissionCompdialog = Obj("MissionCompdialog");
        pause.Background = Obj("Background");
        // TimerClass counts down from its default 120 seconds once it starts.
        Add<TimerClass>(guiMan);

        Add<Animation>(gunship);
        Add<Rigidbody>(gunship);
        HeliControlsScript heli = Add<HeliControlsScript>(gunship);
        heli.heliAudio = Add<AudioSource>(gunship);
        heli.heliAudio.clip = Art<AudioClip>("rotorSound");
        heli.halos = Obj("Halos");
        heli.myBody = Obj("GunshipBody", 0, 1, 0).transform;
        heli.LowerY = 0.5f;
        heli.UpperY = 60;
        Add<FlightOnHit>(gunship);
        Add<DamageManager>(gunship);
        // With the radar's default range of 200 and the gunship at the origin, the water 200 ahead
        // puts its blip on the radar's top edge and the pad 60 ahead 0.3 of the way from centre to
        // edge.
        Add<RadarSystem>(gunship).targets = new[] { pad.transform, water.transform };
        BombPlace place = Add<BombPlace>(gunship);
        place.target = pad;
        // The camera object gets its Camera component here, and BombPlace keeps that component.
        place.mainCam = Add<Camera>(camera);
        place.illumination = Obj("Illumination");
        place.squad = squad;
        bombdroped drop = Add<bombdroped>(gunship);
        // The dropped bomb is a prefab tagged drop, given a body, a collider and BombCollision,
        // all filled like scene components.
        drop.dropbomb = Prefab("drop", "drop");
        Add<Rigidbody>(drop.dropbomb);
        Add<BoxCollider>(drop.dropbomb);
        BombCollision burst = Add<BombCollision>(drop.dropbomb);
        burst.smoke = Prefab("Smoke");
        burst.particles = particles;
        drop.bombposition = gunship;
        drop.Destroyed = Prefab("Wreck");
        drop.Gunship = gunship;
        drop.Guimanager = guiMan;

        // With SmoothFollowBB's defaults, distance 20 and height 6, its place behind the unrotated
        // gunship at (0, 1, 0) is (0, 7, -20), which is where the camera starts.
        Add<SmoothFollowBB>(camera).target = gunship.transform;
        policecam police = Add<policecam>(camera);
        police.target = squad[0].transform;
        // Starts disabled, so the heli view is the active one first.
        police.enabled = false;

        backtoHeli back = Add<backtoHeli>(Obj("BackToHeli"));
        back.mainCam = camera;
        back.Helipad = helipad;
        back.squad = squad;
        back.Gunship = gunship;
        bombpicked picked = Add<bombpicked>(Obj("BombPicked"));
        // Two ground bombs; the second lies 1 unit to the side of the first.
        picked.onGround = new[] { bomb, Obj("GroundBomb2", 1, 0, 68) };
        picked.picked = Obj("BombAboard", 0, 1, 0);
        Add<waterCollision>(water).particles = particles;
        // The police stand 5 across and 2 beyond the bomb.
        PoliceDeath officer = Add<PoliceDeath>(Obj("Police", 5, 0, 70));
        officer.ragdol = ragdoll;
        officer.Blast = blast;
        officer.Bomb = bomb;
        officer.deathcam = Obj("PoliceDeathCam");
    }

    /// <summary>
    /// With the defaults this gives an untagged, active object at the origin; the tag and position
    /// are set before SetActive.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>A ground object with a 10 x 1 x 10 box collider.</summary>
    static GameObject Solid(string name, float x, float z, string tag, int layer)
    {
        GameObject go = Obj(name, x, 0, z, tag);
        // Physics.Raycast hits a box only when the bit for its layer is set in the mask: layer 12
        // needs bit 4096, layer 0 bit 1.
        go.layer = layer;
        Add<BoxCollider>(go).size = new Vector3(10, 1, 10);
        return go;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        // Engine.Prefab keeps the object out of the scene, so it is never woken or updated itself.
        GameObject go = Engine.Prefab(name);
        go.tag = tag;
        return go;
    }

    static T Add<T>(GameObject go) where T : Component
    {
        // Fill runs right after AddComponent, so placeholders are in place before the caller sets
        // its own fields, and any field the caller sets afterwards replaces them.
        return Fill(go.AddComponent<T>());
    }

    /// <summary>Gives each empty art field (texture, clip, material, style, skin) a blank placeholder named after it.</summary>
    static T Fill<T>(T component)
    {
        // Only public instance fields that are still null are filled, so initialisers and values
        // already set are kept; field types not listed below are left alone.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (field.GetValue(component) != null)
            {
                continue;
            }
            if (type == typeof(GUIStyle))
            {
                field.SetValue(component, new GUIStyle { name = field.Name });
            }
            else if (type == typeof(GUISkin))
            {
                // A skin gets a label style and 26 custom styles, so indexes 0 to 25 of
                // customStyles each hold a style named custom0 to custom25.
                GUISkin skin = Art<GUISkin>(field.Name);
                skin.label = new GUIStyle { name = "label" };
                skin.customStyles = Enumerable.Range(0, 26).Select(i => new GUIStyle { name = "custom" + i }).ToArray();
                field.SetValue(component, skin);
            }
            else if (type == typeof(Texture) || type == typeof(Texture2D) || type == typeof(AudioClip) || type == typeof(Material) || type == typeof(AnimationClip))
            {
                // A field typed Texture gets a Texture2D; the other art types are created as
                // declared.
                field.SetValue(component, Art<UnityEngine.Object>(field.Name, type == typeof(Texture) ? typeof(Texture2D) : type));
            }
        }
        return component;
    }

    static T Art<T>(string name, Type type = null) where T : UnityEngine.Object
    {
        // Activator.CreateInstance needs a public parameterless constructor on the type.
        T art = (T)Activator.CreateInstance(type ?? typeof(T));
        art.name = name;
        return art;
    }
}

// The level scenes ("02_back_N" with "02_game", "04_intro", "05_final"), the editor's part: the objects and prefabs that the level code reads, blank art and plain numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Registers and builds the level scenes. GameScene fills Prefabs through FillPrefabs, then builds
/// the game objects that read from it. The helpers make prefabs with blank clips, meshes and
/// materials.
/// </summary>
public static class LevelScenes
{
    /// <summary>
    /// Anim passes this value with every clip name it adds.
    /// </summary>
    const float CLIP = 0.5f;

    public static void Register()
    {
        // This registers 02_back_0 to 02_back_3. Each creates a Back object with BackScale, and
        // the lambda does not use i.
        for (int i = 0; i < 4; i++)
            Host.scenes["02_back_" + i] = () => Ui.Go("Back", null, typeof(BackScale));
        Host.scenes["02_game"] = GameScene;
        Host.scenes["04_intro"] = CutScene;
        // The intro and final scenes share one builder.
        Host.scenes["05_final"] = CutScene;
    }

    // the cut-scenes: a perspective camera with CameraHorFOV, which plays them and returns to the menu
    static void CutScene()
    {
        GameObject camera = Ui.Go("Camera", null, typeof(Camera));
        // The cut-scene camera is set to perspective, unlike the game camera.
        camera.GetComponent<Camera>().orthographic = false;
        camera.AddComponent<CameraHorFOV>();
    }

    static void GameScene()
    {
        // The orthographic size is copied from InputManager.CAMERA when the scene is built.
        Ui.Go("GameCamera", null, typeof(Camera), typeof(CameraDebug)).GetComponent<Camera>().orthographicSize = InputManager.CAMERA.orthographicSize;

        Prefabs prefabs = Ui.Go("Prefabs", null).AddComponent<Prefabs>();
        // Prefabs is filled before Enemies reads prefabs._frog below.
        FillPrefabs(prefabs);

        GameObject logic = Ui.Go("GameLogic", null);
        GameLogic game = logic.AddComponent<GameLogic>();
        // AllLevels is added to the same object as GameLogic.
        game.allLevels = logic.AddComponent<AllLevels>();
        game.allLevels.introLevel = Level("intro.txt");
        // Each location holds 30 level files.
        game.allLevels.location1 = Location(1);
        game.allLevels.location2 = Location(2);
        game.allLevels.location3 = Location(3);
        game.allLevels.location4 = Location(4);
        game.fog = Ui.Go("Fog", null, typeof(MeshRenderer)).AddComponent<FogAnim>();
        // There are four 256×256 blank textures, each cast to Texture.
        game.shelfTextures = Enumerable.Range(0, 4).Select(i => (Texture)new Texture2D(256, 256)).ToArray();
        game.shelfMaterial = Mat();
        game.plants = Ui.Go("Plants", null).AddComponent<PlantControl>();
        // The rock ammo gets id -1.
        game.plants.rock = Ammo<RockAmmo>("Rock", -1);

        PathClass path = Ui.Go("Path", null).AddComponent<PathClass>();
        path.shelfPrefab = Prefab(Ui.Go("Shelf", null, typeof(MeshFilter), typeof(MeshRenderer)));
        path.shelfStuff = new GameObject[0];

        GameObject enemiesGo = Ui.Go("Enemies", null, typeof(AudioSource));
        Enemies enemies = enemiesGo.AddComponent<Enemies>();
        // The enemies use the same frog prefab that FillPrefabs stored.
        enemies.frogPrefab = prefabs._frog;
        enemies.flyAmmoPrefab = Pre<FlyAmmo>("FlyAmmo", typeof(MeshRenderer));
        // The fly ammo's effect is a ParticleEmitter on a child of the prefab.
        enemies.flyAmmoPrefab.effect = Ui.Go("Effect", enemies.flyAmmoPrefab.transform).AddComponent<ParticleEmitter>();
        enemies.sounds = Sounds(9);
        enemies.secretBoxes = Prefab(Ui.Go("SecretBoxes", null)).transform;
        // The Attack child gets an Animation with the single clip "attack".
        enemies.attack = Anim(Ui.Go("Attack", enemiesGo.transform), "attack");

        Ui.Go("Bonuses", null, typeof(Bonuses));

        GameObject ui = Ui.Go("InterfaceLogic", null, typeof(AudioSource));
        // The interface logic gets two music clips.
        ui.AddComponent<InterfaceLogicInGame>().musics = Sounds(2);
    }

    // the level files beside the program (the game's src/Levels, copied to the output)
    static TextAsset Level(string file)
    {
        // The path is the program's base directory, then Levels, then the file. The file may name
        // a subfolder, as Location does. If the file cannot be read, File.ReadAllText throws.
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Levels", file)));
    }

    static TextAsset[] Location(int number)
    {
        // {1:00} pads the level number to two digits. For number 2 and i = 7 the file is
        // "location2/level07.txt".
        return Enumerable.Range(1, 30).Select(i => Level(string.Format("location{0}/level{1:00}.txt", number, i))).ToArray();
    }

    static void FillPrefabs(Prefabs p)
    {
        // One material is shared by all four fields.
        p._mat = p._matLine = p._bubleMaterial = p._textMaterial = Mat();
        p._burnShader = new Shader();
        p._burnTexture = new Texture2D(64, 64);
        p._boom = Enumerable.Range(0, 4).Select(i => Pre<Boom>("Boom" + i)).ToArray();
        p._freeze = Prefab(Ui.Go("Freeze", null));
        p._slow = Prefab(Ui.Go("Slow", null));
        p._fertelizerEffect = Enumerable.Range(0, 7).Select(i => Prefab(Ui.Go("FertilizerEffect" + i, null, typeof(ParticleSystem)))).ToArray();
        p._burnFX = Pre<ParticleEmitter>("BurnFX");
        p._comicsTextPrefab = Pre<ComicsText>("ComicsText", typeof(MeshRenderer));

        // This one bonus prefab is given to both the frog and the aerobox.
        Bonus bonus = Pre<Bonus>("Bonus", typeof(MeshRenderer));
        bonus.effect = Prefab(Ui.Go("BonusEffect", null)).transform;
        p._frog = Frog(bonus);
        Aerobox box;
        // T is inferred from each out variable. The first parachute wraps an Aerobomb and discards
        // it. The second yields the Aerobox, which gets the bonus on the next line.
        p._aeroPrafab = new Parachute[] { Parachute<Aerobomb>(out _), Parachute(out box) };
        box.bonusPrefab = bonus;

        Fertilizer sack = Pre<Fertilizer>("Fertilizer", typeof(MeshRenderer));
        sack.bonus = Ui.Go("Bonus", sack.transform).transform;
        p._fertilizerPrefab = sack;

        // Plant ammo ids are passed in the constructor calls, with -1 for Pumpkin and Eggplant.
        // Eggplant keeps the default entity FERTILIZER. The two Peas entries build two separate
        // prefabs.
        p._plantPrefabs = new BasePlant[]
        {
            Plant<SunflowerAG, SunflowerAmmo>(3, UPGRADE_ENTITY.SUNFLOWER), Plant<Tomato, TomatoAmmo>(2, UPGRADE_ENTITY.TOMATO), Plant<Pumpkin, TomatoAmmo>(-1, UPGRADE_ENTITY.PUMPKIN), Plant<Peas, PeasAmmo>(4, UPGRADE_ENTITY.PEAS),
            Plant<Cucumber, CucumberAmmo>(1, UPGRADE_ENTITY.CUCUMBER), Plant<Corn, CornAmmo>(5, UPGRADE_ENTITY.CORN), Plant<Pepper, PepperAmmo>(0, UPGRADE_ENTITY.PEPPER), Plant<Eggplant, TomatoAmmo>(-1), Plant<Peas, PeasAmmo>(4, UPGRADE_ENTITY.PEAS)
        };

        // Position is the array index. Entries 22 to 27 are null and CarrotBombNew is at 28. Both
        // Infantry entries are built without the "at_loop" clip.
        p._enemyPrefabs = new BaseEnemy[]
        {
            Enemy<Infantry>("at_loop"), Enemy<HeavyInfantry>(), Kamikaze(), Enemy<Pilot>(), Enemy<RedBaron>(), Enemy<Carrot>(),
            Enemy<CarrotBomber>(), Enemy<CarrotBomber>(), Gravedigger<Gravedigger>(), Gravedigger<SeniorGravedigger>(),
            Bird<Intelligent>(), Bird<Elusive>(), Bird<SturdyFellow>(), Pyrotechnist(), Enemy<Jackson>(),
            Gorilla(false), Gorilla(true), Enemy<Dyson>(), CarrotBox(), Enemy<Infantry>("at_loop"), Enemy<HeavyInfantry>(), AeroEnemy(),
            null, null, null, null, null, null, Enemy<CarrotBombNew>()
        };
        p._goodPilotBase = new GoodPilotBase[] { GoodPilot<PilotGood, PilotAmmo>(), GoodPilot<RedBaronGood, RedBaronAmmo>() };
        // Boss slot 0 is null.
        p._bossPrefabs = new DefaultBoss[] { null, Enemy<Captain>(), BossPlant(), Zombopoleon(), King(), Dracula() };
    }

    static T Plant<T, A>(int ammoId, UPGRADE_ENTITY entity = UPGRADE_ENTITY.FERTILIZER) where T : BasePlant where A : BaseAmmo
    {
        T plant = Pre<T>(typeof(T).Name, typeof(MeshRenderer), typeof(AudioSource));
        plant.upgradeEntity = entity;
        // Clips is passed straight to Anim, so each plant type needs an _animName table in its
        // class or a base class.
        plant.anim = Anim(plant.gameObject, Clips(typeof(T)));
        plant.mouth = Ui.Go("Mouth", plant.transform).transform;
        plant.head_ = Ui.Go("Head", plant.transform).transform;
        plant.glow = Ui.Go("Glow", plant.transform);
        plant.upgrade = new Transform[] { Ui.Go("Upgrade1", plant.transform).transform, Ui.Go("Upgrade2", plant.transform).transform };
        // Each plant gets three separate gadget prefabs, Gadget1 to Gadget3.
        plant.gadgets = Enumerable.Range(1, 3).Select(i => Prefab(Ui.Go("Gadget" + i, null))).ToArray();
        plant.relSound = plant.deathSound = plant.attackSound = new AudioClip();
        // The ammo prefab is named after its type and carries the given id.
        plant.ammo = Ammo<A>(typeof(A).Name, ammoId);
        if (plant is Corn corn)
        {
            corn.head = Ui.Go("CornHead", plant.transform).AddComponent<SkinnedMeshRenderer>();
            corn.head.sharedMesh = new Mesh { uv = new Vector2[61] };
        }
        return plant;
    }

    static A Ammo<A>(string name, int ammoId) where A : BaseAmmo
    {
        A ammo = Pre<A>(name, typeof(MeshRenderer), typeof(MeshFilter));
        ammo.ammoId = ammoId;
        ammo.effect = Ui.Go("Effect", ammo.transform).AddComponent<ParticleEmitter>();
        // These type checks are independent. TomatoAmmo serves Tomato, Pumpkin and Eggplant.
        if (ammo is PepperAmmo pepper)
            pepper.fire = Pre<Fire>("Fire");
        if (ammo is TomatoAmmo tomato)
        {
            // mf is the MeshFilter that Pre created on the ammo itself.
            tomato.mf = ammo.GetComponent<MeshFilter>();
            tomato.bulletMeshes = new Mesh[] { new Mesh(), new Mesh() };
        }
        if (ammo is CornAmmo corn)
        {
            corn._renderer = ammo.GetComponent<MeshRenderer>();
            corn._smoke = Ui.Go("Smoke", ammo.transform).AddComponent<MeshRenderer>();
        }
        return ammo;
    }

    static T Enemy<T>(params string[] without) where T : BaseEnemy
    {
        T enemy = Pre<T>(typeof(T).Name, typeof(MeshRenderer), typeof(AudioSource));
        // When no clip table exists, no Animation is added. Except also drops duplicate names, so
        // each clip is added once.
        string[] clips = Clips(typeof(T));
        if (clips != null)
            enemy.anim = Anim(enemy.gameObject, clips.Except(without).ToArray());
        enemy.smr = Ui.Go("Body", enemy.transform).AddComponent<SkinnedMeshRenderer>();
        enemy.smr.sharedMaterial = Mat();
        enemy.smr.sharedMesh = new Mesh();
        // smrAdd is set to empty here, and types with extra meshes replace it afterwards.
        enemy.smrAdd = new SkinnedMeshRenderer[0];
        enemy.slowdownObject = Ui.Go("Slowdown", enemy.transform);
        enemy.freezeObject = Ui.Go("Freeze", enemy.transform, typeof(ParticleSystem));
        enemy.freezeDestroyObject = Ui.Go("FreezeDestroy", enemy.transform, typeof(ParticleSystem));
        enemy.poisonObject = Ui.Go("Poison", enemy.transform, typeof(ParticleEmitter));
        enemy.deathSound = enemy.attackSound = new AudioClip();
        // Every public field of type AudioClip[] on T gets its own array of nine new clips.
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip[])))
            field.SetValue(enemy, Sounds(9));
        return enemy;
    }

    static Kamikaze Kamikaze()
    {
        Kamikaze kamikaze = Enemy<Kamikaze>();
        // After the common enemy parts, the kamikaze gets a special sound and a wick.
        kamikaze.specSound = new AudioClip();
        kamikaze.wick = Ui.Go("Wick", kamikaze.transform).AddComponent<KamikazeWick>();
        // The wick points back at its kamikaze and uses its own transform as its center.
        kamikaze.wick.kamikaze = kamikaze;
        kamikaze.wick.center = kamikaze.wick.transform;
        kamikaze.wick.shader = new Shader();
        kamikaze.wick.mr = kamikaze.wick.gameObject.AddComponent<MeshRenderer>();
        return kamikaze;
    }

    static T Gravedigger<T>() where T : JumpEnemy
    {
        T digger = Enemy<T>();
        PlateEnemy plate = Ui.Go("Plate", digger.transform, typeof(MeshRenderer), typeof(MeshFilter)).AddComponent<PlateEnemy>();
        plate.smrAdd = new SkinnedMeshRenderer[0];
        // The plate is set by reflection, so each type passed here needs a public field named
        // plate.
        typeof(T).GetField("plate").SetValue(digger, plate);
        // This replaces the empty smrAdd from Enemy with two meshes, ItemMesh and PlateMesh.
        digger.smrAdd = new[] { Ui.Go("ItemMesh", digger.transform).AddComponent<SkinnedMeshRenderer>(), Ui.Go("PlateMesh", digger.transform).AddComponent<SkinnedMeshRenderer>() };
        foreach (SkinnedMeshRenderer smr in digger.smrAdd) smr.sharedMesh = new Mesh();
        return digger;
    }

    static T Bird<T>() where T : BirdEnemy
    {
        T bird = Enemy<T>();
        bird.specSound = new AudioClip();
        // The click object points back at its bird.
        Ui.Go("Click", bird.transform).AddComponent<SturdlyFellowClick>().bird = bird;
        return bird;
    }

    static Pyrotechnist Pyrotechnist()
    {
        Pyrotechnist pyro = Enemy<Pyrotechnist>();
        pyro.rocket = Ui.Go("Rocket", pyro.transform, typeof(MeshRenderer)).AddComponent<PyrotechnistRocket>();
        pyro.rocket.smrAdd = new SkinnedMeshRenderer[0];
        pyro.rocket.stars = Ui.Go("Stars", pyro.rocket.transform).AddComponent<ParticleSystem>();
        pyro.rocket.fire = Ui.Go("Fire", pyro.rocket.transform).AddComponent<ParticleEmitter>();
        pyro.rocket.sound = new AudioClip();
        pyro.itemBones = new Transform[] { Ui.Go("Item", pyro.transform).transform };
        pyro.wick = Ui.Go("Wick", pyro.transform).AddComponent<ParticleEmitter>();
        pyro.fire = Ui.Go("Fire", pyro.transform).AddComponent<ParticleEmitter>();
        // rocketRenderer is read from the rocket after the rocket is built.
        pyro.rocketRenderer = pyro.rocket.renderer;
        // The wick click object points back at the pyrotechnist.
        Ui.Go("WickClick", pyro.transform).AddComponent<PyrotechnistWick>().pyrotechnist = pyro;
        return pyro;
    }

    // the big gorilla has the special clip ("spc_start"), the small one has not
    static GorillaEnemy Gorilla(bool big)
    {
        GorillaEnemy gorilla = big ? Enemy<GorillaEnemy>() : Enemy<GorillaEnemy>("spc_start", "spc_loop");
        gorilla.jumpEndSound = gorilla.specSound = new AudioClip();
        gorilla.liana = Ui.Go("Liana", gorilla.transform).AddComponent<Liana>();
        // isBig is what separates the big liana from the small one.
        gorilla.liana.isBig = big;
        return gorilla;
    }

    static CarrotBox CarrotBox()
    {
        CarrotBox box = Enemy<CarrotBox>();
        box.glows = Enumerable.Range(1, 3).Select(i => Ui.Go("Glow" + i, box.transform)).ToArray();
        box.box = Ui.Go("Box", box.transform, typeof(MeshRenderer)).AddComponent<MeshFilter>();
        // The box mesh is a quad: four vertices drawn as two triangles, 0-1-2 and 2-3-0.
        box.box.sharedMesh = new Mesh { vertices = new Vector3[4], uv = new Vector2[4], triangles = new[] { 0, 1, 2, 2, 3, 0 } };
        return box;
    }

    static AeroEnemy AeroEnemy()
    {
        AeroEnemy enemy = Enemy<AeroEnemy>();
        enemy.box = Ui.Go("Box", enemy.transform, typeof(MeshRenderer)).transform;
        return enemy;
    }

    static BossPlant BossPlant()
    {
        BossPlant boss = Enemy<BossPlant>();
        boss.cageMat = Mat();
        // The cage effect is its own prefab. The cage is a child of the boss.
        boss.effect = Prefab(Ui.Go("CageEffect", null)).transform;
        boss.cage = Ui.Go("Cage", boss.transform);
        return boss;
    }

    static Zombopoleon Zombopoleon()
    {
        Zombopoleon boss = Enemy<Zombopoleon>();
        boss.ball = Ui.Go("Ball", boss.transform).transform;
        boss.stars = Ui.Go("Stars", boss.transform).AddComponent<ParticleSystem>();
        boss.boomSound = Ui.Go("BoomSound", boss.transform).AddComponent<AudioSource>();
        boss.boomFx = Ui.Go("BoomFx", boss.transform).AddComponent<ParticleEmitter>();
        // The bullet is a full enemy prefab at the root, not a child of the boss.
        boss.bullet = Enemy<ZombopoleonBullet>();
        return boss;
    }

    static KingBoss King()
    {
        KingBoss boss = Enemy<KingBoss>();
        boss.bulletPosition = Ui.Go("BulletPosition", boss.transform).transform;
        // The bullet position is a child of the boss. The bullet prefab is built separately by
        // Enemy.
        boss.bulletPrefab = Enemy<KingBullet>();
        return boss;
    }

    static Dracula Dracula()
    {
        Dracula boss = Enemy<Dracula>();
        boss.fx = Pre<ParticleEmitter>("DraculaFx");
        return boss;
    }

    static Frog Frog(Bonus bonus)
    {
        Frog frog = Pre<Frog>("Frog", typeof(MeshRenderer));
        // The frog's clip names are listed here directly and not read through Clips.
        frog.anim = Anim(frog.gameObject, "jump_start", "idle", "idle2", "idle3", "spc_start", "spc_loop", "spc_end", "spc_loop2", "spit", "spit_end", "jump_end", "victory");
        frog.bonusPrefab = bonus;
        frog.mouth = Ui.Go("Mouth", frog.transform).transform;
        frog.tongue = Ui.Go("Tongue", frog.transform, typeof(MeshRenderer)).transform;
        frog.jumpSound = frog.attackSound = frog.chewSound = frog.splitSound = new AudioClip();
        return frog;
    }

    static Parachute Parachute<T>(out T aero) where T : AeroBase
    {
        // The parachute is named after T and carries a child with T's component.
        Parachute parachute = Pre<Parachute>(typeof(T).Name);
        aero = Ui.Go(typeof(T).Name, parachute.transform, typeof(MeshRenderer)).AddComponent<T>();
        return parachute;
    }

    static T GoodPilot<T, A>() where T : GoodPilotBase where A : BaseAmmo
    {
        T pilot = Pre<T>(typeof(T).Name, typeof(MeshRenderer));
        pilot.anim = Anim(pilot.gameObject, Clips(typeof(T)));
        // Good pilots' ammo gets id -1.
        pilot.ammo = Ammo<A>(typeof(A).Name, -1);
        // The click object points back at its pilot.
        Ui.Go("Click", pilot.transform).AddComponent<GoodPilotClick>().owner = pilot;
        return pilot;
    }

    // the clip names a script plays: its table of animation names (what the model's clips are called)
    static string[] Clips(Type type)
    {
        // The walk starts at the type itself and moves up through base types. DeclaredOnly means
        // each level is checked only for its own field, so the nearest table wins.
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField("_animName", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (field != null)
                return ((string[])field.GetValue(null)).Where(n => n != "NO").ToArray();
        }
        return null;
    }

    static Animation Anim(GameObject go, params string[] clips)
    {
        Animation anim = go.AddComponent<Animation>();
        foreach (string clip in clips)
            anim.AddClip(clip, CLIP);
        return anim;
    }

    static AudioClip[] Sounds(int count)
    {
        return Enumerable.Range(0, count).Select(i => new AudioClip()).ToArray();
    }

    static Material Mat()
    {
        // Each call makes a new material with its own new shader.
        return new Material(new Shader());
    }

    static T Pre<T>(string name, params Type[] comps) where T : Component
    {
        GameObject go = Ui.Go(name, null, comps);
        // If a type in comps already provides T, that component is reused. Otherwise T is added.
        T result = go.GetComponent<T>() ?? go.AddComponent<T>();
        // The object is registered through Host.Prefab before the component is returned.
        Prefab(go);
        return result;
    }

    static GameObject Prefab(GameObject go)
    {
        return Host.Prefab(go);
    }
}

/*
 * Drives enemy spawning for a level from GameLogic's timed appearance lists, and sets draw depth
 * for flying and ground enemies. A single Enemies instance registers itself in Awake, so static
 * entry points such as StartLevel, StartWave, KillCarrot and StartWin work on its state.
 * StartLevel must run first: it resets the timers, spawns the boss or secret box and passes the
 * wave times to the interface. On each unpaused frame, Update advances the timers and
 * UpdateDefault steps through the main list and then a repeating loop list. It instantiates
 * prefabs under this transform, spawns helper pilots and frogs, and sends a progress fraction to
 * the interface. EnemyDepthSort is a separate static registry that rewrites z positions whenever
 * an entry is added.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enemies : MonoBehaviour
{
    public const float DEATH_DAMAGE = 10000;

    public Frog frogPrefab;
    public FlyAmmo flyAmmoPrefab;

    /// <summary>
    /// Seconds elapsed in the current list, compared against _appearanceTime to decide when the
    /// next entry spawns; it is set back to 0 by StartLevel and StartWave.
    /// </summary>
    private float _time = 0;
    /// <summary>
    /// Countdown timers in seconds; each reaching below zero spawns its helper or frog and is
    /// refilled with a random delay.
    /// </summary>
    private float _timePilot = 0;
    private float _timeBaron = 0;
    private float _timeFrog = 0;
    /// <summary>
    /// Running sum of the deltaTime values of the entries consumed so far; the next entry spawns
    /// once _time reaches it.
    /// </summary>
    private float _appearanceTime = 0;
    /// <summary>
    /// Index of the next entry in GameLogic.enemyAppearances, and of the next entry in the loop
    /// list, which wraps to 0.
    /// </summary>
    private int _currentAppearanceEnemy = 0;
    private int _currentAppearanceLoopEnemy = 0;
    /// <summary>
    /// Remaining allowed carrot kills; when KillCarrot brings it to zero the level is force-lost.
    /// </summary>
    private int _carrotKillCount = 0;
    private bool _isGoodPilot = false;
    private bool _isGoodBaron = false;
    private bool _isFrog = false;
    /// <summary>
    /// Shared by good pilots and barons, so only the first helper of either kind gets true in
    /// Appearance.
    /// </summary>
    private bool _wasntFirstGoodPilot = true;
    private BaseEnemy _boss = null;

    private float levelTime;

    public AudioClip[] sounds;
    private float _soundTime = 5.0f;

    /// <summary>
    /// _ca holds Upgrade.AddCoins and _cg holds Upgrade.GetCoins; StartWave uses them to set _wh.
    /// </summary>
    private System.Action<int> _ca;
    private System.Func<int> _cg;
    /// <summary>
    /// When true, UpdateDefault restarts the main appearance list instead of moving on to the loop
    /// list or the boss.
    /// </summary>
    private bool _wh = false;
    public Transform secretBoxes;

    /// <summary>
    /// Number of CARROT entries still pending; it is counted only in carrot-kill levels.
    /// </summary>
    private int _carrotCount = 0;
    /// <summary>
    /// Set once a box-points level has been sent to GameOver, so the end check in UpdateDefault
    /// does not fire again.
    /// </summary>
    static public bool gourmetEnd = false;

    /// <summary>
    /// The only registered instance; static members reach fields through it, and most of them
    /// assume it is set.
    /// </summary>
    private static Enemies _this = null;

    void Awake()
    {
        // Registers this component as the static instance before any static call reads _this.
        _this = this;
        _cg = Upgrade.GetCoins;
        _ca = Upgrade.AddCoins;
    }

    void OnDestroy()
    {
        // Clears the static reference so the static guards see no instance after the scene is
        // unloaded.
        _this = null;
    }

    /// <summary>
    /// Returns the spawner's transform, or null when no instance exists.
    /// </summary>
    public static Transform GetTransform()
    {
        Transform result = null;

        if (_this != null)
        {
            result = _this.transform;
        }

        return result;
    }

    void Update()
    {
        // While paused or ended, every timer stays frozen, so spawn schedules resume where they
        // stopped.
        if (GameLogic.isPause || GameLogic.isEnd)
        {
            return;
        }
        _time += Time.deltaTime;
        // _timePilot starts at 0, so the first unpaused frame pushes it below zero and a good
        // pilot spawns at once, while barons and frogs wait out a random first delay.
        _timePilot -= Time.deltaTime;
        _timeBaron -= Time.deltaTime;
        _soundTime -= Time.deltaTime;
        _timeFrog -= Time.deltaTime;

        UpdateDefault();
    }

    /// <summary>
    /// Forwards damage to the boss for boss types other than NONE and DYSON.
    /// </summary>
    public static void ApplyDamageBoss(float value)
    {
        if (GameLogic.bossType != BOSS_TYPE.NONE && GameLogic.bossType != BOSS_TYPE.DYSON)
        {
            (_this._boss as DefaultBoss).ApplyDamageBoss(value);
        }
    }

    public static void StartLevel()
    {
        if (_this == null)
        {
            return;
        }

        // Resets the score multiplier that is halved each time a spawn list is exhausted.
        pointsMul = 1;
        // Removes everything spawned in the previous level; Unity destroys the objects at the end
        // of the frame.
        foreach (Transform child in _this.transform)
        {
            Destroy(child.gameObject);
        }

        _this._time = 0;
        _this._timePilot = 0;
        // Picks a delay uniformly between the min and max; for example, a min of 20, a max of 40
        // and a random value of 0.25 give 25 seconds.
        _this._timeBaron = Random.value * (GameLogic.goodPilotParameter.baronMaxTime - GameLogic.goodPilotParameter.baronMinTime) + GameLogic.goodPilotParameter.baronMinTime;
        // A helper kind is enabled only when its maximum interval is positive.
        _this._isGoodPilot = GameLogic.goodPilotParameter.pilotMaxTime > 0;
        _this._isGoodBaron = GameLogic.goodPilotParameter.baronMaxTime > 0;
        _this._wasntFirstGoodPilot = true;
        _this._timeFrog = Random.value * (GameLogic.frogParameter.frogMaxTime - GameLogic.frogParameter.frogMinTime) + GameLogic.frogParameter.frogMinTime;
        _this._isFrog = GameLogic.frogParameter.frogCount > 0 && GameLogic.frogParameter.frogMaxTime > 0;
        _this._soundTime = 0;
        _this._appearanceTime = 0;
        _this._currentAppearanceEnemy = 0;
        _this._currentAppearanceLoopEnemy = 0;
        // Copies the allowed carrot-kill budget for this level.
        _this._carrotKillCount = GameLogic.carrotKillCount;

        BOSS_TYPE bossType = GameLogic.bossType;
        // A DYSON level whose main or loop list contains any carrot bomber is treated as SECRET
        // locally, so a secret box spawns instead of a boss.
        if (bossType == BOSS_TYPE.DYSON)
        {
            if (GameLogic.enemyAppearances != null)
            {
                for (int i = 0; i < GameLogic.enemyAppearances.Length; i++)
                {
                    if (GameLogic.enemyAppearances[i].enemyType == ENEMY_TYPE.CARROT_BOMBER_GADGET
                        || GameLogic.enemyAppearances[i].enemyType == ENEMY_TYPE.CARROT_BOMBER_COIN)
                    {
                        bossType = BOSS_TYPE.SECRET;
                        break;
                    }
                }
            }

            if (bossType == BOSS_TYPE.DYSON && GameLogic.enemyLoopAppearances != null)
            {
                for (int i = 0; i < GameLogic.enemyLoopAppearances.Length; i++)
                {
                    if (GameLogic.enemyLoopAppearances[i].enemyType == ENEMY_TYPE.CARROT_BOMBER_GADGET
                       || GameLogic.enemyLoopAppearances[i].enemyType == ENEMY_TYPE.CARROT_BOMBER_COIN)
                    {
                        bossType = BOSS_TYPE.SECRET;
                        break;
                    }
                }
            }
        }
        switch (bossType)
        {
            case BOSS_TYPE.NONE: _this._boss = null; break;
            case BOSS_TYPE.DEFAULT: _this._boss = Instantiate(Prefabs.bossPrefabs[1]) as DefaultBoss; break;
            case BOSS_TYPE.ZOMBOPOLEON: _this._boss = Instantiate(Prefabs.bossPrefabs[3]) as DefaultBoss; break;
            case BOSS_TYPE.DYSON: _this._boss = null; break;
            case BOSS_TYPE.KING: _this._boss = Instantiate(Prefabs.bossPrefabs[4]) as DefaultBoss; break;
            case BOSS_TYPE.DRACULA: _this._boss = Instantiate(Prefabs.bossPrefabs[5]) as DefaultBoss; break;
            case BOSS_TYPE.SECRET:
                // The secret box is parented here so the next StartLevel destroys it; it is scaled
                // to character size and placed through PathClass grid helpers.
                Transform secretBox = Instantiate(_this.secretBoxes) as Transform;
                secretBox.parent = _this.transform;
                secretBox.localScale *= CONST.CHARACTER_SIZE_MULTIPLIER;
                secretBox.position = new Vector3(PathClass.XToCellCenterX(10.75f), PathClass.YToCellBottomY(4), 0.6f);
                break;
            default: _this._boss = Instantiate(Prefabs.bossPrefabs[2]) as DefaultBoss; break;
        }

        // Uses GameLogic.bossType rather than the local value, so DYSON levels turned SECRET also
        // skip parenting, because no boss object exists for them here.
        if (GameLogic.bossType != BOSS_TYPE.NONE && GameLogic.bossType != BOSS_TYPE.DYSON && GameLogic.bossType != BOSS_TYPE.SECRET)
        {
            _this._boss.transform.parent = _this.transform;
        }

        // levelTime becomes the sum of all main-list deltas; each WAVE entry records the
        // cumulative time at which it fires. For example, deltas 2, 3 and 5 with the second being
        // WAVE give wave times [5, 10], because the total is appended last.
        _this.levelTime = 0;
        List<float> waveTimes = new List<float>();
        foreach (var app in GameLogic.enemyAppearances)
        {
            _this.levelTime += app.deltaTime;
            if (app.enemyType == ENEMY_TYPE.WAVE)
            {
                waveTimes.Add(_this.levelTime);
            }
        }
        waveTimes.Add(_this.levelTime);

        (InputManager.Interface as InterfaceAPvDZ).Init(waveTimes.ToArray());

        // Re-enables Update, which StartWin turns off.
        _this.enabled = true;
        _this._carrotCount = 0;
        // Carrots are counted only when a kill budget applies; KillCarrot and ReachCarrot count
        // this number down to decide the win.
        if (GameLogic.carrotKillCount > 0)
        {
            foreach (var app in GameLogic.enemyAppearances)
            {
                if (app.enemyType == ENEMY_TYPE.CARROT)
                {
                    _this._carrotCount++;
                }
            }
        }
        Enemies.gourmetEnd = false;
    }

    /// <summary>
    /// Spawns an enemy that is not a descent, which also triggers GameLogic.ViewEnemyMagic.
    /// </summary>
    private BaseEnemy NewEnemy(ENEMY_TYPE type, float speedScale)
    {
        return NewEnemy(type, true, speedScale);
    }
    private BaseEnemy NewEnemy(ENEMY_TYPE type, bool notDescent, float speedScale)
    {
        // A WAVE entry spawns nothing: it plays the attack animation and sound 8, then returns
        // null, so callers must check for null.
        if (type == ENEMY_TYPE.WAVE)
        {
            attack.Play();
            _this.audio.clip = _this.sounds[8];
            _this.audio.Play();
            return null;
        }
        BaseEnemy baseEnemy = null;
        // All box types share the BOX_PEPPER prefab, and _id becomes the offset from BOX_PEPPER;
        // this relies on the box enum values being contiguous.
        if (type >= ENEMY_TYPE.BOX_PEPPER && type <= ENEMY_TYPE.BOX_CORN)
        {
            baseEnemy = Instantiate(Prefabs.enemyPrefabs[(int)ENEMY_TYPE.BOX_PEPPER]) as BaseEnemy;
            (baseEnemy as AeroEnemy)._id = type - ENEMY_TYPE.BOX_PEPPER;
        }
        else if (type == ENEMY_TYPE.CARROT_BOMBER_GADGET || type == ENEMY_TYPE.CARROT_BOMBER_COIN)
        {
            // Both carrot bomber types use the gadget prefab and differ only in the boxType they
            // carry.
            baseEnemy = Instantiate(Prefabs.enemyPrefabs[(int)ENEMY_TYPE.CARROT_BOMBER_GADGET]) as BaseEnemy;
            (baseEnemy as CarrotBomber).boxType = type == ENEMY_TYPE.CARROT_BOMBER_GADGET ? CARROT_BOX_TYPE.GADGET : CARROT_BOX_TYPE.COINS;
        }
        else
        {
            // Other types index the prefab array by their enum value.
            baseEnemy = Instantiate(Prefabs.enemyPrefabs[(int)type]) as BaseEnemy;
        }
        baseEnemy.transform.parent = transform;
        // Each enemy keeps the multiplier that is current at its spawn, so halving it later does
        // not change enemies already on the field.
        baseEnemy.pointsMul = pointsMul;
        baseEnemy.speedScale = speedScale;
        if (notDescent)
        {
            GameLogic.ViewEnemyMagic();
        }

        return baseEnemy;
    }

    /// <summary>
    /// Score value per enemy type, used as the loop penalty and as the early-end bonus; types not
    /// listed give 0. For example, a pilot with descentParameter.countPilot of 3 is worth 117 + 3 *
    /// 80 = 357.
    /// </summary>
    private int GetEnemyPoints(ENEMY_TYPE type)
    {
        int points = 0;

        switch (type)
        {
            case ENEMY_TYPE.INFANTRY: points = 80; break;
            case ENEMY_TYPE.HEAVY_INFANTRY: points = 80; break;
            case ENEMY_TYPE.KAMIKAZE: points = 167; break;
            case ENEMY_TYPE.PILOT: points = 117 + GameLogic.descentParameter.countPilot * 80; break;
            case ENEMY_TYPE.RED_BARON: points = 170 + GameLogic.descentParameter.countBaron * 80; break;
            case ENEMY_TYPE.GRAVEDIGGER: points = 210; break;
            case ENEMY_TYPE.SENIOR_GRAVEDIGGER: points = 260; break;
            case ENEMY_TYPE.INTELLIGENT: points = 178; break;
            case ENEMY_TYPE.ELUSIVE: points = 217; break;
            case ENEMY_TYPE.STURDY_FELLOW: points = 268; break;
            case ENEMY_TYPE.PYROTECHNIST: points = 318; break;
            case ENEMY_TYPE.JACKSON: points = 387; break;
            case ENEMY_TYPE.GORILLA: points = 275; break;
            case ENEMY_TYPE.GORILLA_BIG: points = 358; break;
            case ENEMY_TYPE.BOX_PEPPER: points = CONST.PARASHUTE_BOX_POINTS[0]; break;
            case ENEMY_TYPE.BOX_CUCUMBER: points = CONST.PARASHUTE_BOX_POINTS[1]; break;
            case ENEMY_TYPE.BOX_TOMATO: points = CONST.PARASHUTE_BOX_POINTS[2]; break;
            case ENEMY_TYPE.BOX_SUNFLOWER: points = CONST.PARASHUTE_BOX_POINTS[3]; break;
            case ENEMY_TYPE.BOX_PEAS: points = CONST.PARASHUTE_BOX_POINTS[4]; break;
            case ENEMY_TYPE.BOX_CORN: points = CONST.PARASHUTE_BOX_POINTS[5]; break;
            case ENEMY_TYPE.CARROT_BOMBER_COIN: points = 400; break;
            case ENEMY_TYPE.CARROT_BOMBER_GADGET: points = 400; break;
        }

        return points;
    }

    /// <summary>
    /// Plays sound 7; it does nothing when no instance exists.
    /// </summary>
    public static void Untouchable()
    {
        if (_this == null)
        {
            return;
        }

        _this.audio.clip = _this.sounds[7];
        _this.audio.Play();
    }

    /// <summary>
    /// Restarts the main list from its first entry with the clock at zero.
    /// </summary>
    public static void StartWave()
    {
        _this._currentAppearanceEnemy = 0;
        _this._appearanceTime = _this._time = 0;

        System.Func<int> cg = _this._cg;
        System.Action<int> addCoins = _this._ca;

        // Adds one coin and takes it back, recording the drop in the getter's value. If the count
        // rose by exactly one, wh is -1 and _wh stays false; any other change sets _wh.
        int wh = cg();
        addCoins(1);
        wh -= cg();
        addCoins(-1);
        _this._wh = (wh != -1);
        gourmetEnd = false;
    }

    /// <summary>
    /// Score multiplier copied into each new enemy; it halves when the main list ends and again at
    /// each wrap of the loop list, for example 1, then 0.5, then 0.25.
    /// </summary>
    public static float pointsMul;

    void UpdateDefault()
    {
        // Progress fraction sent to the interface at the end of every frame.
        float percentage = 0;

        if (_soundTime <= 0 && !audio.isPlaying)
        {
            // The next ambient sound comes 10 to 15 seconds later and is picked from indices 0 to
            // 6, leaving 7 and 8 for Untouchable and waves.
            _soundTime = Random.value * 5 + 10;
            audio.clip = sounds[Random.Range(0, 7)];
            // The location number is made one-based; the ambient sound is chosen but not played at
            // the four listed locations.
            int levelLocationNumber = GameLogic.levelLocationNumber + 1;
            if (levelLocationNumber != 13 && levelLocationNumber != 29 && levelLocationNumber != 34 && levelLocationNumber != 42)
            {
                audio.Play();
            }
        }

        // The main list is exhausted: the list either restarts, or the boss and the endless loop
        // list take over.
        if (_currentAppearanceEnemy >= GameLogic.enemyAppearances.Length)
        {
            if (_wh)
            {
                _currentAppearanceEnemy = 0;
            }
            else
            {
                // The DYSON boss is spawned only at this point, after the main list, instead of in
                // StartLevel.
                if (_boss == null && GameLogic.bossType == BOSS_TYPE.DYSON)
                {
                    _boss = NewEnemy(ENEMY_TYPE.DYSON, 1);
                    _boss.Appearance();
                }
                // Turns the boss component back on if it is disabled, so boss behaviour runs only
                // after the main list is done.
                if (_boss != null && !_boss.enabled)
                {
                    _boss.enabled = true;
                }
                if (GameLogic.enemyLoopAppearances != null && GameLogic.enemyLoopAppearances.Length > 0)
                {
                    // Catches up on all loop entries that are due, so a long frame can spawn
                    // several at once.
                    while (_time >= _appearanceTime)
                    {
                        EnemyAppearance enemyAppearance = GameLogic.enemyLoopAppearances[_currentAppearanceLoopEnemy++];
                        if (_currentAppearanceLoopEnemy >= GameLogic.enemyLoopAppearances.Length)
                        {
                            _currentAppearanceLoopEnemy = 0;
                            // Each full pass through the loop list halves the score multiplier.
                            pointsMul *= 0.5f;
                        }
                        _appearanceTime += enemyAppearance.deltaTime;
                        BaseEnemy baseEnemy = NewEnemy(enemyAppearance.enemyType, enemyAppearance.speedScale);
                        if (baseEnemy != null)
                        {
                            if (GameLogic.bossType != BOSS_TYPE.DYSON)
                            {
                                // Outside DYSON levels, every looped enemy costs twice its value;
                                // a GORILLA, for example, costs 2 * 275 = 550 points.
                                GameLogic.AddPoints(-GetEnemyPoints(enemyAppearance.enemyType) * 2, "LOOP PENALTY " + enemyAppearance.enemyType);
                            }
                            baseEnemy.Appearance();
                        }
                        if (enemyAppearance.enemyType == ENEMY_TYPE.PILOT || enemyAppearance.enemyType == ENEMY_TYPE.RED_BARON)
                        {
                            // A pilot or baron in a boss level also calls Captain.AirHelp.
                            if (GameLogic.bossType != BOSS_TYPE.NONE)
                            {
                                Captain.AirHelp();
                            }
                        }
                    }
                }
                else if (BaseEnemy.all.Count - PlateEnemy.all.Count <= 0 && GameLogic.bonusChanses.totalCount <= 0 && !Enemies.gourmetEnd)
                {
                    // Ends the level once no non-plate enemies remain and no bonus chances are
                    // left. It is a win when no box target exists or the target has been met.
                    GameLogic.GameOver(GameLogic.boxPoints <= 0 || GameLogic.currentBoxPoints >= GameLogic.boxPoints);
                    Enemies.gourmetEnd = GameLogic.boxPoints > 0;
                }
            }
        }
        else
        {
            // An entry with a bossHealth threshold lets the next entry come early once the boss is
            // gone or its health fraction drops below the threshold.
            if (GameLogic.bossType != BOSS_TYPE.NONE && _currentEnemyAppearance != null && _currentEnemyAppearance.bossHealth > 0)
            {
                if (_boss == null || _boss.health / _boss.healthMax < _currentEnemyAppearance.bossHealth)
                {
                    _time = _appearanceTime;
                }
            }
            // waitForDeath holds the clock 0.1 seconds short of the next spawn until the enemy
            // count, not counting plates, falls to 0 in boss levels or 1 otherwise.
            if (_currentEnemyAppearance != null && _currentEnemyAppearance.waitForDeath)
            {
                if (BaseEnemy.all.Count - PlateEnemy.all.Count <= (GameLogic.bossType != BOSS_TYPE.NONE ? 0 : 1))
                {
                    _time = _appearanceTime;
                }
                else
                {
                    _time = _appearanceTime - 0.1f;
                }
            }
            // Spawns every due entry in order, advancing _appearanceTime by each entry's delta.
            while (_time >= _appearanceTime && _currentAppearanceEnemy < GameLogic.enemyAppearances.Length)
            {
                // When the entry just left had a boss-health gate, the boss is told through
                // HaveProblem before the next entry is taken.
                if (_currentEnemyAppearance != null
                    && _currentEnemyAppearance.bossHealth > 0
                    && GameLogic.bossType != BOSS_TYPE.NONE
                    && GameLogic.bossType != BOSS_TYPE.DYSON)
                {
                    (_this._boss as DefaultBoss).HaveProblem();
                }

                _currentEnemyAppearance = GameLogic.enemyAppearances[_currentAppearanceEnemy++];
                _appearanceTime += _currentEnemyAppearance.deltaTime;

                BaseEnemy baseEnemy = NewEnemy(_currentEnemyAppearance.enemyType, _currentEnemyAppearance.speedScale);
                if (baseEnemy != null)
                {
                    baseEnemy.Appearance();
                }
                if (_currentEnemyAppearance.enemyType == ENEMY_TYPE.PILOT || _currentEnemyAppearance.enemyType == ENEMY_TYPE.RED_BARON)
                {
                    if (GameLogic.bossType != BOSS_TYPE.NONE)
                    {
                        Captain.AirHelp();
                    }
                }
            }
            // Reaching the end of the main list halves the multiplier once; the next frame takes
            // the exhausted branch.
            if (_currentAppearanceEnemy >= GameLogic.enemyAppearances.Length)
            {
                pointsMul *= 0.5f;
            }
        }

        if (_isGoodPilot && _timePilot < 0)
        {
            // Refills the pilot timer with a random interval, then spawns a good pilot under this
            // transform.
            _timePilot = Random.value * (GameLogic.goodPilotParameter.pilotMaxTime - GameLogic.goodPilotParameter.pilotMinTime) + GameLogic.goodPilotParameter.pilotMinTime;
            GoodPilotBase goodPilot = Instantiate(Prefabs.goodPilotBase[0]) as GoodPilotBase;
            goodPilot.transform.parent = transform;
            goodPilot.Appearance(_wasntFirstGoodPilot);
            _wasntFirstGoodPilot = false;
        }
        if (_isGoodBaron && _timeBaron < 0)
        {
            _timeBaron = Random.value * (GameLogic.goodPilotParameter.baronMaxTime - GameLogic.goodPilotParameter.baronMinTime) + GameLogic.goodPilotParameter.baronMinTime;
            GoodPilotBase goodPilot = Instantiate(Prefabs.goodPilotBase[1]) as GoodPilotBase;
            goodPilot.transform.parent = transform;
            goodPilot.Appearance(_wasntFirstGoodPilot);
            _wasntFirstGoodPilot = false;
        }

        if (_isFrog && _timeFrog < 0)
        {
            _timeFrog = Random.value * (GameLogic.frogParameter.frogMaxTime - GameLogic.frogParameter.frogMinTime) + GameLogic.frogParameter.frogMinTime;
            // A new frog appears only while fewer than frogCount frogs exist; the timer is
            // refilled either way.
            if (Frog.Count < GameLogic.frogParameter.frogCount)
            {
                Frog frog = Instantiate(frogPrefab) as Frog;
                frog.transform.parent = transform;
                frog.Appearance();
            }
        }

        // Progress comes from the first source that applies: box points, then damage dealt to the
        // boss, then bonuses collected, then elapsed time. For example, a boss at 50 of 200 health
        // gives 0.75, and 0.4875 when CONST.MUST_BOSS_RETIRE holds.
        if (GameLogic.boxPoints > 0)
        {
            percentage = GameLogic.currentBoxPoints / GameLogic.boxPoints;
        }
        else if (GameLogic.bossType != BOSS_TYPE.NONE && GameLogic.bossType != BOSS_TYPE.SECRET)
        {
            if (_boss != null)
            {
                percentage = _boss.healthMax > 0 ? (_boss.healthMax - _boss.health) / _boss.healthMax : 0;
                if (CONST.MUST_BOSS_RETIRE(BOSS_TYPE.NONE, GameLogic.locationNumber, GameLogic.levelNumber))
                {
                    percentage *= 0.65f;
                }
            }
            else
            {
                percentage = 0;
            }
        }
        else if (GameLogic.bonusChanses.totalCount > 0)
        {
            // 1.0f forces float division; enemies still counted in AeroBase.all enlarge the
            // denominator.
            percentage = 1.0f * Bonuses.count / (GameLogic.bonusChanses.totalCount + AeroBase.all.Count);
        }
        else
        {
            percentage = levelTime > 0 ? _time / levelTime : 0;
        }
        (InputManager.Interface as InterfaceAPvDZ).SetProgress(percentage);
    }

    /// <summary>
    /// Spawns a descent enemy: no ViewEnemyMagic call and a speed scale of 1. Returns null when no
    /// instance exists.
    /// </summary>
    public static BaseEnemy DescentEnemy(ENEMY_TYPE type)
    {
        if (_this == null)
        {
            return null;
        }
        return _this.NewEnemy(type, false, 1);
    }

    /// <summary>
    /// Every kill lowers the pending carrot count, but only kills made while budget remains can end
    /// the level. An empty budget loses; otherwise no carrots left wins.
    /// </summary>
    public static void KillCarrot()
    {
        _this._carrotCount--;
        if (_this._carrotKillCount > 0)
        {
            _this._carrotKillCount--;
            (InputManager.Interface as InterfaceAPvDZ).SetCarrotKillCount(true);
            if (_this._carrotKillCount <= 0)
            {
                GameLogic.ForceLose();
            }
            else if (_this._carrotCount <= 0)
            {
                StartWin();
                GameLogic.GameOver(true);
            }
        }
    }
    /// <summary>
    /// A carrot that reaches its goal also lowers the pending count, and the level is won when none
    /// remain.
    /// </summary>
    public static void ReachCarrot()
    {
        (InputManager.Interface as InterfaceAPvDZ).SetCarrotKillCount(false);
        if (--_this._carrotCount <= 0)
        {
            StartWin();
            GameLogic.GameOver(true);
        }
    }

    /// <summary>
    /// Current boss health as a fraction of its maximum, or 0 when there is no instance or no boss.
    /// </summary>
    public static float bossHealthPercent
    {
        get
        {
            return _this != null && _this._boss != null ? _this._boss.health / _this._boss.healthMax : 0;
        }
    }

    /// <summary>
    /// Wins when a real boss is missing or dead, or when a carrot-kill level has no carrots left.
    /// </summary>
    public static void CheckBossWin()
    {
        if ((GameLogic.bossType != BOSS_TYPE.NONE && GameLogic.bossType != BOSS_TYPE.SECRET && (_this._boss == null || _this._boss.health <= 0))
            || (GameLogic.carrotKillCount > 0 && _this._carrotCount <= 0))
        {
            GameLogic.GameOver(true);
        }
    }

    /// <summary>
    /// Retires every live enemy and awards the points of each main-list entry not yet spawned,
    /// except in DYSON levels. Disabling the component stops further spawning until the next
    /// StartLevel.
    /// </summary>
    public static void StartWin()
    {
        foreach (BaseEnemy e in BaseEnemy.all)
        {
            e.StartRetire();
        }
        Debug.Log(GameLogic.bossType);
        if (GameLogic.bossType != BOSS_TYPE.DYSON)
        {
            while (_this._currentAppearanceEnemy < GameLogic.enemyAppearances.Length)
            {
                _this._currentEnemyAppearance = GameLogic.enemyAppearances[_this._currentAppearanceEnemy++];
                GameLogic.AddPoints(_this.GetEnemyPoints(_this._currentEnemyAppearance.enemyType), "EARLY END " + _this._currentEnemyAppearance.enemyType);
            }
        }

        _this.enabled = false;
    }

    /// <summary>
    /// The main-list entry taken most recently; its waitForDeath and bossHealth gate when the next
    /// entry spawns.
    /// </summary>
    private EnemyAppearance _currentEnemyAppearance = null;
    public Animation attack;
}

/// <summary>
/// Static depth registry: flying transforms and ground enemies are kept in ordered lists, and their
/// z positions are rewritten from list order.
/// </summary>
public class EnemyDepthSort
{
    private static List<Transform> _flyEnemies = new List<Transform>();

    private static List<BaseEnemy> _enemyItems = new List<BaseEnemy>();

    /// <summary>
    /// Adds at the end of the list by default.
    /// </summary>
    public static void AddFly(Transform enemy)
    {
        AddFly(enemy, true);
    }
    /// <summary>
    /// front appends to the end; otherwise the transform goes to index 0. Every entry's z is then
    /// recomputed.
    /// </summary>
    public static void AddFly(Transform enemy, bool front)
    {
        if (front)
        {
            _flyEnemies.Add(enemy);
        }
        else
        {
            _flyEnemies.Insert(0, enemy);
        }
        SortFly();
    }
    /// <summary>
    /// Removing an entry does not recompute z, so the gap stays until the next add.
    /// </summary>
    public static void RemoveFly(Transform enemy)
    {
        _flyEnemies.Remove(enemy);
    }

    private static void SortFly()
    {
        // Each fly entry gets z = -5 - 0.1 * index; index 3, for example, gets -5.3.
        for (int i = 0; i < _flyEnemies.Count; i++)
        {
            Transform enemy = _flyEnemies[i];
            var pos = enemy.position;
            pos.z = -5.0f - 1e-1f * i;
            enemy.position = pos;
        }
    }

    #region Item

    public static List<BaseEnemy> enemyItems
    {
        get { return _enemyItems; }
    }

    public static void AddItem(BaseEnemy item)
    {
        AddItem(item, true);
    }

    /// <summary>
    /// Keeps _enemyItems sorted by ascending GetY. front inserts after every entry with an equal Y;
    /// otherwise the item goes before them.
    /// </summary>
    public static void AddItem(BaseEnemy item, bool front)
    {
        if (front)
        {
            int index = 0;
            // Scans from the end for the last entry with Y at or below the item's Y; if none is
            // found, index ends at -1 and the item goes to position 0.
            for (index = _enemyItems.Count - 1; index >= 0; index--)
            {
                BaseEnemy check = _enemyItems[index];
                if (check.GetY() <= item.GetY())
                {
                    break;
                }
            }
            _enemyItems.Insert(index + 1, item);
        }
        else
        {
            int index = 0;
            // Scans from the start for the first entry with Y at or above the item's Y; if none is
            // found, index equals Count and the item is appended.
            for (index = 0; index < _enemyItems.Count; index++)
            {
                BaseEnemy check = _enemyItems[index];
                if (check.GetY() >= item.GetY())
                {
                    break;
                }
            }
            _enemyItems.Insert(index, item);
        }
        SortItem();
    }
    public static void RemoveItem(BaseEnemy item)
    {
        _enemyItems.Remove(item);
    }

    private static void SortItem()
    {
        for (int i = 0; i < _enemyItems.Count; i++)
        {
            Transform enemy = _enemyItems[i].transform;
            var pos = enemy.position;
            // Ground enemies get z = 0.7 - 0.1 * index, so lower-Y entries, which sit earlier in
            // the list, get larger z.
            pos.z = 0.7f - 1e-1f * i;
            enemy.position = pos;
        }
    }

    /// <summary>
    /// Re-places an item after its Y changes; removing it first keeps it from being compared with
    /// itself.
    /// </summary>
    public static void Resort(BaseEnemy item, bool front)
    {
        RemoveItem(item);
        AddItem(item, front);
    }

    #endregion
}

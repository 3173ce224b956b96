/*
 * Runs this boss through cycles of reload and action clips, calling NextPhase whenever the current
 * clip has played its length. From RELOAD_START it repeats RELOAD_LOOP, plays RELOAD_END, then an
 * attack or special move chosen by a cycle counter and a random draw. The attacks and the miss
 * spawn a ZombopoleonBullet, aimed by Shot or only dropped by Fall. ApplyDamage swaps texture
 * regions at 75% and 25% health, and Death ends the game after DEATH or RETIRE.
 */
using UnityEngine;

public class Zombopoleon : DefaultBoss
{
    public AudioClip[] sounds;
    
    private ZOMBOPOLEON_PHASE _phase = ZOMBOPOLEON_PHASE.NO;

    protected static readonly string[] _animName = new string[] {
        "idle_start", "idle_loop", "idle_end", 
        "idle2", 
        "idle4", 
        "idle3_start", "idle3_end",
        "at_start", "at_end",
        "at2_start", "at2_end",
        "death", "retire"
    };
    protected override string[] animName
    {
        get { return _animName; }
    }  

    public override void Init()
    {
        base.Init();

        // Phase doubles as clip index; missing clips get length 0, which Miss checks before using
        // ATTACK_MISS_END.
        animLength = new float[(byte)ZOMBOPOLEON_PHASE.ALL];
        for(byte i = 0; i < (byte)ZOMBOPOLEON_PHASE.ALL; ++i)
        {
            if(anim[animName[i]])
                animLength[i] = anim[animName[i]].length;
            else
                animLength[i] = 0;
        }

        _reloadLoopCount = CONST.ZOMBOPOLEON_RELOAD_COUNT_MIN + (int)(Random.value * (CONST.ZOMBOPOLEON_RELOAD_COUNT_MAX - CONST.ZOMBOPOLEON_RELOAD_COUNT_MIN + 1));
        _specialCount = CONST.ZOMBOPOLEON_SPECIAL_CYCLE;

        NextPhase();
    }

    /// <summary>
    /// True from the reload loop until an attack or miss ends; while it is set, PhaseUpdate forces
    /// the ball's scale to zero each update.
    /// </summary>
    bool _charged = false;
    public Transform ball;
    public ParticleSystem stars;
    
    protected override void PhaseUpdate()
    {
        if (_time >= animLength[_currentAnim])
        {
			// Leftover time carries into the next clip instead of being dropped.
			_time -= animLength[_currentAnim];
            NextPhase();
        }

        if(_charged)
            ball.localScale = Vector3.zero;
    }

    private int _reloadLoopCount;
    private int _specialCount;
    private void NextPhase()
    {
        // Stopped on every transition; only StartSpecial restarts it, for ATTACK_1 and for the
        // miss.
        stars.Stop();

        switch(_phase)
        {
            case ZOMBOPOLEON_PHASE.NO:
                StartReload();
                break;
            case ZOMBOPOLEON_PHASE.RELOAD_START:
                ReloadLoop();
                _charged = true;
                break;
            case ZOMBOPOLEON_PHASE.RELOAD_LOOP:
                ReloadEnd();
                break;
            case ZOMBOPOLEON_PHASE.RELOAD_END:
                StartSpecial();
                break;
            case ZOMBOPOLEON_PHASE.SPECIAL_1:
                StartReload();
                break;
            case ZOMBOPOLEON_PHASE.SPECIAL_2:
                StartReload();
                break;
            case ZOMBOPOLEON_PHASE.ATTACK_MISS_START:
                Miss();
                break;
            case ZOMBOPOLEON_PHASE.ATTACK_MISS_END:
                _charged = false;
                // A miss is followed by SPECIAL_2 before reloading starts again.
                _phase = ZOMBOPOLEON_PHASE.SPECIAL_2;
                PlaySound(sounds[CONST.ZOMBOPOLEON_SOUND_SPECIAL_2]);
                break;
            case ZOMBOPOLEON_PHASE.ATTACK_1_START:
                Shot();
                // Steps to the next enum value, so each attack's END must directly follow its
                // START in ZOMBOPOLEON_PHASE.
                _phase = (ZOMBOPOLEON_PHASE)((int)_phase + 1);
                break;
            case ZOMBOPOLEON_PHASE.ATTACK_1_END:
                StartReload();
                _charged = false;
                break;
            case ZOMBOPOLEON_PHASE.ATTACK_2_START:
                Shot();
                _phase = (ZOMBOPOLEON_PHASE)((int)_phase + 1);
                break;
            case ZOMBOPOLEON_PHASE.ATTACK_2_END:
                StartReload();
                _charged = false;
                break;
            case ZOMBOPOLEON_PHASE.DEATH:
            case ZOMBOPOLEON_PHASE.RETIRE:
                GameLogic.GameOver(true);
                return;
            case ZOMBOPOLEON_PHASE.ALL:
                Debug.LogError("CRITICAL ERROR!!!!");
                break;
        }

        PlayAnim((int)_phase, _time);
    }
    private void StartReload()
    {
        _phase = ZOMBOPOLEON_PHASE.RELOAD_START;
    }
    private void ReloadLoop()
    {
        _charged = true;
        _phase = ZOMBOPOLEON_PHASE.RELOAD_LOOP;
    }
    private void ReloadEnd()
    {
        // With a count of 3, RELOAD_LOOP plays three times before RELOAD_END, and the counter is
        // then refilled the same way as in Init.
        if( --_reloadLoopCount <= 0 )
        {
            _reloadLoopCount = CONST.ZOMBOPOLEON_RELOAD_COUNT_MIN + (int)(Random.value * (CONST.ZOMBOPOLEON_RELOAD_COUNT_MAX - CONST.ZOMBOPOLEON_RELOAD_COUNT_MIN + 1));
            _phase = ZOMBOPOLEON_PHASE.RELOAD_END;
        }
        else
            _phase = ZOMBOPOLEON_PHASE.RELOAD_LOOP;
    }
    private void StartSpecial()
    {
        float rand = Random.value;

        // Every ZOMBOPOLEON_SPECIAL_CYCLE-th reload ends in ATTACK_1 or ATTACK_2 evenly; the
        // others split about a third each between SPECIAL_1, SPECIAL_2 and the miss.
        if( --_specialCount <= 0 )
        {
            _specialCount = CONST.ZOMBOPOLEON_SPECIAL_CYCLE;

            _phase = (rand < 0.5f) ? ZOMBOPOLEON_PHASE.ATTACK_1_START : ZOMBOPOLEON_PHASE.ATTACK_2_START;

            if (_phase == ZOMBOPOLEON_PHASE.ATTACK_1_START)
                stars.Play();
        }
        else
        {
            if(rand < 0.3333)
            {
                _phase = ZOMBOPOLEON_PHASE.SPECIAL_1;
                PlaySound(sounds[CONST.ZOMBOPOLEON_SOUND_SPECIAL_1]);
            }
            else if (rand < 0.6666)
            {
                _phase = ZOMBOPOLEON_PHASE.SPECIAL_2;
                PlaySound(sounds[CONST.ZOMBOPOLEON_SOUND_SPECIAL_2]);
            }
            else
            {
                _phase = ZOMBOPOLEON_PHASE.ATTACK_MISS_START;
                stars.Play();
                PlaySound(sounds[CONST.ZOMBOPOLEON_SOUND_SPECIAL_MISS]);
            }
        }
    }
    public AudioSource boomSound;

    public ParticleEmitter boomFx;
    public ZombopoleonBullet bullet;
    private void Miss()
    {
        // Without an ATTACK_MISS_END clip the boss goes straight back to reloading and skips the
        // SPECIAL_2 that otherwise follows.
        if(animLength[(int)ZOMBOPOLEON_PHASE.ATTACK_MISS_END] > 0)
        {
            _phase = ZOMBOPOLEON_PHASE.ATTACK_MISS_END;
        }
        else
            StartReload();        

        ZombopoleonBullet newBullet = Instantiate(bullet) as ZombopoleonBullet;
        newBullet.transform.position = boomFx.transform.position;
        newBullet.transform.parent = transform.parent;
        // Calling Fall without Shot leaves the bullet untargeted, so it drops away without dealing
        // damage.
        newBullet.Fall();
    }
    /// <summary>
    /// Runs when an attack start clip ends: it plays the sound, emits muzzle particles, then
    /// launches a targeted bullet.
    /// </summary>
    private void Shot()
    {
        boomSound.Play();
        boomFx.Emit();

        ZombopoleonBullet newBullet = Instantiate(bullet) as ZombopoleonBullet;
        newBullet.transform.position = boomFx.transform.position;
        newBullet.transform.parent = transform.parent;
        newBullet.Shot();
    }


    protected override void Death()
    {
        CameraDebug.Shake();

        // Both outcomes call GameOver(true) once their clip finishes.
        if (CONST.MUST_BOSS_DIE(BOSS_TYPE.ZOMBOPOLEON, GameLogic.locationNumber, GameLogic.levelNumber))
        {
            _phase = ZOMBOPOLEON_PHASE.DEATH;
        }
        else
        {
            _phase = ZOMBOPOLEON_PHASE.RETIRE;
        }

        PlayAnim((int)_phase, _time);
    }

    private int _dmg = 0;
    private float[] _percent = new float[] {0.75f, 0.25f};
    public override void ApplyDamage(float value, bool burn)
    {   
        base.ApplyDamage(value, false);

        if(_health <= 0 || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE))
            return;

        // E.g. with max 100, health 70 is below 0.75, so _dmg becomes 1 and the UVs shift 0.25;
        // health must then drop under 25 for the second shift.
        if(_dmg < _percent.Length && (_health / _healthMax) < _percent[_dmg])
        {
            _dmg++;

            if (!smr)
                return;

            // Copies the current shared mesh, so shifts accumulate on the copies while the
            // original mesh asset keeps its UVs.
            Mesh mesh = Instantiate(smr.sharedMesh)as Mesh;

                var uv = mesh.uv;
                for (int i = 0; i < uv.Length; ++i)
                {
                    uv[i] += new Vector2(0.25f, 0);
                }
                mesh.uv = uv;

            smr.sharedMesh = mesh;
        }
    }

    public override TorreNor.Box _GetCollider()
    {
        return new TorreNor.Box(
            new Vector2(transform.position.x - 1f * CONST.CELL_RADIUS, transform.position.y),
            new Vector2(transform.position.x + 0.2f * CONST.CELL_RADIUS, transform.position.y + 2f * CONST.CELL_RADIUS));
    }
}

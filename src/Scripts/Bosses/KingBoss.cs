/*
 * Runs this boss as a timed state machine. When the clip of the current phase has played its full
 * length, NextPhase picks the next phase from counters, random draws and a pending-wound flag,
 * then plays the clip whose index equals that phase. ApplyDamage measures damage since a health
 * baseline: enough damage during aiming forces MISS, and at other times it starts or queues WOUND.
 * It also swaps texture regions at 75% and 25% health. On locations numbered below zero the boss
 * starts hidden and disabled, then drops in with a FALL phase once re-enabled, and death leads to
 * GameOver after DEATH_END or RETIRE.
 */
using UnityEngine;

public class KingBoss : DefaultBoss
{
    /// <summary>
    /// Indexed by the CONST.GENIE_SOUND_* constants, so it needs an entry at every index used
    /// below.
    /// </summary>
    public AudioClip[] sounds;    

    /// <summary>
    /// Set in Start when the boss must drop in, and consumed by the next OnEnable.
    /// </summary>
    private bool mustFall = false;

    private int _idleLoopCount = 0;
    /// <summary>
    /// Counts finished idle streaks; when it reaches zero the streak ends in SPECIAL or AIM_START
    /// instead of CRY or JUMP.
    /// </summary>
    private int _specialCount = 0;
    /// <summary>
    /// Number of AIM_LOOP clips played before ATTACK_START.
    /// </summary>
    private int _aimCount = 0;
    /// <summary>
    /// Number of times DEATH_START plays before DEATH_END, since it is decremented as each
    /// DEATH_START clip ends.
    /// </summary>
    private int _deathLoopCount = 0;
    
    
    /// <summary>
    /// Also serves as the animation index, because PlayAnim receives (int)_phase, so phase order
    /// must match animName and animLength.
    /// </summary>
    private KING_PHASE _phase = KING_PHASE.NO;

    protected static readonly string[] _animName = new string[] {
        "idle", "idle2", "idle3", "idle4", "spc", 
        "attack_start", "attack_loop", "attack_end1a", "attack_end1b", "attack_end2", 
        "death_start", "death_end", "retire", "idle"
    };
    protected override string[] animName
    {
        get { return _animName; }
    }  

    public override void Init()
    {
        base.Init();

        // One length per phase up to ALL; a missing clip gets 0, which makes PhaseUpdate advance
        // on the very next update.
        animLength = new float[(byte)KING_PHASE.ALL];
        for(byte i = 0; i < (byte)KING_PHASE.ALL; ++i)
        {
            if(anim[animName[i]])
                animLength[i] = anim[animName[i]].length;
            else
                animLength[i] = 0;
        }

        // E.g. MIN 2 and MAX 4 with Random.value 0.6 gives 2 + (int)(0.6 * 3) = 2 + 1 = 3 idle
        // clips.
        _idleLoopCount = CONST.GENIE_COUNT_MIN + (int)(Random.value * (CONST.GENIE_COUNT_MAX - CONST.GENIE_COUNT_MIN + 1));
        _specialCount = CONST.GENIE_SPECIAL_CYCLE;
        _aimCount = CONST.GENIE_AIM_CYCLE;
        _deathLoopCount = CONST.GENIE_DEATH_LOOP_COUNT;

        // Moves from NO to IDLE and starts the idle clip.
        NextPhase();
    }
    
    public override void Start()
    {
        base.Start();
        // The assignment inside the condition stores whether the location number is negative.
        if(mustFall = (GameLogic.locationNumber < 0))
        {
            // The boss stays parked 100 units up with the component disabled until it is
            // re-enabled, when OnEnable starts the fall.
            enabled = false;
            transform.position += Vector3.up * 100;
        }
    }
    public void OnEnable() 
    {
        if(mustFall)
        {
            mustFall = false;

            // Starts the clip at time zero so PhaseUpdate interpolates the fall from its
            // beginning.
            _phase = KING_PHASE.FALL;
            PlayAnim((int)_phase, _time = 0);
        }
    }	   			  
    
    protected override void PhaseUpdate()
	{          
        if(_phase == KING_PHASE.FALL)
        {
            // The row argument runs from 4 - 20 = -16 at the clip's start to 4 at its end, at
            // fixed column 10.75 and depth 0.6.
            transform.position = new Vector3(
                PathClass.XToCellCenterX(10.75f),
                PathClass.YToCellBottomY(4 - 20 * (1 - _time / animLength[_currentAnim])),
                0.6f);
        }

        if (_time >= animLength[_currentAnim])
        {
			// Subtracting the length instead of zeroing carries leftover time into the next clip,
			// e.g. _time 1.05 on a 1.0 clip starts the next at 0.05.
			_time -= animLength[_currentAnim];
            NextPhase();
        }     
    }

    /// <summary>
    /// Runs when a clip ends and once from Init. Each case picks the phase after the one just
    /// played, and the shared PlayAnim at the end starts it. DEATH_END and RETIRE are the
    /// exception: they end the game and return.
    /// </summary>
    private void NextPhase()
    {
        switch(_phase)
        {
            case KING_PHASE.NO:
                _phase = KING_PHASE.IDLE;
                break;
            // A queued wound takes priority; otherwise the idle clip repeats until _idleLoopCount
            // runs out.
            case KING_PHASE.IDLE:
                if(WasWounded())
                {
                    _phase = KING_PHASE.WOUND;
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                {
                    // Drawn before the counters are checked, and used for both the
                    // SPECIAL/AIM_START choice and the CRY/JUMP choice.
                    float rand = Random.value;

                    if(--_idleLoopCount <= 0)
                    {                        
                        _idleLoopCount = CONST.GENIE_COUNT_MIN + (int)(Random.value * (CONST.GENIE_COUNT_MAX - CONST.GENIE_COUNT_MIN + 1));

                        // Every GENIE_SPECIAL_CYCLE-th streak picks SPECIAL when rand exceeds
                        // GENIE_RATE, else AIM_START; other streaks pick CRY or JUMP evenly.
                        if(--_specialCount <= 0)
                        {
                            _specialCount = CONST.GENIE_SPECIAL_CYCLE;
                            _phase = (rand > CONST.GENIE_RATE) ? KING_PHASE.SPECIAL : KING_PHASE.AIM_START;
                            if(_phase == KING_PHASE.SPECIAL)
                            {
                                PlaySound(sounds[CONST.GENIE_SOUND_SPECIAL]);
                            }
                        }
                        else
                            _phase = (rand < 0.5f) ? KING_PHASE.CRY : KING_PHASE.JUMP;

                        if(_phase == KING_PHASE.CRY)
                            PlaySound(sounds[CONST.GENIE_SOUND_CYRY]);
                        else if (_phase == KING_PHASE.JUMP)
                            PlaySound(sounds[CONST.GENIE_SOUND_JUMP]);
                    }
                }
                break;
            case KING_PHASE.CRY:
                if(WasWounded())
                {
                    _phase = KING_PHASE.WOUND;
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                    _phase = KING_PHASE.IDLE;
                break;
            case KING_PHASE.JUMP:
                if (WasWounded())
                {
                    _phase = KING_PHASE.WOUND;
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                    _phase = KING_PHASE.IDLE;
                break;
            case KING_PHASE.WOUND:
                // Resets the damage baseline so a further wound needs fresh damage measured from
                // current health.
                _prevHealth = _health;

                // Damage taken during the wound clip set _wasWounded, so the wound clip plays
                // again.
                if (WasWounded())
                {
                    _phase = KING_PHASE.WOUND;
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                    _phase = KING_PHASE.IDLE;
                break;
            case KING_PHASE.SPECIAL:
                // The quake fires when the SPECIAL clip ends, not when it starts.
                Quake();
                
                if (WasWounded())
                {
                    _phase = KING_PHASE.WOUND;
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                    _phase = KING_PHASE.IDLE;
                break;
            case KING_PHASE.AIM_START:
                _phase = KING_PHASE.AIM_LOOP;
                // Resets the baseline here so the MISS check in ApplyDamage counts only damage
                // taken while aiming.
                _prevHealth = _health;
                break;
            case KING_PHASE.AIM_LOOP:
                // With a cycle of 3, AIM_LOOP plays three times: twice the decrement leaves a
                // positive count, the third reaches zero.
                if(--_aimCount <= 0)
                {
                    _aimCount = CONST.GENIE_AIM_CYCLE;
                    _phase = KING_PHASE.ATTACK_START;
                }
                break;
            case KING_PHASE.ATTACK_START:
                // The bullet leaves when ATTACK_START finishes; a MISS that interrupts AIM_LOOP
                // never reaches this.
                Shot();
                PlaySound(sounds[CONST.GENIE_SOUND_ATTACK]);
                _phase = KING_PHASE.ATTACK_END;
                break;
            case KING_PHASE.ATTACK_END:
                if (WasWounded())
                {
                    _phase = KING_PHASE.WOUND;
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                    _phase = KING_PHASE.IDLE;
                break;
            case KING_PHASE.MISS:
                if (WasWounded())
                {
                    _phase = KING_PHASE.WOUND;
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                    _phase = KING_PHASE.IDLE;
                break;
            case KING_PHASE.DEATH_START:
                // Each repeat of DEATH_START plays the death sound, and the switch to DEATH_END
                // plays the end sound.
                if (--_deathLoopCount <= 0)
                {
                    _phase = KING_PHASE.DEATH_END;
                    PlaySound(sounds[CONST.GENIE_SOUND_DEATH_END]);
                }
                else
                    PlaySound(sounds[CONST.GENIE_SOUND_DEATH]);
                break;
            case KING_PHASE.DEATH_END:
            case KING_PHASE.RETIRE:
                // Returns before PlayAnim, so no further clip starts.
                GameLogic.GameOver(true);
                return;
            case KING_PHASE.ALL:
                Debug.LogError("CRITICAL ERROR!!!!");
                break;
            case KING_PHASE.FALL:

                CameraDebug.Shake();

                _phase = KING_PHASE.IDLE;                

                transform.position = new Vector3(
                    PathClass.XToCellCenterX(10.75f),
                    PathClass.YToCellBottomY(4),
                    0.6f);

                // The effect is parented to the boss and moved 0.33 toward negative z in the
                // boss's local space.
                GameObject eff = Instantiate(Prefabs.fertelizerEffect[2]) as GameObject;
                eff.transform.parent = transform;
                eff.transform.position = transform.position;
                eff.transform.localPosition -= Vector3.forward * 0.33f;
                break;
        }

        PlayAnim((int)_phase, _time);
    }
    /// <summary>
    /// Health at the last baseline; 0 means unset, in which case ApplyDamage substitutes
    /// _healthMax.
    /// </summary>
    private float _prevHealth;
    /// <summary>
    /// Consumes the flag, returning true once for each wound that ApplyDamage queued.
    /// </summary>
    private bool WasWounded()
    {
        if(_wasWounded)
        {
            _wasWounded = false;
            return true;
        }
        return false;
    }
    private void Quake()
    {
        GameLogic.Quake();
    }

    public Transform bulletPosition;
    public KingBullet bulletPrefab;
    /// <summary>
    /// Spawns the bullet at the muzzle's position and rotation under the boss's parent, so it does
    /// not follow the boss; Shot then picks its target.
    /// </summary>
    private void Shot()
    {
        KingBullet bullet = Instantiate(bulletPrefab) as KingBullet;
        bullet.transform.position = bulletPosition.position;
        bullet.transform.rotation = bulletPosition.rotation;
        bullet.transform.parent = transform.parent;
        bullet.Shot();
    }

    /// <summary>
    /// Number of _percent thresholds already passed, and also the index of the next one.
    /// </summary>
    private int _dmg = 0;
    private float[] _percent = new float[] {0.75f, 0.25f};
    private bool _wasWounded = false;
    public override void ApplyDamage(float value, bool burn)
    {
        base.ApplyDamage(value, false);

        // Nothing more happens once dead, or after the game ends unless the hit is at least
        // DEATH_DAMAGE.
        if(_health <= 0 || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE))
            return;

        if(_prevHealth <= 0)
            _prevHealth = _healthMax;

        if(_phase == KING_PHASE.AIM_LOOP)
        {
            // Fraction of max health lost since the baseline, e.g. max 100, baseline 100 and
            // health 85 give 0.15.
            if ((_prevHealth - _health)/ _healthMax >= CONST.GENIE_MISS_TO_WOUND_RATE)
            {
                _phase = KING_PHASE.MISS;
                _time = 0;
                PlayAnim((int)_phase, _time);
                _prevHealth = _health;
                PlaySound(sounds[CONST.GENIE_SOUND_MISS]);
            }
        }
        else
        {
            if (((_prevHealth - _health)/ _healthMax) >= CONST.GENIE_IDLE_TO_WOUND_RATE)
            {
                // In IDLE the wound starts at once; in any other phase it is queued and taken when
                // that clip ends.
                if(_phase == KING_PHASE.IDLE)
                {
                    _phase = KING_PHASE.WOUND;
                    _time = 0;
                    PlayAnim((int)_phase, _time);
                    PlaySound(sounds[CONST.GENIE_SOUND_WOUND]);
                }
                else
                {
                    _wasWounded = true;
                }
            }
        }
        
        // At most one threshold per hit: falling from 80% to 10% in one hit passes 0.75 now and
        // 0.25 on the next damage.
        if(_dmg < _percent.Length && (_health / _healthMax) < _percent[_dmg])
        {
            _dmg++;
            ChangeState();
        }
    }

    protected override void ChangeState()
    {
        if (!smr)
            return;

        // Works on a copy of the current shared mesh, and the copy becomes sharedMesh, so the
        // second threshold shifts the UVs again, 0.5 in total.
        Mesh mesh = Instantiate(smr.sharedMesh)as Mesh;

                var uv = mesh.uv;
                int[] submeshIndices = mesh.GetIndices(1);
                for (int i = 0; i < uv.Length; ++i)
                {
                    // Vertices indexed by submesh 1 keep their UVs; every other vertex moves 0.25
                    // right in texture space.
                    if(System.Array.IndexOf(submeshIndices, i) < 0)
                        uv[i] += Vector2.right * 0.25f;
                }
                mesh.uv = uv;

        smr.sharedMesh = mesh;
    }


    protected override void Death()
    {
        CameraDebug.Shake();

        // Chooses between a full death (DEATH_START repeats, then DEATH_END) and RETIRE; both end
        // in GameOver(true).
        if (CONST.MUST_BOSS_DIE(BOSS_TYPE.KING, GameLogic.locationNumber, GameLogic.levelNumber))
        {
            _phase = KING_PHASE.DEATH_START;
        }
        else
        {
            _phase = KING_PHASE.RETIRE;
        }
        
        PlayAnim((int)_phase, _time);
        PlaySound(sounds[CONST.GENIE_SOUND_DEATH]);
    }

    /// <summary>
    /// The box spans 0.7 cell radii left to 0.4 right of the position, rising from it. Its height
    /// depends on phase, and WOUND also reaches 1.5 radii left.
    /// </summary>
    public override TorreNor.Box _GetCollider()
    {
        if(_phase == KING_PHASE.JUMP)
            return new TorreNor.Box(
                new Vector2(transform.position.x - 0.7f * CONST.CELL_RADIUS, transform.position.y),
                new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 2.5f * CONST.CELL_RADIUS));


        if(_phase == KING_PHASE.CRY)
            return new TorreNor.Box(
                new Vector2(transform.position.x - 0.7f * CONST.CELL_RADIUS, transform.position.y),
                new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 2.4f * CONST.CELL_RADIUS));


        if (_phase == KING_PHASE.WOUND)
            return new TorreNor.Box(
                new Vector2(transform.position.x - 1.5f * CONST.CELL_RADIUS, transform.position.y),
                new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 2.1f * CONST.CELL_RADIUS));

        return new TorreNor.Box(
            new Vector2(transform.position.x - 0.7f * CONST.CELL_RADIUS, transform.position.y),
            new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.8f * CONST.CELL_RADIUS));
    }
}

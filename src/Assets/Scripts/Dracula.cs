/*
 * Runs a boss as an animation state machine. Each time the current clip finishes, NextPhase picks
 * the next phase, and the phase's enum value doubles as the clip index into _animName. Normal
 * damage is ignored; only ApplyDamageBoss hurts the boss, and it triggers a rage clip at 75%, 50%
 * and 25% health while idle. Death starts either a death clip or a retire clip, and the phase
 * after either one ends the game.
 */
using UnityEngine;
using TorreNor;

public class Dracula : DefaultBoss {

  public AudioClip[] sounds;

  protected static readonly string[] _animName = new string[]{"idle", "idle1", "idle2", "idle3", "idle4", "death", "escape", "retire"};
  protected override string[] animName { get { return _animName; } }
  
  private DRACULA_PHASE _phase = DRACULA_PHASE.NO;

  public ParticleEmitter fx;
  
  private int _dmg = 0;
  private int _idleLoopCount = 0;
  
  private float[] _percent = new float[] { 0.75f, 0.5f, 0.25f};
  
  public override void Init() {
    base.Init();
    
    // A missing clip gets 0.5 seconds, so the phase still advances instead of spinning on a zero
    // length.
    animLength = new float[(byte)DRACULA_PHASE.ALL];
    for (byte i = 0; i < (byte)DRACULA_PHASE.ALL; i++) {
      if(anim[animName[i]]) {
        animLength[i] = anim[animName[i]].length;
      }
      else {
        animLength[i] = 0.5f;
      }
    }
    
    // Sets how many times plain idle repeats before a random variant plays, normally 6 to 11.
    _idleLoopCount = 6 + (int)(Random.value * 6);
    
    NextPhase();
  }

  protected override void PhaseUpdate() {
    // Skips base.PhaseUpdate. The time left over past the clip's end is carried into the next
    // clip, so no time is lost.
    if (_time >= animLength[_currentAnim]) {
      _time -= animLength[_currentAnim];
      NextPhase();
    }
  }

  private void NextPhase() {
    switch (_phase) {
      case DRACULA_PHASE.NO:
        _phase = DRACULA_PHASE.IDLE;
        break;
      case DRACULA_PHASE.IDLE:
        float randPhase = Random.value;
        if (--_idleLoopCount <= 0) {
          _idleLoopCount = 6 + (int)(Random.value * 6);
          // Each of IDLE_1, IDLE_2 and IDLE_4 gets about a third of the picks, with sound index 0,
          // 1 or 3 to match. IDLE_3 is kept for the rage reaction to damage.
          _phase = (randPhase < 0.33f) ? DRACULA_PHASE.IDLE_1: (randPhase < 0.66f) ? DRACULA_PHASE.IDLE_2: DRACULA_PHASE.IDLE_4;
          PlaySound(sounds[_phase == DRACULA_PHASE.IDLE_1? 0: (_phase == DRACULA_PHASE.IDLE_2)? 1: 3]);
        }
       break;
      case DRACULA_PHASE.IDLE_1:
      case DRACULA_PHASE.IDLE_2:
      case DRACULA_PHASE.IDLE_3:
      case DRACULA_PHASE.IDLE_4:
        _phase = DRACULA_PHASE.IDLE;
        break;
      case DRACULA_PHASE.DEATH:
        _phase = DRACULA_PHASE.DEATH_END;
        // The prefab field is replaced by the spawned copy, which is parented at the boss's
        // origin.
        fx = (ParticleEmitter)Instantiate(fx);
        fx.transform.parent = transform;
        fx.transform.localPosition = Vector3.zero;
        break;
      case DRACULA_PHASE.DEATH_END:
      case DRACULA_PHASE.RETIRE:
        GameLogic.GameOver(true);
        // Returns before PlayAnim because no clip follows the end of the game.
        return;
      case DRACULA_PHASE.ALL:
        Debug.LogError("CRITICAL ERROR!!!!");
        break;
    }
    
    PlayAnim((byte)_phase, _time);
  }

  /// <summary>
  /// Normal hits do nothing; damage arrives only through ApplyDamageBoss.
  /// </summary>
  public override void ApplyDamage(float value, bool burn) {}

  public override void ApplyDamageBoss(float value) {
    base.ApplyDamage(value, false);
    if (_health <= 0 || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE)) return;

    if (_dmg < _percent.Length && _health / _healthMax < _percent[_dmg]) {
      _dmg++;
      
      // Rage starts only from plain idle; a stage crossed during another variant is used up
      // without rage.
      if (_phase == DRACULA_PHASE.IDLE) {
        _phase = DRACULA_PHASE.IDLE_3;
        _time = 0;
        PlayAnim((byte)_phase, _time);
        PlaySound(sounds[(byte)DraculaSapeakersSounds.RAGE]);
      }
    }
  }
  
  protected override void Death() {
    Debug.Log("Dracula Death");
    if (CONST.MUST_BOSS_DIE(BOSS_TYPE.DRACULA, GameLogic.locationNumber, GameLogic.levelNumber)) {
      _phase = DRACULA_PHASE.DEATH;
    }
    else {
      _phase = DRACULA_PHASE.RETIRE;
    }
    _time = 0;
    // When this clip finishes, PhaseUpdate moves DEATH on to DEATH_END, or moves RETIRE straight
    // to game over.
    PlayAnim((byte)_phase, _time);
  }

  public override Box _GetCollider() {
    // The box reaches 0.7 cell radii to the left and 0.4 to the right of the boss, and is 1.8
    // radii tall.
    return new Box(new Vector2(transform.position.x - 0.7f            * CONST.CELL_RADIUS, transform.position.y),
                   new Vector2(transform.position.x + 0.4f            * CONST.CELL_RADIUS, transform.position.y + 1.8f * CONST.CELL_RADIUS));
  }
}

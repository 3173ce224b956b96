/*
 * Drives a boss purely through animations and sounds. Damage plays a wound clip each time health
 * crosses a 10% band, and swaps the mesh UVs to another texture quadrant at 75%, 50% and 25%
 * health. PhaseUpdate counts down the current one-shot clip, returns to idle, plays a sigh after
 * 15 idle seconds, and ends the game once the death or retire clip finishes. A static reference to
 * the live instance lets AirHelp play the attack clip from elsewhere.
 */
using UnityEngine;
using TorreNor;

public class Captain : DefaultBoss {

  private const float step = 0.1f;

  public AudioClip[] sounds;

  protected static readonly string[] _animName = new string[]{"idle", "idle4", "idle2", "idle3", "death", "retire"};
  protected override string[] animName { get { return _animName; } }
  
  /// <summary>
  /// Holds the last awakened instance for the static AirHelp. On destroy it is cleared only if it
  /// still points at this instance.
  /// </summary>
  private static Captain _this = null;

  private int _dmg = 0;
  
  /// <summary>
  /// Seconds left in the current one-shot clip; zero or less means the boss is free to play
  /// another.
  /// </summary>
  private float _animTimeLeft = 0;
  private float _timeIdle = 0f;
  
  private float[] _percent = new float[] { 0.75f, 0.5f, 0.25f};
  
  public override void Init() {
    base.Init();
    
    animLength = new float[animName.Length];
    // The bound of 6 matches the six names in _animName; a missing clip gets length 0.
    for (byte i = 0; i < 6; i++) {
      if(anim[animName[i]]) {
        animLength[i] = anim[animName[i]].length;
      }
      else {
        animLength[i] = 0f;
      }
    }
  }
  
  public override void Awake() {
    base.Awake();
    
    _this = this;
    
    PlayAnim((byte)CaptainAnims.IDLE, 0);
  }
  
  public override void OnDestroy() {
    if (_this == this) {
      _this = null;
    }
    base.OnDestroy();
  }

  public override void ApplyDamage(float value, bool burn) {
    // Counts the whole 10% bands of health left before the hit. Example: 100 of 100 gives 10, and
    // a hit down to 85 gives 8, so the wound clip plays.
    int countSteps = Mathf.FloorToInt(_health / healthMax / step);
    base.ApplyDamage(value, false);
    if (_health <= 0 || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE)) return;
    int countStepsAfterDamage = Mathf.FloorToInt(_health / healthMax / step);
    // A wound never interrupts a one-shot clip that is already running.
    if (countSteps != countStepsAfterDamage && _animTimeLeft <= 0) {
      _audio.audio.clip = sounds[(byte)CaptainSounds.WOUND];
      _audio.audio.Play();
      _animTimeLeft = PlayAnim((byte)CaptainAnims.WOUND, 0);
    }
    
    if (_dmg < _percent.Length && _health / _healthMax < _percent[_dmg]) {
      _dmg++;
      
      // _dmg is advanced before this check, so without a renderer the stage is still consumed.
      if (smr == null) return;
      
      // The mesh is copied so the UV shift does not change the shared asset. Each stage shifts the
      // previous copy, so the UVs move cumulatively to +0.5 x, then (0, 0.5), then (0.5, 0.5),
      // visiting four quadrants of the texture.
      Mesh m = (Mesh)Instantiate(smr.sharedMesh);
      Vector2[] uv = m.uv;
      for (int i = 0; i < uv.Length; i++) {
        switch (_dmg) {
          case 1: uv[i] += Vector2.right * 0.5f; break;
          case 2: uv[i] += new Vector2(-0.5f, 0.5f); break;
          case 3: uv[i] += Vector2.right * 0.5f; break;
        }
      }
      m.uv = uv;
      smr.sharedMesh = m;
    }
  }
  
  protected override void ChangeState() {}
  
  protected override void Death() {
    CameraDebug.Shake();
    if (CONST.MUST_BOSS_DIE(BOSS_TYPE.DEFAULT, GameLogic.locationNumber, GameLogic.levelNumber)) {
      _animTimeLeft = PlayAnim((byte)CaptainAnims.DEATH, 0);
    }
    else {
      _animTimeLeft = PlayAnim((byte)CaptainAnims.RETIRE, 0);
    }
  }

  protected override void PhaseUpdate() {
    base.PhaseUpdate();
    // After death, GameOver(true) is called once the death or retire clip has run out.
    if (_health <= 0) {
      _animTimeLeft -= Time.deltaTime;
      if (_animTimeLeft <= 0) {
        GameLogic.GameOver(true);
      }
    }
    else {
      if (_animTimeLeft > 0) {
        _animTimeLeft -= Time.deltaTime;
        if (_animTimeLeft <= 0) {
          PlayAnim((byte)CaptainAnims.IDLE, 0);
        }
      }
      else {
        _timeIdle += Time.deltaTime;
        // The idle timer advances only while no one-shot clip is playing.
        if (_timeIdle >= 15) {
          _animTimeLeft = PlayAnim((byte)CaptainAnims.IDLE3, 0);
          _timeIdle = 0;
          _audio.audio.clip = sounds[(byte)CaptainSounds.SIGH];
          _audio.audio.Play();
        }
      }
    }
  }
  
  public static void AirHelp() {
    // Does nothing when no instance is alive or it is in the middle of a clip.
    if (_this != null && _this._animTimeLeft <= 0) {
      _this._animTimeLeft = _this.PlayAnim((byte)CaptainAnims.IDLE2, 0);
      _this._audio.audio.clip = _this.sounds[(byte)CaptainSounds.ATTACK];
      _this._audio.audio.Play();
    }
  }
}

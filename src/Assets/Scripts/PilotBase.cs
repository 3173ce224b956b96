/*
 * Controls a flying enemy that crosses the field from right to left, drops soldier enemies over
 * randomly chosen columns, then flies off. Init picks which of six drop slots to use. PhaseUpdate
 * moves the enemy, checks each slot as it passes, and switches between moving, dropping, escaping
 * and falling, with the escape and the fall following parametric curves from a recorded start
 * point. When killed it tilts along its fall and explodes on touching a ground enemy. Slowdown,
 * poison and eating apply only while it is still in the move or drop phases.
 */
using UnityEngine;
using TorreNor;

public class PilotBase : BaseEnemy
{
  protected float _speed;
	protected static readonly string[] _animName = new string[]{"mov", "at", "death", "death_loop"};
	protected override string[] animName { get { return _animName; } }
	
	protected PILOT_PHASE _phase = PILOT_PHASE.NO;
  
  /// <summary>
  /// Slot counter, walked down from 6 toward 0 as the pilot moves left; the slot checked is the one
  /// just below this index.
  /// </summary>
  private int _descentIndex = 6;
  /// <summary>
  /// True for each slot where a soldier will be dropped.
  /// </summary>
  private bool[] descentPosition = new bool[6];

  private bool wasView = false;

	private Vector3 _startEscapePosition = Vector3.zero;
  private Vector3 _startEscapeVelocity = Vector3.zero;
  
  private Vector3 _startDeathPosition = Vector3.zero;
  private Vector3 _startDeathVelocity = Vector3.zero;
  
  /// <summary>
  /// Drops still to do; each undelivered drop is worth 80 points on death or retire.
  /// </summary>
  private int _descentCount;

  /// <summary>
  /// Original speeds of the first two clips, cached once so slowdown can halve them and later
  /// restore them.
  /// </summary>
  private float[] _animSpeed;

  public override void Init() {
    base.Init();

    animLength = new float[4];
    for (byte i = 0; i < 4; i++) {
      if(anim[_animName[i]]) {
        animLength[i] = anim[_animName[i]].length;
      }
      else {
        animLength[i] = 0f;
      }
    }
    
    // Any type other than Pilot uses the Baron settings.
    _descentCount = (this.GetType() == typeof(Pilot)) ? GameLogic.descentParameter.countPilot : GameLogic.descentParameter.countBaron;
    for (int i = 0; i < _descentCount; i++) {
      // Uses rejection sampling to get distinct slots. It needs _descentCount to be at most 6, or
      // no free slot remains to be found.
      for (;;) {
        int d = Random.Range(0, _descentIndex);
        if (!descentPosition[d]) {
          descentPosition[d] = true;
          break;
        }
      }
    }
  }
  
  public void Start() {
    _speed *= speedScale;
  }

  public override void Appearance() {
    transform.position = new Vector3(PathClass.XToCellCenterX(12f), PathClass.YToCellBottomY(0), 0.05f);
    StartMove();
    transform.localScale = Vector3.one * CONST.CHARACTER_SIZE_MULTIPLIER;
    EnemyDepthSort.AddFly(transform);
  }
  
  public override void OnDestroy() {
    base.OnDestroy();
    EnemyDepthSort.RemoveFly(transform);
  }
	
  protected override void PhaseUpdate() {
    switch (_phase) {
      case PILOT_PHASE.MOVE:
        // Steps left by _speed cells per second, scaled by GetCoef, which halves the speed while
        // slowed.
        transform.position -= _speed * Time.deltaTime * CONST.CELL_SIZE.x * Vector3.right * GetCoef();
        if (transform.position.x < PathClass.XToCellCenterX(-2f)) {
          // Destroy takes effect at the end of the frame, so the checks below still run this
          // frame.
          Destroy(gameObject);
        }
        // Slot checks happen in a one-column window. Example: with _descentIndex 6 the window
        // spans columns 8.25 to 9.25; entering it drops the index to 5 and decides slot 5, and the
        // window then moves to 7.25 to 8.25.
        if (transform.position.x < PathClass.XToCellCenterX(_descentIndex + 3.25f)) {
          if (transform.position.x > PathClass.XToCellCenterX(_descentIndex + 2.25f) && _descentIndex > 0) {
            // Once retiring, the pilot flies off at the next window instead of dropping.
            if (_retireStarted) {
              StartEscape();
            }
            else if (descentPosition[--_descentIndex]) {
              StartDescent((byte)_descentIndex);
            }
          }
        }
        if (!wasView) {
          if (transform.position.x < PathClass.XToCellCenterX(11f)) {
            wasView = true;
            // Reported only once, the first time the pilot passes column 11.
            GameLogic.ViewEnemy(this.GetType());
          }
        }
        break;
      case PILOT_PHASE.ESCAPE:
        Vector3 prevPosition = transform.position;
        // Parametric curve from the recorded start: constant leftward velocity plus a quadratic
        // term opposite in sign to the fall in DEATH_LOOP, with a smaller factor of 0.05.
        transform.position = _startEscapePosition + _startEscapeVelocity * _time - 0.05f * CONST.GRAVITY * _time * _time * CONST.CELL_SIZE.y;
        SetRotation(transform.position - prevPosition);
        if (transform.position.y >= PathClass.YToCellCenterY(-2)) {
          Destroy(gameObject);
        }
        break;
      case PILOT_PHASE.DESCENT:
        // After the drop clip ends, the pilot resumes moving, or flies off if no drops remain.
        // Either way control falls through, so the pilot keeps moving during the drop.
        if (_time > animLength[1]) {
          if (_descentCount <= 0) {
            StartEscape();
          }
          else {
            StartMove();
          }
        }
        goto case PILOT_PHASE.MOVE;
      case PILOT_PHASE.DEATH_START:
        // The one-shot death clip hands over to the looping one, and the fall continues in both.
        if (_time > animLength[2]) {
          _phase = PILOT_PHASE.DEATH_LOOP;
          PlayAnim(3, 0);
        }
        goto case PILOT_PHASE.DEATH_LOOP;
      case PILOT_PHASE.DEATH_LOOP:
        Vector3 prevPositionL = transform.position;
        // Falls along a parabola: leftward at the speed it had, plus 0.125 times gravity times
        // time squared.
        transform.position = _startDeathPosition + _startDeathVelocity * _time + 0.5f * 0.25f * CONST.GRAVITY * _time * _time * CONST.CELL_SIZE.y;
        SetRotation(transform.position - prevPositionL);
        if (transform.position.y <= PathClass.YToCellCenterY(9f)) {
          Destroy(gameObject);
        }
        // A circle set slightly left of the pilot; if it touches a ground enemy, the explosion
        // fires and the pilot is removed.
        if (IsCollisionCircleEnemy(new Circle(new Vector2(transform.position.x - 0.2f * CONST.CELL_RADIUS, transform.position.y), 0.4f * CONST.CELL_RADIUS)).isExist) {
          Boom.Show(transform.position, 1.3f * CONST.CELL_RADIUS, 5.1f, true, 0, true);
          CameraDebug.Shake();
          Destroy(gameObject);
        }
        break;
    }
  }
  
  private void StartMove() {
    _phase = PILOT_PHASE.MOVE;
    _time = 0;
    PlayAnim(0, _time);
  }
  
  private void StartDescent(byte position) {
    // The soldier type is a weighted coin flip: infantry with the descentParameter chance for
    // Pilot or Baron, otherwise dino soldier. The slot index is passed to the spawned enemy.
    JumpEnemy descentEnemy = (JumpEnemy)Enemies.DescentEnemy(Random.value < (this.GetType() == typeof(Pilot) ? GameLogic.descentParameter.infantryChansePilot : GameLogic.descentParameter.infantryChanseBaron)? ENEMY_TYPE.INFANTRY_EBOLA: ENEMY_TYPE.DINO_SOLDIER);
    descentEnemy.Appearance(true, position);
    _time = 0;
    PlayAnim(1, _time);
    _phase = PILOT_PHASE.DESCENT;
    _descentCount--;
  }
  
  private void StartEscape() {
    _startEscapePosition = transform.position;
    // Flies off leftward at 1.5 times its move speed.
    _startEscapeVelocity = -1.5f * Vector3.right * _speed * CONST.CELL_SIZE.x;
    _time = 0;
    PlayAnim(0, _time);
    _phase = PILOT_PHASE.ESCAPE;
  }
  
  protected override void StartDeath(bool burn) {
    base.StartDeath(burn);
    _startDeathPosition = transform.position;
    _startDeathVelocity = -Vector3.right * _speed * CONST.CELL_SIZE.x;
    _time = 0;
    _phase = PILOT_PHASE.DEATH_START;
    PlayAnim(2, _time);
    
    // Undelivered drops pay out. Example: three planned and one delivered gives 2 * 80 = 160
    // points.
    GameLogic.AddPoints(_descentCount * 80, "KILL DESCENT");
  }
  
  public override void StartRetire() {
    base.StartRetire();
    GameLogic.AddPoints(_descentCount * 80, "KILL DESCENT");
  }
  
  public override bool CanCollide() {
    // Relies on the order of PILOT_PHASE: the phases up to DESCENT are the flying ones, so a dying
    // pilot cannot be hit.
    return base.CanCollide() && (_phase <= PILOT_PHASE.DESCENT || _phase == PILOT_PHASE.ESCAPE);
  }

  public override Box _GetCollider() {
    // The flying box is 1.2 radii wide; otherwise a narrower box shifted left and down is used.
    if (_phase <= PILOT_PHASE.DESCENT) {
      return new Box(new Vector2(transform.position.x - 0.6f * CONST.CELL_RADIUS, transform.position.y - 0.2f * CONST.CELL_RADIUS),
                     new Vector2(transform.position.x + 0.6f * CONST.CELL_RADIUS, transform.position.y + 0.9f * CONST.CELL_RADIUS));
    }
    return new Box(new Vector2(transform.position.x - 0.6f * CONST.CELL_RADIUS, transform.position.y - 0.4f * CONST.CELL_RADIUS),
                   new Vector2(transform.position.x + 0.2f * CONST.CELL_RADIUS, transform.position.y + 0.7f * CONST.CELL_RADIUS));
  }
  
  /// <summary>
  /// Returns the first hit on a jump enemy that is not mid-descent, or on a plate enemy that can
  /// collide.
  /// </summary>
  protected virtual IntersectResult IsCollisionCircleEnemy(Circle collider) {
    IntersectResult result = IntersectResult.noExist;
		foreach (JumpEnemy e in JumpEnemy.all) {
      result = e.IsCollision(collider);
      if (!e.IsDescent() && result.isExist) return result;
    }
    foreach (PlateEnemy e in PlateEnemy.all) {
      result = e.IsCollision(collider);
      if (e.CanCollide() && result.isExist) return result;
    }
    return result;
	}

  protected void SetRotation(Vector3 velocity) {
    // Only leftward motion tilts the sprite. The angle is that of the reversed velocity, so a
    // velocity of (-1, -1) gives atan2(1, 1) = 45 degrees.
    if (velocity.x > 0) return;
    transform.eulerAngles = new Vector3(0, 0, Mathf.Rad2Deg * Mathf.Atan2(-velocity.y, -velocity.x));
  }
  
  public override bool Slowdown(float time) {
    if (_phase <= PILOT_PHASE.DESCENT) {
      return base.Slowdown(time);
    }
    return false;
  }

  private void SaveDefaultValues() {
    // Cached only once, so repeated slowdowns do not capture speeds that are already halved.
    if (_animSpeed == null) {
      _animSpeed = new float[] { anim[animName[0]].speed, anim[animName[1]].speed};
    }
  }

  protected override void SetSlowdownEffect() {
    SaveDefaultValues();
    base.SetSlowdownEffect();

    anim[animName[0]].speed = _animSpeed[0] * 0.5f;
    anim[animName[1]].speed = _animSpeed[1] * 0.5f;
  }

  public override void Poison(float time) {
    if (_phase <= PILOT_PHASE.DESCENT) {
      base.Poison(time);
    }
  }

  protected override void SetDefaultEffect() {
    base.SetDefaultEffect();

    // Skipped if no slowdown ever cached the original speeds.
    if (_animSpeed != null) {
      anim[animName[0]].speed = _animSpeed[0];
      anim[animName[1]].speed = _animSpeed[1];
    }
  }

  protected override float GetCoef() {
    float coef = base.GetCoef();
    if (_slowdownTime > 0) {
      if (_phase == PILOT_PHASE.MOVE || _phase == PILOT_PHASE.DESCENT) {
        // Move and drop use a fixed half speed while slowed, replacing the base coefficient.
        coef = 0.5f;
      }
    }
    return coef;
  }

  public override bool CanEat() {
    return base.CanEat() && _phase <= PILOT_PHASE.DESCENT;
  }

  public override void StartEat() {
    base.StartEat();
    // Freezes the current clip in place while the pilot is being eaten.
    anim[animName[_currentAnim]].speed = 0f;
  }

  public override void ApplyDamage(float value, bool burn) {
    if (_health <= 0 || _isEating || (GameLogic.isEnd && value < Enemies.DEATH_DAMAGE)) return;
    // The early return already rules out dead and eaten, so this is true exactly when the pilot is
    // slowed. A kill while slowed counts toward the PILOT_SLOW achievement.
    bool isLive = _health > 0 && !_isEating && _slowdownTime > 0;
    base.ApplyDamage(value, burn);
    if (isLive && _health <= 0) {
      APvDZ_Progress.IncParam(ACHIEVEMENT.PILOT_SLOW);
    }
  }
}

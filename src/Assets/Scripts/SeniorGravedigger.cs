/*
 * A jumping enemy that starts out carrying a PlateEnemy, which soaks up its hits. While _isItem is
 * true, animation indices are remapped to the carrying set and the collider is larger. Near
 * columns 8 to 6 it may start a special that throws the plate toward _nextNode.y; if the plate
 * breaks first, the kill is counted for PlateEnemy and the animation shifts back to the plain set,
 * keeping its progress. After either, it takes damage as a plain JumpEnemy.
 */
using UnityEngine;

public class SeniorGravedigger : JumpEnemy
{
    public PlateEnemy plate;
    private bool _isItem = true;
    
    public override void Init()
    {
        base.Init();
        // Set after base.Init so that this health replaces the base value.
        _healthMax = _health = 7.5f;

        // Base length is 1 / 0.5 = 2 seconds, ±15% at random, divided by the difficulty
        // multiplier. For example, complexity 2 gives 2 / 1.4 ≈ 1.43 s. The next line sets the
        // clip speed so one loop lasts exactly that long.
        animLength[(int)JUMP_ENEMY_ANIM.MOVE] = (1f + (UnityEngine.Random.value * 2f - 1f) * 0.15f) / 0.5f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
        anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE];

        animLength[(int)JUMP_ENEMY_ANIM.MOVE_2] = (1f + (UnityEngine.Random.value * 2f - 1f) * 0.15f) / 0.5f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
        anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].speed = anim[_animName[(int)JUMP_ENEMY_ANIM.MOVE_2]].length / animLength[(int)JUMP_ENEMY_ANIM.MOVE_2];
    }

    /// <summary>
    /// The carrying box reaches 1.6 cell radii up and 0.6 to the left. When not carrying, the box
    /// is 1.3 tall, or raised to span 0.3–1.6 while jumping.
    /// </summary>
    public override TorreNor.Box _GetCollider()
    {
        if(_isItem)
        {
            return new TorreNor.Box(
                new Vector2(transform.position.x - .6f * CONST.CELL_RADIUS, transform.position.y),
                new Vector2(transform.position.x + .4f * CONST.CELL_RADIUS, transform.position.y + 1.6f * CONST.CELL_RADIUS)
            );
        }
        if(!_isItem && _phase == JUMP_ENEMY_PHASE.JUMP)
        {
            return new TorreNor.Box(
                new Vector2(transform.position.x - .5f * CONST.CELL_RADIUS, transform.position.y + .3f * CONST.CELL_RADIUS),
                new Vector2(transform.position.x + .4f * CONST.CELL_RADIUS, transform.position.y + 1.6f * CONST.CELL_RADIUS)
            );
        }
        return new TorreNor.Box(
                new Vector2(transform.position.x - .5f * CONST.CELL_RADIUS, transform.position.y),
                new Vector2(transform.position.x + .4f * CONST.CELL_RADIUS, transform.position.y + 1.3f * CONST.CELL_RADIUS)
            );
    }

    protected override float PlayAnim(int anim, float time, bool blend)
    {
        if(_isItem)
        {
            // Shifts 2–5 to 6–9, 12–13 to 14–15 and 16–17 to 18–19. ApplyDamage undoes exactly
            // these ranges when the plate breaks, so both must change together.
            if(anim >= 2 && anim <= 5)
            {
                anim += 4;
            }
            else if(anim >= 12 && anim <= 13)
            {
                anim += 2;
            }
            else if(anim >= 16 && anim <= 17)
            {
                anim += 2;
            }
        }
        return base.PlayAnim(anim, time, blend);
    }

    /// <summary>
    /// Starts the escape directly with the jump-start animation, without calling the base.
    /// </summary>
    protected override void StartEscape()
    {
        _phase = JUMP_ENEMY_PHASE.ESCAPE_START;
        PlayAnim((int)JUMP_ENEMY_ANIM.JUMP_START, _time);
    }

    protected override bool StartSpecial()
    {
        // Only while carrying: column 8 succeeds 45% of the time, column 7 75%, and column 6
        // always, and plate.Prepare must also succeed.
        if (_isItem && ((_nextNode.x == 8 && UnityEngine.Random.value < 0.45f) || (_nextNode.x == 7 && UnityEngine.Random.value < 0.75f) || _nextNode.x == 6))
        {
            if (plate.Prepare())
            {
                // Cleared before PlayAnim so the special animation is not shifted into the
                // carrying set.
                _isItem = false;
                _phase = JUMP_ENEMY_PHASE.SPECIAL_START;
                PlayAnim((int)JUMP_ENEMY_ANIM.SPECIAL_START, _time);
                return true;
            }
        }
        return false;
    }

    protected override void StartSpecialEnd()
    {
        base.StartSpecialEnd();
        // Moved to the enemy's parent so that once thrown the plate no longer follows the enemy.
        plate.transform.parent = transform.parent;
        plate.renderer.enabled = true;
        plate.Throw(_nextNode.y);
    }

    public override void ApplyDamage(float value, bool burn)
    {
        // The body takes the damage when not carrying, during SPECIAL_START or ATTACK_START, for
        // hits over 1000, or at game end. Otherwise the plate absorbs the hit.
        if (!_isItem || _phase == JUMP_ENEMY_PHASE.SPECIAL_START || _phase == JUMP_ENEMY_PHASE.ATTACK_START || value > 1000f || GameLogic.isEnd)
        {
            base.ApplyDamage(value, burn);
            return;
        }

        float before = plate.health / plate.healthMax;
        plate.ApplyDamage(value, burn);
        // Runs only on the hit that takes the plate from at least half health to below half. It
        // shifts the UVs a quarter of the texture to the right on a copy of the mesh, so the
        // shared asset is left unchanged.
        if(before >= .5f && plate.health / plate.healthMax < .5f)
        {
            Mesh mesh = (Mesh)Instantiate(smrAdd[1].sharedMesh);
            Vector2[] uv = mesh.uv;
            for (int i = 0; i < uv.Length; i++)
            {
                uv[i] += Vector2.right * .25f;
            }
            mesh.uv = uv;
            smrAdd[1].sharedMesh = mesh;
        }

        if(plate.health <= 0f)
        {
            GameLogic.DeathEnemy(typeof(PlateEnemy), pointsMul);
            _isItem = false;

            // Keeps the animation's progress. For example, 40% through index 7 continues at 40% of
            // index 3's length, so the switch does not jump.
            float normalizedTime = _time / animLength[_currentAnim];
            if(_currentAnim >= 6 && _currentAnim <= 9)
            {
                _currentAnim -= 4;
            }
            else if(_currentAnim >= 14 && _currentAnim <= 15)
            {
                _currentAnim -= 2;
            }
            else if(_currentAnim >= 18 && _currentAnim <= 19)
            {
                _currentAnim -= 2;
            }
            _time = normalizedTime * animLength[_currentAnim];
            PlayAnim(_currentAnim, _time, false);

            GameObject effect = (GameObject)Instantiate(Prefabs.fertelizerEffect[5]);
            effect.transform.parent = transform.parent;
            effect.transform.position = transform.position + new Vector3(-.3f * CONST.CELL_RADIUS, CONST.CELL_RADIUS, -1f);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Counts ICE_GRAVE when it is destroyed while frozen and eating.
        if(_freezeTime > 0f && _isEating) APvDZ_Progress.IncParam(ACHIEVEMENT.ICE_GRAVE);
    }
}

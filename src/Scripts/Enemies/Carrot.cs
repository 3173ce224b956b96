/*
 * Sets up a 7-health jump enemy that never attacks, eats or collides with pumpkins, ignores hits
 * of 5000 or more and reports its death to Enemies. On level location 3 it also shows hint 12 when
 * its death moves from DEATH_START to DEATH_LOOP.
 */
using UnityEngine;

public class Carrot : JumpEnemy
{
    public override void Init()
    {
        base.Init();

		_healthMax = _health = 7f;

        // The death start lasts between 0.85/1.5 ≈ 0.57 and 1.15/1.5 ≈ 0.77 seconds, and the speed
        // fits the clip to it: a 1-second clip given 0.667 s plays at 1.5.
        animLength[(int)JUMP_ENEMY_PHASE.DEATH_START] = (1f + (Random.value * 2f - 1f) * 0.15f) / 1.5f;
        anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_START]].speed = anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_START]].length / animLength[(int)JUMP_ENEMY_PHASE.DEATH_START];
    }

    public override TorreNor.Box _GetCollider()
    {
        return new TorreNor.Box(
            new Vector2(transform.position.x - 0.2f * CONST.CELL_RADIUS, transform.position.y),
            new Vector2(transform.position.x + 0.4f * CONST.CELL_RADIUS, transform.position.y + 1.2f * CONST.CELL_RADIUS));
    }

    protected override bool CanAttack()
    {
        return false;
    }

    protected override void StartDeath(bool burn)
    {
        Enemies.KillCarrot();
        base.StartDeath(burn);
    }

    protected override void NextPhase(bool blend)
    {
        // Captured before base.NextPhase changes _phase, so this one transition can be detected.
        bool isDeathStart = _phase == JUMP_ENEMY_PHASE.DEATH_START;

        base.NextPhase(blend);

        if(isDeathStart && _phase == JUMP_ENEMY_PHASE.DEATH_LOOP && GameLogic.levelLocationNumber == 3)
        {
            ((InterfaceAPvDZ)InputManager.Interface).SetHint(12);
        }
    }

    protected override void ChangeState()
    {
        if (!smr)
            return;

        Mesh mesh = Instantiate(smr.sharedMesh)as Mesh;

        var uv = mesh.uv;

        for (int i = 0; i < uv.Length; ++i)
        {
            uv[i] += new Vector2(0.497f, -0.069f);
        }

        mesh.uv = uv;
        smr.sharedMesh = mesh;
    }

    public override bool CanEat()
    {
        return false;
    }

    public override bool PumpkinCollide(Node node)
    {
        return false;
    }

    public override void ApplyDamage(float value, bool burn)
    {
        if(value < 5000)
            base.ApplyDamage(value, burn);
    }

    public override void StartRetire()
    {
        // Clears the flag instead of running the base retire.
        _retireStarted = false;
    }
}

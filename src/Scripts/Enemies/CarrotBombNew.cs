/*
 * Sets up a 7-health jump enemy that starts with _back set, attacks only when heading for end node
 * 3, and cannot eat or hit pumpkins. On death it shows an explosion and destroys itself instead of
 * running the base death.
 */
using UnityEngine;

public class CarrotBombNew : JumpEnemy
{
    public override void Init()
    {
        base.Init();

		_healthMax = _health = 7f;

        // Same randomised death-start timing as Carrot, about 0.57 to 0.77 seconds.
        animLength[(int)JUMP_ENEMY_PHASE.DEATH_START] = (1f + (Random.value * 2f - 1f) * 0.15f) / 1.5f;
        anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_START]].speed = anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_START]].length / animLength[(int)JUMP_ENEMY_PHASE.DEATH_START];
		
        _back = true;
    }

    public override TorreNor.Box _GetCollider()
    {
        return new TorreNor.Box( 
                            new Vector2(transform.position.x - 0.4f * CONST.CELL_RADIUS, transform.position.y),
                            new Vector2(transform.position.x + 0.2f * CONST.CELL_RADIUS, transform.position.y + 1.2f * CONST.CELL_RADIUS));
    }

    protected override bool CanAttack()
    {
        return _nextNode == Node.endNodes[3];
    }

    protected override void StartDeath(bool burn)
    {
        // Skips base.StartDeath, so none of the death animation phases run.
        Boom.Show(transform.position, 1.3f * CONST.CELL_RADIUS, 5.1f, true, 0, true);
        Destroy(gameObject);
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
}

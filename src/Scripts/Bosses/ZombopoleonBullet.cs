/*
 * Moves a projectile in one of two ways. After Shot it arcs over 0.5 seconds onto one of two
 * targets, damages it and shows an explosion. After Fall alone it has no target, drops for one
 * second and is destroyed without effect.
 */
using UnityEngine;

public class ZombopoleonBullet : BaseEnemy
{
    Vector3 _startPosition = Vector3.zero;
    int _target = -1;
    public void Shot()
    {
        // Fall sets the start point at depth -7 and resets time; the target is chosen afterwards
        // by the same rule as the king's bullet.
        Fall();

        if (!Fertilizer.CanAttack(0))
        {
            if (Fertilizer.CanAttack(1))
                _target = 1;
        }
        else
        {
            if (!Fertilizer.CanAttack(1) && Fertilizer.CanAttack(0))
                _target = 0;
        }

        if(_target < 0)
            _target = Random.value < 0.5f ? 0 : 1;
    }

    public void Fall()
    {
        _startPosition = transform.position;
        _startPosition.z = -7;
        transform.position = _startPosition;
        _time = 0;
    }

    protected override void PhaseUpdate()
    {
        float t;

        if(_target >= 0)
        {
            t = _time / (0.5f);
            transform.position = (1f - t) * _startPosition + (t * PathClass.XYToCellBottom(2f, 4f + 2f * _target)) + Vector3.up * (1 - t) * t * CONST.CELL_SIZE.y * (1f + 2f * _target);
        }
        else
        {
            t = _time / (1f);
            // Untargeted drop: 4 cell heights times time squared downward and one cell width per
            // second leftward, so at time 1 it is 4 cells down and 1 left.
            transform.position = _startPosition - 4 * Vector3.up * CONST.CELL_SIZE.y * _time * _time - Vector3.right * _time *  CONST.CELL_SIZE.x;
        }

        if(t >= 1)
        {
            Destroy(gameObject);

            if(_target >= 0)
            {
                Fertilizer.MakeDamage((byte)_target);
                Boom.Show(transform.position, CONST.CELL_RADIUS * 2, 4.1f, false, 0, false);
            }
        }
    }

    public override TorreNor.Box _GetCollider()
    {
        return new TorreNor.Box(new Vector2(transform.position.x, transform.position.y),
                                new Vector2(transform.position.x, transform.position.y));
    }
}

/*
 * Enemy that sits on a grid node with a pulsing scale, then flies at one of two Fertilizer
 * targets. Stay starts the STAY phase and depth sorting. PhaseUpdate, timed by _time, switches to
 * FLY after 6 seconds and destroys the object 2 seconds into the flight, damaging the target if
 * one was chosen. Only while staying can the rocket collide, be eaten or be hit by a pumpkin.
 * Killing it explodes it and counts achievement progress.
 */
using UnityEngine;
using System;

public class PyrotechnistRocket : BaseEnemy
{
    public Node node;
    /// <summary>
    /// Row used for depth sorting; Stay sets it.
    /// </summary>
    private int _y;
    protected ROCKET_PHASE _phase = ROCKET_PHASE.NO;
    private Vector3 _startFlyPosition, _endFlyPosition;
    private Vector3 _startScale = Vector3.zero;
    public ParticleSystem stars;
    public ParticleEmitter fire;
    public AudioClip sound;

    /// <summary>
    /// Chosen target: 0 or 1 selects a Fertilizer, and 2 means no target and no damage when the
    /// flight ends.
    /// </summary>
    private byte _target = 2;

    public override void Awake()
    {
        base.Awake();
        stars.Stop();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        EnemyDepthSort.RemoveItem(this);
        if (node != null)
        {
            node.isBusy = false;
            node = null;
        }
    }

    public override void Init()
    {
        base.Init();
        _healthMax = _health = 3f;
    }

    public override int GetY()
    {
        return _y;
    }

    public void Stay(int y)
    {
        _time = 0f;
        _phase = ROCKET_PHASE.STAY;
        _startScale = transform.localScale;
        _y = y;
        EnemyDepthSort.AddItem(this);
        stars.Play();
    }

    protected override void PhaseUpdate()
    {
        switch (_phase)
        {
            case ROCKET_PHASE.STAY:
                // If retirement starts while the rocket is staying, it explodes in place instead
                // of flying.
                if(_retireStarted)
                {
                    Destroy(gameObject);
                    Boom.Show(transform.position, 1.3f * CONST.CELL_RADIUS, 5.1f, true, 0, true);
                    return;
                }
                if(_time >= 6f)
                {
                    Fly();
                }
                else
                {
                    Vector3 s = _startScale;
                    // The width swings between 1.0 and 1.4 times the starting width. 9 pi over 6
                    // seconds gives 4.5 full cycles, ending at 1.4 when the flight begins.
                    s.x *= 1.2f - 0.2f * Mathf.Cos(_time / 6f * Mathf.PI * 9f);
                    transform.localScale = s;
                }
                break;
            case ROCKET_PHASE.FLY:
                if(_time >= 2f)
                {
                    Destroy(gameObject);
                    // Damage is dealt only for targets 0 and 1; the blast is centered on cell (2,
                    // 4 + 2 * target).
                    if(_target < 2)
                    {
                        Boom.Show(PathClass.XYToCellCenter(2f, 4f + 2f * _target), 2f * CONST.CELL_RADIUS, 4.1f, false, 0, false);
                        Fertilizer.MakeDamage(_target);
                    }
                }
                else
                {
                    // t3 is t cubed, so the rocket starts slowly and speeds up. The added term (1
                    // - t3) * t3 peaks at 0.25 when t3 is 0.5, which lifts the path up to 3.75
                    // cells above the straight line. Pitch turns from 350 to 180 degrees along the
                    // same curve.
                    float t = Mathf.Clamp(_time / 2f, 0f, 1f);
                    float t3 = t * t * t;
                    Vector3 position = t3 * _endFlyPosition + (1f - t3) * _startFlyPosition;
                    position += (1f - t3) * t3 * Vector3.up * CONST.CELL_SIZE.y * 15f;
                    position.z = transform.position.z;
                    transform.position = position;

                    Vector3 rotate = new Vector3(t3 * 180f + (1f - t3) * 350f, 90f, 270f);
                    transform.localRotation = Quaternion.Euler(rotate);
                }
                break;
        }
    }

    private void Fly()
    {
        _time = 0f;
        _phase = ROCKET_PHASE.FLY;
        _startFlyPosition = transform.position;
        // Target 0 is taken when it can be attacked and either a coin flip allows it or target 1
        // cannot be attacked. Otherwise target 1 is taken when possible. Failing both, the rocket
        // flies to cell (5, -2) and _target stays 2.
        if (Fertilizer.CanAttack(0) && (UnityEngine.Random.value > 0.5f || !Fertilizer.CanAttack(1)))
        {
            _target = 0;
            _endFlyPosition = PathClass.XYToCellCenter(2f, 3f); 
        }
        else if (Fertilizer.CanAttack(1))
        {
            _target = 1;
            _endFlyPosition = PathClass.XYToCellCenter(2f, 5f);
        }
        else _endFlyPosition = PathClass.XYToCellCenter(5f, -2f);
        // Frees the node so another enemy can use it once the rocket leaves.
        if (node != null)
        {
            node.isBusy = false;
            node = null;
        }
        stars.Stop();
        fire.emit = true;

        PlaySound(sound);
    }

    public override bool CanCollide()
    {
        return _phase == ROCKET_PHASE.STAY;
    }

    public override TorreNor.Box _GetCollider()
    {
        // While staying, the hit box is half a cell radius wide and 1.25 radii tall above the base
        // point; in flight it shrinks to a single point.
        if(_phase == ROCKET_PHASE.STAY)
        {
            return new TorreNor.Box(
                new Vector2(transform.position.x - .25f * CONST.CELL_RADIUS, transform.position.y),
                new Vector2(transform.position.x + .25f * CONST.CELL_RADIUS, transform.position.y + 1.25f * CONST.CELL_RADIUS)
            );
        }
        else
        {
            return new TorreNor.Box(
                new Vector2(transform.position.x, transform.position.y),
                new Vector2(transform.position.x, transform.position.y)
            );
        }
    }

    protected override void StartDeath(bool burn)
    {
        Destroy(gameObject);
        // Adds one achievement step for each unit of the count that Boom.Show returns.
        int count = Boom.Show(transform.position, 1.3f * CONST.CELL_RADIUS, 5.1f, true, 0, true);
        while (--count >= 0) APvDZ_Progress.IncParam(ACHIEVEMENT.WICK);

        GameLogic.DeathEnemy(GetType(), pointsMul);
    }

    public override bool PumpkinCollide(Node node)
    {
        if(_phase == ROCKET_PHASE.STAY)
        {
            // A hit when this rocket's node lies within one cell of the given node in both x and
            // y, which is a 3x3 area.
            return this.node.x <= node.x + 1 && this.node.x >= node.x - 1 && this.node.y <= node.y + 1 && this.node.y >= node.y - 1;
        }
        else
        {
            return false;
        }
    }

    public override bool CanEat()
    {
        return base.CanEat() && _phase == ROCKET_PHASE.STAY;
    }
}

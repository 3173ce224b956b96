using UnityEngine;
using System;

public class PyrotechnistRocket : BaseEnemy
{
    public Node node;
    private int _y;
    protected ROCKET_PHASE _phase = ROCKET_PHASE.NO;
    private Vector3 _startFlyPosition, _endFlyPosition;
    private Vector3 _startScale = Vector3.zero;
    public ParticleSystem stars;
    public ParticleEmitter fire;
    public AudioClip sound;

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
                    s.x *= 1.2f - 0.2f * Mathf.Cos(_time / 6f * Mathf.PI * 9f);
                    transform.localScale = s;
                }
                break;
            case ROCKET_PHASE.FLY:
                if(_time >= 2f)
                {
                    Destroy(gameObject);
                    if(_target < 2)
                    {
                        Boom.Show(PathClass.XYToCellCenter(2f, 4f + 2f * _target), 2f * CONST.CELL_RADIUS, 4.1f, false, 0, false);
                        Fertilizer.MakeDamage(_target);
                    }
                }
                else
                {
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
        int count = Boom.Show(transform.position, 1.3f * CONST.CELL_RADIUS, 5.1f, true, 0, true);
        while (--count >= 0) APvDZ_Progress.IncParam(ACHIEVEMENT.WICK);

        GameLogic.DeathEnemy(GetType(), pointsMul);
    }

    public override bool PumpkinCollide(Node node)
    {
        if(_phase == ROCKET_PHASE.STAY)
        {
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

public class SeniorGravedigger : JumpEnemy
{
    public PlateEnemy plate;
    private bool _isItem = true;
    
    public override void Init()
    {
        base.Init();
        _healthMax = _health = 7.5f;

        animLength[2] = (1f + (UnityEngine.Random.value * 2f - 1f) * 0.15f) / 0.5f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
        anim[_animName[2]].speed = anim[_animName[2]].length / animLength[2];

        animLength[6] = (1f + (UnityEngine.Random.value * 2f - 1f) * 0.15f) / 0.5f / CONST.JUMP_SPEED_MUL[APvDZ_Progress.complexity + 2];
        anim[_animName[6]].speed = anim[_animName[6]].length / animLength[6];
    }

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

    protected override void StartEscape()
    {
        _phase = JUMP_ENEMY_PHASE.ESCAPE_START;
        PlayAnim(3, _time);
    }

    protected override bool StartSpecial()
    {
        if (_isItem && ((_nextNode.x == 8 && UnityEngine.Random.value < 0.45f) || (_nextNode.x == 7 && UnityEngine.Random.value < 0.75f) || _nextNode.x == 6))
        {
            if (plate.Prepare())
            {
                _isItem = false;
                _phase = JUMP_ENEMY_PHASE.SPECIAL_START;
                PlayAnim(10, _time);
                return true;
            }
        }
        return false;
    }

    protected override void StartSpecialEnd()
    {
        base.StartSpecialEnd();
        plate.transform.parent = transform.parent;
        plate.renderer.enabled = true;
        plate.Throw(_nextNode.y);
    }

    public override void ApplyDamage(float value, bool burn)
    {
        if (!_isItem || _phase == JUMP_ENEMY_PHASE.SPECIAL_START || _phase == JUMP_ENEMY_PHASE.ATTACK_START || value > 1000f || GameLogic.isEnd)
        {
            base.ApplyDamage(value, burn);
            return;
        }

        float before = plate.health / plate.healthMax;
        plate.ApplyDamage(value, burn);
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

            GameObject o = (GameObject)Instantiate(Prefabs.fertelizerEffect[5]);
            o.transform.parent = transform.parent;
            o.transform.position = transform.position + new Vector3(-.3f * CONST.CELL_RADIUS, CONST.CELL_RADIUS, -1f);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if(_freezeTime > 0f && _isEating) APvDZ_Progress.IncParam(ACHIEVEMENT.ICE_GRAVE);
    }
}

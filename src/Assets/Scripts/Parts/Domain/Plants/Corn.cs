/*
 * Corn plant that throws CornAmmo toward the aim point and, once upgraded past level 1, marks each
 * third shot as super. The head eases toward the aim during AIM_START, tracks it from AIM_LOOP
 * through DETACHMENT, and eases back during ATTACK_END. At RELOAD_END, NextPhase resets the shot
 * counter and shifts UVs on a per-instance copy of the head mesh so the head shows when the next
 * shot will be super. _isSuper records whether that UV shift is applied, so NextPhase and
 * AfterUpgrade always undo it exactly once.
 */
using UnityEngine;

public class Corn : BasePlant
{
    protected int _ammoNumber;
    private bool _isSuper;

    public SkinnedMeshRenderer head;
    private Mesh _mesh;

    public override void Init()
    {
        param = new PlantParameter(0, 10, 1, 0, 0.3f);
        base.Init();
        // Doubles the aim-hold phase after base.Init() has run, so this plant stays in AIM_LOOP
        // twice as long as its base setting.
        param.phaseLength[(int)PLANT_PHASE.AIM_LOOP] *= 2f;
    }

    protected override void RotateHead()
    {
        Vector3 headRotation = head_.localRotation.eulerAngles;
        Vector3 aim = _aimPosition - (Vector2) mouth.transform.position;
        // Atan2 in degrees lies in [-180, 180], so this lies in [255, 615]; aiming straight right
        // gives 435, the same as 75 degrees.
        float desiredHeadRotationY = -Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg + 75 + 360;

        if (_phase == PLANT_PHASE.AIM_START && param.phaseLength[(int) _phase] > 0)
        {
            // k runs from 0 to 1 over the phase, blending the current yaw into the aim yaw; the
            // length check above avoids dividing by zero.
            float k = _time / param.phaseLength[(int) _phase];
            headRotation.y = desiredHeadRotationY * k + (1.0f - k) * headRotation.y;
        }
        else if (PLANT_PHASE.AIM_LOOP <= _phase && _phase <= PLANT_PHASE.DETACHMENT)
        {
            headRotation.y = desiredHeadRotationY;
        }
        else if (_phase == PLANT_PHASE.ATTACK_END && param.phaseLength[(int) _phase] > 0)
        {
            float k = _time / param.phaseLength[(int) _phase];
            // Reverse blend: at k = 0 the head still faces the aim, at k = 1 it holds the current
            // yaw.
            headRotation.y = (1.0f - k) * desiredHeadRotationY + k * headRotation.y;
        }

        head_.localRotation = Quaternion.Euler(headRotation);
    }
    
    public override BaseAmmo MakeShot()
    {
        CornAmmo ret = (CornAmmo)base.MakeShot();
        // Pre-increment, so the third shot since the last reset is the one checked; it is only
        // super when the upgrade value exceeds 1.
        if (++_ammoNumber >= 3)
            ret.isSuper = _upgradeValue > 1;
        ret.Throw((_aimPosition - (Vector2) mouth.transform.position).normalized * 10);
        return ret;
    }
    
    public override void ShowAim()
    {
        if (_phase != PLANT_PHASE.AIM_LOOP) return;

        Prefabs.mat.SetPass(0);

        Vector3 dir = (_aimPosition - (Vector2) mouth.transform.position).normalized;
        float dist = 0;
        // Half the side of each dot quad, scaled with character size.
        float rectWidth = 0.08f*CONST.CHARACTER_SIZE_MULTIPLIER;
        GL.Begin(GL.QUADS);
        GL.Color(Color.white);
        while (true)
        {
            // Dots are spaced 0.45 units apart along the aim line.
            dist += 0.45f;
            Vector3 pos = PathClass.CalculatePositionLine(mouth.transform.position, dir, dist);
            // Drawing stops at the first point past x = 5 or outside y in [-4, 4].
            if (pos.x > 5f || pos.y < -4f || pos.y > 4f)
                break;

            GL.TexCoord(new Vector3(0f, 0f, 0f));
            GL.Vertex3(pos.x - rectWidth, pos.y - rectWidth, 0f);
            GL.TexCoord(new Vector3(0f, 1f, 0f));
            GL.Vertex3(pos.x - rectWidth, pos.y + rectWidth, 0f);
            GL.TexCoord(new Vector3(1f, 1f, 0f));
            GL.Vertex3(pos.x + rectWidth, pos.y + rectWidth, 0f);
            GL.TexCoord(new Vector3(1f, 0f, 0f));
            GL.Vertex3(pos.x + rectWidth, pos.y - rectWidth, 0f);
        }

        GL.End();
    }
    
    protected override void NextPhase(bool blend)
    {
        base.NextPhase(blend);
        if (_phase == PLANT_PHASE.RELOAD_END)
        {
            // Restarts the three-shot cycle only after the third shot has been made.
            if (_ammoNumber >= 3)
                _ammoNumber = 0;
            if (_mesh == null)
                _mesh = (Mesh)Instantiate(head.sharedMesh);
            if (_upgradeValue > 1)
            {
                // Undo an applied super look first, so the offset is never added twice.
                if (_isSuper)
                {
                    Vector2[] uvs = _mesh.uv;
                    for (int i = 55; i < 61; i++)
                    {
                        uvs[i] -= new Vector2(0.044f, -0.83f);
                    }
                    _mesh.uv = uvs;
                    _isSuper = false;
                    head.sharedMesh = _mesh;
                }
                // When the next shot will be the third, e.g. after two shots (_ammoNumber = 2),
                // shift UVs 55 to 60 to show the super look.
                if (_ammoNumber + 1 >= 3 && !_isSuper)
                {
                    Vector2[] uvs = _mesh.uv;
                    for (int i = 55; i < 61; i++)
                    {
                        uvs[i] += new Vector2(0.044f, -0.83f);
                    }
                    _mesh.uv = uvs;
                    _isSuper = true;
                    head.sharedMesh = _mesh;
                }
            }
        }
    }

    public override void StartReload()
    {
        // Forces the phase so NextPhase applies its transition from RELOAD_START.
        _phase = PLANT_PHASE.RELOAD_START;
        NextPhase(false);
    }
    
    public override void AfterUpgrade()
    {
        base.AfterUpgrade();
        // If the upgrade value drops to 1 or below while the super look is applied, the UV offset
        // is removed.
        if (_upgradeValue <= 1 && _isSuper)
        {
            Vector2[] uvs = _mesh.uv;
            for (int i = 55; i < 61; i++)
            {
                uvs[i] -= new Vector2(0.044f, -0.83f);
            }
            _mesh.uv = uvs;
            _isSuper = false;
            head.sharedMesh = _mesh;
        }
    }
}

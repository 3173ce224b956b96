/*
 * Cucumber plant that throws ammo straight at the aim point at speed 20. Head rotation adds 0.85
 * times the aim angle on top of the head's current yaw instead of setting an absolute yaw. That
 * offset ramps in over AIM_START and out over ATTACK_END. ShowAim draws a dotted aim line limited
 * by grid cell centres, and NextPhase turns off blending when leaving AIM_LOOP.
 */
using UnityEngine;

public class Cucumber : BasePlant
{
    public override void Init()
    {
        param = new PlantParameter(0, 10, 2, 0, 0.4f);
        base.Init();
    }

    protected override void RotateHead()
    {
        Vector3 headRotation = head_.localRotation.eulerAngles;
        Vector3 aim = _aimPosition - (Vector2) mouth.transform.position;
        // A relative offset; aiming 45 degrees up gives -38.25 degrees.
        float deltayHeadRotationY = -Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg * .85f;

        if (_phase == PLANT_PHASE.AIM_START && param.phaseLength[(int) _phase] > 0)
        {
            float k = _time / param.phaseLength[(int) _phase];
            // k grows from 0 to 1, so the offset grows in over AIM_START; the length check above
            // avoids dividing by zero.
            headRotation.y += deltayHeadRotationY * k;
        }
        else if (PLANT_PHASE.AIM_LOOP <= _phase && _phase <= PLANT_PHASE.DETACHMENT)
        {
            headRotation.y += deltayHeadRotationY;
        }
        else if (_phase == PLANT_PHASE.ATTACK_END && param.phaseLength[(int) _phase] > 0)
        {
            float k = _time / param.phaseLength[(int) _phase];
            // Offset shrinks back to zero as ATTACK_END completes.
            headRotation.y += (1.0f - k) * deltayHeadRotationY;
        }

        head_.localRotation = Quaternion.Euler(headRotation) ;
    }
    
    private Vector3 GetVelocity()
    {
        // Needs the aim to lie right of the mouth (dist.x > 0); otherwise Mathf.Sqrt gets a
        // negative value or the division uses zero.
        Vector3 dist = _aimPosition - (Vector2) mouth.transform.position;
        Vector3 v = new Vector3(
            Mathf.Sqrt(0.8660254f * -CONST.GRAVITY.y * dist.x),
            Mathf.Sqrt(-CONST.GRAVITY.y * 0.28867513f)*(Mathf.Sqrt(dist.x) + Mathf.Sqrt(3) * dist.y / Mathf.Sqrt(dist.x))
        );
        return v;
    } 

    public override BaseAmmo MakeShot()
    {
        BaseAmmo ret = base.MakeShot();
        // Straight-line throw toward the aim with fixed speed 20.
        Vector3 v = (_aimPosition - (Vector2) mouth.transform.position).normalized * 20;
        ret.Throw(v);
        return ret;
    }

    public override void ShowAim()
    {
        if (_phase != PLANT_PHASE.AIM_LOOP) return;

        Prefabs.mat.SetPass(0);

        Vector3 dir = (_aimPosition - (Vector2) mouth.transform.position).normalized;
        float dist = 0;
        float rectWidth = 0.08f*CONST.CHARACTER_SIZE_MULTIPLIER;
        GL.Begin(GL.QUADS);
        GL.Color(Color.white);
        while (true)
        {
            // Dots are spaced 0.45 units apart.
            dist += 45*0.01f;
            Vector3 pos = PathClass.CalculatePositionLine(mouth.transform.position, dir, dist);
            // Stops past the centre of column 12 or outside the centres of rows -1 to 8.
            if (pos.x > PathClass.XToCellCenterX(12) || pos.y < PathClass.YToCellCenterY(8) || pos.y > PathClass.YToCellCenterY(-1))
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
        // Passes no blend for any transition made while in AIM_LOOP.
        base.NextPhase(blend && _phase != PLANT_PHASE.AIM_LOOP);
    }
}

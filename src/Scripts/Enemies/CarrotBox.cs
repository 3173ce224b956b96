/*
 * Implements a jump enemy carrying a box that grants coins or a gadget upgrade. When it attacks at
 * end node 3, StartAttack calls SelectTarget to pick the gadget slot and level from the static
 * gadgetLevels, turns the carrier around, lights the matching glow and changes the box UVs. Reach
 * then records the box type, grants the reward and adds points. takenBox and gadgetLevels are
 * shared by every box and cleared by Reset, while Awake and OnDestroy keep the static all list
 * current.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarrotBox : JumpEnemy
{
    public GameObject[] glows;
    public MeshFilter box;
    public CARROT_BOX_TYPE boxType = CARROT_BOX_TYPE.NO;

    public static List<CARROT_BOX_TYPE> takenBox = new List<CARROT_BOX_TYPE>();
    /// <summary>
    /// Level per gadget slot; in Reach the last slot maps to gadget 0 and each slot i below it to
    /// gadget i + 1.
    /// </summary>
    public static int[] gadgetLevels = new int[CONST.FERTILIZER_COUNT + 1];

    public static List<CarrotBox> all = new List<CarrotBox>();

    /// <summary>
    /// Finds the highest level and how many slots hold it, sets _target and returns the level the
    /// box grants. If FERTILIZER_COUNT were 2, {1,1,0} picks slot 2 and returns 1, while {0,0,0}
    /// returns 1 with a random slot. Any count not listed keeps the _target set in Init.
    /// </summary>
    private int SelectTarget()
    {
        int curLevel = 0;
        int count = 0;
        for(int i = 0; i < (CONST.FERTILIZER_COUNT + 1); ++i)
        {
            if(gadgetLevels[i] > curLevel)
            {
                curLevel = gadgetLevels[i];
                count = 1;
            }
            else if(gadgetLevels[i] == curLevel)
                count ++;
        }

        switch (count)
        {
            case CONST.FERTILIZER_COUNT + 1:
            case 0:
                // When every slot is already at GADGET_MAX_LEVEL the box becomes coins and 0 is
                // returned.
                if(curLevel < CONST.GADGET_MAX_LEVEL)
                    curLevel ++;
                else
                {
                    boxType = CARROT_BOX_TYPE.COINS;
                    curLevel = 0;
                }

                _target = (byte)(Random.value * (CONST.FERTILIZER_COUNT + 1));
                
                break;
            case CONST.FERTILIZER_COUNT:
                for(int i = 0; i < (CONST.FERTILIZER_COUNT + 1); ++i)
                {
                    if(gadgetLevels[i] < curLevel)
                    {
                        _target = (byte)i;
                        break;
                    }
                }
                break;
            case 1:
                // Picks the first or the last slot below the top level, evenly at random.
                if(Random.value > 0.5f)
                {
                    for(int i = 0; i < (CONST.FERTILIZER_COUNT + 1); ++i)
                    {
                        if(gadgetLevels[i] < curLevel)
                        {
                            _target = (byte)i;
                            break;
                        }
                    }
                }
                else
                {
                    for(int i = CONST.FERTILIZER_COUNT; i >= 0; --i)
                    {
                        if(gadgetLevels[i] < curLevel)
                        {
                            _target = (byte)i;
                            break;
                        }
                    }
                }
                break;
        }

        return curLevel;
    }
    public override void Init()
    {
        base.Init();

		_healthMax = _health = 10.5f;


        // Both death clips are retimed to last 2/3 second each.
        animLength[(int)JUMP_ENEMY_PHASE.DEATH_START] = 2f / 3f;
        anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_START]].speed = anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_START]].length / animLength[(int)JUMP_ENEMY_PHASE.DEATH_START];
        animLength[(int)JUMP_ENEMY_PHASE.DEATH_END] = 2f / 3f;
        anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_END]].speed = anim[_animName[(int)JUMP_ENEMY_PHASE.DEATH_END]].length / animLength[(int)JUMP_ENEMY_PHASE.DEATH_END];
		
        _back = true;

        foreach(GameObject g in glows)
            g.SetActive(false);

        // Provisional target, replaced in StartAttack when SelectTarget settles on a slot.
        _target = (byte)(Random.value * (CONST.FERTILIZER_COUNT + 1));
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

    protected override void ChangeState()
    {
		if (!smr)
			return;

        Mesh mesh = Instantiate(smr.sharedMesh) as Mesh;

        var uv = mesh.uv;

        for (int i = 0; i < uv.Length; ++i)
        {
	        // The first eight vertices shift 0.25 right; the rest take the same offset Carrot
	        // uses.
	        if(i > 7)
				uv[i] += new Vector2(0.497f, -0.069f);
		    else
				uv[i] += Vector2.right * 0.25f;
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


    /// <summary>
    /// Turns the carrier around by clearing _back and mirroring the x scale, and treats the next
    /// node as reached before NextPhase moves on.
    /// </summary>
    protected override void StartAttack()
    {

        int levelOfTarget = SelectTarget();

        
        _back = false;
        _phase = JUMP_ENEMY_PHASE.MOVE_IN_CELL;

        var scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;

        _currentNode = _nextNode;
        NextPhase(false);

        // MeshFilter.mesh gives this filter its own mesh instance, so the UV change stays on this
        // box.
        var mesh = box.mesh;
		var uv = mesh.uv;
        Debug.Log(boxType);
        if(boxType != CARROT_BOX_TYPE.COINS)
        {
			// Only the first four UVs move by (1,1), changing the box face for gadget boxes.
			for(int i = 0; i < 4; ++i)
				uv[i] += new Vector2(1, 1);
            // The level returned by SelectTarget picks the glow, so level 1 lights glows[0].
            glows[levelOfTarget - 1].SetActive(true);
        }
        mesh.uv = uv;
        box.mesh = mesh;
    }

    protected override float PlayAnim(int anim, float time, bool blend)
    {
        
        // After the turn, clips from ATTACK_1 to MOVE_OUT_CELL are swapped for the block after
        // them: with k entries in that range, ATTACK_1 plays index ATTACK_1 + k.
        if(!_back && (anim >= (int)JUMP_ENEMY_PHASE.ATTACK_1 && anim <= (int)JUMP_ENEMY_PHASE.MOVE_OUT_CELL))
            anim += (int)JUMP_ENEMY_PHASE.MOVE_OUT_CELL - (int)JUMP_ENEMY_PHASE.ATTACK_1 + 1;
        return base.PlayAnim(anim, time, blend);
    }


    protected override void StartDeath(bool burn)
    {
        base.StartDeath(false);

        // The burst appears only after StartAttack has cleared _back, at the box's position with
        // depth -7.
        if(!_back)
        {
            GameObject eff = Instantiate(Prefabs.fertelizerEffect[3]) as GameObject;
            Vector3 pos = box.transform.position;
            pos.z = -7;
            eff.transform.position = pos;

        }

        foreach(GameObject g in glows)
            g.SetActive(false);
    }

    public override void Awake()
    {
        base.Awake();
        all.Add(this);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        all.Remove(this);
    }

    /// <summary>
    /// Clears the shared reward state, leaving the all list as it is.
    /// </summary>
    public static void Reset()
    {
        takenBox.Clear();
        gadgetLevels = new int[CONST.FERTILIZER_COUNT + 1];
    }

    private static CARROT_BOX_TYPE GetType()
    {
        CARROT_BOX_TYPE rand = CARROT_BOX_TYPE.GADGET;

        return rand;
    }

    public void Reach()
    {
        // Records the type even for coin boxes.
        takenBox.Add(boxType);

        switch(boxType)
        {
            case CARROT_BOX_TYPE.COINS:
                GameLogic.TakeBonus(BONUS_TYPE.COIN_SILVER);
                break;
            case CARROT_BOX_TYPE.GADGET:
                // Raises the target slot by one, capped at GADGET_MAX_LEVEL, so a reach at the cap
                // leaves it unchanged.
                if( ++gadgetLevels[_target] > CONST.GADGET_MAX_LEVEL )
                    gadgetLevels[_target] = CONST.GADGET_MAX_LEVEL;

                // The last slot is passed as gadget 0; any other slot i becomes gadget i + 1.
                GameLogic.TakeGadget((_target == CONST.FERTILIZER_COUNT) ? 0 : _target + 1);
                break;
        }

        GameLogic.AddPoints(400, "REACH CARROT");
    }

    public override void StartRetire()
    {
        _retireStarted = false;
    }
}

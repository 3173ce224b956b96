/*
 * Runs a caged-plant boss. Start reads the boss type from GameLogic, sets health from it, spawns
 * the matching plant or frog as a child posed inside the cage, and sets the cage texture to its
 * first frame. ApplyDamage walks two ascending stage counters against the health fraction: passing
 * a threshold swaps the cage texture or spawns hit effects, and zero health opens the cage and
 * plays the captive's victory pose with an explosion. The plant reference and the tomato threshold
 * edits made in Start are used by ApplyDamage, so Start must run first.
 */
using UnityEngine;
using TorreNor;

public class BossPlant : DefaultBoss {
  
  public Material cageMat;
  public Transform effect;
  public GameObject cage;
  
  private MonoBehaviour _plant;
  
  private int _dmg = 0;
  private int _dmgEffect = 0;
  /// <summary>
  /// Cage break thresholds as health fractions, consumed in order by _dmg. The last entry is 0, so
  /// the third stage is reached only if health drops below zero.
  /// </summary>
  private float[] _percent = new float[] { 0.66f, 0.3f, 0f};
  /// <summary>
  /// Hit-effect thresholds. The first entry is 1, so the first hit that costs any health already
  /// passes it.
  /// </summary>
  private float[] _percentEffect = new float[] { 1f, 0.8f, 0.6f, 0.4f, 0.2f, 0f};

  public override void Start() {
    base.Start();
    _healthMax = _health = GameLogic.GetBossHealth(GameLogic.bossType);
    switch (GameLogic.bossType) {
      case BOSS_TYPE.TOMATO: {
        _plant = (BasePlant)Instantiate(Prefabs.plantPrefabs[(byte)PLANT_PREFABS.PEASTN]);

        // Tomato breaks the first cage stage on the first 1% of lost health and the second at half
        // health, instead of at 66% and 30%.
        _percent[0] = 1f - 0.01f;
        _percent[1] = 0.5f;
      }
      break;
      case BOSS_TYPE.EGGPLANT: {
        _plant = (BasePlant)Instantiate(Prefabs.plantPrefabs[(byte)PLANT_PREFABS.EGGPLANT]);
      }
      break;
      case BOSS_TYPE.CORN: {
        _plant = (BasePlant)Instantiate(Prefabs.plantPrefabs[(byte)PLANT_PREFABS.CORN]);
      }
      break;
      case BOSS_TYPE.PUMPKIN: {
        _plant = (BasePlant)Instantiate(Prefabs.plantPrefabs[(byte)PLANT_PREFABS.PUMPKIN]);
      }
      break;
      case BOSS_TYPE.CUCUMBER: {
        _plant = (BasePlant)Instantiate(Prefabs.plantPrefabs[(byte)PLANT_PREFABS.CUCUMBER]);
      }
      break;
      case BOSS_TYPE.PEPPER: {
        _plant = (BasePlant)Instantiate(Prefabs.plantPrefabs[(byte)PLANT_PREFABS.PEPPER]);
      }
      break;
      case BOSS_TYPE.PEAS: {
        _plant = (BasePlant)Instantiate(Prefabs.plantPrefabs[(byte)PLANT_PREFABS.PEAS]);
      }
      break;
      case BOSS_TYPE.FROGGY: {
        _plant = (Frog)Instantiate(Prefabs.frog);
        // The frog is kept disabled so its own behaviour does not run while caged; only its
        // transform and animation are used below.
        _plant.enabled = false;
      }
      break;
    }
    if (_plant != null) {
      _plant.transform.parent = transform;
      
      switch (GameLogic.bossType) {
        case BOSS_TYPE.FROGGY: {
          _plant.transform.localPosition = new Vector3(-0.01f, 0.2f, 0.3f);
          _plant.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
        }
        break;
        case BOSS_TYPE.CUCUMBER: {
          _plant.transform.localPosition = new Vector3(0.12f, 0.52f, 0);
          _plant.transform.localScale = new Vector3(-0.5f, 0.5f, 1f);
        }
        break;
        case BOSS_TYPE.CORN: {
          _plant.transform.localPosition = new Vector3(0.05f, 0.45f, 0);
          _plant.transform.localScale = new Vector3(-0.5f, 0.5f, 1f);
        }
        break;
        case BOSS_TYPE.EGGPLANT: {
          _plant.transform.localPosition = new Vector3(0f, 0.2f, 0.28f);
          _plant.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
        break;
        default: {
          _plant.transform.localPosition = new Vector3(-0.01f, 0.45f, 0);
          _plant.transform.localScale = new Vector3(-0.5f, 0.5f, 1f);
        }
        break;
      }

      // The glow is removed only for plants; the frog is skipped because it is not a BasePlant.
      if (GameLogic.bossType != BOSS_TYPE.FROGGY) {
        Destroy(((BasePlant)_plant).glow);
      }
    }
    
    // The cage starts at offset (0, 0.5); ApplyDamage moves it to (0.5, 0.5) and then to (0, 0) as
    // stages break.
    cageMat.mainTextureOffset = new Vector2(0f, 0.5f);
  }

  public override void ApplyDamage(float value, bool burn) {
    // Ignores hits after death. Once the game has ended it also ignores any hit below 10000, so
    // only a forced kill still lands.
    if (_health <= 0 || (GameLogic.isEnd && value < 10000)) return;
    base.ApplyDamage(value, false);
    
    bool addFX = true;
    // At most one cage stage breaks per hit, even if a large hit passes several thresholds; the
    // next hit advances the rest. Example: a tomato at 100 of 100 hit down to 98 gives 0.98 <
    // 0.99, so _dmg becomes 1.
    if (_dmg < _percent.Length && _health / _healthMax < _percent[_dmg]) {
      _dmg++;
      
      cageMat.mainTextureOffset = Vector2.one * (_dmg == 1 ? 0.5f: 0);
      
      Transform fx = (Transform)Instantiate(effect);
      fx.parent = transform;
      fx.localPosition = new Vector3(0f, 0.62f, 0f);
      // The z shift is applied in world space after local placement, so it ignores the parent's
      // scale.
      fx.position -= Vector3.forward * 8.6f;
      
      CameraDebug.Shake();
      ComicsText.Appearance(GetCollider().center - Vector2.right * CONST.CELL_SIZE.x * 0.75f, COMICS_TEXT.CLINK, 30f);
      // Stops the second check from spawning a duplicate effect on the same hit.
      addFX = false;
    }
    
    // The same 98-of-100 hit also passes 1f, so _dmgEffect becomes 1, but no second effect spawns
    // because the cage stage already showed one.
    if (_dmgEffect < _percentEffect.Length && _health / _healthMax < _percentEffect[_dmgEffect]) {
      _dmgEffect++;
      
      if (addFX) {
        Transform fx = (Transform)Instantiate(effect);
        fx.parent = transform;
        fx.localPosition = new Vector3(0f, 0.62f, 0f);
        fx.position -= Vector3.forward * 8.6f;
      
        CameraDebug.Shake();
        ComicsText.Appearance(GetCollider().center - Vector2.right * CONST.CELL_SIZE.x * 0.75f, COMICS_TEXT.CLINK, 30f);
      }
    }
    
    // On death the cage is hidden and the captive is enlarged and flipped; the eggplant is moved
    // instead of rescaled.
    if (_health <= 0) {
      cage.SetActive(false);
      if (GameLogic.bossType != BOSS_TYPE.EGGPLANT) {
        _plant.transform.localScale = new Vector3(-0.8f, 0.8f, 1f);
      }
      else {
        _plant.transform.localPosition = new Vector3(0.17f, 0, 0.3f);
      }
      if (GameLogic.bossType != BOSS_TYPE.FROGGY) {
        ((BasePlant)_plant).Victory();
      }
      else {
        // The frog is positioned separately because it plays its victory clip directly rather than
        // through BasePlant.Victory.
        _plant.transform.localPosition = new Vector3(-0.01f, 0, 0.3f);
        ((Frog)_plant).anim.Play("victory");
      }

      GameObject fxExplosion = (GameObject)Instantiate(Prefabs.fertelizerEffect[2]);
      fxExplosion.transform.parent = transform;
      fxExplosion.transform.localPosition = new Vector3(0f, 0.62f, 0f);
      fxExplosion.transform.position -= Vector3.forward * 8.6f;

      CameraDebug.Shake();
    }
  }

  /// <summary>
  /// The hit box is 1.3 cell radii wide, centred on the boss, and reaches from its base up 1.5 cell
  /// radii.
  /// </summary>
  public override Box _GetCollider() {
    return new Box(new Vector2(transform.position.x - 0.65f * CONST.CELL_RADIUS, transform.position.y),
                   new Vector2(transform.position.x + 0.65f * CONST.CELL_RADIUS, transform.position.y + 1.5f * CONST.CELL_RADIUS));
  }
}

/*
 * Gives static access to prefabs, materials, shaders and effects assigned to one scene instance,
 * so other code needs no reference to it. Awake registers the instance and OnDestroy clears it.
 * While none is registered, every property returns null, so callers must expect null before Awake
 * runs or after the object is destroyed.
 */
using UnityEngine;



public class Prefabs : MonoBehaviour
{		

	/// <summary>
	/// These public fields are filled in the Unity inspector on the scene object; the static
	/// properties below only read them.
	/// </summary>
	public BasePlant[] _plantPrefabs;
	public Fertilizer _fertilizerPrefab;
	public BaseEnemy[] _enemyPrefabs;
	public GoodPilotBase[] _goodPilotBase;
	public DefaultBoss[] _bossPrefabs;

	public Parachute[] _aeroPrafab;
	public Material _mat;

	public Shader _burnShader;
	public Texture _burnTexture;
	
	public Material _matLine;

	public Boom[] _boom;
	public GameObject _freeze;
	public GameObject _slow;
	
	
	public GameObject[] _fertelizerEffect;
	
	public ParticleEmitter _burnFX;
	
	public Frog _frog;
	public ComicsText _comicsTextPrefab;
	
	public Material _bubleMaterial;
	public Material _textMaterial;
	
	/// <summary>
	/// Holds the last instance to run Awake, so a second instance replaces the first. Destroying
	/// either one sets this back to null.
	/// </summary>
	static Prefabs _this = null;
	
	public void Awake ()
	{
		_this = this;
	}
	
	public void OnDestroy ()
	{
		_this = null;
	}
	
	/// <summary>
	/// Each property returns the registered instance's field itself, so arrays come back as the
	/// same array, not a copy.
	/// </summary>
	public static BasePlant[] plantPrefabs
	{
		get { return _this != null ? _this._plantPrefabs : null; }
	}
	
	public static Fertilizer fertilizerPrefab
	{
		get { return _this != null ? _this._fertilizerPrefab : null; }
	}
	
	public static BaseEnemy[] enemyPrefabs
	{
		get { return _this != null ? _this._enemyPrefabs : null; }
	}

	public static GoodPilotBase[] goodPilotBase
	{
		get { return _this != null ? _this._goodPilotBase : null; }
	}

	public static DefaultBoss[] bossPrefabs
	{
		get { return _this != null ? _this._bossPrefabs : null; }
	}

	public static Parachute[] aeroPrafab
	{
		get { return _this != null ? _this._aeroPrafab : null; }
	}

	public static Material mat
	{
		get { return _this != null ? _this._mat : null; }
	}

	public static Shader burnShader
	{
		get { return _this != null ? _this._burnShader : null; }
	}
	
	public static Texture burnTexture
	{
		get { return _this != null ? _this._burnTexture : null; }
	}
	
	public static Material matLine
	{
		get { return _this != null ? _this._matLine : null; }
	}

	public static Boom[] boom
	{
		get { return _this != null ? _this._boom : null; }
	}
	
	public static GameObject freeze
	{
		get { return _this != null ? _this._freeze : null; }
	}
	
	public static GameObject slow
	{
		get { return _this != null ? _this._slow : null; }
	}
	
	public static GameObject[] fertelizerEffect
	{
		get { return _this != null ? _this._fertelizerEffect : null; }
	}
	
	public static ParticleEmitter burnFX
	{
		get { return _this != null ? _this._burnFX : null; }
	}

	public static Frog frog
	{
		get { return _this != null ? _this._frog : null; }
	}
	
	public static ComicsText comicsTextPrefab
	{
		get { return _this != null ? _this._comicsTextPrefab : null; }
	}
	
	public static Material bubleMaterial
	{
		get { return _this != null ? _this._bubleMaterial : null; }
	}
	
	public static Material textMaterial
	{
		get { return _this != null ? _this._textMaterial : null; }
	}
	
}

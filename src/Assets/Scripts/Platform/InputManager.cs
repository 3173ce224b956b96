/*
 * Persistent singleton that starts the game, sizes the orthographic camera and grid constants from
 * the screen, and routes touches to InputElementBase targets. Each frame, Update runs InputUpdate,
 * which converts touch positions into world units centered on the screen. Only one latched finger
 * at a time drives one processing element through Press, Move, Stay and Release. Reset, called
 * both by elements and by the manager, drops that latch. Pause, resume and quit start or stop
 * analytics sessions and schedule or cancel local notifications, whose ids are kept in PlayerPrefs
 * so a later launch can cancel them.
 */
using UnityEngine;
using TorreNor;

public class InputManager : MonoBehaviour
{
    public RetinaResource retinaResource;
    public IF_Interface _interface;
 
    /// <summary>
    /// Screen size in pixels, stored landscape so that x is the longer side; it is filled by
    /// SetCameraSize.
    /// </summary>
    private Vector2 _dimentions = new Vector2(0, 0);
    static public Vector2 dimentions
    {
        get {return _this._dimentions;}
    }
    /// <summary>
    /// World units per screen pixel. SetCameraSize replaces it so that the full screen height spans
    /// 6.4 units on wide screens and 7.68 units otherwise.
    /// </summary>
    public static float pixelSize = 0.02f;
    public static bool showMoPub = true;

    /// <summary>
    /// Pending asynchronous load of the menu scene; Update activates the game menu once the load
    /// finishes, then clears this field.
    /// </summary>
    private AsyncOperation _load;

    /// <summary>
    /// These static accessors return null while no instance exists, instead of throwing.
    /// </summary>
    public static IF_Interface Interface
    {
        get
        {
            IF_Interface i = null;
            if (_this != null)
            {
                i = _this._interface;
            }
            return i;
        }
    }

    public static Camera CAMERA
    {
        get
        {
            Camera c = null;
            if (_this != null)
            {
                c = _this.camera;
            }
            return c;
        }
    }

    /// <summary>
    /// First orients the size to landscape, then chooses the grid by aspect ratio. Example:
    /// 1920x1080 has a ratio of 1.78, which is above 1.35, so cells are floor(1920/12)=160 by
    /// floor(1080/8)=135 pixels. pixelSize is then 0.01/1080*640, about 0.00593, which makes a cell
    /// about 0.95 by 0.8 world units.
    /// </summary>
    private void SetCameraSize()
    {
        _dimentions.x = Screen.width;
        _dimentions.y = Screen.height;
        // Swaps the values so x is always the longer side, even when the screen reports portrait.
        if(_dimentions.y > _dimentions.x)
        {
            float height = _dimentions.y;
            _dimentions.y = _dimentions.x;
            _dimentions.x = height;
        }


        Debug.Log(_dimentions);
        float ratio = _dimentions.x / _dimentions.y;
        if(ratio > 1.35f)
        {
            CONST.CELL_SIZE = new Vector2(Mathf.Floor(_dimentions.x / 12), Mathf.Floor(_dimentions.y / 8));
            pixelSize = 0.01f / _dimentions.y * 640f;
        }
        else
        {
            // Narrower screens use a 12.8 by 9.6 division and a 768 reference height. Example:
            // 1024x768 gives 80 by 80 pixel cells and a pixelSize of 0.01, so each cell is 0.8
            // world units square.
            CONST.CELL_SIZE = new Vector2(Mathf.Floor(_dimentions.x / 12.8f), Mathf.Floor(_dimentions.y / 9.6f));
            pixelSize = 0.01f / _dimentions.y * 768f;
        }
        
        Debug.Log(pixelSize);

        // Converts the cell size from pixels to world units. The radius is the mean of cell width
        // and height, and the character multiplier is 1 when that radius is 0.8.
        CONST.CELL_SIZE *= pixelSize;
        CONST.CELL_RADIUS = .5f * (CONST.CELL_SIZE.x + CONST.CELL_SIZE.y);
        CONST.CHARACTER_SIZE_MULTIPLIER = CONST.CELL_RADIUS / 0.8f;
        // 80 degrees remapped through the cell aspect ratio: square cells keep 80, and cells wider
        // than they are tall give a smaller angle.
        CONST.MAX_ANGLE = Mathf.Atan(CONST.CELL_SIZE.y / CONST.CELL_SIZE.x * Mathf.Tan(80f * Mathf.Deg2Rad)) * Mathf.Rad2Deg;

        // The orthographic size is half the view height, so the camera shows exactly the screen
        // height in world units; the interface receives the full screen size in world units.
        this.camera.orthographicSize = 0.5f * pixelSize * _dimentions.y;
        _interface.Init(_dimentions * pixelSize);
    }

	static InputManager _this;

    static public InputManager Instance
    {
        get{ return _this; }
    }

    /// <summary>
    /// A second copy destroys itself at once and returns before any setup runs, so only the first
    /// instance survives scene loads.
    /// </summary>
    private void Awake()
    {
        if (_this != null)
        {
            DestroyImmediate(gameObject);
            return;
        }

        IF_Interface.menuID = IF_MENU_ID.PROLOGUE;
		_load = Application.LoadLevelAsync("01_menu_logic");

        Application.targetFrameRate = 60;
        // Languages at or after CHINESE_HK in the enum count as Asian, so the order of that enum
        // matters here.
        InterfaceAPvDZ.isAsia = Localization_APvDZ.language >= LANGUAGE.CHINESE_HK;

        retinaResource.Init();

        _this = this;
        DontDestroyOnLoad(gameObject);
        APvDZ_Progress.Init();
        ApplicationStatistics.Init();

        // The full-screen ad is skipped on the first launch, which writes the key; every later
        // launch shows it.
        if (PlayerPrefs.HasKey("MoPubWasFirst"))
        {
            showMoPub = true;
            MoPubAd.ShowFullScreen((bool result) =>
            {
                Debug.Log("MoPubAd.ShowFullScreen " + result);
            }
            );
        }
        else
        {
            showMoPub = false;
            PlayerPrefs.SetInt("MoPubWasFirst", 1);
            PlayerPrefs.Save();
        }
        

        // Price callback: entries 0 to 4 fill shop items 21 to 25, falling back to a localized
        // text when an entry is empty. The second loop copies entries 11 to 17 into the discount
        // prices of the interface, which it casts to InterfaceAPvDZ.
        AM_Purchase.productPricesReceived += delegate(string[] itemPrice) 
        {
            for (int i = 0; i < 5; i++)
            {
                if(!string.IsNullOrEmpty(itemPrice[i]))
                {
                    ShopDesc.list[21 + i].price = itemPrice[i];
                }
                else
                {
                    ShopDesc.list[21 + i].price = LocalizedTexts.values[3].values[(int)Localization_APvDZ.language].ToString();
                }
            }
            for(int i = 0; i < 7; i++)
            {
                if(!string.IsNullOrEmpty(itemPrice[i]))
                    ((InterfaceAPvDZ)Interface).discount.prices[i] = itemPrice[i + 11];
            }
        };
        APvDZ_Purchase.Init(RequestsServer.ValidatePurchase);
        

        // Needs _interface assigned in the Inspector, because sizing ends by calling Init on it.
        SetCameraSize();
        RewardedVideo.Init(APvDZ_Platform.vungleAppId, APvDZ_Platform.unityAdsAppId);
    }

    /// <summary>
    /// Clears the singleton only when this copy owns it, so a duplicate destroyed in Awake cannot
    /// wipe the live instance.
    /// </summary>
    public void OnDestroy()
    {
        if(_this == this) _this = null;
    }

    private void Update()
    {
        InputUpdate(Time.deltaTime);

        // Follows the device between the two landscape orientations, comparing the two enums by
        // their integer values.
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft || Input.deviceOrientation == DeviceOrientation.LandscapeRight)
        {
            if ((int)Screen.orientation != (int)Input.deviceOrientation)
            {
                Screen.orientation = (ScreenOrientation)Input.deviceOrientation;
            }
        }

		if(_load != null && _load.isDone)
		{
			_load = null;
			IF_Menu.Activate(IF_MENU_ID.MENU_GAME);
		}
    }

    /// <summary>
    /// The element that accepted the current touch; null while no touch is latched.
    /// </summary>
    public InputElementBase _processingElement;
    private void InputUpdate(float deltaTime)
    {
        // The back key goes to the element in use when it is an IF_ElementSized, or to the
        // interface when no element is in use; with any other kind of element in use, the key is
        // ignored.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (_processingElement != null)
            {
                if (_processingElement is IF_ElementSized)
                {
                    ((IF_ElementSized)_processingElement).ClickEsc();
                }
            }
            else
            {
                _interface.ClickEsc();
            }
        }
        
        // A shake is detected when the acceleration magnitude reaches 2 g, which is 4 when
        // squared.
        if (Bonuses.canShake && !GameLogic.isPause && Input.acceleration.sqrMagnitude >= 4f)
        {
            GameLogic.Earthquake();
        }

        // _deltaTime adds up frame time since the last began, moved or ended touch and is the time
        // base for release speed.
        _deltaTime += deltaTime;
        bool moveTouch = false;

        int count = Input.touchCount;
        // With no touches, any latched element is reset, which also clears the latch through
        // InputManager.Reset.
        if (count <= 0)
        {
            if (_processingElement != null)
            {
                _processingElement.Reset();
            }
        }
        else
        {
            Touch t;
            for (int i = 0; i < count; i++)
            {
                t = Input.GetTouch(i);
                if (t.fingerId >= 10) continue;
                Vector2 position = t.position;
                // Puts the screen center at the origin, then scales to world units to match the
                // camera. Example on a 1920x1080 screen: pixel (1920, 1080) becomes (960, 540),
                // then about (5.69, 3.2).
                position.x -= _dimentions.x * 0.5f;
                position.y -= _dimentions.y * 0.5f;
                position *= pixelSize;
                // Before a latch exists, any finger may start one; once it exists, only the
                // latched finger gets through.
                if (_latchedFingerId < 0 || t.fingerId == _latchedFingerId)
                {
                    switch (t.phase)
                    {
                        case TouchPhase.Began:
                            StartTouch(t.fingerId, position);
                            _deltaTime = 0f;
                            break;
                        case TouchPhase.Moved:
                            MoveTouch(t.fingerId, position, _deltaTime);
                            moveTouch = true;
                            break;
                        case TouchPhase.Stationary:
                            StayTouch(t.fingerId, position);
                            break;
                        case TouchPhase.Ended:
                            EndTouch(t.fingerId, position, _deltaTime);
                            moveTouch = true;
                            break;
                        case TouchPhase.Canceled:
                            EndTouch(t.fingerId, position, _deltaTime);
                            moveTouch = true;
                            break;
                    }
                }
            }
        }

        if (moveTouch) _deltaTime = 0f;
    }

    /// <summary>
    /// Touch state for the latched finger: the last accepted position, the latched id (-1 when
    /// none), whether the drag threshold has been passed, and the last position delta used for
    /// release speed.
    /// </summary>
    private Vector2 _previousTouchPosition = Vector2.zero;
    private int _latchedFingerId = -1;
    private bool _wasMove = false;
    private Vector2 _prevDelta = Vector2.zero;
    private void StartTouch(int fingerId, Vector2 position)
    {
        if (_latchedFingerId < 0)
        {
            _wasMove = false;
            _prevDelta = Vector2.zero;

            // Priorities are tried from 0 to 3, and within one priority the list order decides.
            // The first element whose Press returns non-null takes the touch, and the return ends
            // both loops.
            for (byte p = 0; p < 4; p++)
            {
                foreach (InputElementBase element in InputElementBase.all)
                {
                    if ((int)element.priority == p)
                    {
                        InputElementBase e = element.Press(position);
                        if (e != null)
                        {
                            _processingElement = e;
                            _previousTouchPosition = position;
                            _latchedFingerId = fingerId;
                            return;
                        }
                    }
                }
            }
        }
    }

    private void MoveTouch(int fingerId, Vector2 position, float deltaTime)
    {
        if (_latchedFingerId == fingerId && _processingElement != null)
        {
            _prevDelta = position - _previousTouchPosition;
            // Moves under 5 screen pixels (25 squared, scaled to world units) are reported as Stay
            // at the old position until the threshold is passed once; after that, every move is
            // forwarded.
            if(_wasMove || _prevDelta.sqrMagnitude >= 25f * pixelSize * pixelSize)
			{
				_wasMove = true;
            	_previousTouchPosition = position;

	            _processingElement.Move(position);
			}
			else
			{
				_processingElement.Stay(_previousTouchPosition);
			}
        }
    }

    private void StayTouch(int fingerId, Vector2 position)
    {
        if (_latchedFingerId == fingerId && _processingElement != null)
        {
            _previousTouchPosition = position;
            _processingElement.Stay(position);
        }
    }

    private float _deltaTime = 0f;

    private void EndTouch(int fingerId, Vector2 position, float deltaTime)
    {
        // Release speed: if the finger ended where it was last recorded, the last delta is divided
        // by the elapsed time. After a drag, the final step is used. A tap without a drag gets
        // zero speed.
        if (_latchedFingerId == fingerId && _processingElement)
        {
            if(position == _previousTouchPosition)
            {
                _processingElement.Release(position, _prevDelta / deltaTime);
            }
            else if(_wasMove)
            {
                _processingElement.Release(position, (position - _previousTouchPosition) / deltaTime);
            }
            else
            {
                _processingElement.Release(position, Vector2.zero);
            }
        }
    }

    /// <summary>
    /// Clears the latch when the given element is the one in use, or for any element when null is
    /// passed. Only for null is the processing element's own Reset called; skipping it on a match
    /// avoids a loop, since InputElementBase.Reset calls back here.
    /// </summary>
    public static void Reset(InputElementBase element)
    {
        if (_this != null && _this._processingElement != null)
        {
            if (element == null || _this._processingElement == element)
            {
                _this._latchedFingerId = -1;
                if (_this._processingElement != element)
                {
                    _this._processingElement.Reset();
                }
                _this._processingElement = null;
            }
        }
    }

    /// <summary>
    /// Id of the scheduled lives notification, kept in PlayerPrefs. The getter returns null when
    /// the key is absent, and setting null deletes the key.
    /// </summary>
    private int? _notifyLifeId
    {
        get
        {
            return PlayerPrefs.HasKey("LifeNotifyId") ? (int?)PlayerPrefs.GetInt("LifeNotifyId") : null;
        }
        set
        {
            if (value != null)
            {
                PlayerPrefs.SetInt("LifeNotifyId", (int)value);
            }
            else
            {
                PlayerPrefs.DeleteKey("LifeNotifyId");
            }
        }
    }

    /// <summary>
    /// Ids of the periodic notifications, saved as one '|'-joined string; for example {3, 7} is
    /// saved as "3|7". A null or empty array deletes the key, so the getter then returns null.
    /// </summary>
    private int[] _notifyId
    {
        get
        {
            if (!PlayerPrefs.HasKey("NotifyId")) return null;

            string[] idTexts = PlayerPrefs.GetString("NotifyId", string.Empty).Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            int[] ids = new int[idTexts.Length];
            for (int i = 0; i < idTexts.Length; i++)
            {
                ids[i] = int.Parse(idTexts[i]);
            }

            return ids;
        }
        set
        {
            if (value != null && value.Length > 0)
            {
                string s = string.Empty;

                for (int i = 0; i < value.Length; i++)
                {
                    if (i > 0) s += "|";
                    s += value[i].ToString();
                }

                PlayerPrefs.SetString("NotifyId", s);
            }
            else
            {
                PlayerPrefs.DeleteKey("NotifyId");
            }
        }
    }

    /// <summary>
    /// On launch, sessions start and pending notifications are cancelled, the same as in the resume
    /// branch below.
    /// </summary>
    public void Start()
    {
        GoogleAnalytics.StartSession();
        FlurryBinding.StartSession(APvDZ_Platform.flurry_key);
        RemoveNotifications();
    }

    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            GoogleAnalytics.StopSession();
            FlurryBinding.EndSession();
            AddNotifications();
        }
        else
        {
            GoogleAnalytics.StartSession();
            FlurryBinding.StartSession(APvDZ_Platform.flurry_key);
            RemoveNotifications();
        }
    }

    public void OnApplicationQuit()
    {
        GoogleAnalytics.StopSession();
        FlurryBinding.EndSession();
        AddNotifications();
    }

    /// <summary>
    /// Schedules a lives notification for when lives are full again, but only while below the
    /// maximum and when none is pending. Unless ids are already stored, it then schedules one
    /// notification per NOTIFICATION_PERIOD entry, that many days ahead; a period of 1 gives 86400
    /// seconds.
    /// </summary>
    private void AddNotifications()
    {
        if (Upgrade.GetLifes() < CONST.MAX_LIFE_COUNT)
        {
            if (_notifyLifeId == null)
            {
                // Picks one of three consecutive text ids at random, since the integer
                // Random.Range excludes its upper bound of 3.
                string text = LocalizedTexts.GetValue(TEXT_ID.NOTIFICATION_LIVES_0 + Random.Range(0, 3));
                _notifyLifeId = EtceteraAndroid.scheduleNotification((long)(Upgrade.maxLifesTime - System.DateTime.UtcNow).TotalSeconds, "Zombie Harvest", text, text, string.Empty);
            }
        }
        if (_notifyId == null)
        {
            int[] ids = new int[CONST.NOTIFICATION_PERIOD.Length];
            for (int i = 0; i < CONST.NOTIFICATION_PERIOD.Length; i++)
            {
                string text = LocalizedTexts.GetValue(TEXT_ID.NOTIFICATION_0 + Random.Range(0, 3));
                ids[i] = EtceteraAndroid.scheduleNotification((long)(System.DateTime.UtcNow.AddDays(CONST.NOTIFICATION_PERIOD[i]) - System.DateTime.UtcNow).TotalSeconds, "Zombie Harvest", text, text, string.Empty);
            }
            _notifyId = ids;
        }
    }

    /// <summary>
    /// Cancels each stored id and clears it from PlayerPrefs, then cancels all notifications as
    /// well.
    /// </summary>
    private void RemoveNotifications()
    {
        Debug.Log("AddNotifications");
        if (_notifyLifeId != null)
        {
            EtceteraAndroid.cancelNotification((int)_notifyLifeId);
            _notifyLifeId = null;
        }

        if (_notifyId != null)
        {
            for (int i = 0; i < _notifyId.Length; i++)
            {
                EtceteraAndroid.cancelNotification(_notifyId[i]);
            }
            _notifyId = null;
        }
        EtceteraAndroid.cancelAllNotifications();
    }
}

/*
 * Base for menu screens that keeps at most one full-screen menu and one popup shown, tracked in
 * two static slots that SetActive updates. Open and OpenWithBack reset a popup scale animation
 * before showing the menu. Update plays that animation and sends the Escape key to
 * ClickBackButton. The first Awake of any menu runs Init, which sets screen-dependent layout
 * constants, starts progress and purchasing, and subscribes to store price updates that are copied
 * into the shop tables.
 */
using UnityEngine;

public class BaseMenu : MonoBehaviour 
{
    /// <summary>
    /// Current full-screen menu and current popup. Only SetActive assigns them, and it hides the
    /// previous holder of the same slot first.
    /// </summary>
    protected static BaseMenu _activeMenu = null;
    protected static BaseMenu _activePopupMenu = null;
    protected static Vector2 _dimentions = Vector2.zero;
    public static float ratio = 0.0f;
    public static float pixelSize = 0.0f;
    private static bool _inited = false;

    /// <summary>
    /// Last array sent by the store price event. It is saved before the null or empty check, so it
    /// may hold null or an empty array.
    /// </summary>
    public static string[] itemPrice = null;

    public static void CloseOpened()
    {
        if(_activeMenu != null) _activeMenu.SetActive(false);
        if(_activePopupMenu != null) _activePopupMenu.SetActive(false);
    }

    public static BaseMenu activeMenu
    {
        get
        {
            return _activeMenu;
        }
    }

    public static BaseMenu activePopupMenu
    {
        get
        {
            return _activePopupMenu;
        }
    }

    public bool popup = false;

    /// <summary>
    /// One-shot return target from OpenWithBack. It wins over the inspector backMenu and is cleared
    /// once used.
    /// </summary>
    protected BaseMenu _backMenu = null;
    public BaseMenu backMenu;

    private float _popupTime = 0.0f;
    public Transform[] popupScale;

    public void ClickButton()
    {
        MenuController.Click();
    }

    /// <summary>
    /// Unlike Open, this does not call CloseOpened, so an open popup stays when a full-screen menu
    /// is shown this way.
    /// </summary>
    public virtual void OpenWithBack(BaseMenu backMenu)
    {
        _backMenu = backMenu;
        _popupTime = popup ? 1.0f : 0.0f;
        foreach(Transform tr in popupScale) tr.localScale = (popup ? 0.0f : 1.0f) * Vector3.one;
        SetActive(true);
        ClickButton();
    }

    public void Open()
    {
        if(!popup) CloseOpened();
        _popupTime = popup ? 1.0f : 0.0f;
        foreach(Transform tr in popupScale) tr.localScale = (popup ? 0.0f : 1.0f) * Vector3.one;
        SetActive(true);
        ClickButton();
    }

    public virtual void ClickBackButton()
    {
        // Escape reaches the Update of every active menu, so only the top one acts: the active
        // popup, or the active full-screen menu when no popup is open.
        if((popup && _activePopupMenu == this) || (_activePopupMenu == null && !popup && _activeMenu == this))
        {
            SetActive(false);
            if(_backMenu != null)
            {
                _backMenu.SetActive(true);
                _backMenu = null;
            }
            else if(backMenu != null)
            {
                backMenu.SetActive(true);
            }
            ClickButton();
        }
    }

    public virtual void SetActive(bool value)
    {
        gameObject.SetActive(value);
        if(value)
        {
            if(popup)
            {
                if(_activePopupMenu != null && _activePopupMenu != this)
                {
                    _activePopupMenu.SetActive(false);
                    _activePopupMenu = null;
                }
                _activePopupMenu = this;
            }
            else
            {
                if(_activeMenu != null && _activeMenu != this)
                {
                    _activeMenu.SetActive(false);
                    _activeMenu = null;
                }
                _activeMenu = this;
            }
        }
        else
        {
            // The slot is cleared only if this menu holds it, so hiding some other menu leaves the
            // current one recorded.
            if(!popup && _activeMenu == this) _activeMenu = null;
            if(popup && _activePopupMenu == this) _activePopupMenu = null;
        }
    }

    public virtual void Update()
    {

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ClickBackButton();
        }

        if(_popupTime > 0.0f)
        {
            _popupTime -= Time.deltaTime * 4.0f;
            if(_popupTime <= 0.0f)
            {
                foreach(Transform tr in popupScale) tr.localScale = Vector3.one;
            }
            else
            {

                // The clock drops by 4 per second, so the animation lasts 0.25 s. With s = 1 - t,
                // scale = (1 - (1.3s - 1)^2) / 0.91: s = 0 gives 0, s ≈ 0.77 peaks near 1.1, and s
                // = 1 gives exactly 1, so the popup overshoots before settling.
                float scale = 1.0f - _popupTime;
                scale = 1.3f * scale - 1.0f;
                scale = (1.0f - scale * scale) / 0.91f;
                foreach(Transform tr in popupScale) tr.localScale = Vector3.one * scale;
            }
        }
    }

    public virtual void Awake()
    {
        Init ();
    }

    public static void Init()
    {
        // Every menu's Awake calls this, so the guard runs the setup and the price subscription
        // once only.
        if(_inited) return;
        _inited = true;

        _dimentions.x = Screen.width;
        _dimentions.y = Screen.height;

        if(_dimentions.y > _dimentions.x) 
        {
            float longSide = _dimentions.y;
            _dimentions.y = _dimentions.x;
            _dimentions.x = longSide;
        }
        
        Debug.Log (_dimentions);
        ratio = _dimentions.x / _dimentions.y;

        // Screens with a ratio above 1.35 (16:9 is 1.78) use a 12 by 8 cell grid. Narrower ones
        // such as 4:3 (1.33) use 12.8 by 9.6.
        if (ratio > 1.35f) {
            //1280 x 720
            pixelSize = (0.01f / _dimentions.y) * 640;
            // p times height is 6.4 here, so the divisor is 1 and pixelSize becomes 6.4 / height.
            // The 768 branch also reduces to 6.4 / height, with a divisor of 1.2.
            pixelSize /= 0.5f * pixelSize * _dimentions.y / 3.2f;            

            CONST.CELL_SIZE = new Vector2(Mathf.Floor(_dimentions.x / 12.0f), Mathf.Floor(_dimentions.y / 8.0f));
        }
        else {
            //1024 x 768
            pixelSize = (0.01f / _dimentions.y) * 768;
            pixelSize /= 0.5f * pixelSize * _dimentions.y / 3.2f;
            CONST.CELL_SIZE = new Vector2(Mathf.Floor(_dimentions.x / 12.8f), Mathf.Floor(_dimentions.y / 9.6f));
        }
        
        Debug.Log (pixelSize);
        // For 1280x720: pixelSize ≈ 0.00889, and cells of 106 by 90 pixels become about 0.94 by
        // 0.80. CELL_RADIUS, their mean, is about 0.87.
        CONST.CELL_SIZE *= pixelSize;
        
        CONST.CELL_RADIUS = 0.5f * (CONST.CELL_SIZE.x + CONST.CELL_SIZE.y);
        CONST.CHARACTER_SIZE_MULTIPLIER = CONST.CELL_RADIUS / 0.8f;
        CONST.MAX_ANGLE = Mathf.Atan(CONST.CELL_SIZE.y / CONST.CELL_SIZE.x * Mathf.Tan(80.0f * Mathf.Deg2Rad)) * Mathf.Rad2Deg;
        APvDZ_Progress.Init();
        
        AM_Purchase.productPricesReceived += OnProductPricesReceived;
        
        if(!string.IsNullOrEmpty(APvDZ_Platform.validateURL))
        {
            APvDZ_Purchase.Init(RequestsServer.ValidatePurchase);
        }
        else
        {
            APvDZ_Purchase.Init(null);
        }
        
    }
    
    /// <summary>
    /// Prices are copied by fixed position: entries 0–4 go to ShopDesc.list 21–25, 11–17 to
    /// Discount.prices 0–6, 18–20 to list 31–33 and 21 to list 35. A non-empty array must therefore
    /// have at least 22 entries. Empty shop prices fall back to the buy-button text, while empty
    /// discount prices leave the old value.
    /// </summary>
    private static void OnProductPricesReceived(string[] itemPrice)
    {
        BaseMenu.itemPrice = itemPrice;
        if(itemPrice == null || itemPrice.Length == 0) return;
        for (int i=0; i<5; ++i)
        {
            if(!string.IsNullOrEmpty(itemPrice[i]))
            {
                ShopDesc.list[21 + i].price = itemPrice[i];	
            }
            else
            {
                ShopDesc.list[21 + i].price = LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON);		
            }
        }
        
        for (int i=0; i<7; ++i)
        {
            if(!string.IsNullOrEmpty(itemPrice[11 + i]))
            {
                Discount.prices[i] = itemPrice[11 + i];	
            }
        }
        
        for (int i=0; i<3; ++i)
        {
            int listIndex = 31+i;
            int itemIndex = i+18;
            
            if(!string.IsNullOrEmpty(itemPrice[itemIndex]))
            {
                ShopDesc.list[listIndex].price = itemPrice[itemIndex];	
            }
            else
            {
                ShopDesc.list[listIndex].price = LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON);		
            }
        }
        
        if(!string.IsNullOrEmpty(itemPrice[21]))
        {
            ShopDesc.list[35].price = itemPrice[21];	
        }
        else
        {
            ShopDesc.list[35].price = LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON);		
        }
        
        // After all prices are written, OnEnable is run again on the coin, medal and sales tabs
        // that FindObjectsOfType returns.
        ShopCoinsTab[] coinsTab = GameObject.FindObjectsOfType<ShopCoinsTab>();
        foreach(ShopCoinsTab tab in coinsTab)
        {
            tab.OnEnable();
        }
        
        ShopMedalsTab[] medalsTab = GameObject.FindObjectsOfType<ShopMedalsTab>();
        foreach(ShopMedalsTab tab in medalsTab)
        {
            tab.OnEnable();
        }
        
        ShopSalesTab[] salesTab = GameObject.FindObjectsOfType<ShopSalesTab>();
        foreach (ShopSalesTab tab in salesTab) 
        {
            tab.OnEnable ();
        }
    }
}

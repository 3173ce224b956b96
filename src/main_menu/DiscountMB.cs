/*
 * Drives a discount offer panel. Init places it from the InputManager dimensions, subscribes to
 * Discount.onChange and fills the two entry buttons from the current list. Show takes one
 * discount, hides every reward group, then re-enables the groups matching its type in both the
 * offer and success views. It also sets the caption, buy.value and price, opens the offer menu and
 * logs an analytics event. Buy logs the purchase and applies it, Update renders the remaining time
 * each frame, and OnDestroy unsubscribes.
 */
using UnityEngine;
using System;

public class DiscountMB : IF_Container 
{
	/// <summary>
	/// Holds one entry button per slot: the back is shown only when a discount exists for that
	/// slot, and the icon frame is the discount's type.
	/// </summary>
	[Serializable]
	public class DiscountButton
	{
		public IF_ButtonColor1x1 back;
		public IF_ImageMulti1x1 icon;
	}
	
	public DiscountButton[] buttons;
	
	public IF_Text caption;
	
	/// <summary>
	/// Show toggles only element 0 of these arrays and sets frames on the other elements without
	/// toggling them.
	/// </summary>
	public IF_ImageMulti1x1[] onePlant;
	public IF_ImageMulti1x1[] leftPlant;
	public IF_ImageMulti1x1[] rightPlant;
	public IF_ImageMulti1x1[] powerUp;
	public IF_Text powerUpCount;
	public IF_ImageMulti1x1[] coin;
	public IF_Text coinCount;
	
	public IF_ImageMulti1x1 banner;
	
	/// <summary>
	/// These mirror the offer arrays for the success view and are filled identically in Show.
	/// </summary>
	public IF_ImageMulti1x1[] onePlantSuccess;
	public IF_ImageMulti1x1[] leftPlantSuccess;
	public IF_ImageMulti1x1[] rightPlantSuccess;
	public IF_ImageMulti1x1[] powerUpSuccess;
	public IF_Text powerUpCountSuccess;
	public IF_ImageMulti1x1[] coinSuccess;
	public IF_Text coinCountSuccess;
	
	public IF_Text timer;
	
	public IF_ButtonColor3x1 buy;
	public IF_Text price;
	public IF_Text discountValue;
	
	/// <summary>
	/// Show sets this field; while it is null, Buy skips its logging and Update skips the timer.
	/// </summary>
	Discount _discount;
	
	/// <summary>
	/// Show reads entries 0-3 by type and 4 plus the description for coins, so coin descriptions 0
	/// to 2 fit the seven entries.
	/// </summary>
	public string[] prices;

	public IF_ButtonColor1x1 success;
	
	/// <summary>
	/// Show stores this flag, and Buy reuses it so that all three analytics events carry the same
	/// source.
	/// </summary>
	bool _fromClick;
	
	public override void Init (Vector2 center, Vector2 size, int depth)
	{
		base.Init (center, size, depth);
		// Multiplying through gives x = dimentions.x*pixelSize/2 - 1.48 and y =
		// -dimentions.y*pixelSize/2 + 0.1, so the offsets are fixed units regardless of pixelSize.
		transform.localPosition = new Vector3(InputManager.dimentions.x - 2.96f/InputManager.pixelSize, 
			-InputManager.dimentions.y + 0.2f/InputManager.pixelSize, 0) * InputManager.pixelSize * 0.5f;
		
		Discount.onChange += OnChange;
		// The direct call makes the buttons match the current list at once, not only after the
		// next change.
		OnChange(Discount.list);
		
		prices = new string[]
		{
			LocalizedTexts.values[(int)TEXT_ID.BUY_BUTTON].values[(int)Localization_APvDZ.language],
			LocalizedTexts.values[(int)TEXT_ID.BUY_BUTTON].values[(int)Localization_APvDZ.language],
			LocalizedTexts.values[(int)TEXT_ID.BUY_BUTTON].values[(int)Localization_APvDZ.language],
			LocalizedTexts.values[(int)TEXT_ID.BUY_BUTTON].values[(int)Localization_APvDZ.language],
			LocalizedTexts.values[(int)TEXT_ID.BUY_BUTTON].values[(int)Localization_APvDZ.language],
			LocalizedTexts.values[(int)TEXT_ID.BUY_BUTTON].values[(int)Localization_APvDZ.language],
			LocalizedTexts.values[(int)TEXT_ID.BUY_BUTTON].values[(int)Localization_APvDZ.language]
		};
	}
	
	void OnChange(Discount[] discounts)
	{
		Debug.Log(discounts.Length);
		// There are only two buttons, and button i shows when the list has more than i entries:
		// Length 1 shows button 0 and hides button 1.
		for(int i = 0; i<2; i++)
		{
			if(discounts.Length >= i+1)
			{
				buttons[i].back.gameObject.SetActive(true);
				buttons[i].icon.SetIndex((int)discounts[i].type);
			}
			else
			{
				buttons[i].back.gameObject.SetActive(false);
			}
		}
	}
	
	public override void OnDestroy ()
	{
		base.OnDestroy ();
		// This unsubscribes so the static event stops calling into a destroyed panel.
		Discount.onChange -= OnChange;
	}
	
	public void Show(int index, bool fromClick)
	{
		// The index must be valid for Discount.list.
		_discount = Discount.list[index];
		
		// Hiding every group first means only the group this type enables stays visible; without
		// it, the previous offer's group would remain.
		onePlant[0].gameObject.SetActive(false);
		leftPlant[0].gameObject.SetActive(false);
		rightPlant[0].gameObject.SetActive(false);
		powerUp[0].gameObject.SetActive(false);
		coin[0].gameObject.SetActive(false);
		
		onePlantSuccess[0].gameObject.SetActive(false);
		leftPlantSuccess[0].gameObject.SetActive(false);
		rightPlantSuccess[0].gameObject.SetActive(false);
		powerUpSuccess[0].gameObject.SetActive(false);
		coinSuccess[0].gameObject.SetActive(false);
		
		banner.SetIndex((int)_discount.type);
		discountValue.SetText("-"+_discount.value + "%");
		
		success.action = IF_ACTION.DISCOUNT_SUCCESS;
		success.value = 512;
		success.menuID = IF_MENU_ID.UNDEFINED;
		
		switch(_discount.type)
		{
		// A single plant from slot 0 is shown with frame 2 on both sides.
		case Discount.TYPE.PARTIAL:
			onePlant[0].gameObject.SetActive(true);
			onePlant[0].SetIndex(2);
			onePlant[1].SetIndex(_discount.slots[0].description);
			onePlant[2].SetIndex(2);
			
			onePlantSuccess[0].gameObject.SetActive(true);
			onePlantSuccess[0].SetIndex(2);
			onePlantSuccess[1].SetIndex(_discount.slots[0].description);
			onePlantSuccess[2].SetIndex(2);
			
			caption.SetText(LocalizedTexts.values[(int)TEXT_ID.DISCOUNT_PARTIAL].values[(int)Localization_APvDZ.language]);
			buy.value = 11;
			
			price.SetText(prices[0]);
			break;
			
		// The same slot-0 plant appears on both sides, with frame 1 on the left and frame 2 on the
		// right.
		case Discount.TYPE.COMPLETE:
			leftPlant[0].gameObject.SetActive(true);
			leftPlant[0].SetIndex(1);
			leftPlant[1].SetIndex(_discount.slots[0].description);
			leftPlant[2].SetIndex(1);
			
			rightPlant[0].gameObject.SetActive(true);
			rightPlant[0].SetIndex(2);
			rightPlant[1].SetIndex(_discount.slots[0].description);
			rightPlant[2].SetIndex(2);
			
			leftPlantSuccess[0].gameObject.SetActive(true);
			leftPlantSuccess[0].SetIndex(1);
			leftPlantSuccess[1].SetIndex(_discount.slots[0].description);
			leftPlantSuccess[2].SetIndex(1);
			
			rightPlantSuccess[0].gameObject.SetActive(true);
			rightPlantSuccess[0].SetIndex(2);
			rightPlantSuccess[1].SetIndex(_discount.slots[0].description);
			rightPlantSuccess[2].SetIndex(2);

			caption.SetText(LocalizedTexts.values[(int)TEXT_ID.DISCOUNT_COMPLETE].values[(int)Localization_APvDZ.language]);
			buy.value = 12;
			
			price.SetText(prices[1]);
			break;
			
		// Two different plants come from slots 0 and 1, both with frame 2.
		case Discount.TYPE.GROUP:
			leftPlant[0].gameObject.SetActive(true);
			leftPlant[0].SetIndex(2);
			leftPlant[1].SetIndex(_discount.slots[0].description);
			leftPlant[2].SetIndex(2);
			
			rightPlant[0].gameObject.SetActive(true);
			rightPlant[0].SetIndex(2);
			rightPlant[1].SetIndex(_discount.slots[1].description);
			rightPlant[2].SetIndex(2);
			
			leftPlantSuccess[0].gameObject.SetActive(true);
			leftPlantSuccess[0].SetIndex(2);
			leftPlantSuccess[1].SetIndex(_discount.slots[0].description);
			leftPlantSuccess[2].SetIndex(2);
			
			rightPlantSuccess[0].gameObject.SetActive(true);
			rightPlantSuccess[0].SetIndex(2);
			rightPlantSuccess[1].SetIndex(_discount.slots[1].description);
			rightPlantSuccess[2].SetIndex(2);

			caption.SetText(LocalizedTexts.values[(int)TEXT_ID.DISCOUNT_GROUP].values[(int)Localization_APvDZ.language]);
			buy.value = 13;
			
			price.SetText(prices[2]);
			break;
			
		// The slot-0 plant is paired with a power-up from slot 1, whose count comes from
		// DISCOUNT_PACK_POWERUP_COUNT.
		case Discount.TYPE.PACK:
			leftPlant[0].gameObject.SetActive(true);
			leftPlant[0].SetIndex(2);
			leftPlant[1].SetIndex(_discount.slots[0].description);
			leftPlant[2].SetIndex(2);
			
			powerUp[0].gameObject.SetActive(true);
			powerUp[0].SetIndex(_discount.slots[1].description);
			powerUpCount.SetText("x" + CONST.DISCOUNT_PACK_POWERUP_COUNT[_discount.slots[1].description]);
			
			leftPlantSuccess[0].gameObject.SetActive(true);
			leftPlantSuccess[0].SetIndex(2);
			leftPlantSuccess[1].SetIndex(_discount.slots[0].description);
			leftPlantSuccess[2].SetIndex(2);
			
			powerUpSuccess[0].gameObject.SetActive(true);
			powerUpSuccess[0].SetIndex(_discount.slots[1].description);
			powerUpCountSuccess.SetText("x" + CONST.DISCOUNT_PACK_POWERUP_COUNT[_discount.slots[1].description]);

			caption.SetText(LocalizedTexts.values[(int)TEXT_ID.DISCOUNT_PACK].values[(int)Localization_APvDZ.language]);
			buy.value = 14;
			
			price.SetText(prices[3]);
			break;
			
		case Discount.TYPE.COINS:
			coin[0].gameObject.SetActive(true);
			coin[0].SetIndex(_discount.slots[0].description);
			// The count is read one entry past the description: description 0 reads
			// PRICE_COINS[1].
			coinCount.SetText("x" + CONST.PRICE_COINS[_discount.slots[0].description + 1]);
			
			coinSuccess[0].gameObject.SetActive(true);
			coinSuccess[0].SetIndex(_discount.slots[0].description);
			coinCountSuccess.SetText("x" + CONST.PRICE_COINS[_discount.slots[0].description + 1]);

			caption.SetText(LocalizedTexts.values[(int)TEXT_ID.DISCOUNT_COINS].values[(int)Localization_APvDZ.language]);
			// For example, description 2 gives buy.value 17 and price text prices[6].
			buy.value = 15 + _discount.slots[0].description;
			
			price.SetText(prices[4 + _discount.slots[0].description]);
			break;
		}

		IF_Menu.Activate (IF_MENU_ID.MM_DISCOUNT_OFFER, true);
		
		// The assignment runs before GetParameters, so this event already uses the new flag.
		FlurryBinding.LogEvent("HotDeals_Create", _discount.GetParameters(_fromClick = fromClick));
	}

	public void Buy(bool result)
	{
		// Without a shown discount, logging and Use are skipped, but a true result still opens the
		// success menu.
		if(_discount != null)
		{
			FlurryBinding.LogEvent("HotDeals_ClickToBuy", _discount.GetParameters(_fromClick));
			if(result)
			{
				// The discount is used before the Bought event is logged.
				_discount.Use();
				FlurryBinding.LogEvent("HotDeals_Bought", _discount.GetParameters(_fromClick));
			}
		}
		if(result)
		{
			IF_Menu.Activate (IF_MENU_ID.MM_DISCOUNT_SUCCESS, true);
		}
	}
	
	public void Update()
	{
		if(_discount != null)
		{
			// The cast truncates toward zero, and after expiry the count is clamped to 0.
			int seconds = (int)(_discount.expired - DateTime.UtcNow).TotalSeconds;
			
			if(seconds < 0)seconds = 0;
			
			// For example, 3725 seconds gives 1, 62%60=2 and 5, shown as 01:02:05; hours don't
			// wrap at 24.
			timer.SetText(
			              (seconds/3600).ToString("00")+":"+
			              (seconds/60%60).ToString("00")+":"+
			              (seconds%60).ToString("00")
			              );
		}
	}
}

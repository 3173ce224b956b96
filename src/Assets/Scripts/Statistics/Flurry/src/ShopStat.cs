/*
 * Tracks one shop purchase flow in static fields and logs Flurry events built from the origin, the
 * item and the coin value. Start records the origin and the item, and NotEnough or TryBuy set the
 * coin. BuyOK, CloseNotEnough and BuyResult log, then reset all three fields to UNDEFINED, ending
 * the flow. Because the state is static, only one flow is tracked at a time.
 */
using UnityEngine;


public class ShopStat
{
   	public static STAT_START start = STAT_START.UNDEFINED;
   	public static STAT_ITEM item = STAT_ITEM.UNDEFINED;
   	public static STAT_COIN coin = STAT_COIN.UNDEFINED;

   	static void Reset()
   	{
        start = STAT_START.UNDEFINED;
   		item = STAT_ITEM.UNDEFINED;
   		coin = STAT_COIN.UNDEFINED;
   	}

   	public static void Start(STAT_START start, STAT_ITEM item)
   	{
   		ShopStat.start = start;
   		ShopStat.item = item;

   		switch (ShopStat.start)
   		{
   			case STAT_START.SHOP:
   			{
   				break;
   			}
   			
   			case STAT_START.MORE_CHARGES:
   			{
   				break;
   			}

   			default:
   				break;
   		}
   	}

   	public static void BuyOK()
   	{
   		// Logs only when no coin was recorded, i.e. the item was bought without a not-enough
   		// detour; the event name embeds the item.
   		switch (coin)
   		{
   			case STAT_COIN.UNDEFINED:
   			{
   				if (start == STAT_START.SHOP)
   				{
   					FlurryBinding.LogEvent("Buy_" + item + "_from_Shop");
   				}

   				if (start == STAT_START.MORE_CHARGES)
   				{
   					FlurryBinding.LogEvent("Buy_" + item + "_from_More_Charges");
   				}

   				break;
   			}
   			
   			default:
   				break;
   		}

   		Reset();
   	}

   	public static void NotEnough(STAT_COIN coin)
   	{
		ShopStat.coin = coin;
   	}

   	public static void CloseNotEnough()
   	{
   		switch (start)
   		{
   			case STAT_START.SHOP:
   			{
   				FlurryBinding.LogEvent("Cancel_Buy_Coins_Buy_" + item + "_from_Shop");

   				break;
   			}
   			
   			case STAT_START.MORE_CHARGES:
   			{
   				FlurryBinding.LogEvent("Cancel_Buy_Coins_Buy_" + item + "_from_More_Charges");

   				break;
   			}

   			default:
   				break;
   		}

   		Reset();
   	}

   	/// <summary>
   	/// With no recorded origin, marks the flow SHOP_3 and stores coin so that BuyResult logs a
   	/// standalone coin purchase; otherwise it logs a click event and keeps the coin set by
   	/// NotEnough.
   	/// </summary>
   	public static void TryBuy(STAT_COIN coin)
   	{
   		switch (start)
   		{
    		case STAT_START.UNDEFINED:
    		{
    			start = STAT_START.SHOP_3;
				ShopStat.coin = coin;

				break;
    		}

   			case STAT_START.SHOP:
   			{
   				FlurryBinding.LogEvent("Click_Buy_Coins_Buy_" + item + "_from_Shop");

   				break;
   			}
   			
   			case STAT_START.MORE_CHARGES:
   			{
   				FlurryBinding.LogEvent("Click_Buy_Coins_Buy_" + item + "_from_More_Charges");

   				break;
   			}

   			default:
   				break;
   		}
   	}

  	/// <summary>
  	/// SHOP_3 logs success or failure except for COIN_DISCOUNT; any other origin logs the
  	/// not-enough variant and, on success from SHOP or MORE_CHARGES, also the item event.
  	/// </summary>
  	public static void BuyResult(bool result)
  	{
  		switch (start)
   		{
   			case STAT_START.SHOP_3:
   			{
   				if (coin != STAT_COIN.COIN_DISCOUNT)
   				{
	   				if (result)
	   				{
	   					FlurryBinding.LogEvent("Buy_" + coin + "_from_Shop");
	   				}
	   				else
	   				{
	   					FlurryBinding.LogEvent("Fail_Buy_" + coin + "_from_Shop");
	   				}
	   			}

   				break;
   			}
   			
   			default:
   			{
   				if (result)
   				{
   					FlurryBinding.LogEvent("Buy_" + coin + "_from_Shop_Not_enought");
   				}
   				else
   				{
   					FlurryBinding.LogEvent("Fail_Buy_" + coin + "_from_Shop_Not_enought");
   				}

   				if (start == STAT_START.SHOP && result)
   				{
					FlurryBinding.LogEvent("Buy_Coins_Buy_" + item + "_from_Shop");
   				}

   				if (start == STAT_START.MORE_CHARGES && result)
   				{
					FlurryBinding.LogEvent("Buy_Coins_Buy_" + item + "_from_More_Charges");
   				}
   				break;
   			}
   		}

   		Reset();
  	}
}

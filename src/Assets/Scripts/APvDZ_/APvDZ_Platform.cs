// Settings of the store build (Android). Every address points at this machine.
public static class APvDZ_Platform
{
    public static PLATFORM current = PLATFORM.ANDROID;

    // coins are sold in the shop (the "not enough coins" popup offers a coin pack)
    public static bool isShopCoins = true;
    // Play Games achievements and leaderboards
    public static bool isGameCenter = true;
    // desktop build: font texture of another size
    public static bool isStandAlone = false;

    // store page of the full game for the lite build; empty: the full game is bought in the game (APvDZ_ITEM.UPGRADE)
    public static string buyLink = string.Empty;
    public static string review_link = "http://127.0.0.1/apvdz/review";
    // rate-the-game prompt after these levels (numbers from 1)
    public static int[] review_level_numbers = new int[] { 10, 25, 50 };
    // twitter page, facebook page, folder of the achievement pictures
    public static string[] social_link = new string[] { "http://127.0.0.1/apvdz/twitter", "http://127.0.0.1/apvdz/facebook", "http://127.0.0.1/apvdz/achievements/" };

    public static string flurry_key = "APVDZ_LOCAL";
    public static string vungleAppId = "APVDZ_LOCAL";
    public static string unityAdsAppId = "APVDZ_LOCAL";
    // purchase receipts are checked here (RequestsServer.ValidatePurchase)
    public static string validateURL = "http://127.0.0.1/apvdz/validate";
    // promo codes are redeemed here (EARN_COINS)
    public static string promoURL = "http://127.0.0.1/apvdz/promo/pm_use.php";
}

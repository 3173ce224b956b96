// The shop's items, index SHOP_ITEM: price as shown, name for the offers, text in lines (caption, short, full...)
public static class ShopDesc
{
    /// <summary>
    /// Entries are read by position, so their order must follow SHOP_ITEM: inserting, removing or
    /// swapping one moves every later item onto the wrong name and price. The array is built once,
    /// when ShopDesc is first used, so each price and LocalizedTexts lookup in it is taken at that
    /// moment and not redone here. Plant entries price from CONST.PRICE_PLANT at rank * 8 + column,
    /// as Upgrade.GetShopEnabledPlantCount does: rank 2 reads row 0 and rank 3 row 1, so the
    /// pumpkin's column 5 gives 5 and 13, while 7 and 15 price promote everyone and boost damage.
    /// </summary>
    public static ShopDescItem[] list = new ShopDescItem[]
    {
        // SUNFLOWER_1, SUNFLOWER_2
        _Item(_Coins(CONST.PRICE_PLANT[0 * 8 + 0]), new LocalizedText("Sunflower", "Sonnenblume", "Tournesol", "Girasol", "Girasole", "Подсолнух"),
            "Sunflower\nPromotion to rank 2\nMore damage for every shot\nof the sunflower"),
        _Item(_Coins(CONST.PRICE_PLANT[1 * 8 + 0]), new LocalizedText("Sunflower", "Sonnenblume", "Tournesol", "Girasol", "Girasole", "Подсолнух"),
            "Sunflower\nPromotion to rank 3\nThe top rank: the sunflower\nshoots its best"),
        // TOMATO_1, TOMATO_2
        _Item(_Coins(CONST.PRICE_PLANT[0 * 8 + 1]), new LocalizedText("Tomato", "Tomate", "Tomate", "Tomate", "Pomodoro", "Помидор"),
            "Tomato\nPromotion to rank 2\nMore damage for every shot\nof the tomato"),
        _Item(_Coins(CONST.PRICE_PLANT[1 * 8 + 1]), new LocalizedText("Tomato", "Tomate", "Tomate", "Tomate", "Pomodoro", "Помидор"),
            "Tomato\nPromotion to rank 3\nThe top rank: the tomato\nshoots its best"),
        // PUMPKIN_1, PUMPKIN_2
        _Item(_Coins(CONST.PRICE_PLANT[0 * 8 + 5]), new LocalizedText("Pumpkin", "Kürbis", "Citrouille", "Calabaza", "Zucca", "Тыква"),
            "Pumpkin\nPromotion to rank 2\nMore damage for every shot\nof the pumpkin"),
        _Item(_Coins(CONST.PRICE_PLANT[1 * 8 + 5]), new LocalizedText("Pumpkin", "Kürbis", "Citrouille", "Calabaza", "Zucca", "Тыква"),
            "Pumpkin\nPromotion to rank 3\nThe top rank: the pumpkin\nshoots its best"),
        // PEAS_1, PEAS_2
        _Item(_Coins(CONST.PRICE_PLANT[0 * 8 + 3]), new LocalizedText("Peas", "Erbse", "Petit pois", "Guisante", "Pisello", "Горох"),
            "Peas\nPromotion to rank 2\nMore damage for every shot\nof the peas"),
        _Item(_Coins(CONST.PRICE_PLANT[1 * 8 + 3]), new LocalizedText("Peas", "Erbse", "Petit pois", "Guisante", "Pisello", "Горох"),
            "Peas\nPromotion to rank 3\nThe top rank: the peas\nshoots its best"),
        // CUCUMBER_1, CUCUMBER_2
        _Item(_Coins(CONST.PRICE_PLANT[0 * 8 + 4]), new LocalizedText("Cucumber", "Gurke", "Concombre", "Pepino", "Cetriolo", "Огурец"),
            "Cucumber\nPromotion to rank 2\nMore damage for every shot\nof the cucumber"),
        _Item(_Coins(CONST.PRICE_PLANT[1 * 8 + 4]), new LocalizedText("Cucumber", "Gurke", "Concombre", "Pepino", "Cetriolo", "Огурец"),
            "Cucumber\nPromotion to rank 3\nThe top rank: the cucumber\nshoots its best"),
        // CORN_1, CORN_2
        _Item(_Coins(CONST.PRICE_PLANT[0 * 8 + 2]), new LocalizedText("Corn", "Mais", "Maïs", "Maíz", "Mais", "Кукуруза"),
            "Corn\nPromotion to rank 2\nMore damage for every shot\nof the corn"),
        _Item(_Coins(CONST.PRICE_PLANT[1 * 8 + 2]), new LocalizedText("Corn", "Mais", "Maïs", "Maíz", "Mais", "Кукуруза"),
            "Corn\nPromotion to rank 3\nThe top rank: the corn\nshoots its best"),
        // PEPPER_1, PEPPER_2
        _Item(_Coins(CONST.PRICE_PLANT[0 * 8 + 6]), new LocalizedText("Pepper", "Paprika", "Poivron", "Pimiento", "Peperone", "Перец"),
            "Pepper\nPromotion to rank 2\nMore damage for every shot\nof the pepper"),
        _Item(_Coins(CONST.PRICE_PLANT[1 * 8 + 6]), new LocalizedText("Pepper", "Paprika", "Poivron", "Pimiento", "Peperone", "Перец"),
            "Pepper\nPromotion to rank 3\nThe top rank: the pepper\nshoots its best"),
        // FIRST_AID, FIRST_AID_3
        _Item(_Coins(CONST.PRICE_SPEC[0]), LocalizedTexts.values[(int)TEXT_ID.SHOP_POWERUP_FIRST_AID],
            "First aid\nOne charge\nMends the seed sacks\nin a level"),
        _Item(_Coins(CONST.PRICE_SPEC[1]), LocalizedTexts.values[(int)TEXT_ID.SHOP_POWERUP_FIRST_AID],
            "First aid x3\nThree charges\nMends the seed sacks\nthree times"),
        // UNTOUCHABLE, UNTOUCHABLE_3
        _Item(_Coins(CONST.PRICE_SPEC[2]), LocalizedTexts.values[(int)TEXT_ID.SHOP_POWERUP_UNTOUCHABLE],
            "Slowdown\nOne charge\nSlows every enemy down\nfor a while"),
        _Item(_Coins(CONST.PRICE_SPEC[3]), LocalizedTexts.values[(int)TEXT_ID.SHOP_POWERUP_UNTOUCHABLE],
            "Slowdown x3\nThree charges\nSlows every enemy down\nthree times"),
        // AIRSTRIKE, AIRSTRIKE_3
        _Item(_Coins(CONST.PRICE_SPEC[4]), LocalizedTexts.values[(int)TEXT_ID.SHOP_POWERUP_PRICE_INFL],
            "Airstrike\nOne charge\nThe planes wipe out\nthe enemies in sight"),
        _Item(_Coins(CONST.PRICE_SPEC[5]), LocalizedTexts.values[(int)TEXT_ID.SHOP_POWERUP_PRICE_INFL],
            "Airstrike x3\nThree charges\nThe planes wipe out\nthe enemies three times"),
        // SALE
        _Item(_Coins(CONST.PRICE_SPEC[6]), new LocalizedText("Power-up pack", "Booster-Paket", "Pack de boosters", "Paquete de potenciadores", "Pacchetto bonus", "Набор усилений"),
            "Power-up pack\nFive charges of each power-up\nFirst aid, slowdown\nand airstrike"),
        // COINS_10, COINS_POUCH, COINS_POT, COINS_CHEST, COINS_HEAP: store prices come from AM_Purchase.productPricesReceived
        _Item(_Buy(), new LocalizedText("Handful of coins", "Handvoll Münzen", "Poignée de pièces", "Puñado de monedas", "Manciata di monete", "Горсть монет"),
            "Handful of coins\n" + CONST.PRICE_COINS[0] + " coins\n\n"),
        _Item(_Buy(), LocalizedTexts.values[(int)TEXT_ID.SHOP_COINS0],
            "Pouch of coins\n" + CONST.PRICE_COINS[1] + " coins\n\n"),
        _Item(_Buy(), LocalizedTexts.values[(int)TEXT_ID.SHOP_COINS1],
            "Pot of coins\n" + CONST.PRICE_COINS[2] + " coins\n\n"),
        _Item(_Buy(), LocalizedTexts.values[(int)TEXT_ID.SHOP_COINS2],
            "Chest of coins\n" + CONST.PRICE_COINS[3] + " coins\n\n"),
        _Item(_Buy(), new LocalizedText("Heap of coins", "Haufen Münzen", "Tas de pièces", "Montón de monedas", "Mucchio di monete", "Куча монет"),
            "Heap of coins\n" + CONST.PRICE_COINS[4] + " coins\n\n"),
        // UPGRADE_ALL, BOOST_DAMAGE
        _Item(_Coins(CONST.PRICE_PLANT[7]), new LocalizedText("Promote everyone", "Alle befördern", "Promotion générale", "Ascenso general", "Promozione generale", "Повышение для всех"),
            "Promote everyone\nEvery plant to rank 3\nAll the plants get\nthe top rank at once"),
        _Item(_Coins(CONST.PRICE_PLANT[15]), new LocalizedText("Boost damage", "Mehr Schaden", "Dégâts renforcés", "Más daño", "Danno potenziato", "Усиление урона"),
            "Boost damage\nFaster plants\nEvery plant reloads\nfaster for good"),
        // COINS_FREE, COINS_FACEBOOK, COINS_TWITTER
        _Item(_Free(), new LocalizedText("Free coins", "Gratis-Münzen", "Pièces gratuites", "Monedas gratis", "Monete gratis", "Бесплатные монеты"),
            "Free coins\nOffers of our partners\nComplete an offer\nand get coins"),
        _Item(_Free(), new LocalizedText("Like on Facebook", "Facebook-Like", "J'aime sur Facebook", "Me gusta en Facebook", "Mi piace su Facebook", "Лайк в Facebook"),
            "Like on Facebook\n400 coins\nLike the game's page\nand get 400 coins"),
        _Item(_Free(), new LocalizedText("Follow on Twitter", "Auf Twitter folgen", "Suivre sur Twitter", "Seguir en Twitter", "Segui su Twitter", "Подписка в Twitter"),
            "Follow on Twitter\n400 coins\nFollow the game\nand get 400 coins"),
        // STACK, STACK_2, STACK_3: store prices come from AM_Purchase.productPricesReceived
        _Item(_Buy(), new LocalizedText("Stack of medals", "Stapel Medaillen", "Pile de médailles", "Pila de medallas", "Pila di medaglie", "Стопка медалей"),
            "Stack of medals\n" + CONST.MEDAL_PRICE[0] + " medals\n\n"),
        _Item(_Buy(), new LocalizedText("Stack of medals", "Stapel Medaillen", "Pile de médailles", "Pila de medallas", "Pila di medaglie", "Стопка медалей"),
            "Big stack of medals\n" + CONST.MEDAL_PRICE[1] + " medals\n\n"),
        _Item(_Buy(), new LocalizedText("Stack of medals", "Stapel Medaillen", "Pile de médailles", "Pila de medallas", "Pila di medaglie", "Стопка медалей"),
            "Huge stack of medals\n" + CONST.MEDAL_PRICE[2] + " medals\n\n"),
        // COINS_0_FREE
        _Item(_Free(), new LocalizedText("Free coins", "Gratis-Münzen", "Pièces gratuites", "Monedas gratis", "Monete gratis", "Бесплатные монеты"),
            "Free coins\nWatch a video\nand get coins\n"),
        // DOUBLE_COINS: store price comes from AM_Purchase.productPricesReceived
        _Item(_Buy(), new LocalizedText("Double coins", "Doppelte Münzen", "Pièces doublées", "Monedas dobles", "Monete doppie", "Двойные монеты"),
            "Double coins\nTwice the coins\nEvery won level gives\ntwice as many coins")
    };

    /// <summary>
    /// Builds one entry from the shown price, the name used for offers and a single description
    /// string whose lines are joined by '\n', caption first. The description goes through the
    /// one-argument LocalizedText constructor, and the entry keeps only that text's values array.
    /// </summary>
    private static ShopDescItem _Item(string price, LocalizedText offerName, string description)
    {
        return new ShopDescItem(price, offerName, new LocalizedText(description));
    }

    /// <summary>
    /// Coin prices show the whole number followed at once by LocalizedTexts.CoinChar, with no space
    /// and no grouping separators, so 1500 becomes "1500" and the coin symbol. Power-up entries
    /// read CONST.PRICE_SPEC 0 to 6 in list order; Upgrade.GetShopEnabledSpecCount pairs index i
    /// with the charges GetSpec(2 - i / 2), so indexes 0 and 1 count with spec 2, 2 and 3 with spec
    /// 1, 4 and 5 with spec 0, and index 6, the pack, needs all three opened.
    /// </summary>
    private static string _Coins(int value)
    {
        return value.ToString() + LocalizedTexts.CoinChar;
    }

    /// <summary>
    /// Entries sold for real money (the five coin packs, the three medal stacks and double coins)
    /// take the buy button's text as their price string, with no amount in it. Their descriptions
    /// take the amount from CONST.PRICE_COINS or CONST.MEDAL_PRICE, so changing one of those
    /// constants changes the shown text as well.
    /// </summary>
    private static string _Buy()
    {
        return LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON);
    }

    /// <summary>
    /// Entries that cost nothing (free coins from offers or a video and the Facebook and Twitter
    /// rewards) show the free-purchase text in place of a price.
    /// </summary>
    private static string _Free()
    {
        return LocalizedTexts.GetValue(TEXT_ID.FREE_PURCHASE);
    }
}

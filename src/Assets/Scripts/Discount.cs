/*
 * Keeps up to two timed purchase offers for the player, persists them in PlayerPrefs as one
 * '|'-joined string, and turns them into upgrades, power-ups or coins when used. The static
 * constructor loads the saved list and prunes it, so list is a non-null array from the first
 * static access on. Add decides after a win or a loss whether to create an offer, picks a random
 * eligible kind and gives it only a duration; StartNext later turns that duration into a UTC
 * deadline. Use applies the reward and spends the offer, and RemoveUnavailable drops started
 * offers that ran out or no longer fit the player's upgrade levels, raising onChange.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;
using Random = UnityEngine.Random;

public class Discount
{
    /// <summary>
    /// The parsing constructor indexes its slot-count table by these values, so PARTIAL through
    /// COINS must stay 0 through 4 in this order.
    /// </summary>
    public enum TYPE {NONE = -1, PARTIAL, COMPLETE, GROUP, PACK, COINS, ALL};
    public enum SLOT_TYPE { NONE = -1, PLANT_1, PLANT_2, POWER_UP, COINS, ALL }
    public enum SLOT_PLANT_DESCRIPTION { SUNFLOWER, TOMATO, PUMPKIN, PEAS, CUCUMBER, CORN, PEPPER, ALL }
    public enum SLOT_POWER_UP_DESCRIPTION { ANNIHILATION, UNTOUCHABLE, FIRS_AID, ALL }
    public enum SLOT_COINS_DESCRIPTION { POUCH, POT, CHEST, ALL }
    /// <summary>
    /// description is an index into the description enum chosen by type (plant, power-up or coins),
    /// kept as int so one struct serves all three.
    /// </summary>
    public struct Slot
    {
        public SLOT_TYPE type;
        public int description;
    }

    private TYPE _type;
    private Slot[] _slots;
    /// <summary>
    /// Holds three meanings: before StartNext a duration counted from DateTime(0), after it an
    /// absolute UTC deadline, and after Use DateTime(0) itself, which marks the offer as spent.
    /// </summary>
    private DateTime _expired;
    /// <summary>
    /// Set by StartNext; RemoveUnavailable only ever drops offers that have this set.
    /// </summary>
    private bool _started = false;
    /// <summary>
    /// Tells whether the offer came from a win rather than a loss; GetParameters reports it and it
    /// is persisted as the last field.
    /// </summary>
    private bool _fromWin = false;

    public Discount() { }
    // data format: {type};{slot_type},{description};{slot_type},{description};...;ticks;started;fromWin
    // part:        {PARTIAL};{SLOT_PLANT_2},{SUNFLOWER};ticks;started;fromWin
    // complete:    {COMPLETE};{SLOT_PLANT_1},{SUNFLOWER};{SLOT_PLANT_2},{SUNFLOWER};ticks;started;fromWin
    // group:       {GROUP};{SLOT_PLANT_2},{SUNFLOWER};{SLOT_PLANT_2},{TOMATO};ticks;started;fromWin
    // pack:        {PACK};{SLOT_PLANT_2},{SUNFLOWER};{POWER_UP},{ANNIHILATION};ticks;started;fromWin
    // coins:       {COINS};{COINS},{POUCH};ticks;started;fromWin
    public Discount(string data)
    {
        // Parses the ToString format. The table below gives the slot count per TYPE (PARTIAL 1,
        // COMPLETE 2, GROUP 2, PACK 2, COINS 1), so the fields after the slots sit at count+1,
        // count+2 and count+3. Example: "COINS;COINS,POUCH;36000000000;False;True" has count 1,
        // one hour of ticks at items[2], started False and fromWin True. A string without the last
        // field still parses with fromWin false; a malformed one throws from Enum.Parse,
        // long.Parse or bool.Parse.
        string[] items = data.Split(';');
        _type = (TYPE)Enum.Parse(typeof(TYPE), items[0]);
        int count = new int[] { 1, 2, 2, 2, 1 }[(int)_type];
        _slots = new Slot[count];
        for (int i = 0; i < count; i++) {
            string[] slotInfo = items[i + 1].Split(',');
            SLOT_TYPE st = (SLOT_TYPE)Enum.Parse(typeof(SLOT_TYPE), slotInfo[0]);
            switch (st) {
                case SLOT_TYPE.PLANT_1:
                case SLOT_TYPE.PLANT_2:
                    _slots[i].description = (int)Enum.Parse(typeof(SLOT_PLANT_DESCRIPTION), slotInfo[1]);
                    break;
                case SLOT_TYPE.POWER_UP:
                    _slots[i].description = (int)Enum.Parse(typeof(SLOT_POWER_UP_DESCRIPTION), slotInfo[1]);
                    break;
                case SLOT_TYPE.COINS:
                    _slots[i].description = (int)Enum.Parse(typeof(SLOT_COINS_DESCRIPTION), slotInfo[1]);
                    break;
            }
            _slots[i].type = st;
        }
        _expired = new DateTime(long.Parse(items[count + 1]));
        _started = bool.Parse(items[count + 2]);
        _fromWin = items.Length > (count + 3) ? bool.Parse(items[count + 3]) : false;
    }

    /// <summary>
    /// Runs once before any static member is used, so list is already loaded from PlayerPrefs and
    /// pruned before Add, StartNext or Use(int) touch it.
    /// </summary>
    static Discount()
    {
        Load();
        RemoveUnavailable();
    }

    /// <summary>
    /// Raised with the whole current list after Add appends an offer or RemoveUnavailable drops
    /// one.
    /// </summary>
    public static event Action<Discount[]> onChange;

    public TYPE type {get{ return _type;}}
    public Slot[] slots {get{ return _slots; }}
    public DateTime expired {get{ return _expired; }}


    /// <summary>
    /// Maps a SLOT_PLANT_DESCRIPTION index to its UPGRADE_ENTITY by position, so its order must
    /// match that enum; value, IsAvailable, Use and Add all look plants up through it.
    /// </summary>
    static readonly UPGRADE_ENTITY[] SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY = {UPGRADE_ENTITY.SUNFLOWER, UPGRADE_ENTITY.TOMATO, UPGRADE_ENTITY.PUMPKIN, UPGRADE_ENTITY.PEAS, UPGRADE_ENTITY.CUCUMBER, UPGRADE_ENTITY.CORN, UPGRADE_ENTITY.PEPPER};


    /// <summary>
    /// Builds six string entries: the entry named after the offer's kind carries its slot names
    /// with upgrade suffixes and the others are "0", while the first entry joins the click flag
    /// with the win or loss origin. Example: a COMPLETE offer on TOMATO yields complete =
    /// "TOMATO_up1+TOMATO_up2". Types without a case give an empty dictionary.
    /// </summary>
    public Dictionary<string, string> GetParameters(bool fromClick) {
        switch (_type) {
            case TYPE.PARTIAL:
                Dictionary<string, string> d1 = new Dictionary<string, string>();
                d1.Add("reason and from", (fromClick ? "ClickButton" : "Fist") + (_fromWin ? "LеvelComplete" : "LifeEnd"));
                d1.Add("part", ((SLOT_PLANT_DESCRIPTION)_slots[0].description).ToString() + "_up2");
                d1.Add("coins", "0");
                d1.Add("complete", "0");
                d1.Add("special", "0");
                d1.Add("group", "0");
                return d1;
            case TYPE.COMPLETE:
                d1 = new Dictionary<string, string>();
                d1.Add("reason and from", (fromClick ? "ClickButton" : "Fist") + (_fromWin ? "LеvelComplete" : "LifeEnd"));
                d1.Add("part", "0");
                d1.Add("coins", "0");
                d1.Add("complete", ((SLOT_PLANT_DESCRIPTION)_slots[0].description).ToString() + "_up1+" + ((SLOT_PLANT_DESCRIPTION)_slots[1].description).ToString() + "_up2");
                d1.Add("special", "0");
                d1.Add("group", "0");
                return d1;
            case TYPE.GROUP:
                d1 = new Dictionary<string, string>();
                d1.Add("reason and from", (fromClick ? "ClickButton" : "Fist") + (_fromWin ? "LеvelComplete" : "LifeEnd"));
                d1.Add("part", "0");
                d1.Add("coins", "0");
                d1.Add("complete", "0");
                d1.Add("special", "0");
                d1.Add("group", ((SLOT_PLANT_DESCRIPTION)_slots[0].description).ToString() + "_up2+" + ((SLOT_PLANT_DESCRIPTION)_slots[1].description).ToString() + "_up2");
                return d1;
            case TYPE.PACK:
                d1 = new Dictionary<string, string>();
                d1.Add("reason and from", (fromClick ? "ClickButton" : "Fist") + (_fromWin ? "LеvelComplete" : "LifeEnd"));
                d1.Add("part", "0");
                d1.Add("coins", "0");
                d1.Add("complete", "0");
                d1.Add("special", ((SLOT_PLANT_DESCRIPTION)_slots[0].description).ToString() + "_up2+" + ((SLOT_POWER_UP_DESCRIPTION)_slots[1].description).ToString());
                d1.Add("group", "0");
                return d1;
            case TYPE.COINS:
                d1 = new Dictionary<string, string>();
                d1.Add("reason and from", (fromClick ? "ClickButton" : "Fist") + (_fromWin ? "LеvelComplete" : "LifeEnd"));
                d1.Add("part", "0");
                d1.Add("coins", ((SLOT_COINS_DESCRIPTION)_slots[0].description).ToString());
                d1.Add("complete", "0");
                d1.Add("special", "0");
                d1.Add("group", "0");
                return d1;

        }
        return new Dictionary<string, string>();
    }





    /// <summary>
    /// Discount percentage: sums the list prices of the slots from CONST tables, then compares them
    /// with a fixed amount per type as CeilToInt(100 * (1 - amount / sum)). Example: if the slot
    /// prices add up to 20000, a PARTIAL offer gives 100 * (1 - 5000/20000) = 75.
    /// </summary>
    public int value {
        get {
            float sum = 0;
            foreach (Slot s in _slots) {
                switch (s.type) {
                    case SLOT_TYPE.PLANT_1:
                        sum += CONST.PRICE_PLANT[(int)SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[s.description]]; break;
                    case SLOT_TYPE.PLANT_2:
                        // Second-level plant prices sit 8 entries after the first-level ones in
                        // PRICE_PLANT.
                        sum += CONST.PRICE_PLANT[8 + (int)SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[s.description]]; break;
                    case SLOT_TYPE.POWER_UP:
                        // Power-up description 0 reads price index 4, 1 reads 2 and 2 reads 0,
                        // multiplied by the pack's count for that power-up.
                        sum += CONST.PRICE_SPEC[4 - 2 * s.description] * CONST.DISCOUNT_PACK_POWERUP_COUNT[s.description]; break;
                    case SLOT_TYPE.COINS:
                        // PRICE_COINS is read one index past the description; Use grants the
                        // amount at the same index.
                        sum += CONST.PRICE_COINS[s.description+1]; break;
                }
            }

            switch (type) {
                case TYPE.PARTIAL:
                    return Mathf.CeilToInt(100f * (1f - 5000f / sum));
                case TYPE.COMPLETE:
                case TYPE.PACK:
                    return Mathf.CeilToInt(100f * (1f - 10000f / sum));
                case TYPE.GROUP:
                    return Mathf.CeilToInt(100f * (1f - 15000f / sum));
                case TYPE.COINS:
                    // For coins the fixed amount depends on the package: POUCH 5000, POT 20000,
                    // CHEST 40000.
                    return Mathf.CeilToInt(100f * (1f - new float[] { 5000f, 20000f, 40000f }[slots[0].description] / sum));
                default: return 0;
            }
        }
    }

    /// <summary>
    /// Offers lapse once their deadline passes, and plant offers also need the upgrade levels they
    /// were made for: level 1 for PARTIAL, GROUP (both plants) and PACK, level 0 for COMPLETE.
    /// Since Use raises plants to 2, a used offer fails this check. An unstarted offer holds only a
    /// duration near DateTime(0), which is always in the past, hence RemoveUnavailable tests
    /// _started first.
    /// </summary>
    bool IsAvailable() {
        if (_expired < DateTime.UtcNow) return false;
        switch (_type) {
            case TYPE.PARTIAL:
                if (Upgrade.GetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description]) != 1) return false;
                break;
            case TYPE.COMPLETE:
                if (Upgrade.GetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description]) != 0) return false;
                break;
            case TYPE.GROUP:
                if (Upgrade.GetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description]) != 1) return false;
                if (Upgrade.GetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[1].description]) != 1) return false;
                break;
            case TYPE.PACK:
                if (Upgrade.GetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description]) != 1) return false;
                break;
            case TYPE.COINS:
                break;
        }
        return true;
    }

    public void Use() {
        // Rewards are granted only for an offer with a deadline that is still in list;
        // Array.IndexOf compares references here, so an equal offer parsed separately would not
        // count. In every case the offer is then set to DateTime(0) and the list is pruned.
        if (_expired.Ticks > 0 && Array.IndexOf(_list, this) >= 0) {
            switch (_type) {
                case TYPE.PARTIAL:
                    Upgrade.SetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description], 2);
                    break;
                case TYPE.COMPLETE:
                    Upgrade.SetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description], 2);
                    break;
                case TYPE.GROUP:
                    Upgrade.SetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description], 2);
                    Upgrade.SetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[1].description], 2);
                    break;
                case TYPE.PACK:
                    Upgrade.SetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[_slots[0].description], 2);
                    // Adds the pack's count of the chosen power-up, the same count that value uses
                    // to price it.
                    Upgrade.AddSpec(_slots[1].description, CONST.DISCOUNT_PACK_POWERUP_COUNT[_slots[1].description]);
                    break;
                case TYPE.COINS:
                    Upgrade.AddCoins(CONST.PRICE_COINS[_slots[0].description + 1]);
                    break;
            }
        }
        _expired = new DateTime(0);
        RemoveUnavailable();
    }
    /// <summary>
    /// Checks only for a null list and an index past its end.
    /// </summary>
    public static void Use(int index) {
        if (_list != null && _list.Length > index) _list[index].Use();
    }

    /// <summary>
    /// Writes the format the parsing constructor reads: type, each slot as type,name, then ticks,
    /// started and fromWin, all ';'-separated. Returns null for an instance without slots.
    /// </summary>
    public override string ToString() {
        if (_slots == null) return null;
        StringBuilder sb = new StringBuilder();
        sb.Append(_type.ToString());
        for (int i = 0; i < _slots.Length; i++) {
            sb.Append(";");
            sb.Append(_slots[i].type.ToString());
            sb.Append(",");
            switch (_slots[i].type) {
                case SLOT_TYPE.PLANT_1:
                case SLOT_TYPE.PLANT_2:
                    sb.Append(((SLOT_PLANT_DESCRIPTION)_slots[i].description).ToString()); break;
                case SLOT_TYPE.POWER_UP:
                    sb.Append(((SLOT_POWER_UP_DESCRIPTION)_slots[i].description).ToString()); break;
                case SLOT_TYPE.COINS:
                    sb.Append(((SLOT_COINS_DESCRIPTION)_slots[i].description).ToString()); break;
            }
        }
        sb.Append(";");   
        sb.Append(_expired.Ticks.ToString());
        sb.Append(";");
        sb.Append(_started.ToString());
        sb.Append(";");
        sb.Append(_fromWin.ToString());

        return sb.ToString();
    }

    /// <summary>
    /// PlayerPrefs key holding all offers, each ToString output joined by '|'.
    /// </summary>
    const string KEY = "Discount";
    private static Discount[] _list = null;

    public static Discount[] list {get{ return _list; }}

    // store prices of APvDZ_ITEM.DISCOUNT_PARTIAL..DISCOUNT_CHEST (BaseMenu.OnProductPricesReceived), "Buy" until they come
    public static string[] prices = Enumerable.Repeat(LocalizedTexts.GetValue(TEXT_ID.BUY_BUTTON), 7).ToArray();

    /// <summary>
    /// An absent or empty key leaves list null; the static constructor's RemoveUnavailable then
    /// turns that into an empty array.
    /// </summary>
    private static void Load() {
        string data = PlayerPrefs.GetString(KEY, null);
        if (string.IsNullOrEmpty(data)) _list = null;
        else  {
            string[] items = data.Split('|');
            _list = new Discount[items.Length];
            for (int i = 0; i < _list.Length; i++) _list[i] = new Discount(items[i]); 
        }
    }
    private static void Save() {
        // An empty list deletes the key instead of storing an empty string; PlayerPrefs.Save then
        // writes the change out at once.
        if (_list == null || _list.Length <= 0) PlayerPrefs.DeleteKey(KEY);
        else {
            string data = String.Empty;
            for (int i = 0; i < _list.Length; i++) {
                if (i > 0) data += "|";
                data += _list[i].ToString();
            }
            PlayerPrefs.SetString(KEY, data);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Set once StartNext starts an offer and cleared only when the list becomes empty.
    /// </summary>
    public static bool isNew = false;
    /// <summary>
    /// Starts the clock on every offer not yet started, then saves.
    /// </summary>
    public static void StartNext() {
        foreach (Discount d in _list) {
            if (!d._started) {
                // Turns the stored duration into a deadline: an offer created with 1.5 hours
                // expires 1.5 hours after this call.
                d._expired = DateTime.UtcNow + (d._expired - new DateTime(0));
                d._started = true;
                isNew = true;
            }
        }
        Save();
    }
    /// <summary>
    /// Always saves; onChange fires only when at least one offer was dropped.
    /// </summary>
    public static void RemoveUnavailable() {
        bool anyRemove = false;
        List<Discount> list = new List<Discount>();
        // Keeps unstarted offers and started ones that are still available.
        if (_list != null) foreach(Discount d in _list) if(d._started && !d.IsAvailable()) anyRemove = true; else list.Add(d);
        _list = list.ToArray();
        if (_list == null || _list.Length == 0) isNew = false;
        Save();
        if(anyRemove && onChange != null) onChange(_list);
    }


    /// <summary>
    /// Persisted count of wins since the last win that passed the gate in Add.
    /// </summary>
    private static int _winCount {
        get{ return PlayerPrefs.GetInt("DiscountWinCount", 0); }
        set{ PlayerPrefs.SetInt("DiscountWinCount", value); }
    }

    /// <summary>
    /// Earliest UTC time at which a loss may create another offer. With nothing stored, the getter
    /// stores and returns the current time, so the first loss passes the check in Add.
    /// </summary>
    private static DateTime _loseTime {
        get {
            DateTime t;
            if (PlayerPrefs.HasKey("DiscountLoseTime")) t = new DateTime(long.Parse(PlayerPrefs.GetString("DiscountLoseTime", "0")));
            else {
                t = DateTime.UtcNow;
                _loseTime = t; // for set data
            }
            return t;
        }
        set { PlayerPrefs.SetString("DiscountLoseTime", value.Ticks.ToString()); }
    }

    /// <summary>
    /// Returns false when two offers already exist or the win/loss gate rejects the call, and true
    /// otherwise, even if no offer ends up being made.
    /// </summary>
    public static bool Add(bool win, int locationNumber) {
        RemoveUnavailable();
        if (_list != null && _list.Length >= 2) return false;
        if (win) {
            // Every 14th counted win passes: a counter at 13 becomes 14, fails the < 14 test and
            // is reset to 0.
            if (++_winCount < 14) return false;
            _winCount = 0;
        } else {
            if (_loseTime > DateTime.UtcNow) return false;
            // After a loss passes, further losses are ignored for 24 hours.
            _loseTime = DateTime.UtcNow.AddHours(24);
        }
        
        // banned plants;
        bool[] available = new bool[7];
        // A plant qualifies for PARTIAL, GROUP and PACK at upgrade level 1, and for COMPLETE
        // (notMaximum) at level 0, only if it belongs to the location: location 0 allows plants
        // 0-2, location 1 plants 3-5, higher locations all seven.
        for (int i = 0; i < 7; i++) available[i] = Upgrade.GetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[i]) == 1 && (locationNumber > 1 || (i < 3 && locationNumber == 0) || (i > 2 && i < 6 && locationNumber == 1));
        bool[] notMaximum = new bool[7];
        for (int i = 0; i < 7; i++) notMaximum[i] = Upgrade.GetValue(SLOT_PLANT_DESCRIPTION_to_UPGRADE_ENTITY[i]) == 0 && (locationNumber > 1 || (i < 3 && locationNumber == 0) || (i > 2 && i < 6 && locationNumber == 1));
        // Plants already named in an existing offer are excluded from both arrays, so a new offer
        // never repeats one of them.
        if (_list != null) foreach (Discount d in _list) {
            for (int i = 0; i < d._slots.Length; i++) 
                if (d._slots[i].type == SLOT_TYPE.PLANT_1 || d._slots[i].type == SLOT_TYPE.PLANT_2) notMaximum[d._slots[i].description] = available[d._slots[i].description] = false;
        }
        // A power-up can appear in a PACK when GetSpec for it is not negative.
        bool[] pu = { Upgrade.GetSpec(0) >= 0,
                      Upgrade.GetSpec(1) >= 0,
                      Upgrade.GetSpec(2) >= 0};

        int availableCount = 0, maximumCount = 0;
        for (int i = 0; i < 7; i++) { if (available[i]) availableCount++; if (notMaximum[i]) maximumCount++; }
        int puCount = 0; for (int i = 0; i < 3; i++) if (pu[i]) puCount++;

        // Candidate kinds: COINS always, PARTIAL when a level-1 plant qualifies, PACK when a
        // power-up qualifies too, COMPLETE when a level-0 plant does, GROUP when two level-1
        // plants do. Each candidate is equally likely.
        List<TYPE> values = new List<TYPE>();
        values.Add(TYPE.COINS);
        if (availableCount > 0) {
            values.Add(TYPE.PARTIAL);
            if (puCount > 0) values.Add(TYPE.PACK);
        }
        if (maximumCount > 0) values.Add(TYPE.COMPLETE);
        if (availableCount > 1) values.Add(TYPE.GROUP);
        // RemoveUnavailable above always leaves list non-null, so this loop never sees null; an
        // existing COINS offer removes COINS from the candidates.
        foreach (Discount d in _list) {
            if (d.type == TYPE.COINS && values.Remove(d.type)) Debug.Log("Remove " + d.type + " bacause exists.");
        }

        Discount discount = null;
        if (values != null && values.Count > 0) {
            switch (values[Random.Range(0, values.Count)]) {
                case TYPE.PARTIAL:
                    // Leaves _type at its default 0, which is PARTIAL. Durations are rounded to
                    // half hours: a draw of 1.3 becomes Round(2.6)/2 = 1.5 hours, stored as a span
                    // from DateTime(0) until StartNext runs.
                    discount = new Discount {
                        _slots = new Slot[] { 
                            new Slot {type = SLOT_TYPE.PLANT_2, description = GetRandomIndexes(available, 1)[0]}
                        },
                        _expired = new DateTime(0).AddHours(Mathf.Round(Random.Range(1f, 2f) * 2)/2f)
                    };
                    break;
                case TYPE.COMPLETE:
                    int[] rnd2complete = GetRandomIndexes(notMaximum, 1);
                    // Both slots name the same plant; the first slot's type is left at its default
                    // 0, PLANT_1.
                    discount = new Discount {
                        _type = TYPE.COMPLETE,
                        _slots = new Slot[] { 
                            new Slot {description=rnd2complete[0]}, 
                            new Slot {type = SLOT_TYPE.PLANT_2, description = rnd2complete[0]}
                        },
                        _expired = new DateTime(0).AddHours(Mathf.Round(Random.Range(3f, 5f) * 2) / 2f)
                    };
                    break;
                case TYPE.GROUP:
                    int[] rnd2group = GetRandomIndexes(available, 2);
                    discount = new Discount {
                        _type = TYPE.GROUP,
                        _slots = new Slot[] { 
                            new Slot {type = SLOT_TYPE.PLANT_2, description = rnd2group[0]},
                            new Slot {type = SLOT_TYPE.PLANT_2, description = rnd2group[1]}
                        },
                        _expired = new DateTime(0).AddHours(Mathf.Round(Random.Range(6f, 9f) * 2) / 2f)
                    };
                    break;
                case TYPE.PACK:
                    discount = new Discount {
                        _type = TYPE.PACK,
                        _slots = new Slot[] { new Slot {type = SLOT_TYPE.PLANT_2, description = GetRandomIndexes(available, 1)[0] }, 
                                              new Slot {type = SLOT_TYPE.POWER_UP, description = GetRandomIndexes(pu, 1)[0]}
                        },
                        _expired = new DateTime(0).AddHours(Mathf.Round(Random.Range(3f, 5f) * 2) / 2f)
                    };
                    break;
                case TYPE.COINS:
                    discount = new Discount {
                        _type = TYPE.COINS,
                        _slots = new Slot[] { new Slot {type = SLOT_TYPE.COINS, description = ShuffleIndexes(Mathf.Min(1 + locationNumber, 3))[0] }
                        },
                        _expired = new DateTime(0).AddHours(Mathf.Round(Random.Range(5f, 8f) * 2) / 2f)
                    };
                    break;
            }
        }

        if (discount != null) {
            // The new offer is appended unstarted; it gets a deadline only when StartNext runs.
            discount._fromWin = win;
            if (_list == null) _list = new Discount[] { discount };
            else {
                List<Discount> list = new List<Discount>(_list);
                list.Add(discount);
                _list = list.ToArray();
            }
            Save();
            if (onChange != null) onChange(_list);
        }
        return true;
    }

    /// <summary>
    /// Picks count distinct indexes whose flag is true, in random order, filling the result from
    /// its end. Example: flags {false, true, true}, count 2 and shuffle [2, 0, 1] give ret[1] = 2,
    /// then ret[0] = 1, so [1, 2]. Entries left unfilled when too few flags are true stay -1.
    /// </summary>
    public static int[] GetRandomIndexes(bool[] array, int count) {
        int[] ret = new int[count];
		for( int i =0; i < count; i++) ret[i]=-1;

        int[] idxs = ShuffleIndexes(array.Length);
        for (int i = 0; count >= 1 && i < array.Length; i++) {
            int index = idxs[i];
            if (array[index]) ret[count-- - 1] = index;
        }

        return ret;
    }

    /// <summary>
    /// Fisher-Yates shuffle of 0..count-1, seeded from the low 16 bits of the current local tick
    /// count.
    /// </summary>
    public static int[] ShuffleIndexes(int count) {
        int[] ret = new int[count];
        for (int i = 0; i < count; i++) ret[i] = i;

        System.Random random = new System.Random((int)System.DateTime.Now.Ticks & 0x0000FFFF);
        while (count > 1) {
            count--;
            int randomPosition = random.Next(count + 1);
            int n = ret[randomPosition];
            ret[randomPosition] = ret[count];
            ret[count] = n;
        }
        return ret;
    }
}

/*
 * Each time the menu is enabled, it reads saved progress through ES2, tallies eleven goals, and
 * shows each one as "current / target" text beside an icon. A met goal's icon is tinted opaque
 * white, and an unmet one dark at quarter opacity. Counters spread over many save keys are built
 * by looping over numbered keys, while the rest come from a single saved value. When all eleven
 * goals are met and the saved END_GAME flag is still 0, the end-game panel is shown.
 * CLOSE_END_GAME hides it and sets that flag, so it does not reappear on later openings.
 */
using UnityEngine;

public class TARGETS_MENU : MonoBehaviour
{
    public GameObject END_GAME;
    /// <summary>
    /// Goal icons in display order, each paired with the TXT field of the same number.
    /// </summary>
    public UnityEngine.UI.Image ZADANIE1_IMG;
    public UnityEngine.UI.Image ZADANIE2_IMG;
    public UnityEngine.UI.Image ZADANIE3_IMG;
    public UnityEngine.UI.Image ZADANIE4_IMG;
    public UnityEngine.UI.Image ZADANIE5_IMG;
    public UnityEngine.UI.Image ZADANIE6_IMG;
    public UnityEngine.UI.Image ZADANIE7_IMG;
    public UnityEngine.UI.Image ZADANIE8_IMG;
    public UnityEngine.UI.Image ZADANIE9_IMG;
    public UnityEngine.UI.Image ZADANIE10_IMG;
    public UnityEngine.UI.Image ZADANIE11_IMG;
    public UnityEngine.UI.Text ZADANIE1_TXT;
    public UnityEngine.UI.Text ZADANIE2_TXT;
    public UnityEngine.UI.Text ZADANIE3_TXT;
    public UnityEngine.UI.Text ZADANIE4_TXT;
    public UnityEngine.UI.Text ZADANIE5_TXT;
    public UnityEngine.UI.Text ZADANIE6_TXT;
    public UnityEngine.UI.Text ZADANIE7_TXT;
    public UnityEngine.UI.Text ZADANIE8_TXT;
    public UnityEngine.UI.Text ZADANIE9_TXT;
    public UnityEngine.UI.Text ZADANIE10_TXT;
    public UnityEngine.UI.Text ZADANIE11_TXT;

    int ALL_RACE;
    int ALL_COINS;
    int SALE_ALL;
    int DAY_ALL;
    int ALL_HOUSE;
    int ALL_CARS;
    int ALL_DRIVERS;
    int ALL_LEVEL;
    int ALL_LICENSE;
    int ALL_CARRER;
    int ALL_EVENTS;
    /// <summary>
    /// Number of goals met in the current pass; the end-game panel needs all 11.
    /// </summary>
    int ALL_;

    void OnEnable()
    {
        // These counters are built with += below, so they must be reset here or reopening the menu
        // would add onto the previous totals; the others are overwritten by the loads.
        ALL_ = 0;
        ALL_CARS = 0;
        ALL_HOUSE = 0;
        ALL_RACE = 0;
        ALL_DRIVERS = 0;
        ALL_LICENSE = 0;
        ALL_CARRER = 0;
        ALL_COINS = ES2.Load<int>("ALL_MONEY");
        SALE_ALL = ES2.Load<int>("SALE_ALL");
        DAY_ALL = ES2.Load<int>("DAY_ALL");
        ALL_LEVEL = ES2.Load<int>("PLAYER_LEVEL");
        ALL_EVENTS = ES2.Load<int>("ALL_EVENTS");

        // A career counts only at level exactly 10; any other saved value, higher or lower, does
        // not count.
        if (ES2.Load<int>("TAXI_DRIVER_LEVEL") == 10)
            ALL_CARRER += 1;
        if (ES2.Load<int>("MEDIC_DRIVER_LEVEL") == 10)
            ALL_CARRER += 1;
        if (ES2.Load<int>("COP_DRIVER_LEVEL") == 10)
            ALL_CARRER += 1;
        if (ES2.Load<int>("TAXI_LICENSE") == 1)
            ALL_LICENSE += 1;
        if (ES2.Load<int>("MEDIC_LICENSE") == 1)
            ALL_LICENSE += 1;
        if (ES2.Load<int>("COP_LICENSE") == 1)
            ALL_LICENSE += 1;
        // Reads CHAR2 through CHAR15, 14 keys, which matches the "/ 14" target.
        for (int C = 2; C < 16; C++)
        {
            if (ES2.Load<int>("CHAR" + C) == 1)
                ALL_DRIVERS += 1;
        }
        // Reads CAR1 through CAR10, 10 keys.
        for (int X = 1; X < 11; X++)
        {
            if (ES2.Load<int>("CAR" + X) == 1)
                ALL_CARS += 1;
        }
        // Reads HOUSE_0 through HOUSE_21, 22 keys.
        for (int H = 0; H < 22; H++)
        {
            if (ES2.Load<int>("HOUSE_" + H) == 1)
                ALL_HOUSE += 1;
        }
        // RACE_0 to RACE_82 is 83 keys, and any positive value counts as done.
        for (int RACE = 0; RACE < 83; RACE++)
        {
            if (ES2.Load<int>("RACE_" + RACE) > 0)
                ALL_RACE += 1;
        }
        // RACE_TRAFFIC0 to RACE_TRAFFIC61 adds 62 more keys, but only a value of exactly 1 counts;
        // 83 + 62 = 145, the race target.
        for (int RACE = 0; RACE < 62; RACE++)
        {
            if (ES2.Load<int>("RACE_TRAFFIC" + RACE) == 1)
                ALL_RACE += 1;
        }
        ZADANIE1_TXT.text = ALL_RACE + " / 145";
        // Equality is enough because the two loops read exactly 145 keys, so the count cannot pass
        // 145.
        if (ALL_RACE == 145)
        {
            ALL_ += 1;
            ZADANIE1_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE1_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        // Coins, sales, days and events are raw saved totals that can pass their target, so these
        // goals use >=; 5200 coins shows "5200 / 5000" and counts as met.
        ZADANIE2_TXT.text = ALL_COINS + " / 5000";
        if (ALL_COINS >= 5000)
        {
            ALL_ += 1;
            ZADANIE2_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE2_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE3_TXT.text = SALE_ALL + " / 500";
        if (SALE_ALL >= 500)
        {
            ALL_ += 1;
            ZADANIE3_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE3_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE4_TXT.text = DAY_ALL + " / 50";
        if (DAY_ALL >= 50)
        {
            ALL_ += 1;
            ZADANIE4_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE4_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE5_TXT.text = ALL_HOUSE + " / 22";
        if (ALL_HOUSE == 22)
        {
            ALL_ += 1;
            ZADANIE5_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE5_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE6_TXT.text = ALL_CARS + " / 10";
        if (ALL_CARS == 10)
        {
            ALL_ += 1;
            ZADANIE6_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE6_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE7_TXT.text = ALL_DRIVERS + " / 14";
        if (ALL_DRIVERS == 14)
        {
            ALL_ += 1;
            ZADANIE7_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE7_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE8_TXT.text = ALL_LEVEL + " / 70";
        // Greater than 69 is the same as at least 70 for an int level.
        if (ALL_LEVEL > 69)
        {
            ALL_ += 1;
            ZADANIE8_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE8_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE9_TXT.text = ALL_LICENSE + " / 3";
        if (ALL_LICENSE == 3)
        {
            ALL_ += 1;
            ZADANIE9_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE9_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE10_TXT.text = ALL_CARRER + " / 3";
        if (ALL_CARRER == 3)
        {
            ALL_ += 1;
            ZADANIE10_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE10_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        ZADANIE11_TXT.text = ALL_EVENTS + " / 500";
        if (ALL_EVENTS >= 500)
        {
            ALL_ += 1;
            ZADANIE11_IMG.color = new Color(1f, 1f, 1f, 1f);
        }
        else
            ZADANIE11_IMG.color = new Color(0f, 0f, 0f, 0.25f);

        // Single & evaluates both sides, so the END_GAME key is loaded even when fewer than 11
        // goals are met.
        if (ALL_ == 11 & ES2.Load<int>("END_GAME") == 0)
            END_GAME.SetActive(true);
    }
    /// <summary>
    /// Saving 1 under END_GAME makes the check in OnEnable fail afterwards, so the panel is not
    /// shown again.
    /// </summary>
    public void CLOSE_END_GAME()
    {
        END_GAME.SetActive(false);
        ES2.Save(1, "END_GAME");
    }
}

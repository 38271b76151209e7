/*
 * Keeps a fixed five-step table of daily cash rewards and a login streak stored in PlayerPrefs as
 * a day counter plus a tick timestamp. GetActualDailyBonus offers the next streak day's reward
 * only when the stored time falls on the previous calendar day. ChangeActualDailyBonus advances or
 * resets the counter and stamps the current time. Read the reward before changing, because a later
 * read on the same day yields null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DailyBonus
{
    public int ID;
    public int RewardCash;
    private static List<DailyBonus> _dailyBonuses = null;

    public DailyBonus(int id, int rewardCash)
    {
        ID = id;
        RewardCash = rewardCash;
    }

    public static List<DailyBonus> DailyBonuses
    {
        get
        {
            // Built lazily on first access; IDs 1 to 5 are the day numbers GetDailyBonusByDay asks
            // for.
            if (_dailyBonuses == null)
            {
                _dailyBonuses = new List<DailyBonus>();
                _dailyBonuses.Add (new DailyBonus (1, 20));
                _dailyBonuses.Add (new DailyBonus (2, 25));
                _dailyBonuses.Add (new DailyBonus (3, 30));
                _dailyBonuses.Add (new DailyBonus (4, 35));
                _dailyBonuses.Add (new DailyBonus (5, 50));
            }
            return _dailyBonuses;
        }
    }

    private static DailyBonus GetDailyBonus(int id)
    {
        // Linear search that returns null when no entry has the ID.
        foreach (var d in DailyBonuses)
        {
            if (d.ID == id)
                return d;
        }
        return null;
    }

    public static DailyBonus GetDailyBonusByDay(int day)
    {
        // Any day outside 1 to 5, including 0, negatives and streaks past five, gets the day-5
        // reward of 50.
        switch(day)
        {
            case 1: return GetDailyBonus(1);
            case 2: return GetDailyBonus(2);
            case 3: return GetDailyBonus(3);
            case 4: return GetDailyBonus(4);
            case 5: return GetDailyBonus(5);
            default: return GetDailyBonus(5);
        }
    }
    
    
    private static DateTime GetNow()
    {
        return DateTime.Now;
    }
    
    public static DailyBonus GetActualDailyBonus()
    {
        int totalDays = PlayerPrefs.GetInt("z_dailybonusdays", 0);
        string sLastDay = PlayerPrefs.GetString("z_lastdailybonustime", string.Empty);
        // With no stored time, now is used, so the day difference is 0 and no bonus is offered.
        long ticks = sLastDay != string.Empty ? Int64.Parse(sLastDay) : GetNow().Ticks;
        DateTime dt = new DateTime(ticks);
        int diff = GetDayDiff(dt, GetNow());
        if(diff == 1)
        {
            // The counter holds completed streak days, so a stored 3 yields the day-4 reward of
            // 35.
            return GetDailyBonusByDay(totalDays + 1);
        }
        
        return null;
    }
    
    public static void ChangeActualDailyBonus()
    {
        int totalDays = PlayerPrefs.GetInt("z_dailybonusdays", 0);
        string sLastDay = PlayerPrefs.GetString("z_lastdailybonustime", string.Empty);
        long ticks = sLastDay != string.Empty ? Int64.Parse(sLastDay) : GetNow().Ticks;
        DateTime dt = new DateTime(ticks);
        int diff = GetDayDiff(dt, GetNow());
        if(diff == 1)
        {
            PlayerPrefs.SetInt("z_dailybonusdays", totalDays + 1);
        }
        else if(diff != 0)
        {
            PlayerPrefs.SetInt("z_dailybonusdays", 0);
        }
        
        // A negative difference keeps the old timestamp.
        if(diff >= 0)
        {
            PlayerPrefs.SetString("z_lastdailybonustime", GetNow().Ticks.ToString());
        }
    }
    
    public static int GetDayDiff(DateTime day, DateTime newDay)
    {
        // Dropping the time of day compares calendar dates, so 23:59 and 00:01 the next day differ
        // by 1.
        DateTime d = new DateTime(day.Year, day.Month, day.Day);
        DateTime now = new DateTime(newDay.Year, newDay.Month, newDay.Day);     
        return (int)(now-d).TotalDays;
    }
}

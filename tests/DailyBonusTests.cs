/*
 * Checks the daily bonus through PlayerPrefs: each test writes a streak length and the last claim
 * time, as DateTime ticks in text, then reads what DailyBonus pays or stores. Claim times are
 * built relative to DateTime.Now, so the local clock decides which day they fall on.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts keep static instances and PlayerPrefs, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DailyBonusTests
{
    /// <summary>
    /// Overwrites both keys, so each case starts from a known streak whatever earlier tests left
    /// behind.
    /// </summary>
    private static void Store(int days, string lastClaim)
    {
        PlayerPrefs.SetInt("z_dailybonusdays", days);
        PlayerPrefs.SetString("z_lastdailybonustime", lastClaim);
    }

    private static string DaysAgo(int days)
    {
        // Gives ticks as decimal text, the form read back with long.Parse; a negative count gives
        // a future time.
        return DateTime.Now.AddDays(-days).Ticks.ToString();
    }

    [Fact]
    public void TheDayAfterAClaimPaysTheNextDayOfTheStreak()
    {
        Store(0, DaysAgo(1));
        Assert.Equal(20, DailyBonus.GetActualDailyBonus().RewardCash);
        Store(7, DaysAgo(1));
        Assert.Equal(50, DailyBonus.GetActualDailyBonus().RewardCash);
    }

    [Fact]
    public void NothingIsPaidTheSameDayAfterAGapOrBeforeAnyClaim()
    {
        Store(2, DaysAgo(0));
        Assert.Null(DailyBonus.GetActualDailyBonus());
        Store(2, DaysAgo(2));
        Assert.Null(DailyBonus.GetActualDailyBonus());
        Store(2, string.Empty);
        Assert.Null(DailyBonus.GetActualDailyBonus());
    }

    [Fact]
    public void ClaimingGrowsKeepsOrResetsTheStreakByTheDayDifference()
    {
        Store(3, DaysAgo(1));
        // One day after the last claim the streak goes from 3 to 4, and the claim time moves to
        // now, so its day difference from now is 0.
        DailyBonus.ChangeActualDailyBonus();
        Assert.Equal(4, PlayerPrefs.GetInt("z_dailybonusdays", 0));
        Assert.Equal(0, DailyBonus.GetDayDiff(new DateTime(long.Parse(PlayerPrefs.GetString("z_lastdailybonustime", "0"))), DateTime.Now));
        // A second claim on the same day leaves the streak at 4.
        DailyBonus.ChangeActualDailyBonus();
        Assert.Equal(4, PlayerPrefs.GetInt("z_dailybonusdays", 0));
        Store(3, DaysAgo(2));
        // Two days since the last claim resets the streak to 0.
        DailyBonus.ChangeActualDailyBonus();
        Assert.Equal(0, PlayerPrefs.GetInt("z_dailybonusdays", 0));

        // With the clock set back the old claim time is kept.
        string future = DaysAgo(-3);
        Store(3, future);
        DailyBonus.ChangeActualDailyBonus();
        Assert.Equal(0, PlayerPrefs.GetInt("z_dailybonusdays", 0));
        Assert.Equal(future, PlayerPrefs.GetString("z_lastdailybonustime", string.Empty));
    }

    [Fact]
    public void DayDiffComparesCalendarDatesOnly()
    {
        // Two minutes that cross midnight count as one day, while 23 hours 58 minutes within one
        // date count as zero.
        Assert.Equal(1, DailyBonus.GetDayDiff(new DateTime(2026, 3, 1, 23, 59, 0), new DateTime(2026, 3, 2, 0, 1, 0)));
        Assert.Equal(0, DailyBonus.GetDayDiff(new DateTime(2026, 3, 1, 0, 1, 0), new DateTime(2026, 3, 1, 23, 59, 0)));
    }
}

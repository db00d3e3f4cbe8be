/*
 * Tests for the mission select menu. Each load should build seven route rows whose plane,
 * airports, labels and lock badges follow fixed rules. Tapping a row should start the game with
 * that row's values, and a locked row should show the unlock alert first. Back should return to
 * plane select, and computeDistance should match its table. Rows and their labels are found by the
 * object names Border, Description and DistanceCoins followed by the row number, so renaming those
 * objects breaks these tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionSelectTests : GameTest
{
    private static SelectMissionButton Row(int n) { return Find<SelectMissionButton>("Border" + n); }

    /// <summary>
    /// Plane indices that rows 4 to 7 must never get.
    /// </summary>
    private static readonly int[] excluded = { 18, 19, 20, 28, 29, 30, 38, 39, 40 };
    /// <summary>
    /// Planes whose rows must not take off from airports 2, 3 or 5.
    /// </summary>
    private static readonly int[] remapped = { 11, 12, 13, 14, 16, 17, 21, 22, 25, 34, 35, 36, 37 };

    [Fact]
    public void SevenRowsOfRoutesBetweenTwoAirports()
    {
        // Rows 1 to 3 are expected to carry the plane already chosen, so fixing it at 12 lets the
        // loop assert that exact value.
        Settings.planeIndex = 12;
        Start("MenuMissionSelect");
        // Rows 4 to 7 are only checked against ranges and against each other, so the scene is
        // reloaded many times to cover more outcomes.
        for (int load = 0; load < 20; load++)
        {
            Engine.LoadScene("MenuMissionSelect");
            Engine.Frame();
            List<int> planes = new List<int>();
            for (int n = 1; n <= 7; n++)
            {
                SelectMissionButton row = Row(n);
                if (n <= 3) Assert.Equal(12, row.planeIndex);
                else
                {
                    Assert.InRange(row.planeIndex, 11, 37);
                    Assert.DoesNotContain(row.planeIndex, excluded);
                    // The list holds every earlier row, including three entries of 12, so rows 4
                    // to 7 must each differ from 12 and from one another.
                    Assert.DoesNotContain(row.planeIndex, planes);
                }
                planes.Add(row.planeIndex);
                Assert.InRange(row.takeoffAirport, 1, 8);
                Assert.InRange(row.destinationAirport, 1, 8);
                Assert.NotEqual(row.takeoffAirport, row.destinationAirport);
                // Only planes in the remapped list face the takeoff airport restriction.
                if (System.Array.IndexOf(remapped, row.planeIndex) >= 0)
                    Assert.DoesNotContain(row.takeoffAirport, new[] { 2, 3, 5 });
                string[] names = Find<MissionSelect>("MissionSelect").airportNames;
                // Airport numbers run from 1 to 8 and index the name array directly, so the array
                // needs at least nine entries.
                Assert.Equal("    " + names[row.takeoffAirport] + " to " + names[row.destinationAirport], Find<GUIText>("Description" + n).text);
                Assert.EndsWith("100 miles   Coins: " + row.missionReward, Find<GUIText>("DistanceCoins" + n).text);
                Assert.Equal(Locks.IsLocked(row.planeIndex), row.lockGUITexture != null);
            }
            // A missing object converts to false, so this proves the menu has no eighth row.
            Assert.False(GameObject.Find("Border8"));
        }
    }

    [Fact]
    public void ARowStartsTheFlightWithItsRouteRewardAndPlane()
    {
        Start("MenuMissionSelect");
        SelectMissionButton row = Row(2);
        // The row's values are read before the tap, because the tap loads the Game scene.
        int plane = row.planeIndex, from = row.takeoffAirport, to = row.destinationAirport, reward = row.missionReward;
        host.Tap("Border2");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(plane, Settings.planeIndex);
        Assert.Equal(from, Game.takeoffAirport);
        Assert.Equal(to, Game.destinationAirport);
        Assert.Equal(reward, Game.missionReward);
    }

    [Fact]
    public void ALockedRowOpensTheAlertAndAfterUnlockingStartsTheFlight()
    {
        // Plane 13 with 10 coins matches the alert text below: a price of 10 coins and a balance
        // of 10 coins.
        Settings.planeIndex = 13;
        PlayerPrefs.SetInt("coins", 10);
        Start("MenuMissionSelect");
        GUITexture badge = Row(1).lockGUITexture;
        Assert.True(badge.enabled);
        host.Tap("Border1");
        Assert.Equal("Unlock this plane for 10 coins?\nYou have 10 coins.", Find<GUIText>("UnlockMessage").text);
        // While the alert is open, the other rows stop taking input.
        Assert.False(Row(2).acceptInput);
        host.Tap("Unlock");
        host.Tap("Close");
        Assert.False(badge.enabled);
        // Row 3 uses the same plane as row 1, so one unlock clears both badges.
        Assert.False(Row(3).lockGUITexture.enabled);
        host.Tap("Border1");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(13, Settings.planeIndex);
    }

    [Fact]
    public void BackLoadsThePlaneSelect()
    {
        Start("MenuMissionSelect");
        host.Tap("Back");
        Assert.Equal("MenuPlaneSelect", Application.loadedLevelName);
    }

    [Fact]
    public void ComputeDistanceFollowsItsTable()
    {
        Start("MenuMissionSelect");
        MissionSelect missions = Find<MissionSelect>("MissionSelect");
        Assert.Equal(140, missions.computeDistance(1, 2));
        Assert.Equal(273, missions.computeDistance(7, 4));
        Assert.Equal(79, missions.computeDistance(2, 6));
        // The table is not symmetric: airports 2 to 6 give 79, but 6 to 2 gives 74.
        Assert.Equal(74, missions.computeDistance(6, 2));
        Assert.Equal(0, missions.computeDistance(5, 5));
        // A repeated airport gives 0, and so does the out-of-range airport 9.
        Assert.Equal(0, missions.computeDistance(9, 1));
    }
}

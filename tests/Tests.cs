/*
 * Checks the creature scripts through Program's Scene and Run by matching text in the report
 * lines. Each test rebuilds the scene first, because Program keeps it in static fields, and taps
 * go to screen point 400 300, which the stub maps to the camera's position.
 */
using UnityEngine;
using Xunit;

public class Tests
{
    static float X => Program.convat.transform.position.x;

    /// <summary>
    /// Taps lan-1 times after 0.2 s, checks that the chest is still blocked, then returns the
    /// report of the final tap.
    /// </summary>
    static string Taps(string loai, int lan, int time)
    {
        Program.Scene(loai, lan, time, false);
        Program.Run("wait 0.2");
        for (int i = 1; i < lan; i++)
        {
            Program.Run("tap 400 300");
        }
        Assert.Contains("chest blocked", Program.Run("wait 0"));
        return Program.Run("tap 400 300");
    }

    [Fact]
    public void ClickConVatLanclickTapsFreeTheChest()
    {
        var s = Taps("ClickConVat", 5, 10);
        Assert.Contains("gone chest free", s);
        Assert.EndsWith("win", s);
    }

    [Theory]
    [InlineData("ClickConVat")]
    [InlineData("ConSoi")]
    public void LeftAloneBreaksTheChestWhenTimeRunsOut(string loai)
    {
        // With a limit of 2, the chest is still blocked at 1.9 s and broken by 2.1 s.
        Program.Scene(loai, 3, 2, false);
        Assert.Contains("chest blocked", Program.Run("wait 1.9"));
        Assert.Contains("gone chest broken", Program.Run("wait 0.2"));
    }

    [Fact]
    public void ConSoiWalksToPosTarGetAndATapStopsIt()
    {
        Program.Scene("ConSoi", 3, 20, false);
        Program.Run("wait 0.5");
        Program.Run("tap 400 300");
        float x = X;
        Program.Run("wait 0.2");
        Assert.Equal(x, X);
        Program.Run("wait 0.2");
        Assert.True(X > x);
        // After 3 more seconds the creature is within 0.1 of the chest at the origin, and the next
        // second leaves it there.
        Program.Run("wait 3");
        x = X;
        Assert.InRange(x, -0.1f, 0.1f);
        Program.Run("wait 1");
        Assert.Equal(x, X);
    }

    [Fact]
    public void ConSoiSolanTapsDestroyItWithItsParentAndFreeTheChest()
    {
        Assert.Contains("gone chest free", Taps("ConSoi", 3, 2));
        Assert.DoesNotContain(Program.convat.transform.parent.gameObject, Engine.scene);
        Assert.Contains("chest free", Program.Run("wait 2"));
    }

    [Theory]
    [InlineData("ClickConVat", false, 31)]
    [InlineData("ClickConVat", true, 62)]
    [InlineData("ConSoi", false, 31)]
    [InlineData("ConSoi", true, 62)]
    public void TapOverUiChangesNothingAndOrderFollowsTheChest(string loai, bool tren, int order)
    {
        Program.Scene(loai, 1, 5, tren);
        Program.Run("wait 0.2");
        var s = Program.Run("tap 400 300 ui");
        Assert.Contains($"bar 1.00 {loai} at", s);
        Assert.Contains($"order {order} scale 1.0 chest blocked khoa True", s);
        Assert.DoesNotContain("click", s);
    }
}

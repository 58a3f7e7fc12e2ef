/*
 * Drives the app through PhoneHost as Main does, tapping x:Names and clicking app bar items by
 * their shown text. It checks the printed screen, the player grids' opacity and the per-ball
 * counts. Parallel runs are switched off because Application.Current and
 * PhoneApplicationService.Current are static and each start sets them again.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Snooker_Scoreboard;
using Xunit;

// The app is started as Main starts it; PhoneApplicationService.Current is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreboardTests
{
    /// <summary>
    /// xUnit makes a new instance for each Fact, so each test starts from its own empty frame.
    /// </summary>
    private readonly App app = PhoneHost.Start();

    /// <summary>
    /// Returns only the screen printed after the last step.
    /// </summary>
    private string Steps(params string[] names)
    {
        var screen = "";
        foreach (var name in names) screen = PhoneHost.Step(app, name);
        return screen;
    }

    /// <summary>
    /// The cast throws once the summary page is the frame's content.
    /// </summary>
    private MainPage Main => (MainPage)app.RootFrame.Content;

    // The count shown under each ball value 1 ... 7, or null where the cell is collapsed.
    private string[] Counts() => Main.SummPanel.Children.Select(cell => cell.Visibility == Visibility.Collapsed
        ? null : ((TextBlock)((Grid)cell).Children[0]).Text).ToArray();

    [Fact]
    public void StartShowsAnEmptyFrameWithPlayerAActive()
    {
        Assert.Equal("== MainPage ==\n斯诺克计分板\n球手A 总分:0 单杆:0\n(球手B) (总分:0)\n罚4 罚5 罚6 罚7\n",
            PhoneHost.Screen(app));
        Assert.All(Counts(), Assert.Null);
    }

    [Fact]
    public void PottingABallScoresItsValueCountsItAndVibrates()
    {
        // 3+5+3 = 11 as both total and break; value 3 is counted twice and value 5 once.
        var screen = Steps("image3", "image5", "image3");
        Assert.Contains("球手A 总分:11 单杆:11\n", screen);
        Assert.EndsWith("(vibrates 0.1 s)\n", screen);
        Assert.Equal(new[] { null, null, "2", null, "1", null, null }, Counts());
    }

    [Fact]
    public void ChangingPlayerEndsTheBreakAndShowsThatPlayer()
    {
        var screen = Steps("image2", "Player2Grid");
        Assert.Contains("(球手A) (总分:2)\n球手B 总分:0 单杆:0\n", screen);
        Assert.Equal(0.3, Main.Player1Grid.Opacity);
        Assert.All(Counts(), Assert.Null);

        // Tapping the active player's own grid ends the break (单杆 back to 0) but keeps B's total
        // and counts.
        screen = Steps("image4", "Player2Grid");
        Assert.Contains("球手B 总分:4 单杆:0\n", screen);
        Assert.Equal(new[] { null, null, null, "1", null, null, null }, Counts());
    }

    [Fact]
    public void FoulGivesTheOtherPlayerPointsAndEndsTheBreak()
    {
        // The foul's 6 goes to B while A stays active and A's break resets.
        var screen = Steps("image1", "textLost6");
        Assert.Contains("球手A 总分:1 单杆:0\n(球手B) (总分:6)\n", screen);

        screen = Steps("Player2Grid", "textLost4");
        Assert.Contains("(球手A) (总分:5)\n球手B 总分:6 单杆:0\n", screen);
    }

    [Fact]
    public void FrameSummaryShowsTheLeaderAndTheBestBreak()
    {
        // A breaks 1+7 = 8, then B's foul of 4 lifts A to 12.
        var screen = Steps("image1", "image7", "Player2Grid", "textLost4", "本局统计");
        Assert.Equal("== FrameSummPage ==\n斯诺克计分板 本局统计\n最高总分 球手A - 12分 最高单杆 球手A - 8分\n", screen);
    }

    [Fact]
    public void BackReturnsToTheSameMainPageWithTheFrameKept()
    {
        Steps("image6", "Player2Grid", "image2");
        var main = Main;
        // Going back shows the same MainPage instance, so B's running break of 2 survives.
        var screen = Steps("本局统计", "返回");
        Assert.Same(main, Main);
        Assert.Contains("(球手A) (总分:6)\n球手B 总分:2 单杆:2\n", screen);
        Assert.Equal(new[] { null, "1", null, null, null, null, null }, Counts());
    }

    [Fact]
    public void AboutShowsTheFeedbackMessage()
    {
        Assert.Contains("[MessageBox] BUG反馈:\r\nEMAIL:feedback@mail.example\r\n新浪微博:示例用户\n", Steps("关于"));
    }

    [Fact]
    public void GetValuesListsTheMembersOfTheEnum()
    {
        Assert.Equal(new[] { "Player1", "Player2" },
            Main.GetValues(MainPage.PLAYER_STATUS.Player2).Select(v => v.ToString()));
    }

    [Fact]
    public void BestBreakIsKeptUntilALargerOneAcrossBreaksAndPlayers()
    {
        // A's 7+7 = 14 stays best when B equals it. B's break restarts at the second Player2Grid
        // tap and, kept through the summary, reaches 7+7+1 = 15.
        Steps("image7", "image7", "Player2Grid", "image7", "image7", "Player2Grid", "image7");
        Assert.EndsWith("最高单杆 球手A - 14分\n", Steps("本局统计"));

        Steps("返回", "image7", "image1");
        Assert.EndsWith("最高单杆 球手B - 15分\n", Steps("本局统计"));
    }

    [Fact]
    public void FoulPointsNeitherExtendABreakNorCountUnderTheBalls()
    {
        // The foul's 7 counts toward B's total only.
        Steps("image2", "textLost7", "Player2Grid");
        Assert.All(Counts(), Assert.Null);
        Assert.Contains("最高总分 球手B - 7分 最高单杆 球手A - 2分", Steps("本局统计"));
    }

    [Fact]
    public void EachPlayerKeepsTheirOwnCountsUnderTheBalls()
    {
        // A pots value 1 twice and B once.
        Steps("image1", "image1", "Player2Grid", "image1");
        Assert.Equal("1", Counts()[0]);
        Steps("Player1Grid");
        Assert.Equal("2", Counts()[0]);
        Steps("Player2Grid");
        Assert.Equal("1", Counts()[0]);
    }

    [Fact]
    public void EqualTotalsNamePlayerBTheLeader()
    {
        // At 5 each, the tie names B.
        Assert.Contains("最高总分 球手B - 5分", Steps("image5", "Player2Grid", "image5", "本局统计"));
    }
}

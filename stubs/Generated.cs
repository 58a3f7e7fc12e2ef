// Stand-in for what the Windows Phone SDK's XAML build step generates from src/*.xaml: each class's
// InitializeComponent, which loads its own .xaml, and a field for each x:Name, set by LoadComponent.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Snooker_Scoreboard
{
    public partial class App
    {
        public void InitializeComponent() =>
            LoadComponent(this, new Uri("/Snooker_Scoreboard;component/App.xaml", UriKind.Relative));
    }

    public partial class MainPage
    {
        internal Grid LayoutRoot, ContentPanel, grid1, Player1Grid, Player2Grid, grid2;
        internal StackPanel TitlePanel, stackPanel1, stackPanel2, SummPanel;
        internal TextBlock ApplicationTitle, textPlayerNameA, textFrameScoresA, textBreakScoresA,
            textPlayerNameB, textFrameScoresB, textBreakScoresB, textLost4, textLost5, textLost6, textLost7;
        internal Image image1, image2, image3, image4, image5, image6, image7, image8, image9, image10, image11;

        public void InitializeComponent() =>
            Application.LoadComponent(this, new Uri("/Snooker_Scoreboard;component/MainPage.xaml", UriKind.Relative));
    }

    public partial class FrameSummPage
    {
        internal Grid LayoutRoot, ContentPanel;
        internal StackPanel TitlePanel, panelText;
        internal TextBlock ApplicationTitle, PageTitle;

        public void InitializeComponent() =>
            Application.LoadComponent(this, new Uri("/Snooker_Scoreboard;component/FrameSummPage.xaml", UriKind.Relative));
    }
}

/*
 * Shows the end-of-frame summary that MainPage stores in phone application state under "TOTAL",
 * and goes back to the scoreboard when the app-bar button is tapped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Snooker_Scoreboard
{
    public partial class FrameSummPage : PhoneApplicationPage
    {
        public FrameSummPage()
        {
            InitializeComponent();
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {

            NavigationService.GoBack();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The State indexer throws if "TOTAL" was never stored.
            MainPage.PLAYER_TOTAL_STRUCT PSummObject = (MainPage.PLAYER_TOTAL_STRUCT)
                Microsoft.Phone.Shell.PhoneApplicationService.Current.State["TOTAL"];
            TextBlock someTextBlock;

            // Fixed positions in panelText: child 3 gets the highest break and child 1 the highest
            // frame score, so reordering those XAML children breaks this mapping.
            someTextBlock = (TextBlock)(panelText.Children[3]);
            someTextBlock.Text = PSummObject.PLAYER_HIGH_BREAK_NAME + " - " +
                    PSummObject.PLAYER_HIGH_BREAK_SCORES.ToString()+"分";

            someTextBlock = (TextBlock)(panelText.Children[1]);
            someTextBlock.Text = PSummObject.PLAYER_HIGH_FRAME_NAME + " - " +
                 PSummObject.PLAYER_HIGH_FRAME_SCORES.ToString() + "分";
        }
    }
}

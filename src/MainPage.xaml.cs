/*
 * Keeps the score of one snooker frame between two players and drives the scoreboard page. Tapping
 * a player grid picks the active player. Ball images add points to that player, and foul labels
 * award points to the opponent. Every award goes through PlayerAddScores, which updates frame
 * totals, the current break, the high break and per-ball counts, then redraws via UpdateScores.
 * The per-player dictionaries are filled by InitFrame on the first Loaded event and must exist
 * before any other method indexes them. The summary button copies the high break and the leading
 * frame score into application state and opens FrameSummPage.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace Snooker_Scoreboard
{
    public partial class MainPage : PhoneApplicationPage
    {
        public enum PLAYER_STATUS
        {
            Player1=0,
            Player2
        }  

        public const string PlayerAName = "球手A";
        public const string PlayerBName = "球手B";

        /// <summary>
        /// The player whose turn it is. It starts as Player1 because that is the enum's zero value,
        /// and only SwitchPlayer changes it.
        /// </summary>
        private PLAYER_STATUS PlayerStatus;
        /// <summary>
        /// For each player, maps a ball value (1 to 7) to how many times that player potted it;
        /// foul awards are not counted here.
        /// </summary>
        private Dictionary<PLAYER_STATUS, Dictionary<int,int>> PlayerScoresSumm = new Dictionary<PLAYER_STATUS, Dictionary<int,int>>();
        /// <summary>
        /// Running frame total for each player, including foul points received.
        /// </summary>
        private Dictionary<PLAYER_STATUS, int> PlayerFrameScores = new Dictionary<PLAYER_STATUS,int>();
        /// <summary>
        /// Current break for each player; zeroed whenever SwitchPlayer runs or the active player
        /// concedes foul points.
        /// </summary>
        private Dictionary<PLAYER_STATUS, int> PlayerBreakScores = new Dictionary<PLAYER_STATUS, int>();


        /// <summary>
        /// One entry per scoring action. Potted is true when the active player potted a ball for the
        /// points and false for a foul award.
        /// </summary>
        public struct PLAYER_STEP
        {
            public PLAYER_STATUS player;
            public bool potted;
            public int scores;
        }
        private List<PLAYER_STEP> PlayerStep = new List<PLAYER_STEP>();

        public struct PLAYER_HIGH_BREAK
        {
            public PLAYER_STATUS player;
            public int scores;
        }
        /// <summary>
        /// Highest single break in the frame and who made it. Only a strictly higher break replaces
        /// it, so a tie keeps the earlier holder.
        /// </summary>
        private PLAYER_HIGH_BREAK PlayerHighBreak;

        
        
        /// <summary>
        /// Refills the three dictionaries with zeroed entries and empty per-ball maps for both
        /// players, resets the high break to Player1 with 0, then selects Player1, which also
        /// redraws the scores.
        /// </summary>
        private void InitFrame()
        {
            // Clearing must come first because Dictionary.Add below throws on a key that already
            // exists.
            PlayerFrameScores.Clear();
            PlayerBreakScores.Clear();
            PlayerScoresSumm.Clear();

            this.textPlayerNameA.Text = PlayerAName;
            this.textPlayerNameB.Text = PlayerBName;

            PlayerHighBreak.player = PLAYER_STATUS.Player1;
            PlayerHighBreak.scores = 0;

            this.PlayerFrameScores.Add(PLAYER_STATUS.Player1, 0);
            this.PlayerFrameScores.Add(PLAYER_STATUS.Player2, 0);

            this.PlayerBreakScores.Add(PLAYER_STATUS.Player1, 0);
            this.PlayerBreakScores.Add(PLAYER_STATUS.Player2, 0);

            this.PlayerScoresSumm.Add(PLAYER_STATUS.Player1, new Dictionary<int, int>());
            this.PlayerScoresSumm.Add(PLAYER_STATUS.Player2, new Dictionary<int, int>());

            
            this.PlayerFrameScores[PLAYER_STATUS.Player1] = 0;
            this.PlayerFrameScores[PLAYER_STATUS.Player2] = 0;

            this.PlayerBreakScores[PLAYER_STATUS.Player1] = 0;
            this.PlayerBreakScores[PLAYER_STATUS.Player2] = 0;

            this.PlayerScoresSumm[PLAYER_STATUS.Player1] = new Dictionary<int, int>();
            this.PlayerScoresSumm[PLAYER_STATUS.Player2] = new Dictionary<int, int>();

            SwitchPlayer(PLAYER_STATUS.Player1);

        }
        public MainPage()
        {
            InitializeComponent();
        }

        
        /// <summary>
        /// Opacity changes only when the active player actually changes: ps's grid goes to full and
        /// the other to 0.3. Both breaks are zeroed on every call, even when ps is already active,
        /// so tapping the active player's own grid also ends their break.
        /// </summary>
        private void SwitchPlayer(PLAYER_STATUS ps)
        {
            if (ps != PlayerStatus)
            {
                Grid newPlayerGrid, oldPlayerGrid;

                if (ps == PLAYER_STATUS.Player1)
                {
                    newPlayerGrid = this.Player1Grid;
                    oldPlayerGrid = this.Player2Grid;
                }
                else
                {
                    newPlayerGrid = this.Player2Grid;
                    oldPlayerGrid = this.Player1Grid;
                }

                newPlayerGrid.Opacity = 1.0;
                oldPlayerGrid.Opacity = 0.3;                 
                PlayerStatus = ps;
            }

            this.PlayerBreakScores[PLAYER_STATUS.Player1] = 0;
            this.PlayerBreakScores[PLAYER_STATUS.Player2] = 0;
            UpdateScores();
        }

        /// <summary>
        /// Adds scores to ps's frame total. If ps is the active player, the award counts as a pot:
        /// the break grows, and the high break and per-ball count update. Otherwise it is a foul
        /// award: the active player's break is zeroed and the turn does not change. Example: active
        /// A pots 1, 7, 1, giving a break of 9, which becomes the high break if above 0; a 4-point
        /// foul to B then adds 4 to B's total and sets A's break to 0.
        /// </summary>
        private void PlayerAddScores(PLAYER_STATUS ps, int scores)
        {
            PLAYER_STEP step;

            step.player = ps;
            step.scores = scores;

            this.PlayerFrameScores[ps] += scores;

            //不是当前操作选手,将Break分清零
            if (ps != PlayerStatus)
            {
                this.PlayerBreakScores[PlayerStatus] = 0;  //放弃的球手最近BREAK分清零   
                step.potted = false;
            }
            else     //对当前操作选手计算BREAK分
            {
                step.potted = true;
                this.PlayerBreakScores[ps] += scores;

                //记录最高分数
                if (PlayerHighBreak.scores < PlayerBreakScores[ps])
                {
                    PlayerHighBreak.player = ps;
                    PlayerHighBreak.scores = PlayerBreakScores[ps];
                }
                //记录分值统计
                if (!this.PlayerScoresSumm[ps].ContainsKey(scores))
                {
                    this.PlayerScoresSumm[ps].Add(scores, 0);
                }
                this.PlayerScoresSumm[ps][scores] += 1;
            }
           
            //保存操作记录

            this.PlayerStep.Add(step);


            Microsoft.Devices.VibrateController.Default.Start(TimeSpan.FromSeconds(.1));

            UpdateScores();
        }

        /// <summary>
        /// Redraws from current state. Only the active player's break text is visible, both totals
        /// and breaks are rewritten, and the per-ball panel shows the active player's counts.
        /// </summary>
        private void UpdateScores()
        {

            if (PlayerStatus == PLAYER_STATUS.Player1)
            {
                this.textBreakScoresA.Visibility = Visibility.Visible;
                this.textBreakScoresB.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.textBreakScoresB.Visibility = Visibility.Visible;
                this.textBreakScoresA.Visibility = Visibility.Collapsed;
            }

            this.textFrameScoresA.Text = "总分:" + this.PlayerFrameScores[PLAYER_STATUS.Player1].ToString();
            this.textFrameScoresB.Text = "总分:" + this.PlayerFrameScores[PLAYER_STATUS.Player2].ToString();

            this.textBreakScoresA.Text = "单杆:" + this.PlayerBreakScores[PLAYER_STATUS.Player1].ToString();
            this.textBreakScoresB.Text = "单杆:" + this.PlayerBreakScores[PLAYER_STATUS.Player2].ToString();

            const int maxSumm = 7;

            // Ball values 1 to 7 map to SummPanel children 0 to 6, and each child must be a Grid
            // whose first child is a TextBlock. A value the active player has not potted hides its
            // slot, so switching players changes which counts appear.
            for (int i = 1; i < maxSumm+1; i++)
            {

                if (this.PlayerScoresSumm[PlayerStatus].ContainsKey(i))
                {
                    Grid g = (Grid)(SummPanel.Children[i - 1]);
                    TextBlock t = (TextBlock) (g.Children[0]);
                    t.Text = this.PlayerScoresSumm[PlayerStatus][i].ToString();
                    SummPanel.Children[i-1].Visibility = Visibility.Visible;
                }
                else
                {
                    SummPanel.Children[i-1].Visibility = Visibility.Collapsed;
                }
            }
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again on coming back from FrameSummPage; only the first load starts a frame.
            if (PlayerFrameScores.Count == 0)
            {
                InitFrame();
                SwitchPlayer(PLAYER_STATUS.Player1);
            }
        }

        /// <summary>
        /// Any grid other than Player1Grid selects Player2.
        /// </summary>
        private void PlayerGrid_Tap(object sender, GestureEventArgs e)
        {
            Grid s = (Grid)sender;
            if (s == this.Player1Grid)
            {
                SwitchPlayer(PLAYER_STATUS.Player1);
            }
            else
            {
                SwitchPlayer(PLAYER_STATUS.Player2);
            }
        }

        /// <summary>
        /// Names image1 to image7 give 1 to 7 points to the active player; any other name adds
        /// nothing.
        /// </summary>
        private void image_Tap(object sender, GestureEventArgs e)
        {
            Image img = (Image)sender;

            switch (img.Name)
            {
                case "image1":
                    PlayerAddScores(PlayerStatus, 1);
                    break;
                case "image2":
                    PlayerAddScores(PlayerStatus, 2);
                    break;
                case "image3":
                    PlayerAddScores(PlayerStatus, 3);
                    break;
                case "image4":
                    PlayerAddScores(PlayerStatus, 4);
                    break;
                case "image5":
                    PlayerAddScores(PlayerStatus, 5);
                    break;
                case "image6":
                    PlayerAddScores(PlayerStatus, 6);
                    break;
                case "image7":
                    PlayerAddScores(PlayerStatus, 7);
                    break;
            }
        }

        /// <summary>
        /// Labels textLost4 to textLost7 award 4 to 7 points to the player who is not active. An
        /// unmatched name leaves i at 0, which still records a zero-point foul step and zeroes the
        /// active break.
        /// </summary>
        private void textLost_Tap(object sender, GestureEventArgs e)
        {
            int i=0;
            TextBlock tb = (TextBlock)sender;

            switch (tb.Name)
            {
                case "textLost4":
                    i = 4;
                    break;
                case "textLost5":
                    i = 5;
                    break;
                case "textLost6":
                    i = 6;
                    break;
                case "textLost7":
                    i = 7;
                    break;
            }
            if (PlayerStatus == PLAYER_STATUS.Player1)
            {
                PlayerAddScores(PLAYER_STATUS.Player2, i);
            }
            else
            {
                PlayerAddScores(PLAYER_STATUS.Player1, i);
            }
        }

        /// <summary>
        /// Returns an enum type's members by reading its public static fields through reflection;
        /// the passed value only supplies the type.
        /// </summary>
        public IEnumerable<Enum> GetValues(Enum enumeration)
        {
            List<Enum> enumerations = new List<Enum>();

            foreach (var field in enumeration.GetType().GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
            {
                enumerations.Add((Enum)field.GetValue(enumeration));
            }

            return enumerations;
        }
        

        /// <summary>
        /// Snapshot passed to FrameSummPage through application state; the name fields hold
        /// PlayerAName or PlayerBName.
        /// </summary>
        public struct PLAYER_TOTAL_STRUCT
        {
            public string PLAYER_HIGH_BREAK_NAME;
            public int PLAYER_HIGH_BREAK_SCORES;
            public string PLAYER_HIGH_FRAME_NAME;
            public int PLAYER_HIGH_FRAME_SCORES;
        }

        /// <summary>
        /// Reports the high break with its holder and the higher frame total with its player. The
        /// strict comparison gives a tie to PlayerBName, so 40 to 40 reports B with 40. With no
        /// pots yet, the high break is Player1 with 0.
        /// </summary>
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            PLAYER_TOTAL_STRUCT PSummObject = new PLAYER_TOTAL_STRUCT();

            if (this.PlayerHighBreak.player == PLAYER_STATUS.Player1)
            {
                PSummObject.PLAYER_HIGH_BREAK_NAME = PlayerAName;
            }
            else
            {
                PSummObject.PLAYER_HIGH_BREAK_NAME = PlayerBName;
            }
            PSummObject.PLAYER_HIGH_BREAK_SCORES = PlayerHighBreak.scores;

            if (this.PlayerFrameScores[PLAYER_STATUS.Player1] >
                this.PlayerFrameScores[PLAYER_STATUS.Player2])
            {
                PSummObject.PLAYER_HIGH_FRAME_NAME = PlayerAName;
                PSummObject.PLAYER_HIGH_FRAME_SCORES =
                    this.PlayerFrameScores[PLAYER_STATUS.Player1];
            }
            else
            {
                PSummObject.PLAYER_HIGH_FRAME_NAME = PlayerBName;
                PSummObject.PLAYER_HIGH_FRAME_SCORES =
                    this.PlayerFrameScores[PLAYER_STATUS.Player2];
            }

            // Add throws on an existing key, so a repeated tap replaces the stored summary and
            // FrameSummPage always reads the latest one.
            if (!Microsoft.Phone.Shell.PhoneApplicationService.Current.State.ContainsKey("TOTAL"))
            {
                Microsoft.Phone.Shell.PhoneApplicationService.Current.State.Add("TOTAL", PSummObject);
            }
            else
            {
                Microsoft.Phone.Shell.PhoneApplicationService.Current.State["TOTAL"] = PSummObject;
            }

            NavigationService.Navigate(new Uri("/FrameSummPage.xaml", UriKind.Relative));
        }

        private void ApplicationBarMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("BUG反馈:\r\nEMAIL:feedback@mail.example\r\n新浪微博:示例用户");
        }


        


    }
}

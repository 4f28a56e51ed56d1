/*
 * Runs one player's Yaktzee scorecard window, with a single YaktzeeEngine held in engineX behind
 * every score box and die display. The constructor picks the player type through
 * UseAlternateButton, binds the score boxes and dice to engineX, and wires the five die video
 * windows. A turn runs through btnRoll_Click, which calls engineX.TakeTurn for rolls 1 to 3, while
 * clicks on the die labels mark which dice are thrown away before the next roll. Picking a
 * category calls FinalizeTurn and starts timerX, through a human's category button
 * (FillCategory_Click) or the computer's Category button. The timer's tick, TimerElapsed, advances
 * RollTurnX, clears the dice and raises TurnOver; before that tick a human's Undo can take the
 * pick back. The two alternate buttons swap roles by player type, so the video toggle is
 * btnCategoryOrEnableVideo for a human and btnUndoOrEnableVideo for a computer.
 */
using System;
using System.Collections.Generic;
using MessagePortalX;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Reflection;
using System.ComponentModel;

namespace WPFApplicationX
{
    public partial class ScorePad : Window
    {
        private bool DebugLevel1 = false;
        private bool DebugLevel2 = false;
        /// <summary>
        /// Gate read by FillCategory_Click; SetEnableUserCategoryButtons sets it to its argument
        /// and btnRoll_Click clears it while the dice are rolling.
        /// </summary>
        internal bool UserButtonsEnabled;
        /// <summary>
        /// Shared by every method here: holds the dice, the scoreboard, the roll and turn counters,
        /// and the player type chosen in UseAlternateButton.
        /// </summary>
        public YaktzeeEngine engineX = new YaktzeeEngine();        
        /// <summary>
        /// Incremented before the history copies are made, so the first New Game names its copies
        /// with "Game2". Byte addition wraps in the default unchecked context, so 255 plus one
        /// gives 0.
        /// </summary>
        public Byte GameNumber = 1;
        /// <summary>
        /// btnCategory_Click replaces this instance on every category pick; btnUndo_Click and
        /// Window_Closing act on whichever instance is current.
        /// </summary>
        public System.Windows.Forms.Timer timerX = new System.Windows.Forms.Timer();
        
        // Events
        public event TurnOverEvent TurnOver;
        /// <summary>
        /// Raised by btnRoll_Click only for a computer player on roll 1 of turn 1, with null event
        /// args.
        /// </summary>
        public event TurnStartEvent TurnStart;
        /// <summary>
        /// Raised from Window_Closing for every player type except ComputerAutoMode.
        /// </summary>
        public event GameOverEvent GameOver;
        /// <summary>
        /// Raised last in btnNewGame_Click, after the engine and scoreboard have been reset, and
        /// passes on the click's event args.
        /// </summary>
        public event NewGameReadyEvent PlayerReady;        
        
        /// <summary>
        /// For ComputerAutoMode only the player type is set; no bindings, video handlers or button
        /// states are configured, so the window shows nothing from engineX.
        /// </summary>
        public ScorePad(PlayerType PlayerTypeX)
        {
            try
            {               
                InitializeComponent();
                
                // Must run before the block below, because it sets engineX.PlayerTypeX, which
                // EnableAppropriateButtons reads to choose which button to disable.
                this.UseAlternateButton(PlayerTypeX);                
                
                if (PlayerTypeX == PlayerType.Human)
                {
                    // Must use formName for human player so user can keep track of score over time.
                    this.textBoxName.IsReadOnly = false;
                    // Only a human gets an editable name of up to 20 characters; UserNameChange
                    // copies it into the window title.
                    this.textBoxName.MaxLength = 20;
                }
                
                if( PlayerTypeX != PlayerType.ComputerAutoMode )
                {
                    // Configure data binding to YaktzeeEngine class
                    this.textBoxRoll.DataContext = engineX;
                    this.textBoxTurn.DataContext = engineX;
                    this.textBoxOnes.DataContext = engineX.ScoreBoard;
                    this.textBoxTwos.DataContext = engineX.ScoreBoard;
                    this.textBoxThrees.DataContext = engineX.ScoreBoard;
                    this.textBoxFours.DataContext = engineX.ScoreBoard;
                    this.textBoxFives.DataContext = engineX.ScoreBoard;
                    this.textBoxSixes.DataContext = engineX.ScoreBoard;
                    this.textBoxThreeK.DataContext = engineX.ScoreBoard;
                    this.textBoxFourK.DataContext = engineX.ScoreBoard;
                    this.textBoxFullHouse.DataContext = engineX.ScoreBoard;
                    this.textBoxSmallStraight.DataContext = engineX.ScoreBoard;
                    this.textBoxLargeStraight.DataContext = engineX.ScoreBoard;
                    this.textBoxYaktzee.DataContext = engineX.ScoreBoard;
                    this.textBoxChance.DataContext = engineX.ScoreBoard;
                    this.textBoxTopSubTotal.DataContext = engineX.ScoreBoard;
                    this.textBoxTopBonus.DataContext = engineX.ScoreBoard;
                    this.textBoxTopTotal.DataContext = engineX.ScoreBoard;
                    this.textBoxBottomTotal.DataContext = engineX.ScoreBoard;
                    this.textBoxTopTotal2.DataContext = engineX.ScoreBoard;
                    this.textBoxGrandTotal.DataContext = engineX.ScoreBoard;
                    this.textBoxDie1.DataContext = engineX.Dice;
                    this.textBoxDie2.DataContext = engineX.Dice;
                    this.textBoxDie3.DataContext = engineX.Dice;
                    this.textBoxDie4.DataContext = engineX.Dice;
                    this.textBoxDie5.DataContext = engineX.Dice;
                    this.ImageDie1.DataContext = engineX.Dice;
                    this.ImageDie2.DataContext = engineX.Dice;
                    this.ImageDie3.DataContext = engineX.Dice;
                    this.ImageDie4.DataContext = engineX.Dice;
                    this.ImageDie5.DataContext = engineX.Dice;
                    this.textBoxTopParValue.DataContext = engineX.ScoreBoard;
                    // With true, every die ends up LightBlue whatever its throwaway flag, so the
                    // display starts in a neutral colour.
                    this.SetBackgroundColorForAllDice(true);
                    this.btnRollOrNewGame.IsEnabled = true;
                    this.btnExit.IsEnabled = true;
                    // Each video window gets a distinct name.
                    this.engineX.Dice.DieVideoWindow1.Name = "DieVideo1";
                    this.engineX.Dice.DieVideoWindow2.Name = "DieVideo2";
                    this.engineX.Dice.DieVideoWindow3.Name = "DieVideo3";
                    this.engineX.Dice.DieVideoWindow4.Name = "DieVideo4";
                    this.engineX.Dice.DieVideoWindow5.Name = "DieVideo5";
                    // All five MediaEnded events go to the same VideoEndedHandler on Dice.
                    this.engineX.Dice.DieVideoWindow1.VideoDie.MediaEnded += new RoutedEventHandler(this.engineX.Dice.VideoEndedHandler);
                    this.engineX.Dice.DieVideoWindow2.VideoDie.MediaEnded += new RoutedEventHandler(this.engineX.Dice.VideoEndedHandler);
                    this.engineX.Dice.DieVideoWindow3.VideoDie.MediaEnded += new RoutedEventHandler(this.engineX.Dice.VideoEndedHandler);
                    this.engineX.Dice.DieVideoWindow4.VideoDie.MediaEnded += new RoutedEventHandler(this.engineX.Dice.VideoEndedHandler);
                    this.engineX.Dice.DieVideoWindow5.VideoDie.MediaEnded += new RoutedEventHandler(this.engineX.Dice.VideoEndedHandler);
                    // Turns off the player's video toggle, which UseAlternateButton had just
                    // enabled.
                    this.EnableAppropriateButtons(false);                   
                }
            }
            catch (Exception ex)
            {
                // Any exception during construction is passed to ErrMsg.ErrMsgX and not rethrown,
                // so the constructor still returns.
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Runs once the window is loaded. WPF rejects an Owner that has not been shown yet, so the
        /// video windows are owned here and not in the constructor.
        /// </summary>
        private void ScorePad_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.engineX.Dice.DieVideoWindow1.Owner = this;
                this.engineX.Dice.DieVideoWindow2.Owner = this;
                this.engineX.Dice.DieVideoWindow3.Owner = this;
                this.engineX.Dice.DieVideoWindow4.Owner = this;
                this.engineX.Dice.DieVideoWindow5.Owner = this;
                // The current top, left and width let Dice position the five video windows against
                // this window; MoveVideoWindowsHandler repeats the same call.
                this.engineX.Dice.AlignDieVideos(this.Top, this.Left, Width);                
                // Hooked only once the window has loaded, so only edits made afterwards change the
                // title.
                this.textBoxName.TextChanged += new TextChangedEventHandler(this.UserNameChange);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Order matters: the history copies are taken from the current box text before the
        /// scoreboard is reset, and PlayerReady is raised only after the reset.
        /// </summary>
        public void btnNewGame_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.GameNumber += 1;
                // Must precede ResetScoreBoard, because each copy takes its Text from the live box
                // at this moment.
                this.NewGameShiftCategories();
                this.UseRollButton();
                // NewGameShiftCategories has just enabled the roll button, so it is disabled again
                // here; nothing in this method turns it back on.
                this.btnRollOrNewGame.IsEnabled = false;
                this.engineX.InitializeGame(false);
                this.engineX.AllCategoriesFilled = false;
                this.engineX.ScoreBoard.ResetCategoryScore();
                this.engineX.ScoreBoard.ResetScoreBoard();
                this.PlayerReady(this, e);                
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// A roll runs when it is roll 1 or when at least one die is marked as a throwaway. Rolls
        /// 1, 2 and 3 each call TakeTurn; any other RollNumberX rolls nothing and only reaches the
        /// KeepRoll check.
        /// </summary>
        public void btnRoll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Disables the video toggle for the player type while the dice are being rolled.
                this.EnableAppropriateButtons(false);
                
                // Roll 1 throws all dice, so no throwaway selection is needed then.
                if( this.engineX.Dice.ThrowAwayFound || engineX.RollNumberX == 1 )
                {                   
                    // Kick off class UpdaterThread
                    if (engineX.PlayerTypeX == PlayerType.Computer && engineX.RollNumberX == 1 && engineX.RollTurnX == 1)
                    {
                        TurnStart(this, null);
                    }
                    // Hides only the images of dice about to be rerolled; kept dice stay visible.
                    this.HideImageDiceThrowaways();                   
                    // UserButtonsEnabled is cleared as well, so FillCategory_Click ignores clicks
                    // even on a button that stays enabled.
                    this.SetEnableUserCategoryButtons(false);
                    this.btnRollOrNewGame.IsEnabled = false;
                    this.UserButtonsEnabled = false;
                    
                    if (engineX.RollNumberX == 1)
                    {
                        // ClearDiceDisplay overwrote the bound Text and Source values at the end
                        // of the previous turn, so the bindings are restored before the first
                        // roll.
                        this.SetDiceDisplayBinding();
                        // Throwaways are repainted LightBlue before the roll; on roll 1 only dice
                        // already flagged as throwaways are affected.
                        this.SetBackgroundColorForThrowAways();
                        this.engineX.TakeTurn();                       
                        // With false, each die is coloured by its flags: LightBlue if the engine
                        // kept the roll, Crimson for a throwaway, LightGreen for a kept die.
                        if (engineX.PlayerTypeX == PlayerType.Computer && this.engineX.Dice.VideosEnabled == false)
                        {
                            this.SetBackgroundColorForAllDice(false);
                        }                     
                    }
                    else if(engineX.RollNumberX == 2 )
                    {
                        this.SetBackgroundColorForThrowAways();
                        this.engineX.TakeTurn();
                        if (engineX.PlayerTypeX == PlayerType.Computer && this.engineX.Dice.VideosEnabled == false)
                        {
                            this.SetBackgroundColorForAllDice(false);
                        } 
                    }
                    else if (engineX.RollNumberX == 3)
                    {
                        // On roll 3 a computer without videos gets its Category button enabled and
                        // all dice reset to LightBlue, since no further roll follows.
                        this.SetBackgroundColorForThrowAways();
                        this.engineX.TakeTurn();                        
                        if (engineX.PlayerTypeX == PlayerType.Computer && this.engineX.Dice.VideosEnabled == false)
                        {
                            this.btnCategoryOrEnableVideo.IsEnabled = true;
                            this.SetBackgroundColorForAllDice(true);
                        }
                    }
                    // If the engine chose to keep the roll early, a computer without videos skips
                    // the remaining rolls: Category is enabled and Roll is disabled.
                    if (engineX.PlayerTypeX == PlayerType.Computer && this.engineX.KeepRoll == true && this.engineX.Dice.VideosEnabled == false)
                    {
                        this.btnCategoryOrEnableVideo.IsEnabled = true;
                        this.btnRollOrNewGame.IsEnabled = false;
                    }
                }
                else
                {
                    // Reached on roll 2 or 3 when no die is flagged; nothing is rolled and the
                    // buttons disabled at the start of this method stay disabled.
                    MessageBox.Show("Must select at least one throw away before rolling the dice.");
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Shared by the human category buttons (through FillCategory_Click) and the computer's
        /// Category button. A sender named exactly "btnCategory" skips the block; any other name
        /// enters the switch, and a name matching no case leaves FinalCategoryChoice unchanged.
        /// </summary>
        void btnCategory_Click(object sender, RoutedEventArgs e)
        {
            if (((Button)sender).Name != "btnCategory")
            {
                this.btnCategoryOrEnableVideo.IsEnabled = false;
                // For a human this is the Undo button, usable until the timer ticks; for a
                // computer it is the video toggle.
                this.btnUndoOrEnableVideo.IsEnabled = true;
                this.EnableAppropriateButtons(false);
                this.btnRollOrNewGame.IsEnabled = false;
                
                switch( ((Button)sender).Name )
                {
                    case "buttonOnes":
                        engineX.FinalCategoryChoice = Category.Ones;
                        break;
                    case "buttonTwos":
                        engineX.FinalCategoryChoice = Category.Twos;
                        break;
                    case "buttonThrees":
                        engineX.FinalCategoryChoice = Category.Threes;
                        break;
                    case "buttonFours":
                        engineX.FinalCategoryChoice = Category.Fours;
                        break;
                    case "buttonFives":
                        engineX.FinalCategoryChoice = Category.Fives;
                        break;
                    case "buttonSixes":
                        engineX.FinalCategoryChoice = Category.Sixes;
                        break;
                    case "buttonThreeOfAKind":
                        engineX.FinalCategoryChoice = Category.ThreeOfAKind;
                        break;
                    case "buttonFourOfAKind":
                        engineX.FinalCategoryChoice = Category.FourOfAKind;
                        break;
                    case "buttonFullHouse":
                        engineX.FinalCategoryChoice = Category.FullHouse;
                        break;
                    case "buttonSmallStraight":
                        engineX.FinalCategoryChoice = Category.SmallStraight;
                        break;
                    case "buttonLargeStraight":
                        engineX.FinalCategoryChoice = Category.LargeStraight;
                        break;
                    case "buttonYaktzee":
                        engineX.FinalCategoryChoice = Category.Yaktzee;
                        break;
                    case "buttonChance":
                        engineX.FinalCategoryChoice = Category.Chance;
                        break;
                }              
            }
            // false commits the choice; btnUndo_Click calls FinalizeTurn(true) to take it back.
            this.engineX.FinalizeTurn(false);
            this.engineX.Dice.SetDiceVideosVisibility(false);
            this.timerX = new System.Windows.Forms.Timer();
            if (engineX.PlayerTypeX == PlayerType.Human)
            {
                // The 2000 ms delay gives a human time to press Undo; a computer waits only 100 ms
                // before the turn advances.
                timerX.Interval = 2000;
            }
            else
            {
                timerX.Interval = 100;
            }            
            // TimerElapsed stops and unhooks itself on its first tick.
            this.timerX.Tick += new EventHandler(TimerElapsed);
            this.timerX.Start();          
        }   
        
        /// <summary>
        /// Touches the button that holds the video toggle for the current player type; for
        /// ComputerAutoMode it does nothing. An empty StringX, the default, leaves the caption
        /// unchanged.
        /// </summary>
        public void EnableAppropriateButtons(bool EnableButton, string StringX = "")
        {
            if (this.engineX.PlayerTypeX == PlayerType.Human)
            {
                this.btnCategoryOrEnableVideo.IsEnabled = EnableButton;
                if (StringX != String.Empty)
                {
                    this.btnCategoryOrEnableVideo.Content = StringX;
                }
            }
            else if (this.engineX.PlayerTypeX == PlayerType.Computer)
            {
                this.btnUndoOrEnableVideo.IsEnabled = EnableButton;
                if (StringX != String.Empty)
                {
                    this.btnUndoOrEnableVideo.Content = StringX;
                }
            }
        }

        private void btnEnableVideo_Click(object sender, RoutedEventArgs e)
        {         
            // Realigned first, so videos that are about to be shown appear beside the window's
            // current position.
            engineX.Dice.AlignDieVideos(this.Top, this.Left, this.Width);
            // The caption doubles as the state and names what the click will do. For example,
            // "Video Off" hides the videos, sets the caption to "Video On" and clears
            // VideosEnabled.
            if (((string)this.btnCategoryOrEnableVideo.Content == "Video Off" && this.engineX.PlayerTypeX == PlayerType.Human) ||
                ((string)this.btnUndoOrEnableVideo.Content == "Video Off" && this.engineX.PlayerTypeX == PlayerType.Computer))
            {
                engineX.Dice.SetDiceVideosVisibility(false);
                this.EnableAppropriateButtons(true, "Video On");
                this.engineX.Dice.VideosEnabled = false;                
            }
            else
            {
                this.engineX.Dice.SetDiceVideosVisibility(true);
                this.EnableAppropriateButtons(true, "Video Off");
                this.engineX.Dice.VideosEnabled = true;
            }
        }

        /// <summary>
        /// Wired only for a human. Stopping the timer before it ticks keeps TimerElapsed from
        /// advancing the turn.
        /// </summary>
        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            this.timerX.Stop();
            this.btnUndoOrEnableVideo.IsEnabled = false;
            this.SetDiceDisplayBinding();
            // Called for every DieNumber value after rebinding, so the fresh bindings take up each
            // die's current value.
            foreach (DieNumber DieNumberX in System.Enum.GetValues(typeof(DieNumber)))
            {
                this.engineX.Dice.DieValueStringHasChanged(DieNumberX);
            }            
            this.SetBackgroundColorForAllDice(true);
            // Reverses the FinalizeTurn(false) done in btnCategory_Click.
            this.engineX.FinalizeTurn(true);
            // Reopens only the categories the scoreboard still marks as open.
            this.SetEnableUserCategoryButtons(true);
            if (this.engineX.Dice.VideosEnabled == true)
            {
                this.engineX.Dice.SetDiceVideosVisibility(true);
            }
            this.SetDiceImagesVisiblity(true);
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The video windows are destroyed before Close; Window_Closing then disposes the
                // timer and may raise GameOver.
                engineX.Dice.DestroyDieVideoWindows();
                this.Close();
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Ignored unless UserButtonsEnabled is set. Opacity runs from 0.5 to 0 and back over 0.25
        /// s each way, 0.5 s in all; the auto-reversed animation ends and holds at 0.5.
        /// </summary>
        private void FillCategory_Click(object sender, RoutedEventArgs e)
        {
            if (this.UserButtonsEnabled == true)
            {
                DoubleAnimation da = new DoubleAnimation();
                da.From = 0.5;
                da.To = 0;
                da.AutoReverse = true;
                da.Duration = new Duration(TimeSpan.FromSeconds(0.25));
                ((Button)sender).BeginAnimation(Button.OpacityProperty, da);
                this.btnCategory_Click(sender, e);
                // Locks all category buttons right after the pick, so a second click cannot choose
                // another category.
                this.SetEnableUserCategoryButtons(false);
            }
        }

        /// <summary>
        /// Removing a handler with a new delegate works because delegates for the same target and
        /// method compare equal; removing one that is not attached does nothing.
        /// </summary>
        public void UseNewGameButton()
        {
            try
            {
                ToolTip myToolTip = new ToolTip();
                myToolTip.Content = "Click for new game.";               // Set tool tip content.
                this.btnRollOrNewGame.ToolTip = myToolTip;
                this.btnRollOrNewGame.Content = "New Game";
                this.btnRollOrNewGame.Click -= new RoutedEventHandler(this.btnRoll_Click);
                this.btnRollOrNewGame.Click += new RoutedEventHandler(this.btnNewGame_Click);
                this.btnRollOrNewGame.IsEnabled = false;
            }            
            catch( Exception ex )
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Subscribes the roll handler and unsubscribes New Game; unsubscribing an absent handler
        /// has no effect.
        /// </summary>
        public void UseRollButton()
        {
            try
            {
                ToolTip myToolTip = new ToolTip();
                myToolTip.Content = "Used by machine and user to roll dice.";
                this.btnRollOrNewGame.ToolTip = myToolTip;
                this.btnRollOrNewGame.Content = "Roll";
                this.btnRollOrNewGame.Click += new RoutedEventHandler(this.btnRoll_Click);
                this.btnRollOrNewGame.Click -= new RoutedEventHandler(this.btnNewGame_Click);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        // Use correct alternate button based on player type.
        public void UseAlternateButton(PlayerType PlayerTypeX)
        {
            try
            {
                // One tooltip object, given to whichever button acts as the video toggle.
                ToolTip btnVideoToolTip = new ToolTip();
                btnVideoToolTip.Content = "Click to change video display status.";
                if (PlayerTypeX == PlayerType.Human)
                {
                    this.engineX.PlayerTypeX = PlayerType.Human;
                    this.btnCategoryOrEnableVideo.Content = "Video Off";  // Video is on by default.
                    this.btnCategoryOrEnableVideo.Click += new RoutedEventHandler(this.btnEnableVideo_Click);
                    this.btnCategoryOrEnableVideo.IsEnabled = true;
                    this.btnCategoryOrEnableVideo.ToolTip = btnVideoToolTip;                    
                    this.btnUndoOrEnableVideo.Content = "Undo";
                    this.btnUndoOrEnableVideo.Click += new RoutedEventHandler(this.btnUndo_Click);
                    this.btnUndoOrEnableVideo.ToolTip = "User is allowed to undo last move. Option only lasts for a couple of seconds."; 
                }
                else if (PlayerTypeX == PlayerType.Computer)
                {
                    this.engineX.PlayerTypeX = PlayerType.Computer;
                    this.btnCategoryOrEnableVideo.Content = "Category";
                    this.btnCategoryOrEnableVideo.Click += new RoutedEventHandler(this.btnCategory_Click);
                    this.btnCategoryOrEnableVideo.ToolTip = "Used for machine manual play where user clicks button and machine decides which category to load roll into.";
                    this.btnUndoOrEnableVideo.Content = "Video Off";
                    this.btnUndoOrEnableVideo.Click += new RoutedEventHandler(this.btnEnableVideo_Click);
                    this.btnUndoOrEnableVideo.IsEnabled = true;
                    this.btnUndoOrEnableVideo.ToolTip = btnVideoToolTip;
                }
                else
                {
                    // Auto mode wires neither alternate button.
                    this.engineX.PlayerTypeX = PlayerType.ComputerAutoMode;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Maps the clicked label to a DieNumber and flips that die's throwaway flag. An unknown
        /// label name throws, and the exception is reported without toggling anything.
        /// </summary>
        void labelDie_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DieNumber DieNumberX = DieNumber.One;

                switch (((Label)sender).Name)
                {
                    case "labelDie1":
                        {
                            DieNumberX = DieNumber.One;
                            break;
                        }
                    case "labelDie2":
                        {
                            DieNumberX = DieNumber.Two;
                            break;
                        }
                    case "labelDie3":
                        {
                            DieNumberX = DieNumber.Three;
                            break;
                        }
                    case "labelDie4":
                        {
                            DieNumberX = DieNumber.Four;
                            break;
                        }
                    case "labelDie5":
                        {
                            DieNumberX = DieNumber.Five;
                            break;
                        }
                    default:
                        {
                            throw new Exception("DieNumberX not assigned");
                        }
                }                
                
                // DieNumber values index five-element arrays here and in the colour methods, so
                // they must run 0 to 4.
                this.engineX.Dice.ThrowAways[(int)DieNumberX] = !this.engineX.Dice.ThrowAways[(int)DieNumberX];
                // false means the colour follows the new flag: Crimson when the die is now a
                // throwaway, LightGreen when kept, or LightBlue if the engine kept the roll.
                this.SetBackgroundColorForSingleDie(DieNumberX, false);              
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Handlers are always removed first, so repeated calls with true never attach a second
        /// handler to the same label.
        /// </summary>
        public void EnableLabelDieClickHandler(bool Enable)
        {
            try
            {
                this.labelDie1.MouseLeftButtonDown -= new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                this.labelDie2.MouseLeftButtonDown -= new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                this.labelDie3.MouseLeftButtonDown -= new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                this.labelDie4.MouseLeftButtonDown -= new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                this.labelDie5.MouseLeftButtonDown -= new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                if (Enable == true)
                {
                    this.labelDie1.MouseLeftButtonDown += new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                    this.labelDie2.MouseLeftButtonDown += new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                    this.labelDie3.MouseLeftButtonDown += new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                    this.labelDie4.MouseLeftButtonDown += new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                    this.labelDie5.MouseLeftButtonDown += new MouseButtonEventHandler(this.labelDie_MouseLeftButtonDown);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }       

        /// <summary>
        /// Only hides dice; it never makes one visible.
        /// </summary>
        private void HideImageDiceThrowaways()
        {
            try
            {
                if (this.engineX.Dice.IsThrowAway(DieNumber.One))
                {
                    this.ImageDie1.Visibility = System.Windows.Visibility.Hidden;
                }
                if (this.engineX.Dice.IsThrowAway(DieNumber.Two))
                {
                    this.ImageDie2.Visibility = System.Windows.Visibility.Hidden;
                }
                if (this.engineX.Dice.IsThrowAway(DieNumber.Three))
                {
                    this.ImageDie3.Visibility = System.Windows.Visibility.Hidden;
                }
                if (this.engineX.Dice.IsThrowAway(DieNumber.Four))
                {
                    this.ImageDie4.Visibility = System.Windows.Visibility.Hidden;
                }
                if (this.engineX.Dice.IsThrowAway(DieNumber.Five))
                {
                    this.ImageDie5.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Assigns local values to the bound properties, which is why SetDiceDisplayBinding runs
        /// again before the next first roll.
        /// </summary>
        public void ClearDiceDisplay()
        {
            this.textBoxDie1.Clear();
            this.textBoxDie2.Clear();
            this.textBoxDie3.Clear();
            this.textBoxDie4.Clear();
            this.textBoxDie5.Clear();
            this.ImageDie1.Source = null;
            this.ImageDie2.Source = null;
            this.ImageDie3.Source = null;
            this.ImageDie4.Source = null;
            this.ImageDie5.Source = null;
        }

        // Must do binding after clear and new roll due to binding loading from empty location, 
        // in which it renders unresponsive. 
        public void SetDiceDisplayBinding()
        {
            try
            {
                // OneWay: the die displays only read from Dice and never write back.
                Binding BindDie1Text = new Binding("Die1Value");
                BindDie1Text.Mode = BindingMode.OneWay;
                BindDie1Text.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.textBoxDie1.SetBinding(TextBox.TextProperty, BindDie1Text);
                
                Binding BindDie2Text = new Binding("Die2Value");
                BindDie2Text.Mode = BindingMode.OneWay;
                BindDie2Text.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.textBoxDie2.SetBinding(TextBox.TextProperty, BindDie2Text);
                
                Binding BindDie3Text = new Binding("Die3Value");
                BindDie3Text.Mode = BindingMode.OneWay;
                BindDie3Text.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.textBoxDie3.SetBinding(TextBox.TextProperty, BindDie3Text);
                
                Binding BindDie4Text = new Binding("Die4Value");
                BindDie4Text.Mode = BindingMode.OneWay;
                BindDie4Text.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.textBoxDie4.SetBinding(TextBox.TextProperty, BindDie4Text);
                
                Binding BindDie5Text = new Binding("Die5Value");
                BindDie5Text.Mode = BindingMode.OneWay;
                BindDie5Text.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.textBoxDie5.SetBinding(TextBox.TextProperty, BindDie5Text);
                
                Binding BindDie1Image = new Binding("Die1Image");
                BindDie1Image.Mode = BindingMode.OneWay;
                BindDie1Image.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.ImageDie1.SetBinding(Image.SourceProperty, BindDie1Image);                
                // Each image starts hidden after rebinding; SetDiceImagesVisiblity or the Undo
                // path shows them.
                this.ImageDie1.Visibility = System.Windows.Visibility.Hidden;
                
                Binding BindDie2Image = new Binding("Die2Image");
                BindDie2Image.Mode = BindingMode.OneWay;
                BindDie2Image.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.ImageDie2.SetBinding(Image.SourceProperty, BindDie2Image);                
                this.ImageDie2.Visibility = System.Windows.Visibility.Hidden;
                
                Binding BindDie3Image = new Binding("Die3Image");
                BindDie3Image.Mode = BindingMode.OneWay;
                BindDie3Image.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.ImageDie3.SetBinding(Image.SourceProperty, BindDie3Image);
                this.ImageDie3.Visibility = System.Windows.Visibility.Hidden;
                
                Binding BindDie4Image = new Binding("Die4Image");
                BindDie4Image.Mode = BindingMode.OneWay;
                BindDie4Image.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.ImageDie4.SetBinding(Image.SourceProperty, BindDie4Image);
                this.ImageDie4.Visibility = System.Windows.Visibility.Hidden;
                
                Binding BindDie5Image = new Binding("Die5Image");
                BindDie5Image.Mode = BindingMode.OneWay;
                BindDie5Image.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.ImageDie5.SetBinding(Image.SourceProperty, BindDie5Image);
                this.ImageDie5.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        
        /// <summary>
        /// The colour rule goes in order: KeepRoll or UseDefaultColor gives LightBlue, a throwaway
        /// gives Crimson, anything else LightGreen. The foreground matches the background, so the
        /// digit text is hidden behind its own colour.
        /// </summary>
        public void SetBackgroundColorForSingleDie(DieNumber DieNumberX, bool UseDefaultColor)
        {
            try
            {
                TextBox[] textBoxDie = new TextBox[] {this.textBoxDie1, this.textBoxDie2, this.textBoxDie3, this.textBoxDie4, this.textBoxDie5};
                Image[] imageDie = new Image[] {this.ImageDie1, this.ImageDie2, this.ImageDie3, this.ImageDie4, this.ImageDie5};
                
                if (this.engineX.KeepRoll == true || UseDefaultColor == true)
                {
                    textBoxDie[(int)DieNumberX].Background = new SolidColorBrush(Colors.LightBlue); 
                    textBoxDie[(int)DieNumberX].Foreground = new SolidColorBrush(Colors.LightBlue);
                }
                else if (this.engineX.Dice.ThrowAways[(int)DieNumberX] == true)
                {
                    textBoxDie[(int)DieNumberX].Background = new SolidColorBrush(Colors.Crimson);
                    textBoxDie[(int)DieNumberX].Foreground = new SolidColorBrush(Colors.Crimson);
                }
                else
                {
                    textBoxDie[(int)DieNumberX].Background = new SolidColorBrush(Colors.LightGreen);
                    textBoxDie[(int)DieNumberX].Foreground = new SolidColorBrush(Colors.LightGreen);
                }
                // The text box is 60% opaque and the image fully opaque, so the image stands out
                // over the coloured box.
                textBoxDie[(int)DieNumberX].Opacity = .6;
                imageDie[(int)DieNumberX].Opacity = 1d;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Resets every flagged throwaway to LightBlue; dice that are not flagged keep their
        /// current colour.
        /// </summary>
        public void SetBackgroundColorForThrowAways()
        {
            try
            {
                foreach (DieNumber DieNumberX in System.Enum.GetValues(typeof(DieNumber)))
                {
                    if (this.engineX.Dice.ThrowAways[(int)DieNumberX] == true)
                    {
                        this.SetBackgroundColorForSingleDie(DieNumberX, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// true resets every die to LightBlue; false recolours each die from KeepRoll and its
        /// throwaway flag.
        /// </summary>
        public void SetBackgroundColorForAllDice(bool UseDefaultColor)
        {
            try
            {               
                foreach (DieNumber DieNumberX in System.Enum.GetValues(typeof(DieNumber)))
                {
                    this.SetBackgroundColorForSingleDie(DieNumberX, UseDefaultColor);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        /// <summary>
        /// Applies one visibility to all five die images.
        /// </summary>
        public void SetDiceImagesVisiblity(bool Visible)
        {
            try
            {
                Image[] imageDie = new Image[] { this.ImageDie1, this.ImageDie2, this.ImageDie3, this.ImageDie4, this.ImageDie5 };
           
                foreach (DieNumber DieNumberX in System.Enum.GetValues(typeof(DieNumber)))
                {
                    if (Visible == true)
                    {
                        imageDie[(int)DieNumberX].Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        imageDie[(int)DieNumberX].Visibility = System.Windows.Visibility.Hidden;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }
        
        /// <summary>
        /// A category the scoreboard marks as filled is always disabled, whatever Enable says.
        /// UserButtonsEnabled is set to Enable even if no category is still open.
        /// </summary>
        public void SetEnableUserCategoryButtons(bool Enable)
        {
            try
            {
                Dictionary<Category, Button> CategoryButton = new Dictionary<Category, Button>
                {                                                               
                    {Category.Ones, this.buttonOnes},{Category.Twos, this.buttonTwos}, {Category.Threes, this.buttonThrees}, {Category.Fours, this.buttonFours},
                    {Category.Fives, this.buttonFives}, {Category.Sixes, this.buttonSixes}, {Category.ThreeOfAKind, this.buttonThreeOfAKind},
                    {Category.FourOfAKind, this.buttonFourOfAKind}, {Category.FullHouse, this.buttonFullHouse}, {Category.SmallStraight, this.buttonSmallStraight},
                    {Category.LargeStraight, this.buttonLargeStraight}, {Category.Yaktzee, this.buttonYaktzee}, {Category.Chance, this.buttonChance}
                };

                foreach (KeyValuePair<Category, Button> kvp in CategoryButton)
                {
                    // CategoryOpen.Value is indexed by the Category's integer value.
                    if (engineX.ScoreBoard.CategoryOpen.Value[(int)kvp.Key] == true)
                    {
                        kvp.Value.IsEnabled = Enable;
                    }
                    else
                    {
                        kvp.Value.IsEnabled = false;
                    }
                }
                this.UserButtonsEnabled = Enable;
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }            
        }

        /// <summary>
        /// Runs once per picked category, on the UI thread because it is a Windows Forms timer. It
        /// stops and unhooks itself first so the turn advances only once, and a human's Undo closes
        /// with it.
        /// </summary>
        private void TimerElapsed(object sender, EventArgs e)
        {
            this.timerX.Stop();
            this.timerX.Tick -= new EventHandler(TimerElapsed);
            if (this.engineX.PlayerTypeX == PlayerType.Human)
            {
                // Ends the human's chance to undo this pick.
                this.btnUndoOrEnableVideo.IsEnabled = false;
            }
            // Cleared so the next turn colours the dice by throwaway flags again.
            this.engineX.KeepRoll = false;
            // Turn 13 is the last: the game ends and RollTurnX stays at 13. Otherwise, for example
            // after turn 12, RollTurnX becomes 13 and RollNumberX goes back to 1.
            if (this.engineX.RollTurnX == 13)
            {
                this.engineX.AllCategoriesFilled = true;
                this.btnRollOrNewGame.IsEnabled = false;               
                this.EnableAppropriateButtons(false);
            }
            else
            {
                this.engineX.RollTurnX += 1;
                this.engineX.RollNumberX = 1;
            }
            this.ClearDiceDisplay();
            // Die clicks stay disabled until something re-enables them through
            // EnableLabelDieClickHandler(true).
            this.EnableLabelDieClickHandler(false);
            this.SetBackgroundColorForAllDice(true);
            this.engineX.Dice.SetDiceVideosVisibility(false);
            
            // Raised last, once the display is reset, with null event args.
            this.TurnOver(this, null);
        }

        private void MoveVideoWindowsHandler(object sender, EventArgs e)
        {
            // Uses the window's current position, so the videos follow when the window moves.
            this.engineX.Dice.AlignDieVideos(this.Top, this.Left, this.Width); 
        }

        private void Button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Creates a new instance of the object's runtime type through its parameterless
        /// constructor, then copies the value of every public writable property. Reference-type
        /// values are shared with the source, not duplicated.
        /// </summary>
        private object CloneObject(object o)
        {
            var t = o.GetType();
            var properties = t.GetProperties();
            const BindingFlags bindingFlags = BindingFlags.CreateInstance;
            var objNew = t.InvokeMember("", bindingFlags, null, o, null);

            foreach (var propertyInfo in properties)
            {
                if (propertyInfo.CanWrite)
                {
                    propertyInfo.SetValue(objNew, propertyInfo.GetValue(o, null), null);
                }
            }
            return objNew;
        }

        /// <summary>
        /// The copy stays where the live box was and keeps the old game's score, while the live box
        /// moves 47 units right. For example, margin (100,10,200,0) becomes (147,10,153,0) on the
        /// live box, and the copy keeps (100,10,200,0).
        /// </summary>
        public void NewGameShiftCategory(byte GameNumber, TextBox TextBoxX)
        {
            try
            {
                TextBox TextBoxHistory;
                
                TextBoxHistory = (TextBox)this.CloneObject(TextBoxX);
                // Null prevents inherited attributes from being copied from TextBoxX instance. Strong link breaks causes 
                // binding to not display.
                TextBoxHistory.DataContext = null;   
                // Text is set explicitly, so the copy keeps the last value as a plain string now
                // that it has no data source.
                TextBoxHistory.Text = TextBoxX.Text;
                // For example, textBoxOnes in game 2 gives the copy the name "textBoxOnesGame2".
                TextBoxHistory.Name = TextBoxX.Name + "Game" + GameNumber.ToString();
                TextBoxHistory.Visibility = System.Windows.Visibility.Visible;
                // Disabled and borderless, so the copy reads as history and cannot be edited.
                TextBoxHistory.IsEnabled = false;
                TextBoxHistory.BorderThickness = new Thickness(0);
                this.GridX.Children.Add(TextBoxHistory);               
                TextBoxX.Margin = new Thickness(TextBoxX.Margin.Left + 47, TextBoxX.Margin.Top, 
                    TextBoxX.Margin.Right - 47, TextBoxX.Margin.Bottom);
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        public void NewGameShiftCategories()
        {
            try
            {
                // Nineteen boxes are shifted: the thirteen categories and the six subtotal and
                // total boxes.
                TextBox[] arrayTextBoxX = new TextBox[] { this.textBoxOnes, this.textBoxTwos, this.textBoxThrees, this.textBoxFours, this.textBoxFives,
                    this.textBoxSixes, this.textBoxThreeK, this.textBoxFourK, this.textBoxFullHouse, this.textBoxSmallStraight, this.textBoxLargeStraight,
                    this.textBoxYaktzee, this.textBoxChance, this.textBoxTopSubTotal, this.textBoxTopBonus, this.textBoxTopTotal, this.textBoxBottomTotal,
                    this.textBoxTopTotal2, this.textBoxGrandTotal };
                
                foreach (TextBox TextBoxX in arrayTextBoxX)
                {
                    this.NewGameShiftCategory(this.GameNumber, TextBoxX);
                }
            
                // Enables the video toggle for the player type.
                if (this.engineX.PlayerTypeX == PlayerType.Human)
                {
                    this.btnCategoryOrEnableVideo.IsEnabled = true;
                }
                else if (this.engineX.PlayerTypeX == PlayerType.Computer)
                {
                    this.btnUndoOrEnableVideo.IsEnabled = true;
                }
                if (this.engineX.PlayerTypeX != PlayerType.ComputerAutoMode)
                {
                    this.SetBackgroundColorForAllDice(true);
                    this.btnRollOrNewGame.IsEnabled = true;
                    this.btnExit.IsEnabled = true;
                    // Runs last, so the video toggle enabled above ends up disabled again.
                    this.EnableAppropriateButtons(false);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.ErrMsgX(ex);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Disposes whichever timer is current, so no tick can arrive after the window closes.
            this.timerX.Dispose();
            if (engineX.PlayerTypeX != PlayerType.ComputerAutoMode)
            {
                GameOver(this, new RoutedEventArgs());
            }
        }

        private void UserNameChange(object sender, TextChangedEventArgs e)
        {
            // Only a human's non-empty name changes the title; clearing the box leaves the
            // previous title in place.
            if (engineX.PlayerTypeX == PlayerType.Human && this.textBoxName.Text != string.Empty)
            {
                this.Title = this.textBoxName.Text;
            }
        }
    }  
}

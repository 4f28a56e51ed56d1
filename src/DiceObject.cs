/*
 * Holds the five dice of a turn, rerolls the ones flagged in ThrowAways, tallies them by face
 * value, and drives the die video windows and bindings that show each result. RollDice gives each
 * flagged die a value, counts whether it repeated or changed, adds one to
 * CurrentRunningVideoWindows per rolled die, and starts that die's video. VideoEndedHandler counts
 * that number back down as each video finishes. At zero it sets the owning ScorePad's buttons, die
 * clicking and backgrounds for the next roll or for the end of the turn. When videos are off,
 * SetAllVideoSources raises a single media-ended event on the first window so the same end-of-roll
 * path runs at once. The DieNValue and DieNImage properties read DieCollection and reach the UI
 * through PropertyChanged.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Media;
using WPFApplicationX.Properties;

using System.IO;
using System.Windows.Media.Animation;
using MessagePortalX;

namespace WPFApplicationX
{
    /// <summary>
    /// WPF bindings to the DieNValue and DieNImage properties refresh only when their names are
    /// raised through PropertyChanged, which DieValueStringHasChanged does per die.
    /// </summary>
    public class DiceObject : INotifyPropertyChanged
    {
        public bool DebugLevel1 = false;
        public bool DebugLevel2 = false;
        public bool DebugLevel3 = false;

        /// <summary>
        /// Number of dice from the current roll whose end-of-video step has not yet run: RollDice
        /// adds one per rolled die, and VideoEndedHandler subtracts one per finished video, running
        /// the end-of-roll logic when it reaches 0.
        /// </summary>
        public byte CurrentRunningVideoWindows = 0;
        /// <summary>
        /// One window per die; InitiateDieVideo and SetAllVideoSources pick them by DieNumber,
        /// while VideoEndedHandler identifies the die from the window's Name, DieVideo1 to
        /// DieVideo5.
        /// </summary>
        public VideoWindowX DieVideoWindow1 = new VideoWindowX();
        public VideoWindowX DieVideoWindow2 = new VideoWindowX();
        public VideoWindowX DieVideoWindow3 = new VideoWindowX();
        public VideoWindowX DieVideoWindow4 = new VideoWindowX();
        public VideoWindowX DieVideoWindow5 = new VideoWindowX();
        /// <summary>
        /// When false, RollDice starts no per-die videos and VideoEndedHandler resets the counter
        /// to 0 instead of decrementing it, treating one event as the end of the whole roll.
        /// </summary>
        public bool VideosEnabled = true;
        /// <summary>
        /// Replaced with a fresh SoundPlayer on every RollDetectedHandler call that plays sound.
        /// </summary>
        public SoundPlayer soundplayerX = new SoundPlayer(Resources.ShakeAndRollDice);
        /// <summary>
        /// The owning engine's player type, the sender RollDice hands to RollDetectedHandler.
        /// </summary>
        internal PlayerType PlayerTypeX = PlayerType.Human;
        /// <summary>
        /// Supplies both the die values in RollDice and the extra random die InitiateDieVideo hands
        /// to each video window.
        /// </summary>
        private RandomDieGenerator randomX = new RandomDieGenerator();

        /// <summary>
        /// One slot per DieNumber, indexed by (int)DieNumber (0 to 4 for dice 1 to 5); a slot stays
        /// null until RollDice first rolls that die.
        /// </summary>
        internal DieValues[] DieCollection =
            new DieValues[Enum.GetValues(typeof(DieNumber)).Length];
        /// <summary>
        /// Count of dice showing each face, indexed by (int)DieValue; SplitUpDice rebuilds it from
        /// zero after every roll.
        /// </summary>
        internal DieValueQuantityArray0To5 Account = new DieValueQuantityArray0To5();
        /// <summary>
        /// True marks a die to be rerolled by the next RollDice, which clears the flag once the die
        /// has a new value, so unflagged dice keep their values.
        /// </summary>
        internal bool[] ThrowAways = new bool[Enum.GetValues(typeof(DieNumber)).Length];
        /// <summary>
        /// Rerolls that came up with the same value as before; NonRepeatDie counts rerolls that
        /// changed plus every die rolled for the first time. ResetDieStats zeroes both.
        /// </summary>
        public int RepeatDie = 0;
        public int NonRepeatDie = 0;
        /// <summary>
        /// Written only as a side effect of reading RepeatRatio, so it reflects the counts at the
        /// last read.
        /// </summary>
        public bool GoodRatio = false;

        #region Property Accessors

        /// <summary>
        /// Each returns a pack path for the die's current face, or null before that die has been
        /// rolled.
        /// </summary>
        public string Die1Image { get { if (DieCollection[0] != null) { return DetermineImage(DieCollection[0].Value); } return null; } }
        public string Die2Image { get { if (DieCollection[1] != null) { return DetermineImage(DieCollection[1].Value); } return null; } }
        public string Die3Image { get { if (DieCollection[2] != null) { return DetermineImage(DieCollection[2].Value); } return null; } }
        public string Die4Image { get { if (DieCollection[3] != null) { return DetermineImage(DieCollection[3].Value); } return null; } }
        public string Die5Image { get { if (DieCollection[4] != null) { return DetermineImage(DieCollection[4].Value); } return null; } }
        public byte Die1Value
        {
            get { if (DieCollection[0] != null) { return (byte)DieCollection[0].Value; } else { return 0; } }
            // Accepts only 1 to 6, otherwise throws; the die's slot must already exist (created by
            // RollDice), since the setter writes through DieCollection[0] without a null check.
            set { if (value >= 1 && value <= 6) { DieCollection[0].Value = value; OnPropertyChanged("Die1Value"); } else { throw new ApplicationException("Value out of range."); } }
        }
        public byte Die2Value
        {
            get { if (DieCollection[1] != null) { return (byte)DieCollection[1].Value; } else { return 0; } }
            set { if (value >= 1 && value <= 6) { DieCollection[1].Value = value; OnPropertyChanged("Die2Value"); } else { throw new ApplicationException("Value out of range."); } }
        }
        public byte Die3Value
        {
            get { if (DieCollection[2] != null) { return (byte)DieCollection[2].Value; } else { return 0; } }
            set { if (value >= 1 && value <= 6) { DieCollection[2].Value = value; OnPropertyChanged("Die3Value"); } else { throw new ApplicationException("Value out of range."); } }
        }
        public int Die4Value
        {
            get { if (DieCollection[3] != null) { return (byte)DieCollection[3].Value; } else { return 0; } }
            set { if (value >= 1 && value <= 6) { DieCollection[3].Value = value; OnPropertyChanged("Die4Value"); } else { throw new ApplicationException("Value out of range."); } }
        }
        public int Die5Value
        {
            get { if (DieCollection[4] != null) { return (byte)DieCollection[4].Value; } else { return 0; } }
            set { if (value >= 1 && value <= 6) { DieCollection[4].Value = value; OnPropertyChanged("Die5Value"); } else { throw new ApplicationException("Value out of range."); } }
        }
        public double RepeatRatio
        {
            get
            {
                // Fraction of rerolls that repeated, computed in decimal and returned as double;
                // it stays 0 until both counters are nonzero, so GoodRatio is also false then.
                decimal Ratio = 0;
                if (RepeatDie != 0 && NonRepeatDie != 0)
                {
                    Ratio = (decimal)RepeatDie / (RepeatDie + NonRepeatDie);
                }
                else { Ratio = 0; }
                // Example: RepeatDie 10, NonRepeatDie 50 gives 10 / 60 = 0.16666…, inside the open
                // band 0.1663 to 0.1669, so GoodRatio becomes true; 11 / 60 = 0.1833 sets it
                // false.
                if (Ratio > .1663m && Ratio < .1669m) { GoodRatio = true; } else { GoodRatio = false; }
                return (double)Ratio;
            }
        }
        public string DetermineImage(int DieValue)
        {
            try
            {
                // Builds a pack path such as /Yaktzee;component/Images/Die5.jpg for a value of 5.
                var imageStr = new StringBuilder();
                imageStr.Append("/Yaktzee;component/Images/Die");
                switch (DieValue)
                {
                    case 0:
                        // The exception is caught below, reported through ErrMsg.ErrMsgX, and the
                        // method returns an empty string instead of a path.
                        throw new ApplicationException("Value out of range.");
                    case 1:
                        imageStr.Append("1.jpg");
                        break;
                    case 2:
                        imageStr.Append("2.jpg");
                        break;
                    case 3:
                        imageStr.Append("3.jpg");
                        break;
                    case 4:
                        imageStr.Append("4.jpg");
                        break;
                    case 5:
                        imageStr.Append("5.jpg");
                        break;
                    case 6:
                        imageStr.Append("6.jpg");
                        break;
                    default:
                        break;
                }
                return imageStr.ToString();
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return string.Empty; }
        }

        public string DetermineVideo(int DieValue)
        {
            // Returns only the file name, for example DieValue4.mpg for 4; callers prefix /Video/.
            var videoStr = new StringBuilder();
            videoStr.Append("DieValue");
            switch (DieValue)
            {
                case 0:
                    // This method has no try block, so the exception reaches the caller, where
                    // InitiateDieVideo's catch reports it and SetAllVideoSources passes it further
                    // up.
                    throw new ApplicationException("Value out of range.");
                case 1:
                    videoStr.Append("1.mpg");
                    break;
                case 2:
                    videoStr.Append("2.mpg");
                    break;
                case 3:
                    videoStr.Append("3.mpg");
                    break;
                case 4:
                    videoStr.Append("4.mpg");
                    break;
                case 5:
                    videoStr.Append("5.mpg");
                    break;
                case 6:
                    videoStr.Append("6.mpg");
                    break;
                default:
                    break;
            }
            return videoStr.ToString();
        }
        public bool ThrowAwayFound
        {
            get
            {
                var ThrowAwayFoundFlag = false;
                // True if any die is flagged for rerolling; every die is checked, with no early
                // exit.
                foreach (DieNumber Die in Enum.GetValues(typeof(DieNumber)))
                {
                    if (ThrowAways[(int)Die] == true)
                    { ThrowAwayFoundFlag = true; }
                }
                if (ThrowAwayFoundFlag) return true;
                else return false;
            }
        }
        /// <summary>
        /// Reads one die's flag from ThrowAways; true means the next RollDice will reroll it.
        /// </summary>
        public bool IsThrowAway(DieNumber DieNumberX) { if (ThrowAways[(int)DieNumberX] == true) return true; else return false; }
        #endregion

        #region Events
        public void VideoEndedHandler(Object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender must be a MediaElement inside a Grid that is a Window's content, with
                // a ScorePad as that window's Owner; any other shape fails a cast, and the catch
                // below reports it and skips the rest.
                MediaElement DieVideoX = (MediaElement)sender;
                Grid DieGridVideoX = (Grid)DieVideoX.Parent;
                Window VideoWindowParent = (Window)DieGridVideoX.Parent;
                ScorePad ScorePadParent = (ScorePad)VideoWindowParent.Owner;

                DieNumber DieNumberX;
                // The window's Name picks the die, and that die's static image is shown in place
                // of its finished video; an unknown name throws, so DieNumberX is always assigned
                // below.
                switch (VideoWindowParent.Name)
                {
                    case "DieVideo1":
                        DieNumberX = DieNumber.One;
                        ScorePadParent.ImageDie1.Visibility = Visibility.Visible;
                        // With videos off, one event on DieVideo1 (raised by SetAllVideoSources)
                        // stands for the whole roll, so all five images are shown here.
                        if (!VideosEnabled)
                        {
                            ScorePadParent.ImageDie2.Visibility = Visibility.Visible;
                            ScorePadParent.ImageDie3.Visibility = Visibility.Visible;
                            ScorePadParent.ImageDie4.Visibility = Visibility.Visible;
                            ScorePadParent.ImageDie5.Visibility = Visibility.Visible;
                        }
                        break;
                    case "DieVideo2":
                        DieNumberX = DieNumber.Two;
                        ScorePadParent.ImageDie2.Visibility = Visibility.Visible;
                        break;
                    case "DieVideo3":
                        DieNumberX = DieNumber.Three;
                        ScorePadParent.ImageDie3.Visibility = Visibility.Visible;
                        break;
                    case "DieVideo4":
                        DieNumberX = DieNumber.Four;
                        ScorePadParent.ImageDie4.Visibility = Visibility.Visible;
                        break;
                    case "DieVideo5":
                        DieNumberX = DieNumber.Five;
                        ScorePadParent.ImageDie5.Visibility = Visibility.Visible;
                        break;
                    default:
                        throw new ApplicationException("Window.Name not handled");
                }

                // With videos off, the count is forced to 0 because no separate video ends will
                // arrive for the other rolled dice.
                if (!VideosEnabled)
                {
                    CurrentRunningVideoWindows = 0;
                }
                else
                {
                    // Underflow throws; the catch reports it and the end-of-roll steps and
                    // property notifications below are skipped.
                    if (CurrentRunningVideoWindows > 0) 
                        CurrentRunningVideoWindows--;
                    else
                        throw new IndexOutOfRangeException("CurrentRunningVideoWindows is already 0 and cannot be subtracted from.");
                }

                // Runs once per roll, after the last outstanding video for that roll has ended.
                // Example: if two dice were rerolled, the first end brings the count from 2 to 1
                // and does nothing more, and the second reaches 0 and enters here.
                if (CurrentRunningVideoWindows == 0)
                {
                    /// Final write of the computer player's roll to the current turn file, right before 
                    /// this player's turn ends.
                    if (ScorePadParent.engineX.PlayerTypeX == PlayerType.Computer &&
                        ScorePadParent.engineX.Dice.VideosEnabled)      
                    {  
                            /// Logic to enable ability to enable videos when no new roll is called for.  This happens 
                            /// when user wants to take the last empty category in the list.
                            if 
                            (ScorePadParent.engineX.KeepRoll == true 
                            || ScorePadParent.engineX.RollNumberX == 3)
                            {
                                // For a computer player whose roll is kept or is the third, the
                                // category button is enabled and rolling is disabled, since no
                                // further roll follows.
                                ScorePadParent.btnCategoryOrEnableVideo.IsEnabled = true;
                                ScorePadParent.btnRollOrNewGame.IsEnabled = false;
                            }
                            // The computer's roll text is saved as CurrentUpdate and then written
                            // to the current-turn file named in settings.
                            ScorePadParent.engineX.CurrentUpdate = ScorePadParent.engineX.stringbuilderX.ToString();
                            ScorePadParent.engineX.WriteDataFile(Settings.Default.CurrentTurnFile, ScorePadParent.engineX.stringbuilderX, false, true); 
                    }
                    /// End of Last Minute Writing.

                    /// At time of Class Refactoring, the User Category Buttons will for the mom be under enabled only.
                    /// This is after a Die value is identified by the mouse click animation.  If dice values are not
                    /// disabled then the user would be able to change the Die's value before categorizing.
                    if (ScorePadParent.engineX.PlayerTypeX == PlayerType.Human)
                    { ScorePadParent.SetEnableUserCategoryButtons(true); }
                    // Before the third roll ends, the player may flag dice and roll again; on the
                    // third, dice clicking is turned off.
                    if (ScorePadParent.engineX.RollNumberX != 3)
                    {
                        if (VideosEnabled)
                        {
                            ScorePadParent.EnableAppropriateButtons(true, "");
                            // The roll number is advanced here only when videos are on.
                            ScorePadParent.engineX.RollNumberX++;
                        }

                        // Rolling is re-enabled on every roll before the third, whether or not
                        // videos are on.
                        ScorePadParent.btnRollOrNewGame.IsEnabled = true;

                        /// allow user to select and unselect dice that can be thrown away.
                        ScorePadParent.EnableLabelDieClickHandler(true);

                        /// change background to show that selected dice are discardable.
                        ScorePadParent.SetBackgroundColorForAllDice(false);
                    }
                    else
                    {
                        // After roll 3 only categories remain, so rolling and dice clicking are
                        // turned off.
                        ScorePadParent.EnableAppropriateButtons(false, "");

                        /// dice clicking disabled after roll #3
                        ScorePadParent.EnableLabelDieClickHandler(false);

                        /// background of discardable dice is now turned off.
                        ScorePadParent.SetBackgroundColorForAllDice(true);
                    }
                }

                // With videos off, all five dice are refreshed at once; otherwise only the die
                // whose video just ended updates its value and image bindings.
                if (!VideosEnabled) { DieValueStringHasChanged(DieNumber.One); DieValueStringHasChanged(DieNumber.Two); DieValueStringHasChanged(DieNumber.Three); DieValueStringHasChanged(DieNumber.Four); DieValueStringHasChanged(DieNumber.Five); }
                else { DieValueStringHasChanged(DieNumberX); }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        public void DieValueStringHasChanged(DieNumber DieNumberX)
        {
            try
            {
                // Raises both the value and the image name, so a bound label and a bound picture
                // change together.
                switch (DieNumberX)
                {
                    case DieNumber.One:
                        OnPropertyChanged("Die1Value");
                        OnPropertyChanged("Die1Image");
                        break;
                    case DieNumber.Two:
                        OnPropertyChanged("Die2Value");
                        OnPropertyChanged("Die2Image");
                        break;
                    case DieNumber.Three:
                        OnPropertyChanged("Die3Value");
                        OnPropertyChanged("Die3Image");
                        break;
                    case DieNumber.Four:
                        OnPropertyChanged("Die4Value");
                        OnPropertyChanged("Die4Image");
                        break;
                    case DieNumber.Five:
                        OnPropertyChanged("Die5Value");
                        OnPropertyChanged("Die5Image");
                        break;
                    default:
                        throw new Exception("Unknown die number in DieValueStringHasChanged");
                }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        internal void InitializeThrowAways()
        {
            try
            {
                // Flags every die so the next RollDice assigns all five. This must happen before
                // the first roll, because SplitUpDice reads every DieCollection slot, and a
                // never-rolled slot is null.
                foreach (DieNumber Die in Enum.GetValues(typeof(DieNumber)))
                {
                    ThrowAways[(int)Die] = true;
                }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        /// <summary>
        /// RollDice() gives every die marked as a throw-away a new random value between 1 and 6,
        /// counts repeated and non-repeated values, starts the die videos when asked for
        /// and then tallies the dice by value. TurnOnDiceAudio first plays the dice sound.
        /// </summary>
        public void RollDice(bool ShowVideo, bool TurnOnDiceAudio, RandomType RandomTypeX)
        {
            try
            {
                // Playing the sound goes through RollDetectedHandler, passing this object's
                // PlayerTypeX as the sender it casts.
                if (TurnOnDiceAudio) { RollDetectedHandler(PlayerTypeX, null); }
                int CurrentRandomDie;
                foreach (DieNumber Die in Enum.GetValues(typeof(DieNumber)))
                {
                    // Only flagged dice are rolled, and each one adds to the video counter even
                    // when no video starts, so VideoEndedHandler's countdown must match the number
                    // of rerolled dice.
                    if (ThrowAways[(int)Die] == true)
                    {
                        /// Can only roll certain dices (only the stale ones), at this time.
                        CurrentRunningVideoWindows++;

                        /// now get random die value.
                        if (DieCollection[(int)Die] == null)
                        {
                            // A first roll creates the die's slot and always counts as non-repeat,
                            // because there is no earlier value to compare.
                            this.DieCollection[(int)Die] = new DieValues();
                            DieCollection[(int)Die].Value = randomX.GenerateRandomDie(RandomTypeX);
                            if (ShowVideo && VideosEnabled)
                            { InitiateDieVideo(Die, DieCollection[(int)Die].Value); }
                            NonRepeatDie++;
                        }
                        else
                        {
                            CurrentRandomDie = randomX.GenerateRandomDie(RandomTypeX);
                            // The new value is compared with the die's previous one before
                            // overwriting it. Example: a die showing 4 that rolls 4 adds to
                            // RepeatDie, and one that rolls 2 adds to NonRepeatDie.
                            if (CurrentRandomDie == DieCollection[(int)Die].Value) { RepeatDie++; } else { NonRepeatDie++; }

                            DieCollection[(int)Die].Value = CurrentRandomDie;
                            if (ShowVideo && VideosEnabled)
                            { InitiateDieVideo(Die, DieCollection[(int)Die].Value); }
                        }
                        // Clearing the flag holds the die for later rolls until the player flags
                        // it again.
                        ThrowAways[(int)Die] = false;
                    }
                }
                // The face counts are rebuilt only after every flagged die has its new value.
                SplitUpDice();
                if (!VideosEnabled)
                {
                    // With videos off but a video requested, the sources are loaded invisibly and
                    // the end-of-roll path is triggered at once through the first window.
                    if (ShowVideo) { SetAllVideoSources(false); }
                }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        private void ArrangeDice()
        {
            try
            {
                var dieswapholder = new DieValues();
                for (DieNumber IndexMax = DieNumber.Four; IndexMax >= 0; IndexMax--)
                {
                    for (DieNumber Index = DieNumber.One; Index <= IndexMax; Index++)
                    {
                        if (DieCollection[(int)Index].Value > DieCollection[(int)Index + 1].Value)
                        {
                            dieswapholder.Value = DieCollection[(int)Index].Value;
                            DieCollection[(int)Index].Value = DieCollection[(int)Index + 1].Value;
                            DieCollection[(int)Index + 1].Value = dieswapholder.Value;
                        }
                    }
                }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }
        private void SplitUpDice()
        {
            try
            {
                // All six counters are zeroed first, creating any missing DieQuantity, so counts
                // from the previous roll never carry over.
                foreach (DieValue Value in Enum.GetValues(typeof(DieValue)))
                {
                    if (Account.Value[(int)Value] == null)
                    { Account.Value[(int)Value] = new DieQuantity(); }
                    Account.Value[(int)Value].Value = 0;
                }
                // Each die adds one to its face. Example: dice 2, 2, 5, 6, 2 leave Two = 3, Five =
                // 1 and Six = 1, with the other faces at 0.
                foreach (DieNumber Die in Enum.GetValues(typeof(DieNumber)))
                {
                    switch (DieCollection[(int)Die].Value)
                    {
                        case 1:
                            Account.Value[(int)DieValue.One].Value++;
                            break;
                        case 2:
                            Account.Value[(int)DieValue.Two].Value++;
                            break;
                        case 3:
                            Account.Value[(int)DieValue.Three].Value++;
                            break;
                        case 4:
                            Account.Value[(int)DieValue.Four].Value++;
                            break;
                        case 5:
                            Account.Value[(int)DieValue.Five].Value++;
                            break;
                        case 6:
                            Account.Value[(int)DieValue.Six].Value++;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        public void OnPropertyChanged(string name)
        {

            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot make the call hit null.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public void RollDetectedHandler(object sender, RoutedEventArgs e)
        {
            // The sender must be a boxed PlayerType; any other object makes this cast throw, and
            // this handler has no catch.
            PlayerType PlayerTypeX = (PlayerType)sender;
            // Computer auto mode rolls silently.
            if (PlayerTypeX != PlayerType.ComputerAutoMode)
            {
                Stream DiceShakeWaveFile = Resources.ShakeAndRollDice;
                // Each call builds a new player over the dice-shake resource, then loads and plays
                // it.
                soundplayerX = new SoundPlayer(DiceShakeWaveFile);
                soundplayerX.LoadAsync();
                soundplayerX.Play();
                soundplayerX.Stream.Position = 0;
                soundplayerX.Stream = null;
            }
        }

        /// <summary>
        /// Zeroes both counters and clears GoodRatio, so RepeatRatio reads 0 until both counts are
        /// nonzero again.
        /// </summary>
        public void ResetDieStats() { RepeatDie = 0; NonRepeatDie = 0; GoodRatio = false; }

        public void InitiateDieVideo(DieNumber DieNumberX, int DieValueX)
        {
            try
            {
                // Builds a path such as /Video/DieValue3.mpg for a value of 3.
                var VideoFileStr = new StringBuilder("/Video/");
                VideoFileStr.Append(DetermineVideo(DieValueX));

                DieValue ExtraDieX;
                // A second random draw, independent of the die's value, picks the extra DieValue
                // handed to the window; any result outside 1 to 6 falls back to One.
                switch (randomX.GenerateRandomDie(RandomType.MSNetFramework))
                {
                    case 1: ExtraDieX = DieValue.One; break;
                    case 2: ExtraDieX = DieValue.Two; break;
                    case 3: ExtraDieX = DieValue.Three; break;
                    case 4: ExtraDieX = DieValue.Four; break;
                    case 5: ExtraDieX = DieValue.Five; break;
                    case 6: ExtraDieX = DieValue.Six; break;
                    default:
                        ExtraDieX = DieValue.One;
                        break;
                }
                // The window is loaded, shown and then played, in that order; a DieNumber outside
                // One to Five starts nothing.
                switch (DieNumberX)
                {
                    case DieNumber.One:
                        DieVideoWindow1.HandleVideoStart(VideoFileStr.ToString(), ExtraDieX);
                        DieVideoWindow1.Show();
                        DieVideoWindow1.PlayVideo(null, null);
                        break;
                    case DieNumber.Two:
                        DieVideoWindow2.HandleVideoStart(VideoFileStr.ToString(), ExtraDieX);
                        DieVideoWindow2.Show();
                        DieVideoWindow2.PlayVideo(null, null);
                        break;
                    case DieNumber.Three:
                        DieVideoWindow3.HandleVideoStart(VideoFileStr.ToString(), ExtraDieX);
                        DieVideoWindow3.Show();
                        DieVideoWindow3.PlayVideo(null, null);
                        break;
                    case DieNumber.Four:
                        DieVideoWindow4.HandleVideoStart(VideoFileStr.ToString(), ExtraDieX);
                        DieVideoWindow4.Show();
                        DieVideoWindow4.PlayVideo(null, null);
                        break;
                    case DieNumber.Five:
                        DieVideoWindow5.HandleVideoStart(VideoFileStr.ToString(), ExtraDieX);
                        DieVideoWindow5.Show();
                        DieVideoWindow5.PlayVideo(null, null);
                        break;
                }

            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        public void SetAllVideoSources(bool SetToNull)
        {
            // One builder is reused for all five dice and is cleared after each use.
            var VideoFileStr = new StringBuilder();
            /// DieNumber/Die[X] values represent the hard written values 0-5, corresponding to actual rolls, 1-6
            for (int countDie = 0; countDie < 5; countDie++)
            {
                VideoFileStr.Append("/Video/");
                // Every die's slot must already hold a value from 1 to 6, since the path is built
                // from it; a null slot throws here.
                VideoFileStr.Append(DetermineVideo(DieCollection[countDie].Value));
                VideoWindowX DieVideoWindowX;
                switch (countDie)
                {
                    case (int)DieNumber.One:
                        DieVideoWindowX = DieVideoWindow1;
                        break;
                    case (int)DieNumber.Two:
                        DieVideoWindowX = DieVideoWindow2;
                        break;
                    case (int)DieNumber.Three:
                        DieVideoWindowX = DieVideoWindow3;
                        break;
                    case (int)DieNumber.Four:
                        DieVideoWindowX = DieVideoWindow4;
                        break;
                    case (int)DieNumber.Five:
                        DieVideoWindowX = DieVideoWindow5;
                        break;
                    default:
                        throw new Exception("Could not find destination player for general video.");
                }
                // Passes the flag on to each window: true asks it to clear the source, and false
                // asks it to load the die's current video without showing it.
                DieVideoWindowX.SetInvisibleVideoSource(SetToNull, VideoFileStr.ToString());
                VideoFileStr.Length = 0;  /// reset string builder

            }
            // Raising MediaEnded on the first window's VideoDie, with no video played, triggers
            // the end-of-roll handling for the whole roll.
            if (!SetToNull) { DieVideoWindow1.VideoDie.RaiseEvent(new RoutedEventArgs(MediaElement.MediaEndedEvent)); }
        }

        public void AlignDieVideos(double ScorePadTop, double ScorePadLeft, double ScorePadWidth)
        {
            try
            {
                // Stacks the five windows in a column 10 units to the right of the score pad, 65
                // apart. Example: Top 100, Left 200, Width 600 gives Left 810 and tops 100, 165,
                // 230, 295 and 360.
                DieVideoWindow1.Top = ScorePadTop;
                DieVideoWindow1.Left = ScorePadLeft + ScorePadWidth + 10;
                DieVideoWindow2.Top = DieVideoWindow1.Top + 65;
                DieVideoWindow2.Left = DieVideoWindow1.Left;
                DieVideoWindow3.Top = DieVideoWindow2.Top + 65;
                DieVideoWindow3.Left = DieVideoWindow1.Left;
                DieVideoWindow4.Top = DieVideoWindow3.Top + 65;
                DieVideoWindow4.Left = DieVideoWindow1.Left;
                DieVideoWindow5.Top = DieVideoWindow4.Top + 65;
                DieVideoWindow5.Left = DieVideoWindow1.Left;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        public void DestroyDieVideoWindows()
        {
            try
            {
                // A closed WPF window cannot be shown again, so after this the dice videos cannot
                // play without new window objects.
                DieVideoWindow1.Close();
                DieVideoWindow2.Close();
                DieVideoWindow3.Close();
                DieVideoWindow4.Close();
                DieVideoWindow5.Close();
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }

        public void SetDiceVideosVisibility(bool Visible)
        {
            try
            {
                // Showing only changes visibility, while hiding also stops each video first.
                if (Visible)
                {
                    DieVideoWindow1.Visibility = Visibility.Visible;
                    DieVideoWindow2.Visibility = Visibility.Visible;
                    DieVideoWindow3.Visibility = Visibility.Visible;
                    DieVideoWindow4.Visibility = Visibility.Visible;
                    DieVideoWindow5.Visibility = Visibility.Visible;
                }
                else
                {
                    DieVideoWindow1.VideoDie.Stop();
                    DieVideoWindow2.VideoDie.Stop();
                    DieVideoWindow3.VideoDie.Stop();
                    DieVideoWindow4.VideoDie.Stop();
                    DieVideoWindow5.VideoDie.Stop();
                    DieVideoWindow1.Visibility = Visibility.Hidden;
                    DieVideoWindow2.Visibility = Visibility.Hidden;
                    DieVideoWindow3.Visibility = Visibility.Hidden;
                    DieVideoWindow4.Visibility = Visibility.Hidden;
                    DieVideoWindow5.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); return; }
        }
        #endregion
    }
}

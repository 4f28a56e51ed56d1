using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Runtime.CompilerServices;
using MessagePortalX;
using System.Deployment.Application;
using WPFApplicationX.YaktzeeCompactDataSetTableAdapters;
using Forms = System.Windows.Forms;
using System.Drawing;
using System.Media;
using System.Windows.Controls;
using System.Threading;
using System.Data.SqlServerCe;

namespace WPFApplicationX
{
    public partial class StartUp : Window
    {
        #region "StartUp"

        public string BuildVersion
        {
            get
            {
                #if DEBUG
                return "Debug";
                #elif RELEASE
                return "Release";
                #else
                return "Neither Debug nor Release";
                #endif
            }
        }

        public string CurrentDataPath
        {
            get
            {
                try { return ApplicationDeployment.CurrentDeployment.DataDirectory + "\\"; } //Deployed version
                catch (InvalidDeploymentException ex) { ex.ToString(); return Directory.GetCurrentDirectory() + "\\"; } //Regular ol' debug version            
            }
        }

        public string CurrentDataConnString
        {
            get { return "Data Source = " + CurrentDataPath + Properties.Settings.Default.DatabaseFile; }
        }

        public bool DebugLevel1 = false;
        public bool DebugLevel2 = false;
        public bool DebugLevel3 = false;

        public bool AudioOn = Properties.Settings.Default.AudioFeedbackOn;
        public Queue<ScorePad> GameQueue = new Queue<ScorePad>();
        public Queue<Stream> GoodFeedbackQueue = new Queue<Stream>();
        public Queue<Stream> BadFeedbackQueue = new Queue<Stream>();
        public BackgroundWorker workerX = new BackgroundWorker();
        public List<ScorePad> HumanPlayers;
        public ScorePad computerX;
        Stream streamX;
        SoundPlayer soundplayerX;

        public StartUp()
        {
            this.InitializeComponent();
            ProgressBarLeft.IsEnabled = false;
            ProgressBarRight.IsEnabled = false;

            //initialize workerX object with some settings
            workerX.WorkerReportsProgress = true;
            workerX.WorkerSupportsCancellation = true;
            //GoodFeedback
            GoodFeedbackQueue.Enqueue(Properties.Resources.Groovy);
            GoodFeedbackQueue.Enqueue(Properties.Resources.GoingDown);
            GoodFeedbackQueue.Enqueue(Properties.Resources.HailToTheKing);
            GoodFeedbackQueue.Enqueue(Properties.Resources.Laughing);
            //BadFeedback
            BadFeedbackQueue.Enqueue(Properties.Resources.AintNobodyGotTimeForThat);
            BadFeedbackQueue.Enqueue(Properties.Resources.NelsonTheBully);
            BadFeedbackQueue.Enqueue(Properties.Resources.NotHappening);
            BadFeedbackQueue.Enqueue(Properties.Resources.SamKinison);
            BadFeedbackQueue.Enqueue(Properties.Resources.Homer);
            BadFeedbackQueue.Enqueue(Properties.Resources.YouCantHandleTheTruth);

            return;
        }
        #endregion

        #region "Main Window Start Logic"
        private void StartUp_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //initial settings
                MenuItem MenuOptions = (MenuItem)menuX.Items[1];
                MenuItem ComputerStats = (MenuItem)MenuOptions.Items[3];
                ComputerStats.IsCheckable = false;
                ComputerStats = (MenuItem)MenuOptions.Items[4];
                ComputerStats.IsChecked = false;
                MenuItem AudioToggle = (MenuItem)MenuOptions.Items[5];
                AudioToggle.IsChecked = AudioOn;

                //Picture on main window
                BitmapImage bitmapXX = new BitmapImage();
                bitmapXX.BeginInit();
                bitmapXX.UriSource = new Uri("pack://application:,,,/Images/YakHead.png", UriKind.Absolute);
                bitmapXX.CacheOption = BitmapCacheOption.OnLoad;
                bitmapXX.EndInit();
                imageYak.Source = bitmapXX;
                //picture fade in animation
                DoubleAnimation doubleanimationXX = new DoubleAnimation();
                doubleanimationXX.From = 0;
                doubleanimationXX.To = 1;
                doubleanimationXX.AutoReverse = true;
                doubleanimationXX.Duration = new Duration(TimeSpan.FromSeconds(6));
                imageYak.BeginAnimation(Window.OpacityProperty, doubleanimationXX);

                //sound upon entering app
                if (AudioOn)
                {
                    soundplayerX = new SoundPlayer(Properties.Resources.Yak);
                    soundplayerX.LoadAsync(); soundplayerX.Play();
                }

                //Picture on main window
                BitmapImage bitmapX = new BitmapImage();
                bitmapX.BeginInit();
                bitmapX.UriSource = new Uri("pack://application:,,,/Images/YaktzeeTitle.Png", UriKind.Absolute);
                bitmapX.CacheOption = BitmapCacheOption.OnLoad;
                bitmapX.EndInit();
                imageTitle.Source = bitmapX;
                //picture fade in animation
                DoubleAnimation doubleanimationX = new DoubleAnimation();
                doubleanimationX.From = 0;
                doubleanimationX.To = 1;
                doubleanimationX.AutoReverse = true;
                doubleanimationX.Duration = new Duration(TimeSpan.FromSeconds(10));
                imageTitle.BeginAnimation(Window.OpacityProperty, doubleanimationX);

                return;
            }
            catch (SqlCeException ex) { ErrMsg.ErrMsgX(ex); this.Close(); }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void EnableMenus()
        {
            try
            {
                //top level menus
                MenuItem MenuItemX = (MenuItem)menuX.Items[0];
                MenuItemX.IsEnabled = true;
                MenuItemX = (MenuItem)menuX.Items[1];
                MenuItemX.IsEnabled = true;
                //quick setup player menus
                MenuItem MenuItemX2 = (MenuItem)MenuItemX.Items[0];
                MenuItemX2.IsEnabled = true;
                MenuItemX2 = (MenuItem)MenuItemX.Items[1];
                MenuItemX2.IsEnabled = true;
                MenuItemX2 = (MenuItem)MenuItemX.Items[2];
                MenuItemX2.IsEnabled = true;
                MenuItemX2 = (MenuItem)MenuItemX.Items[3];
                MenuItemX2.IsEnabled = true;
                
                return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void DisableMenus(Boolean AutoMode)
        {
            try
            {
                MenuItem MenuItemX = (MenuItem)menuX.Items[0];
                MenuItemX.IsEnabled = false;
                MenuItemX = (MenuItem)menuX.Items[1];
                if (AutoMode)
                { MenuItemX.IsEnabled = false; }
                //quick setup player menus
                MenuItem MenuItemX2 = (MenuItem)MenuItemX.Items[0];
                MenuItemX2.IsEnabled = false;
                MenuItemX2 = (MenuItem)MenuItemX.Items[1];
                MenuItemX2.IsEnabled = false;
                MenuItemX2 = (MenuItem)MenuItemX.Items[2];
                MenuItemX2.IsEnabled = false;
                MenuItemX2 = (MenuItem)MenuItemX.Items[3];
                MenuItemX2.IsEnabled = false;
                
                return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void SetScorePadTitleAndIcon(ScorePad ScorePadX, int DieImageNumber = 1)
        {
            try
            {
                if (DieImageNumber < 1) { DieImageNumber = 1; }
                else if (DieImageNumber > 6) { DieImageNumber = 6; }

                Uri uriX;
                if (ScorePadX.Name == "computerX")
                { uriX = new Uri("pack://application:,,,/Images/YakHead.Png", UriKind.RelativeOrAbsolute); }
                else
                { uriX = new Uri("pack://application:,,,/Images/Die" + DieImageNumber.ToString() + ".jpg", UriKind.RelativeOrAbsolute); }
                ScorePadX.Icon = BitmapFrame.Create(uriX);
                ScorePadX.Title = ScorePadX.Name;

                return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void CreateHumanPlayers_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //set number of players to create
                Byte intPlayerNumbers = 0;
                switch (((MenuItem)e.Source).Name.Substring(0, ((MenuItem)e.Source).Name.Length - 1))
                {
                    case "OnePlayer":
                        intPlayerNumbers = 1;
                        break;
                    case "TwoPlayers":
                        intPlayerNumbers = 2;
                        break;
                    case "ThreePlayers":
                        intPlayerNumbers = 3;
                        break;
                    case "FourPlayers":
                        intPlayerNumbers = 4;
                        break;
                    case "FivePlayers":
                        intPlayerNumbers = 5;
                        break;
                    case "SixPlayers":
                        intPlayerNumbers = 6;
                        break;
                    default:
                        throw new System.ApplicationException("Number of human players is zero.");
                }

                //create new list of players
                HumanPlayers = new List<ScorePad>();
                for (Byte i = 1; i <= intPlayerNumbers; i++)
                {
                    ScorePad ScorePadX = new ScorePad(PlayerType.Human);
                    ScorePadX.Name = "Player" + i.ToString();
                    ScorePadX.textBoxName.Text = ScorePadX.Name;
                    SetScorePadTitleAndIcon(ScorePadX, i);
                    ScorePadX.engineX.GoodRollDetected += GoodRollDetectedHandler;
                    ScorePadX.engineX.BadRollDetected += BadRollDetectedHandler;
                    HumanPlayers.Add(ScorePadX);
                }
                DisableMenus(false);
                return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }
        
        private void MachineAndHumanPlayers_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            ProgressBarLeft.Value = 0;
            ProgressBarRight.Value = 0;
            ProgressBarLeft.Visibility = Visibility.Visible;
            ProgressBarRight.Visibility = Visibility.Visible;
            labelWorking.Content = "Working ...";
            labelWorking.Visibility = Visibility.Visible;
            SetComputerStatsVisibility(false);
                
            //initialize player
            computerX = new ScorePad(PlayerType.Computer);
            computerX.Name = "computerX";
            SetScorePadTitleAndIcon(computerX);
            computerX.engineX.GoodRollDetected += GoodRollDetectedHandler;
            computerX.engineX.BadRollDetected += BadRollDetectedHandler;

            workerX.DoWork += this.DoWorkMachineAndHumanPlayers;
            workerX.ProgressChanged += this.ProgressChanged;
            workerX.RunWorkerCompleted += this.RunWorkerCompletedMachineAndHumanPlayers;
            workerX.RunWorkerAsync();

	        DisableMenus(false);
            return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void HumanPlayersOnly_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            workerX.DoWork += this.DoWorkHumanPlayers;
            workerX.ProgressChanged += this.ProgressChanged;
            workerX.RunWorkerCompleted += this.RunWorkerCompletedHuman;
            workerX.RunWorkerAsync();

            DisableMenus(false);
            SetComputerStatsVisibility(false);
            return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void MachineManualPlay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            HumanPlayers = new List<ScorePad>();
            MachineAndHumanPlayers_Click(sender, e);
            return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void MachineLearningMode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            if (computerX == null)
            {
                computerX = new ScorePad(PlayerType.ComputerAutoMode);
                computerX.Name = "computerX";
                computerX.engineX.Dice.VideosEnabled = false; //to save time
            }
            computerX.engineX.GoodRollDetected += GoodRollDetectedHandler;
            computerX.engineX.BadRollDetected += BadRollDetectedHandler;

            ProgressBarLeft.Value = 0;
            ProgressBarRight.Value = 0;
            ProgressBarLeft.Visibility = Visibility.Visible;
            ProgressBarRight.Visibility = Visibility.Visible;
            labelWorking.Content = "Working ...";
            labelWorking.Visibility = Visibility.Visible;
            SetComputerStatsVisibility(false);
            
            workerX.DoWork += this.DoWorkAutoPlay;
            workerX.ProgressChanged += this.ProgressChanged;
            workerX.RunWorkerCompleted += this.RunWorkerCompletedAutoPlay;
            workerX.RunWorkerAsync();

            DisableMenus(true);
            return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void Game_Click(object sender, RoutedEventArgs e) 
        {
            MenuItem menuItemX = e.Source as MenuItem;            
            switch (menuItemX.Name)
            {
                case "Game":
                    break;
                case "Exit":
                    break;
                case "Help":
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region "Others"

        private void Options_Click (object sender, RoutedEventArgs e) {}

        private void BackupDatabase_Click(object sender, RoutedEventArgs e)
        {
            try
            {    
            labelWorking.Visibility = Visibility.Visible;

            StringBuilder stringbuilderX = new StringBuilder();

            String strCurrentDataFile = CurrentDataPath + Properties.Settings.Default.DatabaseFile;
            stringbuilderX.Append(Properties.Settings.Default.DatabaseFile);
            stringbuilderX.Remove(stringbuilderX.Length - 4, 4); //removes the file extension so we can then append it after appending a date/time stamp
            stringbuilderX.Append(" - " + DateTime.Now.ToString() + ".sdf");
            stringbuilderX.Replace(":", "-");
            stringbuilderX.Replace("/", "-");
            String strBackupDataFile = CurrentDataPath + stringbuilderX.ToString();

            labelWorking.Content = " Working ...";

            if (File.Exists(strBackupDataFile))
            { throw new System.ApplicationException("Minimum of one second is required between backups."); }
            else
            { 
                File.Copy(strCurrentDataFile, strBackupDataFile);
                if (File.Exists(strBackupDataFile)) { labelWorking.Content = "Backup Complete."; }
                else { throw new System.NotSupportedException("File does not exist."); }
            }
            }
            catch (System.NotSupportedException ex) { labelWorking.Content = "Backup error."; ErrMsg.ErrMsgX(ex); }
            catch (System.IO.FileNotFoundException ex) { labelWorking.Content = "Backup error."; ErrMsg.ErrMsgX(ex); }
            catch (System.IO.IOException ex) { labelWorking.Content = "Backup error."; ErrMsg.ErrMsgX(ex); }
            catch (System.ApplicationException ex) { labelWorking.Content = "Backup error."; ErrMsg.ErrMsgX(ex); }
        }

        private void RestoreOriginalDatabase_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            labelWorking.Visibility = Visibility.Visible;

            String strOriginalDataFile = CurrentDataPath + "Yaktzee - Original.sdf";
            String strCurrentDataFile = CurrentDataPath + Properties.Settings.Default.DatabaseFile;

            if (File.Exists(strOriginalDataFile) && File.Exists(strCurrentDataFile))
            {
                File.Copy(strOriginalDataFile, strCurrentDataFile, true);
                labelWorking.Content = "Restore complete.";
                SetComputerStatsVisibility(false);
            }
            else
            {
                throw new System.ApplicationException("Unable to restore original database file. Possible causes include missing/locked source or destination files.");
            }
            }
            catch (System.IO.FileNotFoundException ex) { labelWorking.Content = "Restore error."; ErrMsg.ErrMsgX(ex); }
            catch (System.IO.IOException ex) { labelWorking.Content = "Restore error."; ErrMsg.ErrMsgX(ex); }
            catch (System.ApplicationException ex) { labelWorking.Content = "Restore error."; ErrMsg.ErrMsgX(ex); }
        }

        private void RestoreDatabase_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            labelWorking.Visibility = Visibility.Hidden;

            String strCurrentDataFile = CurrentDataPath + Properties.Settings.Default.DatabaseFile;

            //uses "using System.Windows.Forms;"
            //select the source directory for datafile backups
            Forms.OpenFileDialog OpenFileDlgX = new Forms.OpenFileDialog();
            OpenFileDlgX.Title = "Yaktzee Database Open File Dialog";
            OpenFileDlgX.InitialDirectory = CurrentDataPath;
            OpenFileDlgX.Filter = "Yaktzee Database File (Yaktzee - *.sdf)|Yaktzee - *.sdf|All files (*.sdf)|*.sdf";
            OpenFileDlgX.FilterIndex = 1;
            OpenFileDlgX.RestoreDirectory = true;
            OpenFileDlgX.CheckPathExists = true;
            OpenFileDlgX.CheckFileExists = true;
            OpenFileDlgX.Multiselect = false;
            Forms.DialogResult DialogResultX = OpenFileDlgX.ShowDialog();

            if (DialogResultX.ToString() == "OK")
            {
                if (OpenFileDlgX.FileName != strCurrentDataFile)
 		        {
                    File.Copy(OpenFileDlgX.FileName, strCurrentDataFile, true);
                    labelWorking.Visibility = Visibility.Visible;
                    labelWorking.Content = "Restore complete.";
                    SetComputerStatsVisibility(false);
                }
		        else
 		        {
                    throw new System.ApplicationException("Must select file other than one which is in use. No changes made.");
    		    }
            }
            }
            catch (System.IO.FileNotFoundException ex) { labelWorking.Content = "Restore error."; ErrMsg.ErrMsgX(ex); }
            catch (System.IO.IOException ex) { labelWorking.Content = "Restore error."; ErrMsg.ErrMsgX(ex); }
            catch (System.ApplicationException ex) { labelWorking.Content = "Restore error."; ErrMsg.ErrMsgX(ex); }
        }

        private void ViewTextReports_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            //uses "using System.Windows.Forms;"
    		//select the source directory for file selection
		    Forms.OpenFileDialog OpenFileDlgX = new Forms.OpenFileDialog();
		    OpenFileDlgX.Title = "Form Background Image Open File Dialog";
		    OpenFileDlgX.InitialDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		    OpenFileDlgX.Filter = "Text File|*.Txt|Backup File|*.Bak";
		    OpenFileDlgX.FilterIndex = 1;
            OpenFileDlgX.RestoreDirectory = true;
		    OpenFileDlgX.CheckPathExists = true;
		    OpenFileDlgX.CheckFileExists = true;
		    if (OpenFileDlgX.ShowDialog() == Forms.DialogResult.OK)
		    {
                String strFileSelection = OpenFileDlgX.FileName.Remove(OpenFileDlgX.FileName.Length - 4, 4);
                if ((AppDomain.CurrentDomain.BaseDirectory + Properties.Settings.Default.PermanentMemoryFile).Contains(strFileSelection) ||
                    (AppDomain.CurrentDomain.BaseDirectory + Properties.Settings.Default.LearnedMemoryFile).Contains(strFileSelection) ||
                    (AppDomain.CurrentDomain.BaseDirectory + Properties.Settings.Default.CurrentGameFile).Contains(strFileSelection) ||
                    (AppDomain.CurrentDomain.BaseDirectory + Properties.Settings.Default.CurrentTurnFile).Contains(strFileSelection) ||
                    (AppDomain.CurrentDomain.BaseDirectory + Properties.Settings.Default.AllGamesFile).Contains(strFileSelection) ||
                    (AppDomain.CurrentDomain.BaseDirectory + Properties.Settings.Default.AllGamesSummaryFile).Contains(strFileSelection))
                {
                    System.Diagnostics.Process.Start(OpenFileDlgX.FileName);
                }
                else
                { MessageBox.Show(strFileSelection + "\r\n" + AppDomain.CurrentDomain.BaseDirectory + Properties.Settings.Default.PermanentMemoryFile); }
            }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        public void SetComputerStatsVisibility(Boolean Checked)
        {
            if (Checked)
            {
                scrollViewerCurrent.Visibility = Visibility.Visible;
                scrollViewerLearned.Visibility = Visibility.Visible;
                labelGameStats.Visibility = Visibility.Visible;
                labelTurnStats.Visibility = Visibility.Visible;
            }
            else
            {
                scrollViewerCurrent.Visibility = Visibility.Hidden;
                scrollViewerLearned.Visibility = Visibility.Hidden;
                labelGameStats.Visibility = Visibility.Hidden;
                labelTurnStats.Visibility = Visibility.Hidden;
            }

            MenuItem MenuOptions = (MenuItem)menuX.Items[1];
            MenuItem ComputerStats = (MenuItem)MenuOptions.Items[4];
            ComputerStats.IsChecked = Checked;
        }

        private void ToggleStats_Click(object sender, RoutedEventArgs e)
        {
            if (scrollViewerCurrent.IsVisible)
            { SetComputerStatsVisibility(false); }
            else
            { SetComputerStatsVisibility(true); }
        }

        private void ToggleAudio_Click(object sender, RoutedEventArgs e)
        {
            MenuItem MenuOptions = (MenuItem)menuX.Items[1];
            MenuItem AudioToggle = (MenuItem)MenuOptions.Items[5];
            AudioOn = !AudioOn;
            AudioToggle.IsChecked = AudioOn;
        }

        private void HelpContents_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            Forms.WebBrowser webX = new Forms.WebBrowser(); 
            Forms.Form formX = new Forms.Form();
            formX.Icon = Properties.Resources.YakIcon;
            formX.Text = "Yaktzee Help";
            formX.Width = 650;
            formX.Height = 700;
            formX.Padding = Forms.Padding.Empty;
            formX.MaximizeBox = false;
            formX.MinimizeBox = false;
            formX.MinimumSize = new System.Drawing.Size(650, 700);
            formX.MaximumSize = new System.Drawing.Size(650, 900);
            webX.Dock=Forms.DockStyle.Fill;
            webX.Width=formX.Width;
            webX.Margin = Forms.Padding.Empty;
            webX.Name = "webX";
            webX.ScrollBarsEnabled = true;
            formX.Controls.Add(webX);
            if (File.Exists(Directory.GetCurrentDirectory()+ "\\"+Properties.Settings.Default.HelpFileName))
            {
                webX.Navigate(Directory.GetCurrentDirectory()+ "\\"+Properties.Settings.Default.HelpFileName);
                formX.Show();
            }
            else
            { 
                webX.DocumentText= "Help File is missing.";
                formX.Show();
            }

            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void HelpAbout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MessageBox.Show(this, Title + "\r\n\r\n" + BuildVersion + " Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                    "\r\n\r\nSupport Contact : support@yaktzee.example\r\n\r\nWeb : http://www.yaktzee.example");
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        private void Exit_Click(object sender, RoutedEventArgs e) { this.Close(); }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //final tasks before closing
            Properties.Settings.Default.AudioFeedbackOn = AudioOn;
            Properties.Settings.Default.Save();

            if (computerX != null) { computerX.Close(); }
            
            if (workerX.IsBusy)
            {
                workerX.CancelAsync();
                UserInterrupt = true;
            }
            else
            {   
                workerX.Dispose();
                
                //empty GameQueue aka the list of players
                for (Int16 i = 1; i <= GameQueue.Count; i++)
                {
                    GameQueue.Dequeue();
                }
                if (GameQueue.Count!=0)
                {
                    GameQueue.Clear();
                }

                Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose; //application ends together with the main window
            }

            return;
        }
        #endregion

        #region "Workers"

        public bool UserInterrupt = false;
        public bool InterruptComplete = false;

        public void DoWorkMachineAndHumanPlayers(object sender, DoWorkEventArgs e)
        {
            if (Thread.CurrentThread.Name == null)
            {
                 Thread.CurrentThread.Name="MyBackgroundWorkerThreadX";
            }
            Byte intCounter = 1;
            UserInterrupt = false;
            InterruptComplete = false;
            workerX.ReportProgress((intCounter) * 100 / (HumanPlayers.Count + 3));                
            computerX.engineX.InitializeGame(false);
            workerX.ReportProgress((intCounter) * 100 / (HumanPlayers.Count + 2));
            computerX.engineX.Done = true; //Done set to true so that turn is skipped on machine player
            Thread.Sleep(300);
            if (!UserInterrupt) //avoid garbage data if cancellation request has been made
            {
                foreach (ScorePad padX in HumanPlayers)
                {
                    padX.engineX.InitializeGame(false);
                    intCounter++;
                    workerX.ReportProgress((intCounter) * 100 / (HumanPlayers.Count + 1));
                    Thread.Sleep(300);
                }
            }
            return;
        }

        public void DoWorkHumanPlayers(object sender, DoWorkEventArgs e)
        {
            if (Thread.CurrentThread.Name == null)
            {
                 Thread.CurrentThread.Name="workerX";
            }
            Byte intCounter = 0;
            UserInterrupt = false;
            InterruptComplete = false;
            if (!UserInterrupt) //avoid garbage data if cancellation request has been made
            {
                foreach (ScorePad padX in HumanPlayers)
                {
                    padX.engineX.InitializeGame(false);
                    intCounter++;
                    workerX.ReportProgress((intCounter) * 100 / HumanPlayers.Count);
                    Thread.Sleep(300);
                }
            }
            return;
        }

        public void DoWorkAutoPlay(object sender, DoWorkEventArgs e)
        {
            try
            {
            computerX.timerX.Dispose();
            UserInterrupt = false;
            InterruptComplete = false;
            computerX.engineX.PlayerTypeX = PlayerType.ComputerAutoMode;

            SqlCeEngine sqlceengineX = new SqlCeEngine(CurrentDataConnString);
            if (!sqlceengineX.Verify(VerifyOption.Enhanced))
            {
                MessageBox.Show("Database is locked. Will wait 5 seconds and try again.");
                Thread.Sleep(5000);
            }
            if (sqlceengineX.Verify(VerifyOption.Enhanced))
            {
                //initial setup
                computerX.engineX.stringbuilderSummary.AppendLine("Learning mode complete.\r\n\r\n");
                SummaryTableAdapter summarytableadapter = new SummaryTableAdapter();
                YaktzeeCompactDataSet.SummaryDataTable datatableX = summarytableadapter.GetData();
                //do the previous scores calcs first while applicable data available
                foreach (YaktzeeCompactDataSet.SummaryRow row in datatableX)
                {
                    switch (row["RowName"].ToString())
                    {
                        case "StoredAverageGrandTotal":
                            computerX.engineX.stringbuilderSummary.AppendLine("Previous Average Score : " + (Int16)row["RowValue"]);
                            break;
                        case "StoredAverageBonus":
                            computerX.engineX.stringbuilderSummary.AppendLine("Previous Average Bonus : " + (Int16)row["RowValue"]);
                            break;
                        case "GamesPlayedSubTotal":
                            computerX.engineX.GamesPlayedSubTotal = (Int16)row["RowValue"];
                            break;
                    }
                }
                summarytableadapter.Dispose();
                datatableX.Dispose();

                //Determine Games Player Iterations
                Int16 intDiff;
                Int16 GamesPlayedIterationsMaximumX = Properties.Settings.Default.LearningModeIterationsMaximum;
                if (computerX.engineX.GamesPlayedSubTotal <= GamesPlayedIterationsMaximumX * 0.5)
                { intDiff = (Int16)(GamesPlayedIterationsMaximumX - computerX.engineX.GamesPlayedSubTotal); }
                else
                { intDiff = (Int16)(2 * GamesPlayedIterationsMaximumX - computerX.engineX.GamesPlayedSubTotal); }
                intDiff++;

                //Automated Game Loop
                for (Int16 intCounter = 1; intCounter <= intDiff; intCounter++)
                {
                    computerX.engineX.AutomatedGame();
                    computerX.engineX.FinalizeGame(intCounter);
                    computerX.engineX.Done = true;
                    workerX.ReportProgress((intCounter) * 100 / intDiff);
                    if (UserInterrupt && workerX.CancellationPending == true)
                    { break; }
                }
            }
            else
            { MessageBox.Show("Unable to gain access to database. Restart application and try again or attempt to repair from menu selection."); }
            sqlceengineX.Dispose();
            return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        public void RunWorkerCompletedAutoPlay(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if ((UserInterrupt) && (!InterruptComplete))
                {
                    InterruptComplete = true;
                    MessageBox.Show("Process Interrupted");
                }

                //auto play loop for learning mode is complete so finish it off
                textBlockLearned.DataContext = computerX.engineX;
                scrollViewerLearned.DataContext = computerX;
                textBlockCurrent.DataContext = computerX.engineX;
                scrollViewerCurrent.DataContext = computerX;

                SetComputerStatsVisibility(true);

                ProgressBarLeft.Visibility = Visibility.Hidden;
                ProgressBarRight.Visibility = Visibility.Hidden;
                labelWorking.Visibility = Visibility.Hidden;
                computerX.engineX.stringbuilderX.Length = 0;

                computerX.engineX.TestLearningModeSummary(computerX.engineX.stringbuilderX);
                computerX.engineX.WriteDataFile(Properties.Settings.Default.AllGamesSummaryFile, computerX.engineX.stringbuilderX, true, false);
                computerX.engineX.stringbuilderSummary.AppendLine("Current Average Bonus : " + computerX.engineX.StoredAverageBonus.Value.ToString() +
                                        "\r\nCurrent Average Score : " + computerX.engineX.StoredAverageGrandTotal.Value.ToString() + "\r\n");
                computerX.engineX.stringbuilderX.AppendLine(computerX.engineX.stringbuilderSummary.ToString());
                computerX.engineX.WriteDataFile(Properties.Settings.Default.AllGamesSummaryFile, computerX.engineX.stringbuilderX, false, false); 
                     
                MessageBox.Show(computerX.engineX.stringbuilderX.ToString());

                computerX.engineX.stringbuilderX.Length = 0;
                computerX.engineX.stringbuilderSummary.Length = 0;
                EnableMenus();

                SqlCeEngine sqlceengineX = new SqlCeEngine(CurrentDataConnString);
                if (sqlceengineX.Verify(VerifyOption.Enhanced))
                { sqlceengineX.Compact(null); }
                sqlceengineX.Dispose();
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
            finally
            {
                computerX.engineX.GoodRollDetected -= GoodRollDetectedHandler;
                computerX.engineX.BadRollDetected -= BadRollDetectedHandler;
                workerX.DoWork -= this.DoWorkAutoPlay;
                workerX.ProgressChanged -= this.ProgressChanged;
                workerX.RunWorkerCompleted -= this.RunWorkerCompletedAutoPlay;
            }
            return;
        }

        public void RunWorkerCompletedMachineAndHumanPlayers(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((UserInterrupt) && (!InterruptComplete))
            {
                InterruptComplete = true;
                MessageBox.Show("Process Interrupted");
                Exit_Click(new object(), new RoutedEventArgs());
                return;
            }

            computerX.TurnOver += TurnOverHandler; computerX.TurnStart
              += TurnStartHandler; computerX.GameOver += GameOverHandler; computerX.PlayerReady
              += NewGameReady;

            foreach (ScorePad padX in HumanPlayers)
            {
                padX.TurnOver += TurnOverHandler;
                padX.GameOver += GameOverHandler;
                padX.PlayerReady += NewGameReady;
                padX.Show();
                padX.btnRollOrNewGame.IsEnabled = false;
                GameQueue.Enqueue(padX);
            }
            
            if (!GameQueue.Any(p => p.engineX.PlayerTypeX != PlayerType.Human))
            {
                GameQueue.Enqueue(computerX);
            }

            textBlockLearned.DataContext = computerX.engineX;
            scrollViewerLearned.DataContext = computerX;
            textBlockCurrent.DataContext = computerX.engineX;
            scrollViewerCurrent.DataContext = computerX;

            ProgressBarLeft.Visibility = Visibility.Hidden;
            ProgressBarRight.Visibility = Visibility.Hidden;
            labelWorking.Visibility = Visibility.Hidden;
            SetComputerStatsVisibility(true);
            computerX.EnableAppropriateButtons(true);
            computerX.Show();
        }

        public void RunWorkerCompletedHuman(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((UserInterrupt) && (!InterruptComplete))
            {
                InterruptComplete = true;
                MessageBox.Show("Process Interrupted");
                Exit_Click(new object(), new RoutedEventArgs());
                return;
            }

            foreach (ScorePad padX in HumanPlayers)
            {
                padX.TurnOver += TurnOverHandler;
                padX.GameOver += GameOverHandler;
                padX.PlayerReady += NewGameReady;
                padX.Show();
                padX.btnRollOrNewGame.IsEnabled = false;
                GameQueue.Enqueue(padX);
            }
            ScorePad padXX = GameQueue.Dequeue();
            padXX.btnRollOrNewGame.IsEnabled = true;
            padXX.EnableAppropriateButtons(true);
            GameQueue.Enqueue(padXX);
			return;
        }

        public void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (this == null)
                { return; }
                if (workerX.CancellationPending==true)
                {
                    labelWorking.Content = "Cancellation Pending";
                    return;
                }
                if (ProgressBarLeft.Value >= ProgressBarLeft.Maximum || ProgressBarRight.Value >= ProgressBarRight.Maximum || e == null)
                {
                    return;
                }

                ProgressBarLeft.Value = e.ProgressPercentage;
                ProgressBarRight.Value = e.ProgressPercentage;
                labelWorking.Content = "Working ... " + Math.Round((e.ProgressPercentage / ProgressBarLeft.Maximum) * 100) + "% ";
            return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        //responds to dice feedback event
        public void GoodRollDetectedHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AudioOn)
                {
                    PlayerType PlayerTypeX = (PlayerType)sender;
                    if (PlayerTypeX != PlayerType.ComputerAutoMode)
                    {
                        //play feedback sound
                        streamX = GoodFeedbackQueue.Dequeue();
                        soundplayerX = new SoundPlayer(streamX);
                        soundplayerX.Stream.Position = 0;
                        soundplayerX.LoadAsync(); soundplayerX.Play(); GoodFeedbackQueue.Enqueue(streamX);
                    }
                }
                return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        public void BadRollDetectedHandler(object sender, RoutedEventArgs e)
        {
            if (AudioOn)
            {
                PlayerType PlayerTypeX = (PlayerType)sender;
                if (PlayerTypeX != PlayerType.ComputerAutoMode)
                {
                    //play feedback sound
                    streamX = BadFeedbackQueue.Dequeue();
                    soundplayerX = new SoundPlayer(streamX);
                    soundplayerX.Stream.Position = 0;
                    soundplayerX.LoadAsync(); soundplayerX.Play(); BadFeedbackQueue.Enqueue(streamX);
                }
            }
        }

        public void TurnStartHandler(object sender, RoutedEventArgs e)
        { return; }

        public void TurnOverHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                bool all_done_with_turn = false; bool game_just_ended = false;
                if (e == null) //GameOver
                {
                     //fire off new game sound
                    if (((ScorePad)sender).engineX.AllCategoriesFilled)
                    {
                       if (((ScorePad)sender).GameNumber < 6)
                       { ((ScorePad)sender).UseNewGameButton(); }
                       if (AudioOn)
                       {
                           soundplayerX = new SoundPlayer(Properties.Resources.GameOver);
                           soundplayerX.LoadAsync(); soundplayerX.Play();
                       }
                    }
                    ((ScorePad)sender).btnRollOrNewGame.IsEnabled = false;
                    ((ScorePad)sender).EnableAppropriateButtons(false);
                    ((ScorePad)sender).btnUndoOrEnableVideo.IsEnabled = false;
                    if (((ScorePad)sender).engineX.PlayerTypeX != PlayerType.ComputerAutoMode) { ((ScorePad)sender).engineX.Dice.SetAllVideoSources(true); }
                }
                else if (GameQueue.Any(p => p == (ScorePad)sender)) //matches human player in queue
                { Byte intQueueCount = (Byte)GameQueue.Count;
                  for (Byte intCounter = 1; intCounter <= intQueueCount; intCounter++)
                    { ScorePad ScorePadX = GameQueue.Dequeue();
                        if (ScorePadX != (ScorePad)sender) //skip old gameX # which should be a "New Game" notice only
                        { GameQueue.Enqueue(ScorePadX); }
                    }
                }
                //game over if all are false
                if (GameQueue.Any(p => p.btnRollOrNewGame.IsEnabled) || GameQueue.Any(p => p.UserButtonsEnabled) || GameQueue.Any(p => p.btnCategoryOrEnableVideo.IsEnabled))
                { all_done_with_turn = true; }
                game_just_ended = GameQueue.All(p => p.engineX.AllCategoriesFilled);
                if (GameQueue.Count != 0)
                {
                    if (!all_done_with_turn) //this is an overall game over condition
                    {
                        if ((((ScorePad)sender).engineX.AllCategoriesFilled) && (((ScorePad)sender).engineX.PlayerTypeX == PlayerType.Computer))
                        {
                            ((ScorePad)sender).engineX.FinalizeGame(1); //store values if it was automated turns
                                ((ScorePad)sender).engineX.GoodRollDetected -= GoodRollDetectedHandler;
                                ((ScorePad)sender).engineX.BadRollDetected -= BadRollDetectedHandler;
                        }
                        if (game_just_ended) //is this the first end game event? if so, then ready up each player for the new game button
                        { foreach (ScorePad p_ScorePadX in GameQueue)
                            {
                                if (((ScorePad)sender).GameNumber < 6) p_ScorePadX.btnRollOrNewGame.IsEnabled = true;
                                if (p_ScorePadX.engineX.PlayerTypeX == PlayerType.Computer)
                                 { 
                                    p_ScorePadX.engineX.GoodRollDetected -= GoodRollDetectedHandler;
                                    p_ScorePadX.engineX.BadRollDetected -= BadRollDetectedHandler;
                                    p_ScorePadX.engineX.GoodRollDetected += GoodRollDetectedHandler;
                                    p_ScorePadX.engineX.BadRollDetected += BadRollDetectedHandler;
                                }
                            }
                        }
                        else //cycle to next player
                        {
                            ScorePad PadX = GameQueue.Dequeue();
                            GameQueue.Enqueue(PadX);
                            TakeTurn(PadX);
                        }
                    }
                }
				else //no players left
                {
					EnableMenus();
                    workerX.DoWork -= this.DoWorkMachineAndHumanPlayers; workerX.DoWork -= this.DoWorkHumanPlayers; workerX.ProgressChanged -= this.ProgressChanged;
                    workerX.RunWorkerCompleted -= this.RunWorkerCompletedMachineAndHumanPlayers; workerX.RunWorkerCompleted -= this.RunWorkerCompletedHuman;
				}
            return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }

        public void GameOverHandler(object sender, RoutedEventArgs e)
        { TurnOverHandler(sender, e); }

        public void NewGameReady(object sender, RoutedEventArgs e)
        {
            try
            {
                if (GameQueue.All(p => p.GameNumber == ((ScorePad)sender).GameNumber))
                {
                    ScorePad PadX = GameQueue.Dequeue();
                    GameQueue.Enqueue(PadX);
                    TakeTurn(PadX);
                }
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
            return;
        }

        public void TakeTurn(ScorePad ScorePadX)
        {
            try
            {
                if (ScorePadX != null)
                {
                    if (!ScorePadX.engineX.AllCategoriesFilled) { ScorePadX.btnRollOrNewGame.IsEnabled = true; }
                    ScorePadX.EnableAppropriateButtons(true);
                }
                return;
            }
            catch (Exception ex) { ErrMsg.ErrMsgX(ex); }
        }
        #endregion
    }
}

/*
 * Plays a die-roll clip in a media element named VideoDie inside this window. A caller sets the
 * clip with HandleVideoStart, which also seeks to the part of the clip that matches a die value,
 * and then drives playback through PlayVideo, PauseVideo and StopVideo. Exceptions in the
 * constructor and in HandleVideoStart are passed to MessagePortalX.ErrMsg.ErrMsgX rather than
 * thrown.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace WPFApplicationX {
    /// <summary>
    /// Interaction logic for VideoWindowX.xaml
    /// </summary>
    public partial class VideoWindowX : Window {
        public VideoWindowX() {
            try {
                InitializeComponent();
                VideoDie.Position = new TimeSpan(0);
                VideoDie.Visibility = Visibility.Visible;
                // Manual loading means the clip never starts on its own once it loads, so playback
                // begins only when Play is called.
                VideoDie.LoadedBehavior = MediaState.Manual;
            }
            catch (Exception e) {
                MessagePortalX.ErrMsg.ErrMsgX(e);
            }
        }
        public void HandleVideoStart(String VideoFileName, DieValue DieValueX) {
            try {
                // The name is appended directly to the working directory, so it must begin with a
                // path separator (for example "\die.mp4"), or the two parts run together.
                Uri u = new Uri(Directory.GetCurrentDirectory() + VideoFileName);
                VideoDie.Source = u;
                VideoDie.Visibility = Visibility.Visible;
                // Each value starts at its own second in the clip: One at 0 s up to Six at 5 s.
                // Values outside One to Six fall back to 0 s.
                switch (DieValueX) {
                    case DieValue.One: VideoDie.Position = new TimeSpan(0, 0, 0); break;
                    case DieValue.Two: VideoDie.Position = new TimeSpan(0, 0, 1); break;
                    case DieValue.Three: VideoDie.Position = new TimeSpan(0, 0, 2); break;
                    case DieValue.Four: VideoDie.Position = new TimeSpan(0, 0, 3); break;
                    case DieValue.Five: VideoDie.Position = new TimeSpan(0, 0, 4); break;
                    case DieValue.Six: VideoDie.Position = new TimeSpan(0, 0, 5); break;
                    default: VideoDie.Position = new TimeSpan(0, 0, 0); break;
                }
                VideoDie.LoadedBehavior = MediaState.Manual;
            }
            catch (Exception e) {
                MessagePortalX.ErrMsg.ErrMsgX(e);
            }
        }
        public void SetVideoSourceToNull() {
            VideoDie.Source = null;
        }
        /// <summary>
        /// When SetToNull is false, this loads the clip the same way HandleVideoStart does, but
        /// leaves position and visibility unchanged.
        /// </summary>
        public void SetInvisibleVideoSource(bool SetToNull,String VideoFileName) {
            if (SetToNull) VideoDie.Source = null; else {
                Uri u = new Uri(Directory.GetCurrentDirectory() + VideoFileName);
                VideoDie.Source = u;
            }
        }
        /// <summary>
        /// Each playback handler makes the element visible first, so a hidden element is shown
        /// again before it acts.
        /// </summary>
        public void PlayVideo(object sender, RoutedEventArgs e) {
            VideoDie.Visibility = Visibility.Visible;
            VideoDie.Play();
        }
        public void PauseVideo(object sender, RoutedEventArgs e) {
            VideoDie.Visibility = Visibility.Visible;
            VideoDie.Pause();
        }
        public void StopVideo(object sender, RoutedEventArgs e) {
            VideoDie.Visibility = Visibility.Visible;
            VideoDie.Stop();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Releases the open media when the window closes.
            VideoDie.Close();
        }
        private void VideoDie_MediaOpened(object sender, RoutedEventArgs e) {

        }
    }
}

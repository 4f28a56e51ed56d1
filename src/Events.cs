using System.Windows;

namespace WPFApplicationX
{
    // The engine raises the roll events with the player's PlayerType as sender; the score pad
    // raises the turn and game events with itself as sender.
    public delegate void GoodRollEvent(object sender, RoutedEventArgs e);
    public delegate void BadRollEvent(object sender, RoutedEventArgs e);
    public delegate void TurnOverEvent(object sender, RoutedEventArgs e);
    public delegate void TurnStartEvent(object sender, RoutedEventArgs e);
    public delegate void GameOverEvent(object sender, RoutedEventArgs e);
    public delegate void NewGameReadyEvent(object sender, RoutedEventArgs e);
}

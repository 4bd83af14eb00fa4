using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace Simon
{
    public partial class Simon : UserControl
    {
        public Simon()
        {
            InitializeComponent();
        }
        // The player's current score. Usually displayed on the LED
        // when no game is active, or to indicate the time remaining (starting at 30)
        // while paying in stopwatch mode.
        private string CurrentScore = "00";
        /// <summary>
        /// Kept as two-digit text. int.Parse on it always succeeds, because it only ever holds "00"
        /// or an int's ToString.
        /// </summary>
        private string TopScore = "00";

        /// <summary>
        /// The sequence Simon plays, each entry 1 to 4. An empty list means no game is running, so
        /// presses are ignored.
        /// </summary>
        private List<int> CurrentGame = new List<int>();
        /// <summary>
        /// Only the press that completes each round is added here.
        /// </summary>
        private List<int> CurrentPlayer = new List<int>();

        /// <summary>
        /// Index of the next CurrentGame entry that StartLoop will play back.
        /// </summary>
        private int CurrentPosition = 0;
        /// <summary>
        /// Index into CurrentGame of the press the player must make next.
        /// </summary>
        private int PlayerPosition = 0;

        /// <summary>
        /// True while a GameLoopKey step is running, so StartLoop cannot start a second step on top
        /// of it.
        /// </summary>
        private bool GameLoopActive = false;

        // Executes the Simon flip animation, alternating between the game UI and the
        // preferences (unused) UI.
        private void PrefsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Plays the "plastic on plastic" sound when the button registers a press
            PlaySound(@"Audio\SmallBtnClick.mp3");

            // The PrefsBtnPressedKey animation resides in the ZensaNo "FX Framework"
            // The animation maps the Z axis to the X axis and given the direction of perspective,
            // the player's view of Simon rotates 180 degrees (this is useful when flipping Simon around
            // for the preferences UI which is mirrored from the game UI.)
            Storyboard flipAnim = (Storyboard)TopSimonGrid.FindResource("PrefsBtnPressedKey");
            flipAnim.Begin();

            // Executes the "blink" animation on the ZensaNo FX Framework control
            // (fully credited at the bottom of the page in the "Credits" layer) to provide the
            // effect of Simon's brain being unplugged during the rotation of its "head."
            SilverlightFX1.ExecuteFlip();
        }
        // Interestingly, the below functions are unused in the actual Simon UI as far as I can tell.
        // Even though there is a preferences UI that is normally reveal when the head is turned to the
        // end of the sweep, there is no button to set any preferences.
        private void PrefsStateTimer_Completed(object sender, EventArgs e)
        {


        }

        // Works in the inverse condition of "PrefsBtn_Click"
        private void ScoresBtn_Click(object sender, RoutedEventArgs e)
        {
            PlaySound("Audio/SmallBtnClick.mp3");

            // Plays the same flip animation in reverse
            Storyboard flipAnim = (Storyboard)TopSimonGrid.FindResource("NewBtnPressedKey");
            flipAnim.Begin();

            // Based on the number of the current (high) score, the numbers are formated to
            // represent how Simon's Score LED behaves with different numbers between 1 and 100
            FormatScoreBoard(int.Parse(TopScore));

            // Puts the current score back on the LED after a while (TopScoresTimer_Completed)
            Storyboard topScoresTimer = (Storyboard)TopSimonGrid.FindResource("TopScoresTimerKey");
            topScoresTimer.Begin();
        }

        // Upon the completion of the rotation to the preferences (don't exist) UI the top scores
        // are readjusted to be displayed in the player view.
        private void TopScoresTimer_Completed(object sender, EventArgs e)
        {
            // Formats the score output on the Score LED
            FormatScoreBoard(int.Parse(CurrentScore));
            // Plays the flip animation when the button is pressed
            Storyboard flipAnim = (Storyboard)TopSimonGrid.FindResource("PrefsBtnPressedKey");
            flipAnim.Begin();
        }

        // Begin the New game loop. All buttons are reset and the top score for the session resets
        // If a new game button is hit before a game is over it essentially restarts the game.
        private void NewBtn_Click(object sender, RoutedEventArgs e)
        {
            PlaySound("Audio/SmallBtnClick.mp3");
            // Resets the visual score output on the Score LED
            FormatScoreBoard(0);
            // Creates the button press animation
            Storyboard flipAnim = (Storyboard)TopSimonGrid.FindResource("PrefsBtnPressedKey");
            flipAnim.Begin();
            // Sets a timeout (in fractions of a second) before the game begins in order to allow the
            // new game button press to be visually represented.
            Storyboard startGameTimer = (Storyboard)TopSimonGrid.FindResource("StartGameTimerKey");
            // StartGameTimer_Completed runs when this ends, so game state is reset only after the
            // delay.
            startGameTimer.Begin();
        }

        // Changes the button active state and the Simon LED to begin the game loop.
        private void StartGameTimer_Completed(object sender, EventArgs e)
        {
            // Every counter and list is reset, so pressing New mid-game discards the old sequence.
            CurrentPosition = 0;
            PlayerPosition = 0;
            CurrentScore = "00";
            CurrentGame = new List<int>();
            CurrentPlayer = new List<int>();
            // Picks 1 to 4, one value per button.
            ButtonByIndex(RandomNumber(1, 5));
        }

        // Begins the Simon game loop, using the index of a randomly pressed button (by the player)
        private void ButtonByIndex(int Indexer)
        {
            // Adds the played button to the array which is used for checking when
            // Simon's status pages against the player's
            CurrentGame.Add(Indexer);
            // Counts the entry just played, so StartLoop will not replay it.
            CurrentPosition++;
            PlayerPosition = 0;

            // Fires the animation that matches the index of the most recent play
            ButtonFireAnimation(Indexer);
        }

        // Simon uses an object call MediaElement (The same object that allows for the user to hit
        // "FF" on videos you've seen on Youtube.)
        // The end of media event resets the media element and copies the audio clip for the next time
        private void Sound_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Resets the MediaElement (allows for the object to play a sound from the beginning
            // in the case that it had played to its end.)
            ((MediaElement)sender).Stop();
            ((MediaElement)sender).Position = TimeSpan.Zero;
        }

        // Checks the player's button press to the last random game object. This is checked on every
        // button press on the player's turn.
        private void CheckButtonPress(int PressButId)
        {
            // Checks to see if the game is active
            if (CurrentGame.Count != 0)
            {

                // A mismatch of the button presses (pressed vs index on the matcher of "CurrentGame"
                // match the player to the index of the CurrentGame List

                // Returns Boolean
                if (CurrentGame[PlayerPosition] != PressButId)
                {
                    // Play the failure sound
                    PlaySound("Audio/Fail.mp3");
                    // Formats the score board to hold the new score
                    FormatScoreBoard(int.Parse(CurrentScore));
                    // Ends the game, so later presses are not checked against it
                    CurrentGame.Clear();

                    // Resets the buttons and screens
                    Storyboard newBtn = (Storyboard)TopSimonGrid.FindResource("NewBtnPressedKey");
                    // Restores the display after a wrong press. The pressed button's handler still
                    // plays its tone after this.
                    newBtn.Begin();
                    // Return here so PlayerPosition is not advanced or used against the cleared
                    // list.
                    return;
                }

                // Begins a game continue loop
                PlayerPosition++;

                // If the player matches all of the CurrentGame it triggers a "Pattern Success" storyboard
                // if not it continues a simon game loop.
                if (PlayerPosition == CurrentGame.Count)
                {
                    // Only the press that finishes the whole sequence is recorded.
                    CurrentPlayer.Add(PressButId);
                    // A full match means the score equals the sequence length, e.g. matching 3
                    // steps gives 3, shown as "03".
                    int CurrentScoreInt = PlayerPosition;
                    // Updates the human readable current score
                    CurrentScore = CurrentScoreInt.ToString();

                    // If the CurrentScore is greater than the Top Score, it's assigned to TopScore
                    if (int.Parse(TopScore) < CurrentScoreInt)
                    {
                        TopScore = CurrentScore;
                    }


                    // Redraw only when the new score passes the number on the LED. The LED caps at
                    // "99", so larger scores keep showing 99.
                    if (CurrentScoreInt > int.Parse(ActiveScoreCount.Text))
                    {
                        FormatScoreBoard(int.Parse(CurrentScore));
                    }


                    // Resets the position index for the next game loop
                    PlayerPosition = 0;
                    // StartLoop plays only while CurrentPosition is behind CurrentGame.Count.
                    // Zeroing it lets the lengthened sequence replay from its first entry.
                    CurrentPosition = 0;

                    // Adds a new random number to extend the game sequence for Simon Match
                    CurrentGame.Add(RandomNumber(1, 5));

                    // Executes the game loop start storyboard
                    // duration (set in advance)
                    Storyboard gameLoopStart = (Storyboard)TopSimonGrid.FindResource("GameLoopStartKey");
                    gameLoopStart.Begin();
                }
                else
                {
                    // Executes the game loop
                    StartLoop();
                }
            }

        }

        // Begins a recursive execution of the CurrentGame List and aniatmed the button press the
        // list rotation to the frequency of the "Game Loop Start" timespan.
        private void StartLoop()
        {
            // Checks to see if the game loop is still running, if so it prevents the execution of
            // more storyboard executions.
            if (CurrentPosition < CurrentGame.Count && !GameLoopActive)
            {
                // Set before the step starts, so a call from another press is ignored until
                // GameLoop_Completed clears it.
                GameLoopActive = true;
                // Checks CurrentGame to see which button to fire at the index of CurrentPosition
                ButtonFireAnimation(CurrentGame[CurrentPosition]);
                // Increments the index up one
                CurrentPosition++;

                // Creates a timespan for an animation complete event the "GameLoop_Completed"
                // class
                Storyboard gameLoop = (Storyboard)TopSimonGrid.FindResource("GameLoopKey");
                // GameLoop_Completed runs when this ends and plays the next entry, one per
                // storyboard duration.
                gameLoop.Begin();

            }
        }

        // Game Loop_Completed is a recursive function that is called to re-execute whenever
        // storyboard animation that's applied is complete.
        private void GameLoop_Completed(object sender, EventArgs e)
        {
            // The guard must be cleared first, or the StartLoop call below would do nothing.
            GameLoopActive = false;
            StartLoop();
        }

        // Fires a button press storyboard on Green, plays the corresponding tone and then pushes the
        // CheckButtonPress event to check to see if the player can continue.
        private void Green_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Storyboard storyBoardToPlay = (Storyboard)TopSimonGrid.FindResource("GreenBtnPressedKey");
            storyBoardToPlay.Begin();
            // Green is index 1, matching case 1 in ButtonFireAnimation. The check runs before the
            // tone, so on a wrong press the failure sound starts first.
            CheckButtonPress(1);
            PlaySound("Audio/tone1.mp3");
        }

        // See above explanation
        private void Red_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Storyboard storyBoardToPlay = (Storyboard)TopSimonGrid.FindResource("RedBtnPressedKey");
            storyBoardToPlay.Begin();
            CheckButtonPress(2);
            PlaySound("Audio/tone2.mp3");
        }

        // See above explanation
        private void BlueBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Storyboard storyBoardToPlay = (Storyboard)TopSimonGrid.FindResource("BlueBtnPressedKey");
            storyBoardToPlay.Begin();
            // Blue is 4 and Yellow is 3, matching the cases in ButtonFireAnimation.
            CheckButtonPress(4);
            PlaySound("Audio/tone4.mp3");
        }

        // See above explanation
        private void YellowBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Storyboard storyBoardToPlay = (Storyboard)TopSimonGrid.FindResource("YellowBtnPressedKey");
            storyBoardToPlay.Begin();
            CheckButtonPress(3);
            PlaySound("Audio/tone3.mp3");
        }
        #region Custom Methods
        // "Sound_MediaEnded" event is specifically for the end of media of the MediaElement which
        // facilitates the play of all button tones.

        // The MediaElement is copied and pasted on top of itself and then the MediaPlayer class
        // which Simon works with does not have the event handler for the "media ended event"
        // and leaves the MediaElement instance of the song object stuck where it was.
        // MediaElement or MediaPlayer
        private void PlaySound(string SoundFile)
        {
            // A new player per call lets tones overlap instead of cutting each other off.
            MediaPlayer newSound = new MediaPlayer();
            newSound.Open(new Uri(SoundFile, UriKind.Relative));
            newSound.Play();
        }

        /// <summary>
        /// Writes two characters to the LED: 7 becomes "07", 42 stays "42", and 100 or more shows
        /// "99".
        /// </summary>
        private void FormatScoreBoard(int ScoreValue)
        {
            // Creates a localized integer that can be altered by the value of ScoreValue
            if (ScoreValue < 10)
            {
                // Outputs 
                ActiveScoreCount.Text = "0" + ScoreValue.ToString();
            }
            else if (ScoreValue < 100)
            {
                ActiveScoreCount.Text = ScoreValue.ToString();
            }
            else
            {
                // The score LED in Simon only holds two-time values. 
                ActiveScoreCount.Text = "99";
            }
        }

        // ButtonFireAnimation is the game loop counterpart to the event method "Green_MouseLeftButtonUp"
        // with the only difference being its use of an integer instead of extracting it from the event
        // argument.
        private void ButtonFireAnimation(int BtnIndex)
        {
            // Indices outside 1 to 4 fall to default and play nothing.
            switch (BtnIndex)
            {
                case 1:
                    Storyboard greenBtn = (Storyboard)TopSimonGrid.FindResource("GreenBtnPressedKey");
                    greenBtn.Begin();
                    PlaySound("Audio/tone1.mp3");
                    break;
                case 2:
                    Storyboard redBtn = (Storyboard)TopSimonGrid.FindResource("RedBtnPressedKey");
                    redBtn.Begin();
                    PlaySound("Audio/tone2.mp3");
                    break;
                case 3:
                    Storyboard yellowBtn = (Storyboard)TopSimonGrid.FindResource("YellowBtnPressedKey");
                    yellowBtn.Begin();
                    PlaySound("Audio/tone3.mp3");
                    break;
                case 4:
                    Storyboard blueBtn = (Storyboard)TopSimonGrid.FindResource("BlueBtnPressedKey");
                    blueBtn.Begin();
                    PlaySound("Audio/tone4.mp3");
                    break;
                default:
                    break;
            }

        }

        // Generates a random number between a minimum and maximum - from the int object.
        private int RandomNumber(int min, int max)
        {
            Random random = new Random();
            // The upper bound is exclusive: RandomNumber(1, 5) yields 1, 2, 3 or 4.
            return random.Next(min, max);
        }
        #endregion
    }
}

/*
 * Tests of ScoreBoardObject's totals, upper bonus, plus-minus, change notifications and resets.
 * NewGame marks every category open. Fill then writes a category the way the game does: the score,
 * then the closed flag, then the text. The tests show that a score counts toward totals only once
 * its category is closed, so scores written into open categories are left out.
 */
using System.Collections.Generic;
using WPFApplicationX;
using Xunit;

namespace Yaktzee.Tests
{
    public class ScoreBoardObjectTests
    {
        /// <summary>
        /// Fills a category as LoadintoCategory does: the score, then the open flag, then the text.
        /// </summary>
        private static void Fill(ScoreBoardObject board, Category cat, int score)
        {
            board.CategoryScore.Value[(int)cat].Value = score;
            board.CategoryOpen.Value[(int)cat] = false;
            // Sets the text property named after the enum member, so Category.Fours sets Fours to
            // "16". A category with no matching property would make GetProperty return null and
            // SetValue throw.
            typeof(ScoreBoardObject).GetProperty(cat.ToString()).SetValue(board, score.ToString());
        }

        private static ScoreBoardObject NewGame()
        {
            ScoreBoardObject board = new ScoreBoardObject();
            foreach (Category cat in System.Enum.GetValues(typeof(Category)))
            {
                // With every category open, a score counts only after Fill closes its category.
                board.CategoryOpen.Value[(int)cat] = true;
            }
            return board;
        }

        [Fact]
        public void TotalsCountOnlyFilledCategories()
        {
            ScoreBoardObject board = NewGame();
            // Learning mode reopens categories without clearing their scores.
            board.CategoryScore.Value[(int)Category.Sixes].Value = 30;
            board.CategoryScore.Value[(int)Category.Chance].Value = 20;
            Fill(board, Category.Fours, 16);
            Fill(board, Category.FullHouse, 25);

            // Only Fours (16) counts in the top half, since Sixes is still open. That is under the
            // bonus line, so the top total stays 16. Chance is open too, so the grand total is 16
            // + 25 = 41.
            Assert.Equal(16, board.TopSubTotal);
            Assert.Equal(0, board.CurrentBonus);
            Assert.Equal(16, board.TopGrandTotal);
            Assert.Equal(25, board.BottomSubTotal);
            Assert.Equal(41, board.GrandTotal);
        }

        [Fact]
        public void BonusStartsAtSixtyThree()
        {
            ScoreBoardObject board = NewGame();
            Fill(board, Category.Sixes, 24);
            Fill(board, Category.Fives, 20);
            Fill(board, Category.Fours, 16);
            Fill(board, Category.Twos, 2);
            // 24 + 20 + 16 + 2 = 62, one short of the bonus line.
            Assert.Equal(62, board.TopSubTotal);
            Assert.Equal(0, board.CurrentBonus);

            Fill(board, Category.Ones, 1);
            // Ones brings the top sum to 63, which earns the 35 bonus, and 63 + 35 = 98.
            Assert.Equal(35, board.CurrentBonus);
            Assert.Equal(98, board.TopGrandTotal);
            Assert.Equal(98, board.GrandTotal);
        }

        [Fact]
        public void PlusMinusIsFilledTopScoresAgainstPar()
        {
            ScoreBoardObject board = NewGame();
            board.CategoryScore.Value[(int)Category.Sixes].Value = 6;
            Fill(board, Category.Fours, 16);
            // Par for a filled upper category is three of its face, so Fours 16 against 12 gives
            // +4. The open Sixes is ignored.
            Assert.Equal(4, board.CurrentPlusMinus);

            Fill(board, Category.Twos, 2);
            Fill(board, Category.Ones, 0);
            // Twos 2 against 6 gives -4 and Ones 0 against 3 gives -3, so 4 - 4 - 3 = -3.
            Assert.Equal(-3, board.CurrentPlusMinus);
        }

        [Fact]
        public void SettingACategoryAnnouncesItAndEveryTotal()
        {
            ScoreBoardObject board = NewGame();
            List<string> changed = new List<string>();
            // Records each property name raised, so the test can check that the totals are
            // announced along with the category itself.
            board.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            Fill(board, Category.Yaktzee, 50);

            foreach (string name in new[] { "Yaktzee", "TopSubTotal", "CurrentBonus", "TopGrandTotal", "BottomSubTotal", "GrandTotal", "CurrentPlusMinus" })
            {
                Assert.Contains(name, changed);
            }
        }

        [Fact]
        public void ResetsZeroScoresAndEmptyTexts()
        {
            ScoreBoardObject board = NewGame();
            Fill(board, Category.Threes, 9);
            Fill(board, Category.Chance, 23);
            List<string> changed = new List<string>();
            // The handler is attached after the fills so that only notifications from the resets
            // are recorded.
            board.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            board.ResetCategoryScore();
            board.ResetScoreBoard();

            Assert.Equal(0, board.CategoryScore.Value[(int)Category.Threes].Value);
            Assert.Equal(0, board.GrandTotal);
            Assert.Equal(string.Empty, board.Threes);
            Assert.Equal(string.Empty, board.Chance);
            // Ones was never filled, so this shows the resets announce categories whether or not
            // they held a score.
            Assert.Contains("Ones", changed);
            Assert.Contains("Chance", changed);
            Assert.Contains("GrandTotal", changed);
        }
    }
}

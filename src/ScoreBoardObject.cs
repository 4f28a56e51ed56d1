using System.ComponentModel;

namespace WPFApplicationX
{
    /// <summary>
    /// One player's score sheet. The engine writes each category's score, its open flag and then
    /// its text; the totals are derived from the filled categories only, because learning mode
    /// reopens the categories between games without clearing their scores.
    /// </summary>
    public class ScoreBoardObject : INotifyPropertyChanged
    {
        public CatArray0To50 CategoryScore = new CatArray0To50();
        /// <summary>
        /// True while a category is open. A field, because the engine passes it by ref.
        /// </summary>
        public CatArraybool CategoryOpen = new CatArraybool();
        private string[] CategoryText = new string[Cells.Categories];

        #region Property Accessors

        public string Ones { get { return CategoryText[(int)Category.Ones]; } set { SetCategoryText(Category.Ones, value); } }
        public string Twos { get { return CategoryText[(int)Category.Twos]; } set { SetCategoryText(Category.Twos, value); } }
        public string Threes { get { return CategoryText[(int)Category.Threes]; } set { SetCategoryText(Category.Threes, value); } }
        public string Fours { get { return CategoryText[(int)Category.Fours]; } set { SetCategoryText(Category.Fours, value); } }
        public string Fives { get { return CategoryText[(int)Category.Fives]; } set { SetCategoryText(Category.Fives, value); } }
        public string Sixes { get { return CategoryText[(int)Category.Sixes]; } set { SetCategoryText(Category.Sixes, value); } }
        public string ThreeOfAKind { get { return CategoryText[(int)Category.ThreeOfAKind]; } set { SetCategoryText(Category.ThreeOfAKind, value); } }
        public string FourOfAKind { get { return CategoryText[(int)Category.FourOfAKind]; } set { SetCategoryText(Category.FourOfAKind, value); } }
        public string FullHouse { get { return CategoryText[(int)Category.FullHouse]; } set { SetCategoryText(Category.FullHouse, value); } }
        public string SmallStraight { get { return CategoryText[(int)Category.SmallStraight]; } set { SetCategoryText(Category.SmallStraight, value); } }
        public string LargeStraight { get { return CategoryText[(int)Category.LargeStraight]; } set { SetCategoryText(Category.LargeStraight, value); } }
        public string Yaktzee { get { return CategoryText[(int)Category.Yaktzee]; } set { SetCategoryText(Category.Yaktzee, value); } }
        public string Chance { get { return CategoryText[(int)Category.Chance]; } set { SetCategoryText(Category.Chance, value); } }

        /// <summary>
        /// Filled Ones to Sixes.
        /// </summary>
        public int TopSubTotal { get { return FilledSum(Category.Ones, Category.Sixes); } }
        /// <summary>
        /// 35 once the top categories reach 63, par over all six faces; else 0.
        /// </summary>
        public int CurrentBonus { get { if (TopSubTotal >= 63) { return 35; } else { return 0; } } }
        public int TopGrandTotal { get { return TopSubTotal + CurrentBonus; } }
        /// <summary>
        /// Filled Three of a Kind to Chance.
        /// </summary>
        public int BottomSubTotal { get { return FilledSum(Category.ThreeOfAKind, Category.Chance); } }
        public int GrandTotal { get { return TopGrandTotal + BottomSubTotal; } }
        /// <summary>
        /// The bonus pace: over the filled top categories, each score minus par (three dice of its
        /// face). Example: Fours filled with 16 and Twos with 2 give +4 - 4 = 0.
        /// </summary>
        public int CurrentPlusMinus
        {
            get
            {
                int PlusMinus = 0;
                for (Category cat = Category.Ones; cat <= Category.Sixes; cat++)
                {
                    if (CategoryOpen.Value[(int)cat] == false)
                    {
                        PlusMinus = PlusMinus + CategoryScore.Value[(int)cat].Value - 3 * ((int)cat + 1);
                    }
                }
                return PlusMinus;
            }
        }
        #endregion

        public void ResetCategoryScore()
        {
            foreach (ScoreRange score in CategoryScore.Value)
            {
                score.Value = 0;
            }
        }

        /// <summary>
        /// Empties the thirteen texts and raises their notices, so the bound boxes clear.
        /// </summary>
        public void ResetScoreBoard()
        {
            for (Category cat = Category.Ones; cat <= Category.Chance; cat++)
            {
                SetCategoryText(cat, string.Empty);
            }
        }

        private int FilledSum(Category First, Category Last)
        {
            int Sum = 0;
            for (Category cat = First; cat <= Last; cat++)
            {
                if (CategoryOpen.Value[(int)cat] == false)
                {
                    Sum = Sum + CategoryScore.Value[(int)cat].Value;
                }
            }
            return Sum;
        }

        /// <summary>
        /// The engine has written the score and the open flag before the text, so the totals
        /// announced here are already up to date.
        /// </summary>
        private void SetCategoryText(Category Cat, string Text)
        {
            CategoryText[(int)Cat] = Text;
            OnPropertyChanged(Cat.ToString());
            OnPropertyChanged("TopSubTotal");
            OnPropertyChanged("CurrentBonus");
            OnPropertyChanged("TopGrandTotal");
            OnPropertyChanged("BottomSubTotal");
            OnPropertyChanged("GrandTotal");
            OnPropertyChanged("CurrentPlusMinus");
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

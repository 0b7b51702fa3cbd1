/*
 * Scores each bar's low and high against nine lines set around a 60-bar average of the bar's mean
 * price, spaced by multiples of a smoothed ATR width. The low gives a buy level and the high gives
 * a sell level, each from 1 to 10, and the two lines are shaded by which one is greater.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ATR_Bands_Buy_Sell_Level_Comb : FormulaBase
    {
        public override string LongName => "Current Buy Sell Level";
        public override string Description => "";

        public HK_ATR_Bands_Buy_Sell_Level_Comb()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData _Base = MA(Price, 60);
            _Base.Name = "Base";
            FormulaData A = 1.3 * ATR(10);
            A.Name = "A";
            // Band spacing is 1.3 times the 10-bar ATR, averaged over 60 bars, so the bands widen
            // or narrow slowly.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // With Base=100 and TR=2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to
            // LB4 mirror them below Base.
            FormulaData UB4 = _Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("pointdot,colorViolet");
            this.SETTEXTVISIBLE(false);
            FormulaData UB3 = _Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(false);
            FormulaData UB2 = _Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("Pointdot,ColorViolet");
            this.SETTEXTVISIBLE(false);
            FormulaData UB1 = _Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(false);
            FormulaData Cen = _Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width2,ColorBlack");
            this.SETTEXTVISIBLE(false);
            FormulaData LB1 = _Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(false);
            FormulaData LB2 = _Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("Pointdot,ColorViolet");
            this.SETTEXTVISIBLE(false);
            FormulaData LB3 = _Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("ColorOrange");
            this.SETTEXTVISIBLE(false);
            FormulaData LB4 = _Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("Pointdot,ColorViolet");
            this.SETTEXTVISIBLE(false);
            // Tests the low against each band from LB4 upward and stops at the first band it is
            // under. With the bands above, L=95 is above LB2 (94.764) but under LB1, giving 4.
            // Comparisons are strict, so a low exactly on a band counts as above it.
            FormulaData CurrentLevelBuy = IF(L < LB4, 1, IF(L < LB3, 2, IF(L < LB2, 3, IF(L < LB1, 4, IF(L < Cen, 5, IF(L < UB1, 6, IF(L < UB2, 7, IF(L < UB3, 8, IF(L < UB4, 9, 10)))))))));
            CurrentLevelBuy.Name = "CurrentLevelBuy";
            CurrentLevelBuy.SetAttrs("Width2,ColorGreen");
            // Mirror test on the high, from UB4 downward: H=104 is above UB1 (103.236) but not
            // above UB2, giving 4.
            FormulaData CurrentLevelSell = IF(H > UB4, 1, IF(H > UB3, 2, IF(H > UB2, 3, IF(H > UB1, 4, IF(H > Cen, 5, IF(H > LB1, 6, IF(H > LB2, 7, IF(H > LB3, 8, IF(H > LB4, 9, 10)))))))));
            CurrentLevelSell.Name = "CurrentLevelSell";
            CurrentLevelSell.SetAttrs("Width2,ColorRed");
            // Neither region is filled on bars where the two levels are equal.
            FormulaData CurrentLevelBuyRgn = this.FILLRGN(CurrentLevelBuy > CurrentLevelSell, CurrentLevelBuy, CurrentLevelSell);
            CurrentLevelBuyRgn.SetAttrs("Brush#50008000");
            FormulaData CurrentLevelSellRgn = this.FILLRGN(CurrentLevelBuy < CurrentLevelSell, CurrentLevelBuy, CurrentLevelSell);
            CurrentLevelSellRgn.SetAttrs("Brush#50800000");
            return new FormulaPackage(new FormulaData[] { CurrentLevelBuy, CurrentLevelSell, CurrentLevelBuyRgn, CurrentLevelSellRgn }, "");
        }
    }
}

/*
 * Builds the same nine-line ladder as the combined indicator and returns only the sell level. The
 * ladder is a 60-bar average of the bar's mean price plus or minus 1.618, 2.618, 4.25 and 6.85
 * times a smoothed ATR width. The sell level runs from 1 when the high is above UB4 to 10 when it
 * is at or below LB4.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ATR_Bands_Sell_Level : FormulaBase
    {
        public override string LongName => "Current Sell Level";
        public override string Description => "";

        public HK_ATR_Bands_Sell_Level()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // Mean of the four prices; for example O=10, H=12, L=9 and C=11 gives 10.5.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData _Base = MA(Price, 60);
            _Base.Name = "Base";
            FormulaData A = 1.3 * ATR(10);
            A.Name = "A";
            // TR is 1.3 times the 10-bar ATR averaged over 60 bars, so every band moves with this
            // slowly changing width.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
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
            // Checks the high against each band from the top down and returns the first match.
            // With Base=100 and TR=2, H=107 is not above UB3 (108.5) but is above UB2 (105.236),
            // giving 3. A high exactly on a band fails that test and falls through to the next
            // one.
            FormulaData CurrentLevelSell = IF(H > UB4, 1, IF(H > UB3, 2, IF(H > UB2, 3, IF(H > UB1, 4, IF(H > Cen, 5, IF(H > LB1, 6, IF(H > LB2, 7, IF(H > LB3, 8, IF(H > LB4, 9, 10)))))))));
            CurrentLevelSell.Name = "CurrentLevelSell";
            CurrentLevelSell.SetAttrs("Width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { CurrentLevelSell }, "");
        }
    }
}

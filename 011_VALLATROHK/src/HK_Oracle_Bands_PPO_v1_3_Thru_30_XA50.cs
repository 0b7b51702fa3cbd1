/*
 * Builds one event series from ten PPO-style values, each the percent gap between a faster and a
 * slower EMA of the close, and flags the bar where the count of non-negative gaps, scaled to 0 to
 * 100, crosses above 50. The EMA pairs step through periods from 2 to 30. Each PPO value turns
 * into a 0 or 1 flag, and the flags are summed into Total. Only the crossing series E1 is
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_3_Thru_30_XA50 : FormulaBase
    {
        #region Constructors
        public HK_Oracle_Bands_PPO_v1_3_Thru_30_XA50()
        {
        }
        #endregion

        #region FormulaBase overrides
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before this.CLOSE and the EMA calls below are evaluated.
            DataProvider = DP;
            // Percent difference of the 2-bar EMA over the 3-bar EMA, relative to the slower one;
            // for example, 101 against 100 gives 1. The following lines step the pair through 3/6
            // and 6/9, then raise both periods by 3 each time up to 27/30.
            FormulaData PPO5 = (EMA(this.CLOSE, 2) - EMA(this.CLOSE, 3)) / EMA(this.CLOSE, 3) * 100;
            PPO5.Name = "PPO5";
            FormulaData PPO10 = (EMA(this.CLOSE, 3) - EMA(this.CLOSE, 6)) / EMA(this.CLOSE, 6) * 100;
            PPO10.Name = "PPO10";
            FormulaData PPO15 = (EMA(this.CLOSE, 6) - EMA(this.CLOSE, 9)) / EMA(this.CLOSE, 9) * 100;
            PPO15.Name = "PPO15";
            FormulaData PPO20 = (EMA(this.CLOSE, 9) - EMA(this.CLOSE, 12)) / EMA(this.CLOSE, 12) * 100;
            PPO20.Name = "PPO20";
            FormulaData PPO25 = (EMA(this.CLOSE, 12) - EMA(this.CLOSE, 15)) / EMA(this.CLOSE, 15) * 100;
            PPO25.Name = "PPO25";
            FormulaData PPO30 = (EMA(this.CLOSE, 15) - EMA(this.CLOSE, 18)) / EMA(this.CLOSE, 18) * 100;
            PPO30.Name = "PPO30";
            FormulaData PPO35 = (EMA(this.CLOSE, 18) - EMA(this.CLOSE, 21)) / EMA(this.CLOSE, 21) * 100;
            PPO35.Name = "PPO35";
            FormulaData PPO40 = (EMA(this.CLOSE, 21) - EMA(this.CLOSE, 24)) / EMA(this.CLOSE, 24) * 100;
            PPO40.Name = "PPO40";
            FormulaData PPO45 = (EMA(this.CLOSE, 24) - EMA(this.CLOSE, 27)) / EMA(this.CLOSE, 27) * 100;
            PPO45.Name = "PPO45";
            FormulaData PPO50 = (EMA(this.CLOSE, 27) - EMA(this.CLOSE, 30)) / EMA(this.CLOSE, 30) * 100;
            PPO50.Name = "PPO50";
            // A gap of exactly zero counts as 1, the same as a positive gap.
            FormulaData A5 = IF(PPO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PPO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PPO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PPO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PPO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PPO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PPO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PPO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PPO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PPO50 >= 0, 1, 0);
            A50.Name = "A50";
            // Total is always a multiple of 10 between 0 and 100; six non-negative PPO values give
            // 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Because Total moves in steps of 10, a bar that crosses above 50 must read 60 or
            // more, for example a move from 50 to 60.
            FormulaData E1 = CROSSABOVE(Total,50);
            E1.Name = "Event";
            E1.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { E1 });
        }

        /// <summary>
        /// Reports the same "Event" label that Run gives the returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion
    }

}

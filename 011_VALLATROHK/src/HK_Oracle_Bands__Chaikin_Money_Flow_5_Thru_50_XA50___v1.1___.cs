/*
 * Scores how broadly money flow is positive on each bar and marks bars where that score rises
 * above 50. A per-bar accumulation/distribution value is averaged and divided by average volume
 * over ten window lengths, from 5 to 50 bars in steps of 5. Each window adds 1 when its ratio is
 * zero or above, and the count times ten gives a score from 0 to 100 in steps of ten. Run must
 * assign DataProvider first, because the price and volume series are read from it, and only Event
 * is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_5_Thru_50_XA50() : base()
        {

        }
        #region ' Properties '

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

        #region ' Methods '
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            var D = HIGH - LOW; D.Name = "D";
            // Places the close within the bar's range, from -1 at the low to +1 at the high, then
            // scales it by volume; e.g. high 10, low 6, close 7 gives (1 - 3) / 4 = -0.5 times
            // volume, while a zero range gives 0.
            var AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            var MV5 = MA(VOL, 5); MV5.Name = "MV5";
            var MV10 = MA(VOL, 10); MV10.Name = "MV10";
            var MV15 = MA(VOL, 15); MV15.Name = "MV15";
            var MV20 = MA(VOL, 20); MV20.Name = "MV20";
            var MV25 = MA(VOL, 25); MV25.Name = "MV25";
            var MV30 = MA(VOL, 30); MV30.Name = "MV30";
            var MV35 = MA(VOL, 35); MV35.Name = "MV35";
            var MV40 = MA(VOL, 40); MV40.Name = "MV40";
            var MV45 = MA(VOL, 45); MV45.Name = "MV45";
            var MV50 = MA(VOL, 50); MV50.Name = "MV50";
            // The flag is 1 when the 5-bar average of AD over the 5-bar average volume is zero or
            // positive; a zero average volume forces the ratio to 0, which still counts as 1.
            var A5 = IF(IF(MV5 == 0, 0, MA(AD, 5) / MV5) >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(IF(MV10 == 0, 0, MA(AD, 10) / MV10) >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(IF(MV15 == 0, 0, MA(AD, 15) / MV15) >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(IF(MV20 == 0, 0, MA(AD, 20) / MV20) >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(IF(MV25 == 0, 0, MA(AD, 25) / MV25) >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(IF(MV30 == 0, 0, MA(AD, 30) / MV30) >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(IF(MV35 == 0, 0, MA(AD, 35) / MV35) >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(IF(MV40 == 0, 0, MA(AD, 40) / MV40) >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(IF(MV45 == 0, 0, MA(AD, 45) / MV45) >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(IF(MV50 == 0, 0, MA(AD, 50) / MV50) >= 0, 1, 0); A50.Name = "A50";
            // Six of the ten flags at 1 gives 60.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Total moves only in steps of ten, so it goes above 50 only by reaching 60 or more,
            // which takes at least six windows with a non-negative ratio.
            var Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        #endregion
    }
}

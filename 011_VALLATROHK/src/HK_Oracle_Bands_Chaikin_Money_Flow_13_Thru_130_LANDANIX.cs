/*
 * Scores money flow over ten look-back lengths, 13 to 130 bars in steps of 13, and turns that
 * score into one signal series. Each bar gets an accumulation/distribution value. Each of its ten
 * averages is divided by the volume average of the same length, and the ratio becomes a 1 when it
 * is zero or above. The flags are summed into a 0-100 Total, smoothed over 3 bars into TotalA, and
 * Event applies CROSSABOVE to the two.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_13_Thru_130_LANDANIX : FormulaBase
    {

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Set first, because HIGH, LOW, CLOSE and VOL are read through the provider.
            DataProvider = DP;
            // 1, D - H-L
            FormulaData tmpd = (HIGH - LOW); tmpd.Name = "D";

            // 2, Accumulation/Distribution
            FormulaData ad = IF(tmpd==0,0,((CLOSE - LOW) - (HIGH - CLOSE)) / (tmpd) * VOL); ad.Name = "AD";

            // 3, Volume moving averages
            FormulaData MV5 = MA(VOL, 13); MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 26); MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 39); MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 52); MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 65); MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 78); MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 91); MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 104); MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 117); MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 130); MV50.Name = "MV50";

            // A zero volume average forces the ratio to 0, and 0 still passes >= 0, so the flag is
            // 1.
            FormulaData A5 = IF((IF(MV5 == 0, 0, MA(ad, 13) / MV5) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((IF(MV10 == 0, 0, MA(ad, 26) / MV10) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((IF(MV15 == 0, 0, MA(ad, 39) / MV15) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((IF(MV20 == 0, 0, MA(ad, 52) / MV20) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((IF(MV25 == 0, 0, MA(ad, 65) / MV25) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((IF(MV30 == 0, 0, MA(ad, 78) / MV30) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((IF(MV35 == 0, 0, MA(ad, 91) / MV35) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((IF(MV40 == 0, 0, MA(ad, 104) / MV40) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((IF(MV45 == 0, 0, MA(ad, 117) / MV45) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((IF(MV50 == 0, 0, MA(ad, 130) / MV50) >= 0), 1, 0); A50.Name = "A50";

            // Seven flags at 1 give 7 * 10 = 70; all ten give 100.
            FormulaData tmp = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; tmp.Name = "Total";
            tmp.SetAttrs("width2,ColorBlack");

            // Totals of 60, 70, 80 on three bars average to 70.
            FormulaData TotalA = MA(tmp, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            FormulaData Event = CROSSABOVE(tmp, TotalA); Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");
            return new FormulaPackage(new FormulaData[] {Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

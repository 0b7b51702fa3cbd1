/*
 * Flags bars where a ten-window money-flow score crosses above 50. AD weights each bar's volume by
 * where the close lies between low and high. For windows of 8, 16 up to 80 bars, the ratio
 * MA(AD)/MA(VOL) gives a vote of 1 when non-negative and 0 otherwise. Ten votes times 10 form
 * Total, and only the CROSSABOVE series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_8_Thru_80_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_8_Thru_80_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var D = HIGH - LOW; D.Name = "D";
            // D == 0 guards the division; a close at the high gives +1 times volume and a close at
            // the low gives -1 times volume.
            var AD = IF((D == 0), 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            // Windows step by 8 bars, so MV5 covers 8 bars and MV50 covers 80.
            var MV5 = MA(VOL, 8); MV5.Name = "MV5";
            var MV10 = MA(VOL, 16); MV10.Name = "MV10";
            var MV15 = MA(VOL, 24); MV15.Name = "MV15";
            var MV20 = MA(VOL, 32); MV20.Name = "MV20";
            var MV25 = MA(VOL, 40); MV25.Name = "MV25";
            var MV30 = MA(VOL, 48); MV30.Name = "MV30";
            var MV35 = MA(VOL, 56); MV35.Name = "MV35";
            var MV40 = MA(VOL, 64); MV40.Name = "MV40";
            var MV45 = MA(VOL, 72); MV45.Name = "MV45";
            var MV50 = MA(VOL, 80); MV50.Name = "MV50";

            // Each MA(AD, n) uses the same n as its MV divisor, so changing one window means
            // changing both; a zero MV5 yields 0 and still votes 1.
            var A5 = IF((IF(MV5 == 0, 0, MA(AD, 8) / MV5) >= 0), 1, 0); A5.Name = "A5";
            var A10 = IF((IF(MV10 == 0, 0, MA(AD, 16) / MV10) >= 0), 1, 0); A10.Name = "A10";
            var A15 = IF((IF(MV15 == 0, 0, MA(AD, 24) / MV15) >= 0), 1, 0); A15.Name = "A15";
            var A20 = IF((IF(MV20 == 0, 0, MA(AD, 32) / MV20) >= 0), 1, 0); A20.Name = "A20";
            var A25 = IF((IF(MV25 == 0, 0, MA(AD, 40) / MV25) >= 0), 1, 0); A25.Name = "A25";
            var A30 = IF((IF(MV30 == 0, 0, MA(AD, 48) / MV30) >= 0), 1, 0); A30.Name = "A30";
            var A35 = IF((IF(MV35 == 0, 0, MA(AD, 56) / MV35) >= 0), 1, 0); A35.Name = "A35";
            var A40 = IF((IF(MV40 == 0, 0, MA(AD, 64) / MV40) >= 0), 1, 0); A40.Name = "A40";
            var A45 = IF((IF(MV45 == 0, 0, MA(AD, 72) / MV45) >= 0), 1, 0); A45.Name = "A45";
            var A50 = IF((IF(MV50 == 0, 0, MA(AD, 80) / MV50) >= 0), 1, 0); A50.Name = "A50";

            var Total_tmp = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; var Total = Total_tmp; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Total only moves in steps of 10, e.g. from 40 to 60 when two more windows turn
            // non-negative.
            var Event_tmp = CROSSABOVE(Total, 50); var Event = Event_tmp; Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}

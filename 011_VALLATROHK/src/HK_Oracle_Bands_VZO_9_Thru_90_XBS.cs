/*
 * Builds a volume-weighted up/down oscillator at ten lengths and reduces it to a single crossing
 * signal. R gives each bar's volume a sign from the direction of its close. Each VZO line is the
 * ratio of the R average to the volume average over one length. Each line is turned into a 0/1
 * flag for being non-negative, and the flags are summed into a 0–100 score. The package returns
 * only the bars where that score crosses below its own 3-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_9_Thru_90_XBS : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_VZO_9_Thru_90_XBS() : base()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            

            base.DataProvider = DP;

            // R is +volume when the close is above the prior close, and −volume otherwise, so an
            // unchanged close counts as selling volume.
            var R=IF(this.C > REF(this.C, 1), this.V, -this.V); R.Name = "R";

            // |R| equals V and EMA is a weighted average, so EMA(R)/EMA(V) stays within [−1, 1];
            // each VZO line therefore lies between −100 and 100. The lengths run from 9 to 90 in
            // steps of 9, whatever the numeral in each name.
            var VZO5 = 100 * (EMA(R, 9) / EMA(this.V, 9)); VZO5.Name = "VZO5";
            var VZO10 = 100 * (EMA(R, 18) / EMA(this.V, 18)); VZO10.Name = "VZO10";
            var VZO15 = 100 * (EMA(R, 27) / EMA(this.V, 27)); VZO15.Name = "VZO15";
            var VZO20 = 100 * (EMA(R, 36) / EMA(this.V, 36)); VZO20.Name = "VZO20";
            var VZO25 = 100 * (EMA(R, 45) / EMA(this.V, 45)); VZO25.Name = "VZO25";
            var VZO30 = 100 * (EMA(R, 54) / EMA(this.V, 54)); VZO30.Name = "VZO30";
            var VZO35 = 100 * (EMA(R, 63) / EMA(this.V, 63)); VZO35.Name = "VZO35";
            var VZO40 = 100 * (EMA(R, 72) / EMA(this.V, 72)); VZO40.Name = "VZO40";
            var VZO45 = 100 * (EMA(R, 81) / EMA(this.V, 81)); VZO45.Name = "VZO45";
            var VZO50 = 100 * (EMA(R, 90) / EMA(this.V, 90)); VZO50.Name = "VZO50";

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData  highest = 110; highest.Name = "highest";

            var BandWidth =  (highest - lowest) / width; BandWidth.Name = "BandWidth";
            var band1 =   highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 =  band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 =   band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 =   band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 =  band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 =   band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 =   band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 =   band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 =   band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 =  band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 =   band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            var TYP = (this.HIGH + this.LOW + this.CLOSE) / 3; TYP.Name = "TYP";

            // Each A flag is 1 while its VZO line is at or above zero and 0 below it, so a reading
            // of exactly 0 counts as positive.
            var A5 = IF(VZO5 >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(VZO10 >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(VZO15 >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(VZO20 >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(VZO25 >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(VZO30 >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(VZO35 >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(VZO40 >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(VZO45 >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(VZO50 >= 0, 1, 0); A50.Name = "A50";

  
             // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; for example,
             // seven non-negative lines give 70.
             var  total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; total.Name = "Total";  total.SetAttrs("Width2,ColorBlack");
             // Smooths the score over 3 bars; for example, totals of 90, 90 and 70 average to
             // about 83.3.
             var totalA= MA(total,3); totalA.Name="TotalA"; totalA.SetAttrs("Width2,ColorRed");
             // Compares the raw score with its 3-bar average, so a sudden drop such as 90 to 70
             // puts total below totalA on the bar of the drop.
             var Event = CROSSBELOW(total,totalA); Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");
             


            // Only the crossing series is handed back; the VZO lines, flags and score serve just
            // to derive it.
            return new FormulaPackage(new FormulaData[] {Event }, "");

        
       }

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
    }
}

/*
 * Turns price and volume into a signal that fires when a majority score passes a fixed level. Each
 * bar's volume is signed by the direction of the close and smoothed into ten volume-zone
 * oscillators with periods from 11 to 110. The oscillators that are at or above zero are counted,
 * and the count is scaled to a 0–100 score. The returned series marks where that score crosses
 * above 50.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_bands_VZO_11_Thru_110_XA50 : FormulaBase
    {
        public HK_Oracle_bands_VZO_11_Thru_110_XA50()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;
            // Volume stays positive on a bar whose close beats the previous close, and turns
            // negative when the close is equal or lower.
            var R = IF(C > REF(C, 1), V, -V); R.Name = "R";
            // Each oscillator divides the EMA of signed volume by the EMA of volume over one
            // period and multiplies by 100. The periods step by 11 from 11 to 110, so VZO5 uses
            // period 11, not 5.
            var VZO5 = 100 * (EMA(R, 11) / EMA(V, 11));  VZO5.Name = "VZO5";
            var VZO10 = 100 * (EMA(R, 22) / EMA(V, 22));  VZO10.Name = "VZO10";
            var VZO15 = 100 * (EMA(R, 33) / EMA(V, 33));  VZO15.Name = "VZO15";
            var VZO20 = 100 * (EMA(R, 44) / EMA(V, 44));  VZO20.Name = "VZO20";
            var VZO25 = 100 * (EMA(R, 55) / EMA(V, 55));  VZO25.Name = "VZO25";
            var VZO30 = 100 * (EMA(R, 66) / EMA(V, 66));  VZO30.Name = "VZO30";
            var VZO35 = 100 * (EMA(R, 77) / EMA(V, 77));  VZO35.Name = "VZO35";
            var VZO40 = 100 * (EMA(R, 88) / EMA(V, 88));  VZO40.Name = "VZO40";
            var VZO45 = 100 * (EMA(R, 99) / EMA(V, 99));  VZO45.Name = "VZO45";
            var VZO50 = 100 * (EMA(R, 110) / EMA(V, 110));  VZO50.Name = "VZO50";

            // For B1, Width = 11 and Highest = 110:
            var width = (FormulaData)11; width.Name = "width";
            var lowest = (FormulaData)0 ; lowest.Name = "lowest";
            var highest = (FormulaData)110; highest.Name = "highest";
            // With a range of 0 to 110 split by width 11, BandWidth is 10.
            var BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";

            // The bands step down by 10 from 100 at band1 to 0 at band11.
            var band1 = highest - (BandWidth); band1.Name = "band1";      band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - (BandWidth); band2.Name = "band2";        band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - (BandWidth); band3.Name = "band3";        band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - (BandWidth); band4.Name = "band4";        band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - (BandWidth); band5.Name = "band5";        band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - (BandWidth); band6.Name = "band6";        band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - (BandWidth); band7.Name = "band7";        band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - (BandWidth); band8.Name = "band8";        band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - (BandWidth); band9.Name = "band9";        band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - (BandWidth); band10.Name = "band10";    band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - (BandWidth); band11.Name = "band11";    band11.SetAttrs("Width2,ColorBlack");

            //For Averaging:
            var TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
            // Each flag is 1 when its oscillator is at or above zero, so an oscillator of exactly
            // 0 still counts.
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
            // The sum of ten flags times 10 gives a score from 0 to 100 in steps of 10; four
            // non-negative oscillators give 40.
            var Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            //Moving Average of Total
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //When Total Crosses Above 50 generate an alert event
            var Event = CROSSABOVE(Total, 50);
            // The level 50 is itself a score Total can take, when exactly five oscillators are
            // non-negative. Whether a move from 40 to 50, or from 50 to 60, fires the event
            // therefore depends on how CROSSABOVE treats equality.
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");

            // The package carries only Event.
            return new FormulaPackage(
                new FormulaData[] { Event },
                ""
            );
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}

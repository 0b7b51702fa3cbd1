/*
 * Builds a per-bar buy signal from ten oscillators that compare a signed exponential average of
 * closes with the plain exponential average of closes, over periods 13, 26, … 130. Run sets the
 * data provider and then derives each series from the one before it: signed closes, then the ten
 * oscillators, then a 0/1 flag per oscillator, then a 0–100 score and its 3-bar average. Only
 * Event is returned, and it marks the bars where the score crosses above its own average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_13_Thru_130_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PZO_13_Thru_130_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that C and the indicator calls below are
            // evaluated against this provider.
            DataProvider = DP;

            // Signed close: a bar that closes above the previous close contributes +C, and any
            // other bar, including an unchanged close, contributes -C. For example, closes 10, 11,
            // 11 give R = ?, 11, -11.
            FormulaData R = IF(C > REF(C, 1), C, -(C)); R.Name = "R";
            // Ratio of the signed EMA to the plain EMA over the same period, scaled by 100. With
            // positive closes |R| equals C on every bar, so the value falls between -100 and +100
            // and is positive when up-closes outweigh down-closes. The ten lines differ only in
            // period, which runs from 13 to 130 in steps of 13.
            FormulaData PZO5 = (FormulaData)(100) * (EMA(R, 13) / EMA(C, 13)); PZO5.Name = "PZO5";
            FormulaData PZO10 = (FormulaData)(100) * (EMA(R, 26) / EMA(C, 26)); PZO10.Name = "PZO10";
            FormulaData PZO15 = (FormulaData)(100) * (EMA(R, 39) / EMA(C, 39)); PZO15.Name = "PZO15";
            FormulaData PZO20 = (FormulaData)(100) * (EMA(R, 52) / EMA(C, 52)); PZO20.Name = "PZO20";
            FormulaData PZO25 = (FormulaData)(100) * (EMA(R, 65) / EMA(C, 65)); PZO25.Name = "PZO25";
            FormulaData PZO30 = (FormulaData)(100) * (EMA(R, 78) / EMA(C, 78)); PZO30.Name = "PZO30";
            FormulaData PZO35 = (FormulaData)(100) * (EMA(R, 91) / EMA(C, 91)); PZO35.Name = "PZO35";
            FormulaData PZO40 = (FormulaData)(100) * (EMA(R, 104) / EMA(C, 104)); PZO40.Name = "PZO40";
            FormulaData PZO45 = (FormulaData)(100) * (EMA(R, 117) / EMA(C, 117)); PZO45.Name = "PZO45";
            FormulaData PZO50 = (FormulaData)(100) * (EMA(R, 130) / EMA(C, 130)); PZO50.Name = "PZO50";

            FormulaData width = (FormulaData)(11); width.Name = "width";
            FormulaData lowest = (FormulaData)(0); lowest.Name = "lowest";
            FormulaData highest = (FormulaData)(110); highest.Name = "highest";
            // (110 - 0) / 11 = 10, so band1 through band11 step down in tens from 100 to 0.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when its oscillator is zero or above and 0 otherwise, so exactly 0
            // counts as bullish.
            FormulaData A5 = IF(PZO5 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= (FormulaData)(0), (FormulaData)(1), (FormulaData)(0)); A50.Name = "A50";

            // The count of non-negative oscillators, scaled by ten, gives a score in steps of 10
            // from 0 to 100. For example, 7 flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)(10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of the score. It lags Total, so a jump in Total briefly
            // leaves it above the average.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Fires on the bar where Total moves from at or below TotalA to above it. For example,
            // Total 60, 60, 70 gives TotalA (60+60+70)/3 ≈ 63.3 on the last bar, so Event fires
            // there.
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");

            // Only Event is handed back; the other series stay local to this call.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// The same display name as the other formula in this category, even though the two compute
        /// different signals.
        /// </summary>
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

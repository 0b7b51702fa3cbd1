/*
 * Both classes turn closing prices into one signal series, built on the same breadth score. Run
 * takes the close C from the data provider it is given, signs it by the bar's direction, and forms
 * ten ratios of smoothed signed close to smoothed close over periods 11 through 110. Total counts
 * how many of the ten ratios are zero or above, scaled in steps of 10. The first class fires when
 * Total crosses below a fixed 50. The second fires when Total crosses below its own 3-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Signals when the breadth score Total falls through the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_11_Thru_110_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PZO_11_Thru_110_XB50() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // C, REF and EMA read from DataProvider, so it has to be assigned before any series is
            // built.
            DataProvider = DP;
            // R is the close, made negative on any bar that does not close above the prior close,
            // and an unchanged close counts as down. Closes 10 then 11 give R = 11; closes 11 then
            // 11 give R = -11.
            FormulaData R = IF((C > REF(C, 1)),C,-C); R.Name="R";
            // Each ratio is 100 times EMA(R) over EMA(C) for one period. Because |R| equals C, the
            // ratio stays within -100 to 100 while closes are positive. The periods step by 11
            // (11, 22, …, 110), whatever the name suffixes suggest.
            FormulaData PZO5 = 100 * (EMA(R, 11) / EMA(C, 11)); PZO5.Name="PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 22) / EMA(C, 22)); PZO10.Name="PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 33) / EMA(C, 33)); PZO15.Name="PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 44) / EMA(C, 44)); PZO20.Name="PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 55) / EMA(C, 55)); PZO25.Name="PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 66) / EMA(C, 66)); PZO30.Name="PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 77) / EMA(C, 77)); PZO35.Name="PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 88) / EMA(C, 88)); PZO40.Name="PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 99) / EMA(C, 99)); PZO45.Name="PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 110) / EMA(C, 110)); PZO50.Name="PZO50";
            // BandWidth works out to (110 - 0) / 11 = 10.
            FormulaData width = 11; width.Name="width";
            FormulaData lowest = 0; lowest.Name="lowest";
            FormulaData highest = 110; highest.Name="highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
            // Each band is the one above minus BandWidth, so band1 through band11 run 100, 90, …,
            // 10, 0.
            FormulaData band1 = (highest - BandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when its ratio is at or above zero and 0 otherwise, so an exactly
            // zero ratio counts toward Total.
            FormulaData A5 = IF((PZO5 >= 0),1,0); A5.Name="A5";
            FormulaData A10 = IF((PZO10 >= 0),1,0); A10.Name="A10";
            FormulaData A15 = IF((PZO15 >= 0),1,0); A15.Name="A15";
            FormulaData A20 = IF((PZO20 >= 0),1,0); A20.Name="A20";
            FormulaData A25 = IF((PZO25 >= 0),1,0); A25.Name="A25";
            FormulaData A30 = IF((PZO30 >= 0),1,0); A30.Name="A30";
            FormulaData A35 = IF((PZO35 >= 0),1,0); A35.Name="A35";
            FormulaData A40 = IF((PZO40 >= 0),1,0); A40.Name="A40";
            FormulaData A45 = IF((PZO45 >= 0),1,0); A45.Name="A45";
            FormulaData A50 = IF((PZO50 >= 0),1,0); A50.Name="A50";
            // Total ranges over 0 to 100 in steps of 10. Seven of ten non-negative flags give
            // Total = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar simple average of Total. For example, Total values 80, 70, 60 give
            // 70.
            FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks bars where Total crosses from above 50 to below it. A move from 60 to 40
            // fires, while 40 to 30 does not.
            FormulaData Event = CROSSBELOW(Total,50); Event.Name="Event"; Event.SetAttrs("width2,ColorRed");
            // The package holds only Event, so the ratios, bands, Total and TotalA are not
            // returned to the caller.
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        /// <summary>
        /// Both classes report the same LongName, so it alone does not tell them apart.
        /// </summary>
        public override string LongName {get { return "Event";}}
        public override string Description {get { return ""; }}
    }

    /// <summary>
    /// Works like the class above up to Total, but signals when Total drops below its own 3-bar
    /// average instead of below 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_11_Thru_110_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PZO_11_Thru_110_XBS() { }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first here as well, since every later series reads from it.
            DataProvider = DP;
            // Same signed close as in the first class, so an unchanged close also counts as down
            // here.
            FormulaData R = IF((C > REF(C, 1)),C,-C); R.Name="R";
            FormulaData PZO5 = 100 * (EMA(R, 11) / EMA(C, 11)); PZO5.Name="PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 22) / EMA(C, 22)); PZO10.Name="PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 33) / EMA(C, 33)); PZO15.Name="PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 44) / EMA(C, 44)); PZO20.Name="PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 55) / EMA(C, 55)); PZO25.Name="PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 66) / EMA(C, 66)); PZO30.Name="PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 77) / EMA(C, 77)); PZO35.Name="PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 88) / EMA(C, 88)); PZO40.Name="PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 99) / EMA(C, 99)); PZO45.Name="PZO45";
            FormulaData PZO50 = 100 * (EMA(R, 110) / EMA(C, 110)); PZO50.Name="PZO50";
            FormulaData width = 11; width.Name="width";
            FormulaData lowest = 0; lowest.Name="lowest";
            FormulaData highest = 110; highest.Name="highest";
            // BandWidth is again 10, giving bands from 100 down to 0.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
            FormulaData band1 = (highest - BandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
            // Flags count a ratio as positive from zero upward, the same as in the first class.
            FormulaData A5 = IF((PZO5 >= 0),1,0); A5.Name="A5";
            FormulaData A10 = IF((PZO10 >= 0),1,0); A10.Name="A10";
            FormulaData A15 = IF((PZO15 >= 0),1,0); A15.Name="A15";
            FormulaData A20 = IF((PZO20 >= 0),1,0); A20.Name="A20";
            FormulaData A25 = IF((PZO25 >= 0),1,0); A25.Name="A25";
            FormulaData A30 = IF((PZO30 >= 0),1,0); A30.Name="A30";
            FormulaData A35 = IF((PZO35 >= 0),1,0); A35.Name="A35";
            FormulaData A40 = IF((PZO40 >= 0),1,0); A40.Name="A40";
            FormulaData A45 = IF((PZO45 >= 0),1,0); A45.Name="A45";
            FormulaData A50 = IF((PZO50 >= 0),1,0); A50.Name="A50";
            // Total here takes the same ten-valued steps from 0 to 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
            // In this class TotalA is the crossing reference, not just a plotted line.
            FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Total crosses below its own average whenever it falls after steady bars. With Total
            // at 80, 80, 80, 60, TotalA goes from 80 to 73.3; Total goes from not below it to 60,
            // which is below, so Event fires.
            FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name="Event"; Event.SetAttrs("width2,ColorRed");
            // Only Event is packaged, as in the first class.
            return new FormulaPackage(new FormulaData[]{Event},"");
        }
        /// <summary>
        /// LongName and Description match the first class exactly.
        /// </summary>
        public override string LongName {get { return "Event";}}
        public override string Description {get { return ""; }}
    }
}

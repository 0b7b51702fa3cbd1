/*
 * Builds ten RSI series over closing prices, with periods from 9 to 90 in steps of 9. Each series
 * becomes a 1 or 0 flag according to whether it is at or above 50, and the flags are summed and
 * scaled into a 0 to 100 score. A three-bar moving average of that score is taken. The only series
 * returned is Event, which marks where the score crosses below that average. Eleven fixed band
 * levels are also derived from constants.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_9_Thru_90_XBS : FormulaBase
    {
        public HK_Oracle_Bands_RSI_9_Thru_90_XBS() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, ahead of every series built from CLOSE below.
            this.DataProvider = DP;
            // The periods are 9, 18, 27 and so on up to 90, each a multiple of 9. The variable
            // names count 5 to 50 instead.
            var PlotRSI5 = RSI(CLOSE, 9.0); PlotRSI5.Name = "PlotRSI5";
            var PlotRSI10 = RSI(CLOSE, 18.0); PlotRSI10.Name = "PlotRSI10";
            var PlotRSI15 = RSI(CLOSE, 27.0); PlotRSI15.Name = "PlotRSI15";
            var PlotRSI20 = RSI(CLOSE, 36.0); PlotRSI20.Name = "PlotRSI20";
            var PlotRSI25 = RSI(CLOSE, 45.0); PlotRSI25.Name = "PlotRSI25";
            var PlotRSI30 = RSI(CLOSE, 54.0); PlotRSI30.Name = "PlotRSI30";
            var PlotRSI35 = RSI(CLOSE, 63.0); PlotRSI35.Name = "PlotRSI35";
            var PlotRSI40 = RSI(CLOSE, 72.0); PlotRSI40.Name = "PlotRSI40";
            var PlotRSI45 = RSI(CLOSE, 81.0); PlotRSI45.Name = "PlotRSI45";
            var PlotRSI50 = RSI(CLOSE, 90.0); PlotRSI50.Name = "PlotRSI50";
            var width = (FormulaData)11.0; width.Name = "width";
            var lowest = (FormulaData)0.0; lowest.Name = "lowest";
            var highest = (FormulaData)110.0; highest.Name = "highest";
            // With highest at 110, lowest at 0 and width at 11, BandWidth works out to 10, which
            // is the spacing between successive bands.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down one BandWidth from the band before it: band1 is 100, band2 is
            // 90, and so on down to band11 at 0.
            var band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // A flag is 1 when its RSI is at or above 50, so a reading of exactly 50 counts as 1.
            var A5 = IF(PlotRSI5 >= 50.0, 1.0, 0.0); A5.Name = "A5";
            var A10 = IF(PlotRSI10 >= 50.0, 1.0, 0.0); A10.Name = "A10";
            var A15 = IF(PlotRSI15 >= 50.0, 1.0, 0.0); A15.Name = "A15";
            var A20 = IF(PlotRSI20 >= 50.0, 1.0, 0.0); A20.Name = "A20";
            var A25 = IF(PlotRSI25 >= 50.0, 1.0, 0.0); A25.Name = "A25";
            var A30 = IF(PlotRSI30 >= 50.0, 1.0, 0.0); A30.Name = "A30";
            var A35 = IF(PlotRSI35 >= 50.0, 1.0, 0.0); A35.Name = "A35";
            var A40 = IF(PlotRSI40 >= 50.0, 1.0, 0.0); A40.Name = "A40";
            var A45 = IF(PlotRSI45 >= 50.0, 1.0, 0.0); A45.Name = "A45";
            var A50 = IF(PlotRSI50 >= 50.0, 1.0, 0.0); A50.Name = "A50";
            // Ten 0/1 flags multiplied by 10 keep Total between 0 and 100 in steps of 10. For
            // example, seven RSI series at or above 50 give a Total of 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA smooths Total with a moving average over three bars, which gives Total a line
            // to cross.
            var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event is the CROSSBELOW of Total against TotalA, and it is the only series placed in
            // the returned package.
            var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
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

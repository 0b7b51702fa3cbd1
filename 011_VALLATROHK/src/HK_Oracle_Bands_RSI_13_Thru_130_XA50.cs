/*
 * Flags bars where broad momentum turns strong, by testing ten RSI readings of the close, at
 * periods 13, 26, and so on up to 130, against the 50 line. Run assigns the provider and then
 * derives all series in one pass. Each RSI yields a 0/1 vote, ten times the vote sum is Total, and
 * CROSSABOVE of Total against the fixed level 50 becomes Event. Only Event is returned, colored
 * green and named like LongName.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_13_Thru_130_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_RSI_13_Thru_130_XA50()
            : base()
        {

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, ahead of CLOSE and all indicator calls.
            DataProvider = DP;
            // Periods are multiples of 13 from 13 to 130. The suffixes 5 to 50 are labels only and
            // do not give the period; PlotRSI50 uses 130.
            FormulaData PlotRSI5            = RSI(CLOSE, 13); PlotRSI5.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 26); PlotRSI10.Name = "PlotRSI10";
            FormulaData PlotRSI15 = RSI(CLOSE, 39); PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 52); PlotRSI20.Name = "PlotRSI20";
            FormulaData PlotRSI25 = RSI(CLOSE, 65); PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 78); PlotRSI30.Name = "PlotRSI30";
            FormulaData PlotRSI35 = RSI(CLOSE, 91); PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 104); PlotRSI40.Name = "PlotRSI40";
            FormulaData PlotRSI45 = RSI(CLOSE, 117); PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 130); PlotRSI50.Name = "PlotRSI50";
            FormulaData width   = 11; width.Name = "width";
            FormulaData lowest  = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth   = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            FormulaData band1   = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2   = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3   = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4   = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5   = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6   = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7   = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8   = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9   = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10  = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11  = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A vote is 1 for an RSI at or above 50, including exactly 50, and 0 otherwise.
            FormulaData A5      = IF((PlotRSI5  >= 50), 1, 0); A5.Name = "A5";
            FormulaData A10     = IF((PlotRSI10 >= 50), 1, 0); A10.Name = "A10";
            FormulaData A15     = IF((PlotRSI15 >= 50), 1, 0); A15.Name = "A15";
            FormulaData A20     = IF((PlotRSI20 >= 50), 1, 0); A20.Name = "A20";
            FormulaData A25     = IF((PlotRSI25 >= 50), 1, 0); A25.Name = "A25";
            FormulaData A30     = IF((PlotRSI30 >= 50), 1, 0); A30.Name = "A30";
            FormulaData A35     = IF((PlotRSI35 >= 50), 1, 0); A35.Name = "A35";
            FormulaData A40     = IF((PlotRSI40 >= 50), 1, 0); A40.Name = "A40";
            FormulaData A45     = IF((PlotRSI45 >= 50), 1, 0); A45.Name = "A45";
            FormulaData A50     = IF((PlotRSI50 >= 50), 1, 0); A50.Name = "A50";
            // Scaling by 10 maps the vote count onto 0 to 100 in steps of 10; for example, eight
            // votes give 80, and a five-five split lands exactly on 50.
            FormulaData Total   = (A5 + A10 + A15+ A20+ A25+ A30+ A35+ A40+ A45+ A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA  = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Example: four votes on one bar (Total 40) and six on the next (Total 60) carry Total
            // from below 50 to above it. A single gained vote moves Total by 10. The green
            // attributes apply to this series.
            FormulaData Event   = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");
            // The package holds the single Event series and an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event}, "");

        }

        /// <summary>
        /// Returns "Event", the same text Run assigns as the Event series' Name.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// The description is left as an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}

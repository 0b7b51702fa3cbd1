/*
 * Runs the same pipeline as the "XB50" sibling but triggers against Total's own average rather
 * than a fixed level. Ten EMAs of C with periods 10 to 100 each feed ROR with argument 2. Each
 * result becomes a 0/1 flag, and ten times the number of set flags is Total, ranging from 0 to
 * 100. TotalA is the MA of Total with length 3. The package returns one series, Event, which is
 * CROSSBELOW of Total against TotalA.
 */
using System.Web;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute files the class under "HK". The constructor is empty and Run does all
    /// the work.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_MINOZO_Slope_10_Thru_100_XBS:FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_10_Thru_100_XBS() { }
        /// <summary>
        /// No fields are declared, so every call recomputes all series after assigning the given
        /// provider to the inherited DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //the formula begins here
            FormulaData EMA5 = FormulaBase.EMA(C, 10); EMA5.Name = "EMA5";
            // The suffix in each name is half the period: EMA5 uses 10 and EMA50 uses 100. Each
            // SLOPE is ROR of its EMA with argument 2.
            FormulaData SLOPE5 = FormulaBase.ROR(EMA5, 2); SLOPE5.Name = "SLOPE5";
            FormulaData EMA10 = FormulaBase.EMA(C, 20); EMA10.Name = "EMA10";
            FormulaData SLOPE10 = FormulaBase.ROR(EMA10, 2); SLOPE10.Name = "SLOPE10";
            FormulaData EMA15 = FormulaBase.EMA(C, 30); EMA15.Name = "EMA15";
            FormulaData SLOPE15 = FormulaBase.ROR(EMA15, 2); SLOPE15.Name = "SLOPE15";
            FormulaData EMA20 = FormulaBase.EMA(C, 40); EMA20.Name = "EMA20";
            FormulaData SLOPE20 = FormulaBase.ROR(EMA20, 2); SLOPE20.Name = "SLOPE20";
            FormulaData EMA25 = FormulaBase.EMA(C, 50); EMA25.Name = "EMA25";
            FormulaData SLOPE25 = FormulaBase.ROR(EMA25, 2); SLOPE25.Name = "SLOPE25";
            FormulaData EMA30 = FormulaBase.EMA(C, 60); EMA30.Name = "EMA30";
            FormulaData SLOPE30 = FormulaBase.ROR(EMA30, 2); SLOPE30.Name = "SLOPE30";
            FormulaData EMA35 = FormulaBase.EMA(C, 70); EMA35.Name = "EMA35";
            FormulaData SLOPE35 = FormulaBase.ROR(EMA35, 2); SLOPE35.Name = "SLOPE35";
            FormulaData EMA40 = FormulaBase.EMA(C, 80); EMA40.Name = "EMA40";
            FormulaData SLOPE40 = FormulaBase.ROR(EMA40, 2); SLOPE40.Name = "SLOPE40";
            FormulaData EMA45 = FormulaBase.EMA(C, 90); EMA45.Name = "EMA45";
            FormulaData SLOPE45 = FormulaBase.ROR(EMA45, 2); SLOPE45.Name = "SLOPE45";
            FormulaData EMA50 = FormulaBase.EMA(C, 100); EMA50.Name = "EMA50";
            FormulaData SLOPE50 = FormulaBase.ROR(EMA50, 2); SLOPE50.Name = "SLOPE50";
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth is (110 − 0) / 11 = 10, so band1 to band11 fall 100, 90 … 10, 0.
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // A flag is 1 where its SLOPE is at or above zero, so a zero slope still counts as 1.
            FormulaData A5 = FormulaBase.IF((SLOPE5 >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = FormulaBase.IF((SLOPE10 >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = FormulaBase.IF((SLOPE15 >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = FormulaBase.IF((SLOPE20 >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = FormulaBase.IF((SLOPE25 >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = FormulaBase.IF((SLOPE30 >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = FormulaBase.IF((SLOPE35 >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = FormulaBase.IF((SLOPE40 >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = FormulaBase.IF((SLOPE45 >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = FormulaBase.IF((SLOPE50 >= 0), 1, 0); A50.Name = "A50";
            // Total moves in steps of 10. For example, four non-negative slopes give 40, and all
            // ten give 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA averages Total over length 3, so it can fall between the steps of 10. For
            // example, Totals of 60, 60 and 30 average to 50.
            FormulaData TotalA = FormulaBase.MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event compares Total with its own length-3 MA instead of a fixed level. A drop of
            // Total relative to its recent average is what matters, whatever value Total sits at.
            FormulaData Event = FormulaBase.CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");
            #region Return
            // Only Event is placed in the returned FormulaPackage, with an empty string as the
            // second argument.
            return (new FormulaPackage(new FormulaData[] { Event }, ""));
            #endregion
        }
        #region DO NOT MODIFY THESE PROPERTIES
        /// <summary>
        /// LongName returns "Events", the same name the sibling class in this namespace returns.
        /// </summary>
        public override string LongName
        {
            get { return "Events"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}

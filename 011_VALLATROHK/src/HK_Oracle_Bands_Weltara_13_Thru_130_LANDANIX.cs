/*
 * Scores each bar from 0 to 100 by counting how many of ten exponential averages of a
 * range-scaled, volume-weighted price change are zero or above, then flags the bars where that
 * score crosses above its own 3-bar simple average. Run builds every series in one pass, storing
 * the provider first, and hands back only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the LANDERA category, next to the other two formulas that share this Total
    /// score and differ only in their Event test.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_13_Thru_130_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Weltara_13_Thru_130_LANDANIX() : base()
        {
        }

        /// <summary>
        /// A divides the close-to-close change by the two-bar high-low range and multiplies by the
        /// mean of the two bars' volumes, and a zero range gives 0 rather than a division. Example:
        /// C of 12 after 10, with a range of 13 minus 9 = 4 and volumes of 1000 and 3000, gives 2 /
        /// 4 * 4000 / 2 = 1000.
        /// </summary>
        override public FormulaPackage Run(IDataProvider DP)
        {
            // BandWidth is 110 / 11 = 10, so band1 to band11 step from 100 down to 0, the levels
            // Total can take. Each flag is 1 when the EMA of A over 13, 26 and so on up to 130
            // bars is at or above 0, so Total is 10 times that count. For example, Totals of 60,
            // 50 and 40 leave Total below a TotalA of 50, and a next Total of 70 rises above a
            // TotalA of about 53.3, which marks an Event.
            this.DataProvider = DP; FormulaData width = (11D); width.Name = "width"; FormulaData lowest = (0D); lowest.Name = "lowest"; FormulaData highest = (110D); highest.Name = "highest"; FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth"; FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack"); FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack"); FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack"); FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack"); FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack"); FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack"); FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack"); FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack"); FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack"); FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack"); FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack"); FormulaData A = IF(((HHV(H, (2D)) - LLV(L, (2D))) == (0D)), (0D), (((C - REF(C, (1D)))
                   / (HHV(H, (2D)) - LLV(L, (2D))))
                   * (V + REF(V, (1D))))
                   / (2D)); A.Name = "A"; FormulaData A5 = (IF((EMA(A, 13D) >= (0D)), 1D, 0D)); A5.Name = "A5"; FormulaData A10 = (IF((EMA(A, 26D) >= (0D)), 1D, 0D)); A10.Name = "A10"; FormulaData A15 = (IF((EMA(A, 39D) >= (0D)), 1D, 0D)); A15.Name = "A15"; FormulaData A20 = (IF((EMA(A, 52D) >= (0D)), 1D, 0D)); A20.Name = "A20"; FormulaData A25 = (IF((EMA(A, 65D) >= (0D)), 1D, 0D)); A25.Name = "A25"; FormulaData A30 = (IF((EMA(A, 78D) >= (0D)), 1D, 0D)); A30.Name = "A30"; FormulaData A35 = (IF((EMA(A, 91D) >= (0D)), 1D, 0D)); A35.Name = "A35"; FormulaData A40 = (IF((EMA(A, 104D) >= (0D)), 1D, 0D)); A40.Name = "A40"; FormulaData A45 = (IF((EMA(A, 117D) >= (0D)), 1D, 0D)); A45.Name = "A45"; FormulaData A50 = (IF((EMA(A, 130D) >= (0D)), 1D, 0D)); A50.Name = "A50"; FormulaData Total = (((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10D)); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack"); FormulaData TotalA = (MA(Total, 3D)); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); FormulaData Event = (CROSSABOVE(Total, TotalA)); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen"); return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}

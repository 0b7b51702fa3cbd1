/*
 * Counts, bar by bar, how many of ten lookback windows (4, 8, … 40 bars) have the close above the
 * midpoint of that window's high–low range, and flags bars where that count falls through a fixed
 * level of 50. Each window's close position becomes a 0/1 flag, the flags are summed into a 0–100
 * score, and only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_M_Midpoint_4_Thru_40_XB50() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Scales the close to -100 at the window low, 0 at its midpoint and +100 at its high;
            // e.g. high 110, low 90, close 105 gives 100*(210-200)/20 = 50. Windows grow by 4 bars
            // per line, so each B suffix differs from its window length.
            FormulaData B5 = 100 * ((2 * C - HHV(H, 4) - LLV(L, 4)) / (HHV(H, 4) - LLV(L, 4))); B5.Name = "B5"; B5.SetAttrs("ColorGreen");
            FormulaData B10 = 100 * ((2 * C - HHV(H, 8) - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8))); B10.Name = "B10"; B10.SetAttrs("ColorGreen");
            FormulaData B15 = 100 * ((2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12))); B15.Name = "B15"; B15.SetAttrs("ColorGreen");
            FormulaData B20 = 100 * ((2 * C - HHV(H, 16) - LLV(L, 16)) / (HHV(H, 16) - LLV(L, 16))); B20.Name = "B20"; B20.SetAttrs("ColorGreen");
            FormulaData B25 = 100 * ((2 * C - HHV(H, 20) - LLV(L, 20)) / (HHV(H, 20) - LLV(L, 20))); B25.Name = "B25"; B25.SetAttrs("ColorGreen");
            FormulaData B30 = 100 * ((2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24))); B30.Name = "B30"; B30.SetAttrs("ColorGreen");
            FormulaData B35 = 100 * ((2 * C - HHV(H, 28) - LLV(L, 28)) / (HHV(H, 28) - LLV(L, 28))); B35.Name = "B35"; B35.SetAttrs("ColorGreen");
            FormulaData B40 = 100 * ((2 * C - HHV(H, 32) - LLV(L, 32)) / (HHV(H, 32) - LLV(L, 32))); B40.Name = "B40"; B40.SetAttrs("ColorGreen");
            FormulaData B45 = 100 * ((2 * C - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36))); B45.Name = "B45"; B45.SetAttrs("ColorGreen");
            FormulaData B50 = 100 * ((2 * C - HHV(H, 40) - LLV(L, 40)) / (HHV(H, 40) - LLV(L, 40))); B50.Name = "B50"; B50.SetAttrs("ColorGreen");
            // Strictly above zero, so a close exactly on the midpoint counts as 0.
            FormulaData A5 = IF(B5 > 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(B10 > 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(B15 > 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(B20 > 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(B25 > 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(B30 > 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(B35 > 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(B40 > 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(B45 > 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(B50 > 0, 1, 0); A50.Name = "A50";
            // Ten flags times 10 gives 0 to 100 in steps of 10; six windows above midpoint give
            // 60.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // True on a bar where Total moves from at or above 50 to below it, e.g. 60 then 40.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorRed");

            // Only Event is packaged as output; the other series are intermediate to this run.
            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}

/*
 * Computes a money-flow oscillator from price and volume. Each bar's close position within its
 * true range scales its volume; a weighted average of that, divided by weighted average volume,
 * gives the main line, and an EMA of it gives a signal line, with shaded regions between them and
 * zero.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Twiggs_Money_Flow : FormulaBase
    {
        public double PERIODS1;
        public double AVGPERIOD;

        public HK_Twiggs_Money_Flow()
        {
            this.AddParam("Periods1", "10", "0", "100", "", FormulaParamType.NUMERICAL);
            this.AddParam("AvgPeriod", "3", "1", "100", "", FormulaParamType.NUMERICAL);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Using the previous close extends the range across gaps.
            FormulaData TRH = FormulaBase.MAX(HIGH, REF(CLOSE, 1)); TRH.Name = "TRH";
            FormulaData TRL = FormulaBase.MIN(LOW, REF(CLOSE, 1)); TRL.Name = "TRL";
            FormulaData TR = TRH - TRL; TR.Name = "TR";
            // With TRL 10, TRH 14 and close 13, (3 - 1) / 4 gives 0.5 of volume; a zero range
            // divides by 999999 instead, leaving ADV near zero.
            FormulaData ADV = ((CLOSE - TRL) - (TRH - CLOSE)) / FormulaBase.IF(TR == 0, 999999, TR) * VOLUME; ADV.Name = "ADV";

            // Yields 0 where weighted volume averages to zero, avoiding division by zero.
            FormulaData NCMF = FormulaBase.IF(FormulaBase.WMA(VOLUME, PERIODS1) == 0, 0, FormulaBase.WMA(ADV, PERIODS1) / FormulaBase.WMA(VOLUME, PERIODS1));
            NCMF.Name = "NCMF"; NCMF.SetAttrs("width2,ColorBlue");
            FormulaData NCMFA = FormulaBase.EMA(NCMF, AVGPERIOD); NCMFA.Name = "NCMFA"; NCMFA.SetAttrs("Width2,ColorRed");
            FormulaData Mx = FormulaBase.MAX(NCMF, NCMFA); Mx.Name = "Mx";
            FormulaData Mn = FormulaBase.MIN(NCMF, NCMFA); Mn.Name = "Mn";
            // Light fills run from zero to whichever line lies nearer zero, blue above and red
            // below.
            FormulaData T1 = FILLRGN(NCMF >= 0, Mn, 0); T1.SetAttrs("Brush#300000FF");
            FormulaData T2 = FILLRGN(NCMF < 0, Mx, 0); T2.SetAttrs("Brush#30FF0000");
            // Darker fills between the two lines show blue while NCMF is at or above its average
            // and red while it trails.
            FormulaData T3 = FILLRGN(NCMF >= NCMFA, NCMF, NCMFA); T3.SetAttrs("Brush#800000FF");
            FormulaData T4 = FILLRGN(NCMF < NCMFA, NCMF, NCMFA); T4.SetAttrs("Brush#80FF0000");

            return new FormulaPackage(new FormulaData[] { NCMF, NCMFA, T1, T2, T3, T4 }, "");

        }

        public override string LongName => "osc";

        public override string Description => "";
    }
}

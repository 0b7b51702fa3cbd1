/*
 * Signals bars where the close falls through the lower band of the Butterworth/ATR bands, rebuilt
 * with the same three parameters and defaults as the band indicator.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ATR_Buttered_Bands_Short_Entry : FormulaBase
    {
        public double ATRN;
        public double N1;
        public double PCT;

        public override string LongName => "Event";
        public override string Description => "";

        public HK_ATR_Buttered_Bands_Short_Entry()
        {
            this.AddParam("ATRN", "10", "0", "100", "", FormulaParamType.Double);
            this.AddParam("N1", "50", "0", "200", "", FormulaParamType.Double);
            this.AddParam("Pct", ".5", "0.01", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            FormulaData A1 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            A1.Name = "A1";
            A1.SetAttrs("width2,ColorCyan");
            FormulaData A = ATR(ATRN);
            A.Name = "A";
            FormulaData F = (FormulaData)PCT;
            F.Name = "F";
            FormulaData UB = A1 + A * F;
            UB.Name = "UB";
            UB.SetAttrs("Width2,ColorBlue");
            // LB is the filter minus ATR×PCT. With A1=50, ATR=2 and PCT=0.5 it is 49, the level
            // the close must cross below.
            FormulaData LB = A1 - A * F;
            LB.Name = "LB";
            LB.SetAttrs("Width2,ColorRed");
            // A close moving from 49.2 to 48.7 fires the event; a close that stays below 49 on
            // both bars does not, since there is no crossing.
            FormulaData Event = CROSSBELOW(CLOSE, LB);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorRed");
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}

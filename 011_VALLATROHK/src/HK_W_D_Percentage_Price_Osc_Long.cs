/*
 * Builds the same WM, DM and Comb series from the close as the percentage-price oscillator, but
 * returns only an Event series marking where Comb crosses above WM. Since Comb minus WM is exactly
 * DM, the event follows DM crossing above zero.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_W_D_Percentage_Price_Osc_Long : FormulaBase
    {
        
        public Double N1;
        public Double N2;
        public Double N3;
        public Double N4;
        
        public HK_W_D_Percentage_Price_Osc_Long()
        {
            AddParam("N1", "60", "0", "500", "");
            AddParam("N2", "130", "0", "700", "");
            AddParam("N3", "12", "0", "100", "");
            AddParam("N4", "26", "0", "200", "");
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData WM = (FormulaBase.EMA(this.C, N1) - FormulaBase.EMA(this.C, N2)) /
            FormulaBase.EMA(this.C, N2) * 100; WM.Name = "WM";
            WM.SetAttrs("Width2,ColorRed");
            // DM uses the N2 EMA as its divisor, so Comb and WM differ by exactly DM.
            FormulaData DM = (FormulaBase.EMA(this.C, N3) - FormulaBase.EMA(this.C, N4)) /
            FormulaBase.EMA(this.C, N2) * 100; DM.Name = "DM";
            FormulaData Comb = WM + DM; Comb.Name = "Comb";
            Comb.SetAttrs("Width2,ColorBlue");
            // Only this series reaches the FormulaPackage; WM and Comb serve as its inputs.
            FormulaData Event = FormulaBase.CROSSABOVE(Comb, WM); Event.Name = "Event";
            Event.SetAttrs("Width2,ColorBlue");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName {
            get {
                return "Event";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
} /* End of Namespace() */

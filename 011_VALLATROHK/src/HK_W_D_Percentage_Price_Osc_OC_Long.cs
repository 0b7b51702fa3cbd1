/*
 * Computes the same open-close midpoint oscillator and returns only Event, which marks bars where
 * Comb crosses above WM. Comb minus WM equals DM, so the event follows the N3 over N4 EMA gap of
 * the midpoint crossing above zero.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_W_D_Percentage_Price_Osc_OC_Long : FormulaBase
    {
        
        public Double N1;
        public Double N2;
        public Double N3;
        public Double N4;
        
        public HK_W_D_Percentage_Price_Osc_OC_Long()
        {
            AddParam("N1", "60", "0", "500", "");
            AddParam("N2", "130", "0", "700", "");
            AddParam("N3", "12", "0", "100", "");
            AddParam("N4", "26", "0", "200", "");
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // The midpoint of open and close: an open of 100 and a close of 104 give 102.
            FormulaData A = (this.O + this.C) / 2; A.Name = "A";
            FormulaData WM = (FormulaBase.EMA(A, N1) - FormulaBase.EMA(A, N2)) / FormulaBase.EMA(A, N2) * 100; WM.Name = "WM";
            WM.SetAttrs("Width2,ColorRed");
            // Divided by the N2 EMA, the same base as WM, so that Comb minus WM is exactly DM.
            FormulaData DM = (FormulaBase.EMA(A, N3) - FormulaBase.EMA(A, N4)) / FormulaBase.EMA(A, N2) * 100; DM.Name = "DM";
            FormulaData Comb = WM + DM; Comb.Name = "Comb";
            Comb.SetAttrs("Width2,ColorBlue");
            // Only this series is packaged; WM and Comb serve as its inputs.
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

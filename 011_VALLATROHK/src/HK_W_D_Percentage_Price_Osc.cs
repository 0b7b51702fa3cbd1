/*
 * Plots WM, the percentage gap between the N1 and N2 EMAs of the close, against Comb, which adds
 * DM, the N3 over N4 EMA gap, to WM. Both gaps are expressed as a percentage of the N2 EMA.
 * Because Comb minus WM equals DM, the first fill covers bars where DM is negative and the second
 * covers bars where DM is positive.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_W_D_Percentage_Price_Osc : FormulaBase
    {
        
        public Double N1;
        public Double N2;
        public Double N3;
        public Double N4;
        
        public HK_W_D_Percentage_Price_Osc()
        {
            AddParam("N1", "60", "0", "500", "");
            AddParam("N2", "130", "0", "700", "");
            AddParam("N3", "12", "0", "100", "");
            AddParam("N4", "26", "0", "200", "");
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // With the N1 EMA at 105 and the N2 EMA at 100, WM is 5.
            FormulaData WM = (FormulaBase.EMA(this.C, N1) - FormulaBase.EMA(this.C, N2)) /
            FormulaBase.EMA(this.C, N2) * 100; WM.Name = "WM";
            WM.SetAttrs("Width2,ColorRed");
            // DM is divided by the N2 EMA, like WM, so the two share a base. An N3 EMA of 103 and
            // an N4 EMA of 101 with the N2 EMA at 100 give DM 2 and Comb 7.
            FormulaData DM = (FormulaBase.EMA(this.C, N3) - FormulaBase.EMA(this.C, N4)) /
            FormulaBase.EMA(this.C, N2) * 100; DM.Name = "DM";
            FormulaData Comb = WM + DM; Comb.Name = "Comb";
            Comb.SetAttrs("Width2,ColorBlue");
            FormulaData ZL = 0; ZL.Name = "ZL";
            ZL.SetAttrs("Width2,ColorBlack");
            FormulaData FILLCLOSE_A = FILLRGN((WM > Comb), WM, Comb); FILLCLOSE_A.SetAttrs("Brush#FFFF0000");
            FormulaData FILLCLOSE_B = FILLRGN((WM < Comb), WM, Comb); FILLCLOSE_B.SetAttrs("Brush#FF0000FF");

            return new FormulaPackage(new FormulaData[] { WM,
                                                          Comb,
                                                          ZL,
                                                          FILLCLOSE_A,
                                                          FILLCLOSE_B }, "");
        }

        public override string LongName {
            get {
                return "Osc";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
} /* End of Namespace() */

/*
 * Runs the long-plus-short percentage EMA oscillator on the midpoint of each bar's open and close
 * instead of on the close. WM is the N1 over N2 EMA gap and DM the N3 over N4 gap, both as
 * percentages of the N2 EMA, and Comb is their sum. A 34-bar band surrounds Comb. The two fills
 * shade between WM and Comb, split by the sign of DM, which is their difference.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_W_D_Percentage_Price_Osc_OC : FormulaBase
    {
        
        public Double N1;
        public Double N2;
        public Double N3;
        public Double N4;
        
        public HK_W_D_Percentage_Price_Osc_OC()
        {
            AddParam("N1", "60", "0", "500", "");
            AddParam("N2", "130", "0", "700", "");
            AddParam("N3", "12", "0", "100", "");
            AddParam("N4", "26", "0", "200", "");
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // An open of 100 and a close of 104 give A of 102, so the high and low play no part.
            FormulaData A = (this.O + this.C) / 2; A.Name = "A";
            FormulaData WM = (FormulaBase.EMA(A, N1) - FormulaBase.EMA(A, N2)) / FormulaBase.EMA(A, N2) * 100; WM.Name = "WM";
            WM.SetAttrs("Width2,ColorRed");
            FormulaData DM = (FormulaBase.EMA(A, N3) - FormulaBase.EMA(A, N4)) / FormulaBase.EMA(A, N2) * 100; DM.Name = "DM";
            FormulaData Comb = WM + DM; Comb.Name = "Comb";
            Comb.SetAttrs("Width2,ColorBlue");
            // The constant 0 becomes a flat zero-line series.
            FormulaData ZL = 0; ZL.Name = "ZL";
            ZL.SetAttrs("Width2,ColorBlack");
            // The band is Comb's 34-bar mean plus or minus 1.3185 times its 34-bar standard
            // deviation, so it widens as Comb varies more.
            FormulaData UpperZone = FormulaBase.MA(Comb, 34) + 1.3185 * FormulaBase.STD(Comb, 34); UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("width2,colorViolet");
            FormulaData LowerZone = FormulaBase.MA(Comb, 34) - 1.3185 * FormulaBase.STD(Comb, 34); LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("width2,colorViolet");
            FormulaData FILLCLOSE_A = FILLRGN((WM > Comb), WM, Comb); FILLCLOSE_A.SetAttrs("Brush#40FF0000");
            FormulaData FILLCLOSE_B = FILLRGN((WM < Comb), WM, Comb); FILLCLOSE_B.SetAttrs("Brush#400000FF");

            return new FormulaPackage(new FormulaData[] { WM,
                                                          Comb,
                                                          ZL,
                                                          UpperZone,
                                                          LowerZone,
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

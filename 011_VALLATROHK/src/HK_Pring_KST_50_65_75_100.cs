/*
 * Builds a KST from C with fixed periods 50, 65, 75 and 100, each ROR term smoothed by an EMA of
 * the same period and weighted 1 to 4 over 10. From it the code derives a band, four
 * sign-and-direction series, a two-bar signal and zero-line fills. The returned package holds only
 * these derived series, not KST or the Con conditions.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_50_65_75_100 : FormulaBase
    {
        public HK_Pring_KST_50_65_75_100()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;  

            FormulaData KST = (EMA((ROR((C), 50)), 50) * 1 + EMA((ROR((C), 65)), 65) * 2 + EMA((ROR((C), 75)), 75) * 3 + EMA((ROR((C), 100)), 100) * 4) / 10; KST.Name = "KST";
            // The band is the 34-bar MA of KST plus or minus 1.3185 times its 34-bar STD; an MA of
            // 2 and an STD of 1 give UZ 3.3185 and LZ 0.6815.
            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34) ; UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34) ; LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            FormulaData Con1 = (KST >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (KST < 0); Con2.Name = "Con2";
            FormulaData Con3 = (KST > REF(KST,1)); Con3.Name = "Con3";
            FormulaData Con4 = (KST < REF(KST,1)); Con4.Name = "Con4";
            // Con1 and Con2 split on the sign of KST, and Con3 and Con4 on its change from the
            // previous bar. Each series therefore keeps KST only on its own bars and NaN
            // elsewhere.
            FormulaData BullRise = (IF(((Con1) & (Con3)), KST, Double.NaN)) ; BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData BullFall = (IF(((Con1) & (Con4)), KST, Double.NaN)) ; BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData BearFall = (IF(((Con2) & (Con4)), KST, Double.NaN)) ; BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData BearRise = (IF(((Con2) & (Con3)), KST, Double.NaN)) ; BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");
            FormulaData Signal = MA(KST, 2) ; Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData I16A = (FILLRGN((1),(BullRise),(0))); I16A.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData I19B = (FILLRGN((1),(BullFall),(0))); I19B.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData I22C = (FILLRGN((1),(BearFall),(0))); I22C.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData I25D = (FILLRGN((1),(BearRise),(0))); I25D.SetAttrs("ExtendLR,Brush#50FF0000");
            
            return new FormulaPackage(new [] {UZ, LZ, BullRise, BullFall, BearFall, BearRise, Signal, I16A, I19B, I22C, I25D}, "");
        }

        public override string LongName
        {
            get { return "KST";}
        }

        public override string Description
        {
            get { return "";}
        }
    }
    }

/*
 * Builds a short-period KST from C, using ROR periods 9, 12, 18 and 24 smoothed by EMAs of 6, 6, 6
 * and 9. From it the code derives a band, four sign-and-direction series, a two-bar signal and
 * zero-line fills. Run stores the provider, computes each series from those before it and returns
 * the display series.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24 : FormulaBase
    {
        public HK_Pring_KST_9_12_18_24()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider passed to this run before any series is built, so every
            // expression below is evaluated after it is set.
            DataProvider = DP;  

            FormulaData KST = (EMA((ROR((C), 9)), 6) * 1 + EMA((ROR((C), 12)), 6) * 2 + EMA((ROR((C), 18)), 6) * 3 + EMA((ROR((C), 24)), 9) * 4) / 10; KST.Name = "KST";
            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34) ; UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34) ; LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // A KST of exactly 0 satisfies Con1, so it can only be drawn in BullRise or BullFall.
            FormulaData Con1 = (KST >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (KST < 0); Con2.Name = "Con2";
            FormulaData Con3 = (KST > REF(KST,1)); Con3.Name = "Con3";
            FormulaData Con4 = (KST < REF(KST,1)); Con4.Name = "Con4";
            FormulaData BullRise = (IF(((Con1) & (Con3)), KST, Double.NaN)) ; BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData BullFall = (IF(((Con1) & (Con4)), KST, Double.NaN)) ; BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData BearFall = (IF(((Con2) & (Con4)), KST, Double.NaN)) ; BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData BearRise = (IF(((Con2) & (Con3)), KST, Double.NaN)) ; BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");
            FormulaData Signal = MA(KST, 2) ; Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            // Each fill takes a constant 1 as its condition and pairs one of the four
            // sign-and-direction series with 0 as its bounds.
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

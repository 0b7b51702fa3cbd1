/*
 * Builds a fixed-period KST series from C as a weighted mean of four EMA-smoothed ROR terms. From
 * KST it derives a band, four sign-and-direction series, a two-bar signal and zero-line fills. Run
 * builds each series from the ones before it and returns the display series in one package. KST
 * itself and the Con conditions are intermediates and are not returned.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_39_52_78_104 : FormulaBase
    {
        /// <summary>
        /// Registers no parameters, so every period used by Run is fixed in the code.
        /// </summary>
        public HK_Pring_KST_39_52_78_104()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;  

            // The weights 1, 2, 3 and 4 sum to 10, so dividing by 10 gives a weighted mean; if the
            // four EMA terms were 1, 2, 3 and 4, KST = (1+4+9+16)/10 = 3.
            FormulaData KST = (EMA((ROR((C), 39)), 26) * 1 + EMA((ROR((C), 52)), 26) * 2 + EMA((ROR((C), 78)), 26) * 3 + EMA((ROR((C), 104)), 39) * 4) / 10; KST.Name = "KST";
            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34) ; UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34) ; LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            FormulaData Con1 = (KST >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (KST < 0); Con2.Name = "Con2";
            // When KST equals its previous value neither Con3 nor Con4 holds, so none of the four
            // series below has a value on that bar.
            FormulaData Con3 = (KST > REF(KST,1)); Con3.Name = "Con3";
            FormulaData Con4 = (KST < REF(KST,1)); Con4.Name = "Con4";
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

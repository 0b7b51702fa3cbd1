/*
 * Computes a KST from a selectable price series and plots it with a band, four sign-and-direction
 * series, a signal line and several fills. The constructor registers six inputs by name. Run
 * builds Price from TYPE1, then KST from Price and N1 to N4, then every later series from KST, and
 * returns them in one package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_4 : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double SN;
        public double TYPE1;

        public HK_Pring_KST_4()
        {
            // Each input is registered by name with string values; Run reads the N1 to N4, SN and
            // TYPE1 fields.
            AddParam("N1", "10", "2", "1000","");
            AddParam("N2", "13", "3", "1000","");
            AddParam("N3", "15", "4", "1000","");
            AddParam("N4", "20", "5", "1000","");
            AddParam("SN", "2", "0", "100","");
            AddParam("Type1", "5", "1", "8","");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;  

            // TYPE1 values 1 to 7 select OPEN, HIGH, LOW, CLOSE, (OPEN+CLOSE)/2, (HIGH+LOW)/2 and
            // (HIGH+LOW+CLOSE)/3; any other value, such as 8 or 5.5, falls through to the
            // four-price average. With TYPE1 = 5, OPEN 10 and CLOSE 12 give Price 11.
            FormulaData Price = (IF((TYPE1==1), OPEN,IF((TYPE1==2) ,HIGH,IF((TYPE1==3) ,LOW,IF((TYPE1==4), CLOSE,IF((TYPE1==5), (OPEN+CLOSE)/2, IF((TYPE1==6), (HIGH+LOW)/2, IF((TYPE1==7), (HIGH+LOW+CLOSE)/3, ((OPEN+HIGH+LOW+CLOSE)/4)))))))))  ; Price.Name = "Price";
            // Each term smooths its ROR with an EMA of the same period, and the weights 1 to 4 sum
            // to 10; with N1 to N4 at 10, 13, 15 and 20 those are the four periods.
            FormulaData KST = (EMA((ROR(Price, N1)), N1) * 1 + EMA((ROR(Price, N2)), N2) * 2 + EMA((ROR(Price, N3)), N3) * 3 + EMA((ROR(Price, N4)), N4) * 4) / 10; KST.Name = "KST";
            FormulaData Signal = (MA(KST,SN)) ; Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData MXD = (MAX(new[] {KST, Signal})) ; MXD.Name = "MXD";
            FormulaData MND = (MIN(new[] {KST, Signal})) ; MND.Name = "MND";
            FormulaData UZ = MA(KST, 34) + 1.3185 * STD(KST, 34) ; UZ.Name = "UZ"; UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(KST, 34) - 1.3185 * STD(KST, 34) ; LZ.Name = "LZ"; LZ.SetAttrs("width2,ColorViolet");
            // Zero counts as Con1, so a KST of exactly 0 can only go to a Bull series, never a
            // Bear one.
            FormulaData Con1 = (KST >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (KST < 0); Con2.Name = "Con2";
            FormulaData Con3 = (KST > REF(KST,1)); Con3.Name = "Con3";
            FormulaData Con4 = (KST < REF(KST,1)); Con4.Name = "Con4";
            // For a non-NaN KST that differs from a non-NaN previous value, exactly one of these
            // four series holds KST and the other three hold NaN; a bar equal to its predecessor
            // is NaN in all four.
            FormulaData BullRise = (IF(((Con1) & (Con3)), KST, Double.NaN)) ; BullRise.Name = "BullRise"; BullRise.SetAttrs("partline,Width2,ColorLime");
            FormulaData BullFall = (IF(((Con1) & (Con4)), KST, Double.NaN)) ; BullFall.Name = "BullFall"; BullFall.SetAttrs("partline,Width2,ColorGreen");
            FormulaData BearFall = (IF(((Con2) & (Con4)), KST, Double.NaN)) ; BearFall.Name = "BearFall"; BearFall.SetAttrs("partline,Width2,ColorDarkRed");
            FormulaData BearRise = (IF(((Con2) & (Con3)), KST, Double.NaN)) ; BearRise.Name = "BearRise"; BearRise.SetAttrs("partline,Width2,ColorRed");
            Signal = MA(KST,(2)) ; Signal.Name = "Signal"; Signal.SetAttrs("Width2,ColorBlue");
            FormulaData I16A = (FILLRGN((1),(BullRise),(0))); I16A.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData I19B = (FILLRGN((1),(BullFall),(0))); I19B.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData I22C = (FILLRGN((1),(BearFall),(0))); I22C.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData I25D = (FILLRGN((1),(BearRise),(0))); I25D.SetAttrs("ExtendLR,Brush#50FF0000");
            // Bars where KST equals Signal satisfy neither condition, so neither of these two
            // fills covers them.
            FormulaData I28E = (FILLRGN((KST > Signal),(KST),(Signal))); I28E.SetAttrs("Brush#FF0000FF");
            FormulaData I31F = (FILLRGN((KST < Signal),(KST),(Signal))); I31F.SetAttrs("Brush#FFFF0000");
            
            return new FormulaPackage(new [] {Signal, UZ, LZ, BullRise, BullFall, BearFall, BearRise, Signal, I16A, I19B, I22C, I25D, I28E, I31F}, "");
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

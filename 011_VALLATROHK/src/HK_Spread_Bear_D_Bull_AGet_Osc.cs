/*
 * Plots an oscillator of the ratio of two weighted closing prices, with a signal line, a
 * four-state histogram and bands. Run divides SYM2's weighted close by SYM1's weighted close,
 * subtracts a slow EMA of that ratio from a fast one to get Data1, and smooths Data1 into Data2.
 * The sign of Data1 and its change from the previous bar pick one of four histogram series, each
 * drawn to the smaller or larger of Data1 and Data2. Bands come from a 34-bar EMA and standard
 * deviation of Data1, and fills shade the histograms and the side Data1 is on relative to Data2.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Spread_Bear_D_Bull_AGet_Osc : FormulaBase
    {
        // <param name="N1" default="5" min="0" max="500" />
        // <param name="N2" default="17" min="0" max="500" />
        // <param name="N3" default="5" min="0" max="500" />

        //<param name="Sym1" default="TQQQ"  type="string" />
        //<param name="Sym2" default="SQQQ"  type="string" />

        //<param name="Weight1" default="1" min="0" max="100" />
        //<param name="Weight2" default="1" min="0" max="100" />
        public double N1; public double N2; public double N3; public string SYM1 = ""; public string SYM2 = ""; public double WEIGHT1; public double WEIGHT2;
        
        public HK_Spread_Bear_D_Bull_AGet_Osc()
            : base()
        {
            // N1 and N2 are the fast and slow EMA periods of the ratio, and N3 smooths their
            // difference into the signal line.
            this.AddParam("N1", "5", "0", "500");
            this.AddParam("N2", "17", "0", "500");
            this.AddParam("N3", "5", "0", "500");

            // Sym1 is the denominator of the ratio and Sym2 the numerator. The weights scale each
            // close first.
            this.AddParam("Sym1", "TQQQ", FormulaParamType.TEXT);
            this.AddParam("Sym2", "SQQQ", FormulaParamType.TEXT);

            this.AddParam("Weight1", "1", "0", "100");
            this.AddParam("Weight2", "1", "0", "100");
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set before FML so the symbol lookups use DP.
            this.DataProvider = DP;

            FormulaData Bull = this.FML(SYM1, "C") * WEIGHT1;
            Bull.Name = "Bull";
            FormulaData Bear = this.FML(SYM2, "C") * WEIGHT2;
            Bear.Name = "Bear";


            FormulaData A = Bear / Bull; A.Name = "A"; A.SetAttrs("Width2,ColorBlue");

            // Data1 is positive when the fast EMA is above the slow one. For example, EMAs of 0.42
            // and 0.40 give 0.02.
            FormulaData Data1 = EMA(A, N1) - EMA(A, N2); Data1.Name = "Data1";

            FormulaData Data2 = EMA(Data1, N3); Data2.Name = "Data2" ; Data2.SetAttrs("colorBlue");
            
            // Each bar takes the larger (MXD) or smaller (MND) of Data1 and Data2. The histograms
            // draw to these.
            FormulaData MXD = MAX(Data1, Data2); MXD.Name = "MXD";
            FormulaData MND = MIN(Data1, Data2); MND.Name = "MND";


            FormulaData Con1 = Data1 >= 0; Con1.Name = "Con1";
            FormulaData Con2 = Data1 < 0; Con2.Name = "Con2";
            // Con3 and Con4 compare Data1 with its previous bar, so an unchanged Data1 sets
            // neither and all four histograms are 0 on that bar.
            FormulaData Con3 = Data1 > REF(Data1, 1); Con3.Name = "Con3";
            FormulaData Con4 = Data1 < REF(Data1, 1); Con4.Name = "Con4";




            // Con1 and Con2 are complementary, so at most one histogram is nonzero. Above zero it
            // reaches MND and below zero MXD. For example, a Data1 of 0.02 rising from 0.015, with
            // a Data2 of 0.018, gives a BullRise of 0.018.
            FormulaData BullRise = IF(Con1 & Con3 , MND, 0) ; BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4 , MND, 0) ; BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4 , MXD, 0) ; BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3 , MXD, 0) ; BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");


            // The period is fixed at 34 rather than taken from a parameter, and the bands sit
            // 1.3185 standard deviations of Data1 either side of its 34-bar EMA.
            FormulaData Upper = EMA(Data1, 34) + 1.3185 * STD(Data1, 34) ; Upper.Name = "Upper"; Upper.SetAttrs("Width2,colorViolet");
            FormulaData Lower = EMA(Data1, 34) - 1.3185 * STD(Data1, 34) ; Lower.Name = "Lower"; Lower.SetAttrs("Width2,ColorViolet");

            // The condition is the constant 1, so every bar of each histogram series is shaded
            // with its own brush.
            FormulaData C1 = FILLRGN(1, BullRise) ; C1.SetAttrs("ExtendLR,Brush#5000FF00"); 
            FormulaData C2 = FILLRGN(1, BullFall) ; C2.SetAttrs("ExtendLR,Brush#50006400"); 

            FormulaData C3 = FILLRGN(1, BearRise) ; C3.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData C4 = FILLRGN(1, BearFall) ; C4.SetAttrs("ExtendLR,Brush#50FF0000");

            // C5 shades where Data1 is above its signal and C6 where it is below. Bars where the
            // two are equal get neither.
            FormulaData C5 = FILLRGN(Data1 > Data2, Data1, Data2); C5.SetAttrs("Brush#850000FF");
            FormulaData C6 = FILLRGN(Data1 < Data2, Data1, Data2); C6.SetAttrs("Brush#90FF0000");

            // Data1 is not output as a line. It shows only as one edge of the C5 and C6 fills.
            return new FormulaPackage(new FormulaData[] {Data2,BullRise, BullFall, BearFall, BearRise,Upper,Lower,C1,C2,C3,C4,C5,C6 }, "");
        }

        

        public override string LongName { get { return "Osc"; } }

        public override string Description { get { return ""; } }
    }
}

/*
 * Builds an oscillator from a weighted ratio of two symbols: Data1 is an N1-period EMA of the
 * ratio minus an N2-period EMA, and Data2 smooths Data1 again over N3. Run splits each bar into
 * four histogram series by Data1's sign and its change from the previous bar. It adds a band
 * around a 34-bar EMA of Data1, and fills shade the histograms down to zero and the gap between
 * Data1 and Data2.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Spread_Bull_D_Bear_AGet_Osc : FormulaBase
    {
        // Users can add publicly visible variables to be used in the formula.
        // These variables should be given default values in the constructor.
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public double WEIGHT1;
        public double WEIGHT2;

        public HK_Spread_Bull_D_Bear_AGet_Osc()
        {
            base.AddParam("N1", "5", "0", "500", "", FormulaParamType.Integer);
            base.AddParam("N2", "17", "0", "500", "", FormulaParamType.Integer);
            base.AddParam("N3", "5", "0", "500", "", FormulaParamType.Integer);
            base.AddParam("Sym1", "TQQQ", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "SQQQ", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Weight1", "1", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("Weight2", "1", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //below is boilerplate code, do not remove.
            this.DataProvider = DP;

            FormulaData Bull = FML(SYM1, "C") * WEIGHT1; Bull.Name = "Bull";
            FormulaData Bear = FML(SYM2, "C") * WEIGHT2; Bear.Name = "Bear";
            FormulaData A = Bull / Bear; A.Name = "A"; A.SetAttrs("Width2,ColorBlue");
            FormulaData Data1 = EMA(A, N1) - EMA(A, N2); Data1.Name = "Data1";
            FormulaData Data2 = EMA(Data1, N3); Data2.Name = "Data2"; Data2.SetAttrs("colorBlue");
            FormulaData MXD = MAX(new FormulaData[] { Data1, Data2 }); MXD.Name = "MXD";
            FormulaData MND = MIN(new FormulaData[] { Data1, Data2 }); MND.Name = "MND";
            // When Data1 equals its previous value neither Con3 nor Con4 holds, so all four
            // histograms are 0 on that bar.
            FormulaData Con1 = Data1 >= 0; Con1.Name = "Con1";
            FormulaData Con2 = Data1 < 0; Con2.Name = "Con2";
            FormulaData Con3 = Data1 > REF(Data1, 1); Con3.Name = "Con3";
            FormulaData Con4 = Data1 < REF(Data1, 1); Con4.Name = "Con4";
            // Bullish bars stop at the smaller of Data1 and Data2 and bearish bars at the larger;
            // for example Data1=0.4, up from 0.35, with Data2=0.3 gives BullRise=0.3.
            FormulaData BullRise = IF(Con1 & Con3, MND, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, MND, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, MXD, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, MXD, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
            // The band uses a fixed 34-bar window that does not change with N1–N3.
            FormulaData Upper = EMA(Data1, 34) + 1.3185 * STD(Data1, 34); Upper.Name = "Upper"; Upper.SetAttrs("Width2,colorViolet");
            FormulaData Lower = EMA(Data1, 34) - 1.3185 * STD(Data1, 34); Lower.Name = "Lower"; Lower.SetAttrs("Width2,ColorViolet");

            // A condition of 1 fills every bar; because the sign tests and the change tests each
            // exclude one another, at most one histogram is nonzero per bar.
            FormulaData koB5 = FILLRGN(1, BullRise, 0); koB5.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData koB6 = FILLRGN(1, BullFall, 0); koB6.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData koB7 = FILLRGN(1, BearRise, 0); koB7.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData koB8 = FILLRGN(1, BearFall, 0); koB8.SetAttrs("ExtendLR,Brush#50FF0000");
            // Data1 is not returned, so it shows only as the edge of these two fills against
            // Data2.
            FormulaData koB9 = FILLRGN(Data1 > Data2, Data1, Data2); koB9.SetAttrs("Brush#850000FF");
            FormulaData koB10 = FILLRGN(Data1 < Data2, Data1, Data2); koB10.SetAttrs("Brush#90FF0000");


            // Return the data to be used in the chart.
            return new FormulaPackage(new FormulaData[] { Data2, BullRise, BullFall, BearFall, BearRise, Upper, Lower, koB5, koB6, koB7, koB8, koB9, koB10 }, "");
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}

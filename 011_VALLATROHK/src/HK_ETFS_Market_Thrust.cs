/*
 * Builds a momentum-style oscillator from four symbol series, plus two smoothed copies and four
 * shaded bands. Run reads the "C" series for SYM1 to SYM4 and forms one net value per bar from two
 * products. It averages that value over N1 bars and then averages the result again over N2 and N3
 * bars. The band logic compares the fast pair with the slow line. Run reads the fields directly,
 * so they need their values before it is called.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ETFS_Market_Thrust : FormulaBase
    {

        public double N1;

        public double N2;

        public double N3;

        public string SYM1 = "";

        public string SYM2 = "";

        public string SYM3 = "";

        public string SYM4 = "";


        public HK_ETFS_Market_Thrust()
        {
            base.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym3", "$AVVE", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym4", "$DVCE", "", "", "", FormulaParamType.Symbol);
            base.AddParam("N1", "10", "0", "100", "", FormulaParamType.Number);
            base.AddParam("N2", "4", "0", "100", "", FormulaParamType.Number);
            base.AddParam("N3", "34", "0", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData AA = base.FML(this.SYM1, "C");
            AA.Name = "AA";
            FormulaData AD = base.FML(this.SYM2, "C");
            AD.Name = "AD";
            FormulaData AV = base.FML(this.SYM3, "C");
            AV.Name = "AV";
            FormulaData AX = base.FML(this.SYM4, "C");
            AX.Name = "AX";
            // With AA 200, AV 5,000,000, AD 100 and AX 4,000,000, a bar gives (1,000,000,000 −
            // 400,000,000) / 1,000,000 = 600, so a steady run averages to 600. The sign follows
            // whichever product is larger. The divisor only rescales the value and does not change
            // where any crossover happens.
            FormulaData MT = FormulaBase.MA((AA * AV - AD * AX) / 1000000.0, this.N1);
            MT.Name = "MT";
            MT.SetAttrs("width2,ColorBlack");
            FormulaData AMT = FormulaBase.MA(MT, this.N2);
            AMT.Name = "AMT";
            AMT.SetAttrs("width2,ColorBlue");
            FormulaData AMT2 = FormulaBase.MA(MT, this.N3);
            AMT2.Name = "AMT2";
            AMT2.SetAttrs("Width2,ColorRed");
            // The comparisons are strict and opposite, so equal MT and AMT produce neither F1 nor
            // F2. Each call puts the upper line first.
            FormulaData F1 = base.FILLRGN(MT > AMT, MT, AMT);
            F1.SetAttrs("Brush#5000FFFF");
            FormulaData F2 = base.FILLRGN(MT < AMT, AMT, MT);
            F2.SetAttrs("Brush#504169E1");
            FormulaData MaxX = FormulaBase.MAX(new FormulaData[] { MT, AMT });
            MaxX.Name = "MaxX";
            FormulaData MinX = FormulaBase.MIN(new FormulaData[] { MT, AMT });
            MinX.Name = "MinX";
            // F3 needs both MT and AMT above AMT2, because their minimum must be. F4 needs both
            // below AMT2, because their maximum must be. A bar where AMT2 sits between them is
            // left unshaded by both.
            FormulaData F3 = base.FILLRGN(MinX > AMT2, MinX, AMT2);
            F3.SetAttrs("Brush#4098FB98");
            FormulaData F4 = base.FILLRGN(MaxX < AMT2, MaxX, AMT2);
            F4.SetAttrs("Brush#20FF0000");
            base.SETTEXTVISIBLE(MT, false);
            base.SETTEXTVISIBLE(AMT, false);
            base.SETTEXTVISIBLE(AMT2, false);
            // The package returns the three lines and then the four fills; MaxX and MinX are built
            // only for the conditions above.
            return new FormulaPackage(new FormulaData[] { MT, AMT, AMT2, F1, F2, F3, F4 }, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}

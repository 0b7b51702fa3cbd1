/*
 * Compares moving averages of the Heikin-Ashi open and close at two speeds, N1 and N2, and shades
 * the gap between each pair. The colour of the shading shows whether the averaged close is above
 * or below the averaged open. The constructor registers both periods as parameters. Run binds the
 * provider, builds each pair with its two fills, and returns eight series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Double_OC : FormulaBase
    {
        public double N1;
        public double N2;
        public HK_HA_Double_OC()
        {
            // For both periods, the first number is the starting period and the next two bound it.
            base.AddParam(nameof (N1), "4", "2", "100", "", FormulaParamType.NONE);
            base.AddParam(nameof (N2), "8", "4", "200", "", FormulaParamType.NONE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData haClose = this.STOCKHEIKINASHI;
            haClose.Name = "HC";
            FormulaData haOpen = haClose["O"];
            haOpen.Name = "HO";
            ( haClose["H"]).Name = "HH";
            ( haClose["L"]).Name = "HL";
            // Open and close are averaged separately over the same period. This is so that their
            // crossing marks a change in which side of the candle body leads.
            FormulaData openAverage1 = FormulaBase.MA(haOpen, this.N1);
            openAverage1.Name = "M1O";
            openAverage1.SetAttrs("ColorRed");
            FormulaData closeAverage1 = FormulaBase.MA(haClose, this.N1);
            closeAverage1.Name = "M1C";
            closeAverage1.SetAttrs("ColorGreen");
            // In both fills the higher average is passed first: the close average when the close
            // leads, the open average when the open leads. The two strict comparisons leave bars
            // where the averages are equal unshaded.
            FormulaData bullFill1 = this.FILLRGN(openAverage1 < closeAverage1, closeAverage1, openAverage1);
            bullFill1.SetAttrs("Brush#70FFD700");
            FormulaData bearFill1 = this.FILLRGN(openAverage1 > closeAverage1, openAverage1, closeAverage1);
            bearFill1.SetAttrs("Brush#70FF00FF");
            // Repeats the same open/close pair and fills for the slower period N2.
            FormulaData openAverage2 = FormulaBase.MA(haOpen, this.N2);
            openAverage2.Name = "M2O";
            openAverage2.SetAttrs("ColorBlue");
            FormulaData closeAverage2 = FormulaBase.MA(haClose, this.N2);
            closeAverage2.Name = "M2C";
            closeAverage2.SetAttrs("ColorBlack");
            FormulaData bullFill2 = this.FILLRGN(openAverage2 < closeAverage2, closeAverage2, openAverage2);
            bullFill2.SetAttrs("Brush#7000FFFF");
            FormulaData bearFill2 = this.FILLRGN(openAverage2 > closeAverage2, openAverage2, closeAverage2);
            bearFill2.SetAttrs("Brush#700000FF");
            return new FormulaPackage(new FormulaData[8]
            {
                openAverage1,
                closeAverage1,
                bullFill1,
                bearFill1,
                openAverage2,
                closeAverage2,
                bullFill2,
                bearFill2
            }, "");
        }

        public override string LongName => "MA's";

        public override string Description => "";
    }
}

/*
 * Draws four moving averages of the Heikin-Ashi open/close midpoint and shades the space between
 * each pair of neighbouring averages. The four periods come from the fields N1 to N4, which the
 * constructor registers as parameters and Run reads. Run first binds the data provider, then
 * derives the midpoint and the four averages from it. Each adjacent pair gets two fills whose
 * colour depends on which average is on top. The ten series go back in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_Dots_Painted : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Each field is registered under its own name; the first number given (5, 20, 60, 120) is
        /// the starting period and the next two bound it.
        /// </summary>
        public HK_HA_Dots_Painted()
        {
            base.AddParam(nameof (N1), "5", "2", "200", "", FormulaParamType.NONE);
            base.AddParam(nameof (N2), "20", "4", "250", "", FormulaParamType.NONE);
            base.AddParam(nameof (N3), "60", "8", "300", "", FormulaParamType.NONE);
            base.AddParam(nameof (N4), "120", "16", "350", "", FormulaParamType.NONE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set before STOCKHEIKINASHI is read, because the candle series
            // are drawn from it.
            this.DataProvider = DP;
            FormulaData haClose = this.STOCKHEIKINASHI;
            haClose.Name = "HC";
            FormulaData haOpen = haClose["O"];
            haOpen.Name = "HO";
            ( haClose["H"]).Name = "HH";
            ( haClose["L"]).Name = "HL";
            // Midpoint of the Heikin-Ashi body: open 10 and close 12 give 11.
            FormulaData price = (haOpen + haClose) / (FormulaData) 2.0;
            price.Name = "Price";
            // All four averages use the same midpoint series and differ only in period, so with
            // the default periods SMA1 is the fastest and SMA4 the slowest.
            FormulaData sma1 = FormulaBase.MA(price, this.N1);
            sma1.Name = "SMA1";
            sma1.SetAttrs("Width2,ColorGreen");
            FormulaData sma2 = FormulaBase.MA(price, this.N2);
            sma2.Name = "SMA2";
            sma2.SetAttrs("Width2,ColorRed");
            FormulaData sma3 = FormulaBase.MA(price, this.N3);
            sma3.Name = "SMA3";
            sma3.SetAttrs("Width2,ColorBlue");
            FormulaData sma4 = FormulaBase.MA(price, this.N4);
            sma4.Name = "SMA4";
            sma4.SetAttrs("Width2,ColorBlack");
            // Each pair gets one fill for "faster above slower" and one for "faster below". Both
            // tests are strict, so bars where the two averages are equal get no shading.
            FormulaData fill12Up = this.FILLRGN(sma1 > sma2, sma1, sma2);
            fill12Up.SetAttrs("Brush#3000FF00");
            FormulaData fill12Down = this.FILLRGN(sma1 < sma2, sma1, sma2);
            fill12Down.SetAttrs("Brush#50008000");
            FormulaData fill23Up = this.FILLRGN(sma2 > sma3, sma2, sma3);
            fill23Up.SetAttrs("Brush#30FA8072");
            FormulaData fill23Down = this.FILLRGN(sma2 < sma3, sma2, sma3);
            fill23Down.SetAttrs("Brush#50FF0000");
            FormulaData fill34Up = this.FILLRGN(sma3 > sma4, sma3, sma4);
            fill34Up.SetAttrs("Brush#2000FFFF");
            FormulaData fill34Down = this.FILLRGN(sma3 < sma4, sma3, sma4);
            fill34Down.SetAttrs("Brush#504169E1");
            // The four lines come before the six fills in the package.
            return new FormulaPackage(new FormulaData[10]
            {
                sma1,
                sma2,
                sma3,
                sma4,
                fill12Up,
                fill12Down,
                fill23Up,
                fill23Down,
                fill34Up,
                fill34Down
            }, "");
        }

        public override string LongName => "MA's";

        public override string Description => "";
    }
}

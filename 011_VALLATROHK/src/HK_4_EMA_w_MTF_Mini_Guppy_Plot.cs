/*
 * Plots twelve exponential averages of the open/close midpoint in three groups of four, coloured
 * green, red and blue. It shades each group's envelope between its highest and lowest average on
 * every bar. N1–N4 feed the green group, N5–N8 the red group and N9–N12 the blue group. All twelve
 * lines and the three fills are returned together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_4_EMA_w_MTF_Mini_Guppy_Plot : FormulaBase
    {
        /// <summary>
        /// Lengths read by Run; each AddParam call gives a name, a default length and two bounds,
        /// e.g. N1 defaults to 3 within 0 to 200.
        /// </summary>
        public double N1, N2, N3, N4, N5, N6, N7, N8, N9, N10, N11, N12;

        public HK_4_EMA_w_MTF_Mini_Guppy_Plot()
        {
            AddParam("N1", "3", "0", "200");
            AddParam("N10", "120", "0", "650");
            AddParam("N11", "180", "0", "700");
            AddParam("N12", "240", "0", "750");
            AddParam("N2", "6", "0", "250");
            AddParam("N3", "9", "0", "300");
            AddParam("N4", "12", "0", "350");
            AddParam("N5", "15", "0", "400");
            AddParam("N6", "30", "0", "450");
            AddParam("N7", "45", "0", "500");
            AddParam("N8", "60", "0", "550");
            AddParam("N9", "60", "0", "600");
        }

        public override string LongName { get { return "Plot"; } }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            #region ==============[   OUTPUT VARIABLES   ]==============
            // Midpoint of open and close, e.g. O=10 and C=12 gives 11; every average in this
            // formula is taken of this one series.
            FormulaData Price = (O + C) / 2; Price.Name = "Price";
            FormulaData D1 = EMA(Price, N1); D1.Name = "D1"; D1.SetAttrs("Width2,ColorGreen");
            FormulaData D2 = EMA(Price, N2); D2.Name = "D2"; D2.SetAttrs("Width2,ColorGreen");
            FormulaData D3 = EMA(Price, N3); D3.Name = "D3"; D3.SetAttrs("Width2,ColorGreen");
            FormulaData D4 = EMA(Price, N4); D4.Name = "D4"; D4.SetAttrs("Width2,ColorGreen");

            FormulaData W1 = EMA(Price, N5); W1.Name = "W1"; W1.SetAttrs("Width2,ColorRed");
            FormulaData W2 = EMA(Price, N6); W2.Name = "W2"; W2.SetAttrs("Width2,ColorRed");
            FormulaData W3 = EMA(Price, N7); W3.Name = "W3"; W3.SetAttrs("Width2,ColorRed");
            FormulaData W4 = EMA(Price, N8); W4.Name = "W4"; W4.SetAttrs("Width2,ColorRed");

            FormulaData Md1 = EMA(Price, N9); Md1.Name = "Md1"; Md1.SetAttrs("Width2,ColorBlue");
            FormulaData Md2 = EMA(Price, N10); Md2.Name = "Md2"; Md2.SetAttrs("Width2,ColorBlue");
            FormulaData Md3 = EMA(Price, N11); Md3.Name = "Md3"; Md3.SetAttrs("Width2,ColorBlue");
            FormulaData Md4 = EMA(Price, N12);  Md4.Name = "Md4"; Md4.SetAttrs("Width2,ColorBlue");

            // Nested pairwise MAX yields the top of the four green averages on each bar, e.g. 10,
            // 12, 11 and 9 give 12, and MinN1 gives 9, so the green band spans 9 to 12.
            FormulaData MaxX1 = MAX(D1, MAX(D2, MAX(D3, D4))); MaxX1.Name = "MaxX1";
            FormulaData MinN1 = MIN(D1, MIN(D2, MIN(D3, D4))); MinN1.Name = "MinN1";

            FormulaData MaxX2 = MAX(W1, MAX(W2, MAX(W3, W4))); MaxX2.Name = "MaxX2";
            FormulaData MinN2 = MIN(W1, MIN(W2, MIN(W3, W4))); MinN2.Name = "MinN2";

            FormulaData MaxX3 = MAX(Md1, MAX(Md2, MAX(Md3, Md4))); MaxX3.Name = "MaxX3";
            FormulaData MinN3 = MIN(Md1, MIN(Md2, MIN(Md3, Md4))); MinN3.Name = "MinN3";

            // A constant condition of 1 makes each fill apply on every bar, shading between the
            // group's max and min whichever average is on top.
            FormulaData Fill1 = FILLRGN((FormulaData)1, MaxX1, MinN1); Fill1.SetAttrs("Brush#15008000");
            FormulaData Fill2 = FILLRGN((FormulaData)1, MaxX2, MinN2); Fill2.SetAttrs("Brush#15FF0000");
            FormulaData Fill3 = FILLRGN((FormulaData)1, MaxX3, MinN3); Fill3.SetAttrs("Brush#150000FF");
            #endregion

            return new FormulaPackage(new[] { D1, D2, D3, D4, W1, W2, W3, W4, Md1, Md2, Md3, Md4, Fill1, Fill2, Fill3 }, "");
        }
    }
}

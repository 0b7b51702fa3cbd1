/*
 * Draws nine ATR-scaled bands and three midpoint ribbons with their fills, and returns nothing
 * else. Run sets DataProvider before building any series. Each band is Base plus or minus a fixed
 * multiple of TR, and each ribbon pairs an average of (OPEN + CLOSE) / 2 with its own N2-bar
 * smoothing. The constructor registers the four lengths, each with a range of 0 to 100, under the
 * names of the fields Run reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// This draws the same bands and ribbons as DALDARA_HK_BF_Trends_w_ATR_Bands, but without the
    /// overlap and separation zones or the bar colouring. Any change to the shared calculations
    /// needs making in both files.
    /// </summary>
    [UserCategory("HK")]
    public class HK_BF_Trends: FormulaBase
    {

        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_BF_Trends()
        {
            

            AddParam("N1", "3", "0", "100", "", FormulaParamType.Normal);
            AddParam("N2", "5", "0", "100", "", FormulaParamType.Normal);
            AddParam("N3", "10", "0", "100", "", FormulaParamType.Normal);
            AddParam("N4", "40", "0", "100", "", FormulaParamType.Normal);


        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            base.DataProvider = DP;

            FormulaData Mid = SMA((OPEN + CLOSE) / 2, N4);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");

            FormulaData Base = (Mid).Clone();
            Base.Name = "Base";

            // TR averages ATR(30) over 60 bars, and it is the unit that every band offset
            // multiplies.
            FormulaData A = 1 * ATR(30);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // The offsets are 1.618, 2.618, 4.25 and 6.85 TR on each side. With Base 50 and TR
            // 0.5, the outermost pair sits at 53.425 and 46.575.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);



            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen copies Base, which copies Mid, so the centre line is the N4-bar midpoint
            // average.
            FormulaData Cen = (Base).Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);


            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);






            // MA3 is computed exactly like Mid, so the long ribbon's main line lies on the band
            // centre.
            FormulaData MA3 = SMA((OPEN + CLOSE) / 2, N4);
            MA3.Name = "MA3";
            MA3.SetAttrs("Width2,ColorBlue");

            FormulaData MA3A = SMA(MA3, N2);
            MA3A.Name = "MA3A";
            MA3A.SetAttrs("width2,ColorRed");

            // Strict > in both fills leaves a bar unshaded when MA3 equals MA3A.
            FormulaData MA3U = FILLRGN(MA3 > MA3A, MA3, MA3A);
            MA3U.SetAttrs("Brush#150000FF");

            FormulaData MA3D = FILLRGN(MA3A > MA3, MA3A, MA3);
            MA3D.SetAttrs("Brush#15FF0000");

            FormulaData MA2 = SMA((OPEN + CLOSE) / 2, N3);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorBlue");

            FormulaData MA2A = SMA(MA2, N2);
            MA2A.Name = "MA2A";
            MA2A.SetAttrs("width2,ColorRed");

            FormulaData MA2U = FILLRGN(MA2 > MA2A, MA2, MA2A);
            MA2U.SetAttrs("Brush#300000FF");

            FormulaData MA2D = FILLRGN(MA2A > MA2, MA2A, MA2);
            MA2D.SetAttrs("Brush#30FF0000");

            // The short, medium and long roles of N1, N3 and N4 hold only while N1 < N3 < N4, as
            // with the defaults 3, 10 and 40.
            FormulaData MA1 = SMA((OPEN + CLOSE) / 2, N1);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");

            FormulaData MA1A = SMA(MA1, N2);
            MA1A.Name = "MA1A";
            MA1A.SetAttrs("width2,ColorRed");

            FormulaData MA1U = FILLRGN(MA1 > MA1A, MA1, MA1A);
            MA1U.SetAttrs("Brush#600000FF");

            FormulaData MA1D = FILLRGN(MA1A > MA1, MA1A, MA1);
            MA1D.SetAttrs("Brush#60FF0000");

            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA1A, false);
            SETTEXTVISIBLE(MA2, false);
            SETTEXTVISIBLE(MA2A, false);
            SETTEXTVISIBLE(MA3, false);
            SETTEXTVISIBLE(MA3A, false);



            // Only the bands, ribbon lines and ribbon fills are returned. Mid, Base, A and TR are
            // built but not listed.
            return new FormulaPackage(new[] { UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
                                              MA3,MA3A,MA3U,MA3D,MA2,MA2A,MA2U,MA2D,MA1,
                                              MA1A,MA1U,MA1D}, "");

        }
        /// <summary>
        /// This LongName is the same one DALDARA_HK_BF_Trends_w_ATR_Bands returns.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "MA";
            }
        }
        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }
}

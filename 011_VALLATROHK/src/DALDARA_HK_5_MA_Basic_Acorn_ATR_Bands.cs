/*
 * Builds a price overlay from the bars in the data provider. It draws five moving averages of the
 * close, with shading between each neighbouring pair, and four pairs of bands around the 100-bar
 * average, set at multiples of a smoothed ATR. It also draws four step lines that jump to the
 * upper or lower band, and bar series that recolour candles according to the DALDARA mode. Run
 * does all of this in one pass: it stores the provider first, derives each series from earlier
 * ones, and returns the drawn series together in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    #region Class Declaration
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_Acorn_ATR_Bands : FormulaBase
    {
        #region Properties
        /// <summary>
        /// Run compares this with 1, 2, 3 and 4, so each value switches on one group of AA bar
        /// series. The value 0 matches none of them, which leaves every AA series empty.
        /// </summary>
        public double DALDARA;
        #endregion

        #region Constructor
        public DALDARA_HK_5_MA_Basic_Acorn_ATR_Bands()
        {
            // DALDARA selects the bar-colouring mode: 0 draws no coloured bars, 1 to 4 each enable one
            // group of four or six bar series below. Only the values 0 to 4 are accepted.
            AddParam("DALDARA", "1", "0", "4", "",FormulaParamType.Integer);
        }
        #endregion


        #region Run Method 
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, so that CLOSE, EMA, MA and ATR
            // below all read this provider's bars.
            DataProvider = DP;
            //----------------------------------------------

            FormulaData M1 = EMA(CLOSE, 5);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");

            // M1 and M2 are exponential averages over 5 and 9 bars, while M3 to M5 are simple
            // averages over 20, 50 and 100 bars. The fills S1 to S8 shade between each adjacent
            // pair.
            FormulaData M2 = EMA(CLOSE, 9);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");

            FormulaData M3 = MA(CLOSE, 20);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");

            FormulaData M4 = MA(CLOSE, 50);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");

            FormulaData M5 = MA(CLOSE, 100);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");

            // Mx and Mn are the bar-by-bar higher and lower of the two exponential averages, and
            // only mode 3 uses them. For example, M1 = 10.2 and M2 = 10.5 give Mx = 10.5 and Mn =
            // 10.2.
            FormulaData Mx = MAX(M1, M2);
            Mx.Name = "Mx";


            FormulaData Mn = MIN(M1, M2);
            Mn.Name = "Mn";

            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);

            // Each pair of fills covers the same two lines, split by which line is on top so the
            // two cases get different brushes. On a bar where the two lines are exactly equal,
            // neither condition holds and that bar stays unfilled.
            FormulaData S1 = FILLRGN((M1 > M2), M1, M2);
            S1.SetAttrs("Brush#20008000");

            FormulaData S2 = FILLRGN((M1 < M2), M1, M2);
            S2.SetAttrs("Brush#50008000");


            FormulaData S3 = FILLRGN((M2 > M3), M2, M3);
            S3.SetAttrs("Brush#20FF0000");


            FormulaData S4 = FILLRGN((M2 < M3), M2, M3);
            S4.SetAttrs("Brush#50FF0000");

            FormulaData S5 = FILLRGN((M3 > M4), M3, M4);
            S5.SetAttrs("Brush#200000FF");

            FormulaData S6 = FILLRGN((M3 < M4), M3, M4);
            S6.SetAttrs("Brush#500000FF");

            FormulaData S7 = FILLRGN((M4 > M5), M4, M5);
            S7.SetAttrs("Brush#20FF8000");

            FormulaData S8 = FILLRGN((M4 < M5), M4, M5);
            S8.SetAttrs("Brush#50FF8000");


            // Base, the 100-bar simple average, is the centre from which every band below is
            // offset.
            FormulaData Base = M5.Clone();
            Base.Name = "Base";



            // A scales the 50-bar ATR by 1.3, and TR averages A over 100 bars, so the band width
            // changes slowly. With TR = 2.0 the offsets are 3.236, 5.236, 8.5 and 13.7 for bands 1
            // to 4.
            FormulaData A = 1.3 * ATR(50);
            A.Name = "A";

            FormulaData TR = MA(A, 100);
            TR.Name = "TR";




            // The upper bands are listed from the outermost (6.85 × TR) inward to 1.618 × TR.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("crossdot,colorViolet");

            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("ColorOrange");

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("crossdot,ColorViolet");

            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("ColorOrange");





            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width2,ColorBlack");


            // The lower bands mirror the upper ones with the same multipliers, so Cen sits exactly
            // midway between each UB/LB pair.
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("ColorOrange");

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("crossdot,ColorViolet");

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("ColorOrange");

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("Crossdot,ColorViolet");



            // SUM(CLOSE >= Base, 2) counts how many of the last two closes were at or above Base,
            // so "> 1" means both were. The line therefore follows the upper band after two closes
            // at or above Base and the lower band after two closes below it; otherwise it is NaN,
            // which leaves a gap. For example, closes of 101 then 99 against a Base of 100 give
            // counts of 1 and 1, so the line is NaN.
            FormulaData B1 = IF(SUM(CLOSE >= Base, 2) > 1, UB1, IF(SUM(CLOSE < Base, 2) > 1, LB1, double.NaN));
            B1.Name = "B1";
            B1.SetAttrs("Width2,ColorBlack");

            FormulaData B2 = IF(SUM(CLOSE >= Base, 2) > 1, UB2, IF(SUM(CLOSE < Base, 2) > 1, LB2, double.NaN));
            B2.Name = "B2";
            B2.SetAttrs("Width2,ColorBlack");

            FormulaData B3 = IF(SUM(CLOSE >= Base, 2) > 1, UB3, IF(SUM(CLOSE < Base, 2) > 1, LB3, double.NaN));
            B3.Name = "B3";
            B3.SetAttrs("Width2,ColorBlack");

            FormulaData B4 = IF(SUM(CLOSE >= Base, 2) > 1, UB4, IF(SUM(CLOSE < Base, 2) > 1, LB4, double.NaN));
            B4.Name = "B4";
            B4.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(B1, false);
            SETTEXTVISIBLE(B2, false);
            SETTEXTVISIBLE(B3, false);
            SETTEXTVISIBLE(B4, false);

            // Fills S9 to S16 shade the zones between consecutive band lines. Each upper zone uses
            // the same brush as its mirrored lower zone, so S9 matches S13, S10 matches S14, and
            // so on.
            FormulaData S9 = FILLRGN(Cen, Cen, UB1);
            S9.SetAttrs("ExtendLR,Brush#1598FB98");

            FormulaData S10 = FILLRGN(UB1, UB1, UB2);
            S10.SetAttrs("ExtendLR,Brush#20FA8072");

            FormulaData S11 = FILLRGN(UB2, UB2, UB3);
            S11.SetAttrs("ExtendLR,Brush#15EEE8AA");

            FormulaData S12 = FILLRGN(UB3, UB3, UB4);
            S12.SetAttrs("ExtendLR,Brush#2587CEFA");

            FormulaData S13 = FILLRGN(Cen, Cen, LB1);
            S13.SetAttrs("ExtendLR,Brush#1598FB98");

            FormulaData S14 = FILLRGN(LB1, LB1, LB2);
            S14.SetAttrs("ExtendLR,Brush#20FA8072");

            FormulaData S15 = FILLRGN(LB2, LB2, LB3);
            S15.SetAttrs("ExtendLR,Brush#15EEE8AA");

            FormulaData S16 = FILLRGN(LB3, LB3, LB4);
            S16.SetAttrs("ExtendLR,Brush#2587CEFA");

            // An unchanged close counts as up, because CloseDn needs a strictly lower close than
            // the bar before.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // In mode 1 the four series split bars by whether the close is at or above M1 (blue)
            // or below it (dark red), and by up or down close. Up bars get a white brush and down
            // bars a solid one. Each series holds STOCK on matching bars and NaN elsewhere, so
            // only one of the four draws on any bar.
            FormulaData AA1 = IF((DALDARA == 1) & (CLOSE >= M1) & (Closeup), STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA2 = IF((DALDARA == 1) & (CLOSE >= M1) & (CloseDn), STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA3 = IF((DALDARA == 1) & (CLOSE < M1) & (Closeup), STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA4 = IF((DALDARA == 1) & (CLOSE < M1) & (CloseDn), STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 2 applies the same four-way split as mode 1, measured against M2 instead of M1.
            FormulaData AA5 = IF((DALDARA == 2) & (CLOSE >= M2) & (Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA6 = IF((DALDARA == 2) & (CLOSE >= M2) & (CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA7 = IF((DALDARA == 2) & (CLOSE < M2) & (Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA8 = IF((DALDARA == 2) & (CLOSE < M2) & (CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 3 measures the close against the zone between the two exponential averages: at
            // or above Mx is blue, below Mn is dark red, and in between (AA13, AA14) is gold. With
            // Mx = 10.5 and Mn = 10.2, a close of 10.3 is gold.
            FormulaData AA9 = IF((DALDARA == 3) & (CLOSE >= Mx) & (Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA10 = IF((DALDARA == 3) & (CLOSE >= Mx) & (CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA11 = IF((DALDARA == 3) & (CLOSE < Mn) & (Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA12 = IF((DALDARA == 3) & (CLOSE < Mn) & (CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // A close exactly on Mn, below Mx, is gold.
            FormulaData AA13 = IF((DALDARA == 3) & (CLOSE < Mx) & (CLOSE >= Mn) & (Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA14 = IF((DALDARA == 3) & (CLOSE < Mx) & (CLOSE >= Mn) & (CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 ignores where the close sits relative to the averages and colours by the
            // averages' order alone. When M1 equals M2, the bar counts as blue.
            FormulaData AA15 = IF((DALDARA == 4) & (M1 >= M2) & (Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF((DALDARA == 4) & (M1 >= M2) & (CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData AA17 = IF((DALDARA == 4) & (M1 < M2) & (Closeup), STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA18 = IF((DALDARA == 4) & (M1 < M2) & (CloseDn), STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);

            //--------------------------------------------
            return new FormulaPackage(new FormulaData[] { M1, M2, M3, M4, M5, S1, S2, S3, S4, S5, S6, S7, S8, B1, B2, B3, B4, S9, S10, S11, S12, S13, S14, S15, S16, 
          AA1, AA2, AA3, AA4, AA5,AA6, AA7, AA8, AA9, AA10,AA11, AA12, AA13, AA14, AA15,AA16, AA17, AA18 }, "");
        }
        #endregion 

        #region Long Name
        public override string LongName { get { return "Bands"; } }
        #endregion
        #region Description
        public override string Description { get { return ""; } }
        #endregion

    }
    #endregion //Class Declaration    
}

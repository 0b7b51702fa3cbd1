/*
 * Draws five simple moving averages of the close (10, 20, 50, 100 and 200 bars) and shades the gap
 * between each neighbouring pair. It then builds bands around the 200-bar average from a smoothed
 * average true range and recolours price bars by one of four rules picked with DALDARA. Run is the
 * only entry point: it stores the data provider first, derives every series from CLOSE, STOCK and
 * ATR through it, and returns only the averages, fills, the four stepped band lines and the
 * eighteen bar-colour series.
 */
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_ATR_Bands : FormulaBase
    {
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }

        /// <summary>
        /// Selects the bar-colouring rule in Run, where it is compared with 1, 2, 3 and 4 as a
        /// double.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_5_MA_Basic_ATR_Bands()
        {
            // DALDARA parameter: default 1, range 0 to 4.
            this.AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.None);
        }

        /// <summary>
        /// Every series is rebuilt on each call, and no result is kept between calls.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before any series is built, so CLOSE, STOCK and ATR below all read from this
            // call's provider.
            this.DataProvider = DP;

            // Include 5 different MAs - Close's 10, 20, 50, 100 and 200 
            FormulaData m1 = MA(CLOSE, 10);
            m1.Name = "M1";
            m1.SetAttrs("Width2,ColorGreen");
            FormulaData m2 = MA(CLOSE, 20);
            m2.Name = "M2";
            m2.SetAttrs("Width2,ColorRed");
            FormulaData m3 = MA(CLOSE, 50);
            m3.Name = "M3";
            m3.SetAttrs("Width2,ColorBlue");
            FormulaData m4 = MA(CLOSE, 100);
            m4.Name = "M4";
            m4.SetAttrs("Width2,ColorOrange");
            FormulaData m5 = MA(CLOSE, 200);
            m5.Name = "M5";
            m5.SetAttrs("Width2,ColorBlack");

            // Include MaxM and MinM - Max and Min of M1 and M2
            FormulaData Mx = MAX(m1, m2);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(m1, m2);
            Mn.Name = "Mn";

            // Include Fill between M1 and M2, M2 and M3, M3 and M4, and M4 and M5
            SETTEXTVISIBLE(m1, false);
            SETTEXTVISIBLE(m2, false);
            SETTEXTVISIBLE(m3, false);
            SETTEXTVISIBLE(m4, false);
            SETTEXTVISIBLE(m5, false);
            FormulaData Fill1A = FILLRGN(m1 > m2, m1, m2);
            // The A and B brushes of a pair share a colour and differ only in their leading byte
            // (20 against 50), so the pair's two cases are told apart by opacity.
            Fill1A.SetAttrs("Brush#20008000");
            FormulaData Fill1B = FILLRGN(m1 < m2, m1, m2);
            Fill1B.SetAttrs("Brush#50008000");
            FormulaData Fill2A = FILLRGN(m2 > m3, m2, m3);
            Fill2A.SetAttrs("Brush#20FF0000");
            FormulaData Fill2B = FILLRGN(m2 < m3,m2, m3);
            Fill2B.SetAttrs("Brush#50FF0000");
            FormulaData Fill3A = FILLRGN(m3 > m4, m3, m4);
            Fill3A.SetAttrs("Brush#200000FF");
            FormulaData Fill3B = FILLRGN(m3 < m4, m3, m4);
            Fill3B.SetAttrs("Brush#500000FF");
            FormulaData Fill4A = FILLRGN(m4 > m5, m4, m5);
            Fill4A.SetAttrs("Brush#20FF8000");
            FormulaData Fill4B = FILLRGN(m4 < m5, m4, m5);
            Fill4B.SetAttrs("Brush#50FF8000");

            // Include ATR Band around M5: Cen, UB 4-1 and LB 1-4, shown as B1, B2, B3, B4
            FormulaData Base = m5.Clone();
            Base.Name = "Base";
            // TR is a 200-bar average of a 100-bar ATR, so it needs roughly 300 bars of history
            // before the bands have values.
            FormulaData ATR5 = 1.3 * ATR(100);
            ATR5.Name = "A";
            FormulaData TR = MA(ATR5, 200);
            TR.Name = "TR";
            // The offsets scale TR. With Base 100 and TR 10: UB1 116.18, UB2 126.18, UB3 142.5,
            // UB4 168.5, and LB1 83.82, LB2 73.82, LB3 57.5, LB4 31.5.
            FormulaData B4 = Base + 6.85 * TR;
            B4.Name = "UB4";
            B4.SetAttrs("crossdot,colorViolet");
            FormulaData B3 = Base + 4.25 * TR;
            B3.Name = "UB3";
            B3.SetAttrs("ColorOrange");
            FormulaData B2 = Base + 2.618 * TR;
            B2.Name = "UB2";
            B2.SetAttrs("crossdot,ColorViolet");
            FormulaData B1 = Base + 1.618 * TR;
            B1.Name = "UB1";
            B1.SetAttrs("ColorOrange");
            // B5 is built here, but the returned package does not include it or the UB and LB
            // lines; those lines only feed the stepped series below.
            FormulaData B5 = Base.Clone();
            B5.Name = "Cen";
            B5.SetAttrs("Width2,ColorBlack");
            FormulaData B6 = Base - 1.618 * TR;
            B6.Name = "LB1";
            B6.SetAttrs("ColorOrange");
            FormulaData B7 = Base - 2.618 * TR;
            B7.Name = "LB2";
            B7.SetAttrs("crossdot,ColorViolet");
            FormulaData B8 = Base - 4.25 * TR;
            B8.Name = "LB3";
            B8.SetAttrs("ColorOrange");
            FormulaData B9 = Base - 6.85 * TR;
            B9.Name = "LB4";
            B9.SetAttrs("Crossdot,ColorViolet");

            // SUM over 2 bars of a 0/1 condition is above 1 only when both the current and
            // previous closes meet it. Two closes at or above Base select the upper band and two
            // below select the lower. With closes 98 then 105 and Base 100, each sum is 1, so the
            // bar gets NaN and the line breaks where price crosses Base.
            FormulaData BBU = IF(SUM(CLOSE >= Base, 2) > 1, B1, IF(SUM(CLOSE < Base, 2) > 1, B6, double.NaN));
            // The series is named "B1" but is not the B1 variable, which is named "UB1".
            BBU.Name = "B1";
            BBU.SetAttrs("Width2,ColorBlack");
            // B2, B3 and B4 use the same two-bar test as B1, each with its matching upper and
            // lower band from the same pair of offsets.
            FormulaData BU1 = IF(SUM(CLOSE >= Base, 2) > 1, B2, IF(SUM(CLOSE < Base, 2) > 1, B7, double.NaN));
            BU1.Name = "B2";
            BU1.SetAttrs("Width2,ColorBlack");
            FormulaData BU2 = IF(SUM(CLOSE >= Base, 2) > 1, B3, IF(SUM(CLOSE < Base, 2) > 1, B8, double.NaN));
            BU2.Name = "B3";
            BU2.SetAttrs("Width2,ColorBlack");
            FormulaData BU3 = IF(SUM(CLOSE >= Base, 2) > 1, B4, IF(SUM(CLOSE < Base, 2) > 1, B9, double.NaN));
            BU3.Name = "B4";
            BU3.SetAttrs("Width2,ColorBlack");
            // Label text for the four stepped lines is hidden like the averages above.
            SETTEXTVISIBLE(BBU, false);
            SETTEXTVISIBLE(BU1, false);
            SETTEXTVISIBLE(BU2, false);
            SETTEXTVISIBLE(BU3, false);

            // Color bars based on Inputted DALDARA Value, from 1 to 4
            FormulaData closeup = CLOSE >= REF(CLOSE, 1);
            closeup.Name = "Closeup";
            FormulaData close_dn = CLOSE < REF(CLOSE, 1);
            close_dn.Name = "CloseDn";

            // DALDARA picks one colouring rule, and every aa series also tests DALDARA, so the other rules
            // give NaN and draw nothing. DALDARA is compared as a double, so a value outside 1 to 4
            // (the parameter allows 0) or a fractional value colours no bars.
            FormulaData aa1 = IF((DALDARA == 1) & CLOSE >= m1 & closeup, STOCK, double.NaN);
            aa1.Name = "AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa2 = IF((DALDARA == 1) & CLOSE >= m1 & close_dn, STOCK, double.NaN);
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa3 = IF((DALDARA == 1) & CLOSE < m1 & closeup, STOCK, double.NaN);
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa4 = IF((DALDARA == 1) & CLOSE < m1 & close_dn, STOCK, double.NaN);
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Rule 2 is rule 1 with the 20-bar average as the reference instead of the 10-bar one.
            FormulaData aa5 = IF((DALDARA == 2) & CLOSE >= m2 & closeup, STOCK, double.NaN);
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa6 = IF((DALDARA == 2) & CLOSE >= m2 & close_dn, STOCK, double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa7 = IF((DALDARA == 2) & CLOSE < m2 & closeup, STOCK, double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa8 = IF((DALDARA == 2) & CLOSE < m2 & close_dn, STOCK, double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Rule 3 uses Mx and Mn, so a close must be above both M1 and M2 for blue, or below
            // both for dark red. A close between them (or on Mn) is gold. A close exactly on Mn,
            // below Mx, is gold.
            FormulaData aa9 = IF((DALDARA == 3) & CLOSE >= Mx & closeup, STOCK, double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa10 = IF((DALDARA == 3) & CLOSE >= Mx & close_dn, STOCK, double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa11 = IF((DALDARA == 3) & CLOSE < Mn & closeup, STOCK, double.NaN);
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa12 = IF((DALDARA == 3) & CLOSE < Mn & close_dn, STOCK, double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // aa13 and aa14 cover Mn <= close < Mx. Together with aa9 to aa12, every bar with a
            // defined close is coloured under rule 3. Example: M1 102, M2 98, close 100 gives
            // gold.
            FormulaData aa13 = IF((DALDARA == 3) & CLOSE < Mx & CLOSE >= Mn & closeup, STOCK, double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa14 = IF((DALDARA == 3) & CLOSE < Mx & CLOSE >= Mn & close_dn, STOCK, double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Rule 4 ignores where the close sits. Blue means the 10-bar average is at or above
            // the 20-bar one, and dark red means it is below, so one bar's colour holds across a
            // whole crossover of the two averages.
            FormulaData aa15 = IF((DALDARA == 4) & m1 >= m2 & closeup, STOCK, double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa16 = IF((DALDARA == 4) & m1 >= m2 & close_dn, STOCK, double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa17 = IF((DALDARA == 4) & m1 < m2 & closeup, STOCK, double.NaN);
            aa17.Name = "AA17";
            aa17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa18 = IF((DALDARA == 4) & m1 < m2 & close_dn, STOCK, double.NaN);
            aa18.Name = "AA18";
            aa18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Label text is hidden for all eighteen bar series, so only the recoloured bars show.
            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);
            SETTEXTVISIBLE(aa17, false);
            SETTEXTVISIBLE(aa18, false);

            // The package holds 35 series: five averages, eight fills, four stepped band lines and
            // eighteen bar-colour series. Base, ATR5, TR, Mx, Mn, closeup and close_dn are
            // computed but left out of it.
            return new FormulaPackage(new FormulaData[] {
                                  m1, m2, m3, m4, m5,
                                  Fill1A, Fill1B, Fill2A, Fill2B, Fill3A, Fill3B, Fill4A, Fill4B,
                                  BBU, BU1, BU2, BU3,
                                  aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16, aa17, aa18
                                  }, "");
        }

    }

}

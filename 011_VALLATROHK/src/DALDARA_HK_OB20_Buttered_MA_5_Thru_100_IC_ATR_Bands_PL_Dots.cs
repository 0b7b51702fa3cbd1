/*
 * Draws a price study in three layers and recolours price bars by a chosen rule. Run stores the
 * provider, then builds, in order: nine bands at fixed multiples of TR around BASE; the Tenkan,
 * Kijun, Chikou and Senkou lines with six shaded fills; and the DD, DD1 and WD lines with two
 * fills. It then builds twenty filtered series whose bar-on-bar rises are summed into a vote.
 * DALDARA picks the test that drives the sixteen AA bar series, and for any one mode only that
 * mode's own AA group can be non-NaN. All values come from the parameter fields and the bar data,
 * and the returned package lists the drawn series in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using Scripting = JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class keeps no state of its own beyond the parameter fields, and each Run builds every
    /// series again as locals.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Buttered_MA_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN sets the MA length for MID, and this class never assigns it.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD size the HHV/LLV windows. KIJUNPERIOD also sets the Senkou
        /// and Chikou shifts and, doubled, the SenkouB window (26 gives 52).
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT switches the Chikou line: 0, the default, makes it NaN on every bar, and any
        /// other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA is tested by exact equality, so a fractional value such as 2.5 matches no mode
        /// and, like 0, leaves every AA series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers one numeric input per field, and in each call the last two numbers bracket the
        /// first (60 lies within 10 to 100, and 2 within 0 to 23).
        /// </summary>
        public DALDARA_HK_OB20_Buttered_MA_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Number);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Number);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Number);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Number);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Number);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Number);
            // DALDARA selects the bar-colouring mode. 1 is the total vote, 2 to 21 are single filters
            // B1 to B20, 22 is DD/DD1 band position, and 23 is Tenkan/Kijun position. A value of
            // 0, or any value outside 1 to 23, leaves every AA series NaN, so no bars are
            // coloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider first, because every step below builds on the bar series.
            DataProvider = DP;
            #region ATR cloud
            // MID is the typical price (H + L + C) / 3 put through MA over BBN bars (60 by
            // default) and then moved one bar with REF.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // BASE passes MID through MA again with a fixed length of 60, not BBN, so changing BBN
            // moves only the first stage. CEN and every band are built on BASE.
            FormulaData BASE = MA(MID, 60);
            BASE.Name = "Base";
            // A is ATR(10) times 1, and TR runs it through MA over 60 bars. TR is the unit for
            // every band width.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // Upper and lower bands sit at the same four multiples of TR on each side of BASE, so
            // each pair is symmetric about CEN. For BASE 100 and TR 2 this gives UB1 103.236, UB2
            // 105.236, UB3 108.5 and UB4 113.7, and on the other side LB1 96.764 down to LB4 86.3.
            FormulaData UB4 = BASE + (6.850 * TR);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = BASE + (4.250 * TR);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = BASE + (2.618 * TR);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = BASE + (1.618 * TR);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // CEN is drawn in place of BASE, which is not in the returned package, so the centre
            // line's style is set here.
            FormulaData CEN = BASE.Clone();
            CEN.Name = "Cen";
            CEN.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(CEN, false);
            FormulaData LB1 = BASE - (1.618 * TR);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = BASE - (2.618 * TR);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = BASE - (4.250 * TR);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = BASE - (6.850 * TR);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            #endregion

            #region Ichimoku

            // Tenkan and Kijun are each the midpoint of HHV of highs and LLV of lows over their
            // own period (9 and 26 by default). For a window with a high of 110 and a low of 90,
            // the line sits at 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset runs REF the other way from the positive shifts used elsewhere.
            // The test depends only on the field, so every bar makes the same choice.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // The envelope of Tenkan and Kijun is used by fills 1 and 2 and by DALDARA mode 23.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";


            // SenkouA is the Tenkan-Kijun midpoint and SenkouB is the high-low midpoint over twice
            // KIJUNPERIOD. Both are moved by KIJUNPERIOD bars through REF, which with defaults
            // means a 52-bar window and a shift of 26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper edges of the Senkou pair, whichever span
            // leads, so fills 1 and 2 can test against the cloud as a whole.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
            MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";


            // Fill 1 shades from the lower of Tenkan and Kijun down to the cloud top only when
            // both lines clear the whole cloud. Fill 2 is the mirror case, with both lines under
            // the cloud bottom. When either line is inside the cloud, neither fill is drawn.
            FormulaData FillRgn1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FillRgn1.SetAttrs("Brush#307FFF00");
            FormulaData FillRgn2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillRgn2.SetAttrs("Brush#30F4A460");
            // Fills 3 to 6 use strict comparisons, so on a bar where the two lines are equal
            // neither fill of the pair is drawn. Each pair passes the same two series and differs
            // only in its condition.
            FormulaData FillRgn3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillRgn3.SetAttrs("Brush#300000FF");
            FormulaData FillRgn4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillRgn4.SetAttrs("Brush#30FF0000");
            FormulaData FillRgn5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillRgn5.SetAttrs("Brush#3500FFFF");
            FormulaData FillRgn6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillRgn6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            #endregion

            #region PAC
            // This is a 3-bar typical-price average, shifted one bar. DD1 is DD shifted a further
            // bar, and PLmx/PLmn bound the two for DALDARA mode 22.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD has the same shifted typical-price form as DD but over 15 bars, and it is drawn
            // only, taking no part in any colour mode.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Example for mode 22: with DD at 50 and DD1 at 52, PLmn is 50 and PLmx is 52, so a
            // close of 51 is gold, 49 is red and 52 is blue.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Fills 7 and 8 shade between DD and DD1 by which one is higher, and equal values get
            // no fill.
            FormulaData FillRgn7 = FILLRGN(DD > DD1, DD, DD1);
            FillRgn7.SetAttrs("Brush#5000FF00");
            FormulaData FillRgn8 = FILLRGN(DD < DD1, DD, DD1);
            FillRgn8.SetAttrs("Brush#80008000");
            #endregion

            #region Thrend Indicators


            // Twenty filtered copies of the open-close midpoint, with the nth using period 5n (5,
            // 10, up to 100). Changing the count means updating the A series, the Total sum and
            // all four nested IF chains together.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            B20.Name = "B20";

            // Each A series is 1 when its filter is at or above its previous bar and 0 when it is
            // lower, so a flat bar counts as rising.
            FormulaData A1 = IF(B1 >= REF(B1, 1), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 >= REF(B2, 1), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 >= REF(B3, 1), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 >= REF(B4, 1), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 >= REF(B5, 1), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 >= REF(B6, 1), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 >= REF(B7, 1), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8 >= REF(B8, 1), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 >= REF(B9, 1), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 >= REF(B10, 1), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(B11 >= REF(B11, 1), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 >= REF(B12, 1), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 >= REF(B13, 1), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 >= REF(B14, 1), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 >= REF(B15, 1), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 >= REF(B16, 1), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 >= REF(B17, 1), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 >= REF(B18, 1), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 >= REF(B19, 1), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 >= REF(B20, 1), 1, 0);
            A20.Name = "A20";

            // Total counts the rising filters, from 0 to 20, and must come after every A series.
            // If 13 are rising on one bar and 11 on the next, Total falls, which sends mode 1 to
            // AA1 or AA2.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn are exact complements, with an unchanged close counted as up. In
            // every mode they choose between the white-brush series (up close) and the filled
            // series of the same colour (down close).
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Colour modes 1 to 21 are mutually exclusive. Mode 1 compares Total with the previous
            // bar, and modes 2 to 21 test A1 to A20 in turn, so DALDARA equal to n reads A(n-1). AA1
            // takes the falling vote with an up close.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,	IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 repeats the chain of AA1 with CloseDn, so a falling vote in mode 1, or a 0 vote
            // in modes 2 to 21, is split between AA1 and AA2 by close direction. The four chains
            // must list the same mode tests in the same order for the split to stay exact.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,	IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the complement: in mode 1, Total at or above its previous value,
            // and in modes 2 to 21, a vote of 1. With DALDARA 5, a bar where A4 is 1 and the close
            // fell lands in AA4 alone.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,	IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,	IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 colours by band position against the DD/DD1 pair. Closes below PLmn are red,
            // closes at or above PLmx are blue, and closes between them (or on PLmn) are gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, a close at that
            // value falls in AA7 or AA8.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three-way split as mode 22, but against MnTK and MxTK. A close
            // under both Tenkan and Kijun is red, a close at or above both is blue, and a close
            // between them is gold. With Tenkan 100 and Kijun 104, an up close at 102 goes to
            // AA15.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
            #endregion

            // The package holds the bands, the Ichimoku lines and fills, DD, DD1 and WD with their
            // fills, then all sixteen AA series. MID, BASE, TR, the B and A series and Total feed
            // these but are not returned.
            return new FormulaPackage(new FormulaData[] {
				UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4,
				Tenkan, Kijun, Chikou, SenkouA, SenkouB, 
				FillRgn1, FillRgn2, FillRgn3, FillRgn4, FillRgn5, FillRgn6,
				DD, DD1, WD, FillRgn7, FillRgn8,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			}, "");
        }
        /// <summary>
        /// LongName is a fixed string and Description is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }

}

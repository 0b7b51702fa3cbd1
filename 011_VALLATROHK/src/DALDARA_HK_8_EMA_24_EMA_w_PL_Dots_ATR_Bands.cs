/*
 * Builds a chart overlay from one data provider: a ladder of eight bands around a 60-bar base with
 * shaded zones, two EMAs of Price with a fill between them, and a DD/DD1/WD trio with its own
 * fill. It then redraws the bars through one of four colouring schemes chosen by DALDARA. The
 * constructor registers the parameters, and Run reads the three fields while it builds every
 * series. Run composes all values as whole-series expressions, so bar-by-bar choices live inside
 * conditions rather than loops. It returns them as one package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_8_EMA_24_EMA_w_PL_Dots_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are the lookbacks for Tenkan and Kijun, which feed scheme
        /// 4. DALDARA is compared with 1 to 4 in every AA condition.
        /// </summary>
        public double TENKANPERIOD, KIJUNPERIOD, DALDARA;

        /// <summary>
        /// Each AddParam passes a default, a minimum and a maximum as strings. Both periods default
        /// to 9 and 26 within 0 to 100, and DALDARA defaults to 1 within 0 to 4, so the bound
        /// admits 0, which matches no scheme.
        /// </summary>
        public DALDARA_HK_8_EMA_24_EMA_w_PL_Dots_ATR_Bands()
        {
            AddParam("Tenkanperiod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // DALDARA selects the bar-colouring scheme: 1 uses the sign of Total, 2 the six trend
            // states, 3 the position against the DD/DD1 band, and 4 the position against
            // Tenkan/Kijun.
            AddParam("DALDARA", "1", "0", "4", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression below is built.
            DataProvider = DP;

            // Price weights O and C equally. It feeds Base and the MA1/MA2 pair, while the six
            // trend states further down use CLOSE instead.
            FormulaData Price = (O + C) / 2;
            Price.Name = "Price";
            FormulaData Base = MA(Price, 60);
            Base.Name = "Base";
            // TR passes A through the same 60-bar MA call that builds Base, so the band centre and
            // the band unit share one window length.
            FormulaData A = 1.3 * ATR(30);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";

            // Bands sit symmetrically at 1.618, 2.618, 4.25 and 6.85 units of TR from Base. With
            // Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to
            // LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("Width2,ColorBlack");
            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("Width2,ColorBlack");
            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("Width2,ColorBlack");
            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("Width2,ColorBlack");
            // Cen holds Base's values under its own name and blue style, and it forms the inner
            // edge of FR7 and FR8.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width2,ColorBlue");
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("Width2,ColorBlack");
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("Width2,ColorBlack");
            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("Width2,ColorBlack");
            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("Width2,ColorBlack");

            // A constant 1 as the first argument makes these fills unconditional, unlike the MA
            // and DD fills below, which take a comparison. Zones come in upper/lower pairs from
            // the outside in, FR1/FR2 outermost to FR7/FR8 against Cen. Each side's brush strings
            // alternate 40, 10, 40, 10 in their leading digits, so neighbouring zones never share
            // a brush.
            FormulaData FR1 = FILLRGN(1, UB4, UB3);
            FR1.SetAttrs("ExtendLR,Brush#407FFF00");
            FormulaData FR2 = FILLRGN(1, LB3, LB4);
            FR2.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData FR3 = FILLRGN(1, UB3, UB2);
            FR3.SetAttrs("ExtendLR,Brush#107FFF00");
            FormulaData FR4 = FILLRGN(1, LB2, LB3);
            FR4.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData FR5 = FILLRGN(1, UB2, UB1);
            FR5.SetAttrs("ExtendLR,Brush#407FFF00");
            FormulaData FR6 = FILLRGN(1, LB1, LB2);
            FR6.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData FR7 = FILLRGN(1, UB1, Cen);
            FR7.SetAttrs("ExtendLR,Brush#107FFF00");
            FormulaData FR8 = FILLRGN(1, Cen, LB1);
            FR8.SetAttrs("ExtendLR,Brush#10FF0000");

            SETTEXTVISIBLE(UB1, false);
            SETTEXTVISIBLE(UB2, false);
            SETTEXTVISIBLE(UB3, false);
            SETTEXTVISIBLE(UB4, false);
            SETTEXTVISIBLE(LB1, false);
            SETTEXTVISIBLE(LB2, false);
            SETTEXTVISIBLE(LB3, false);
            SETTEXTVISIBLE(LB4, false);
            SETTEXTVISIBLE(Cen, false);

            FormulaData MA1 = EMA(Price, 8);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorCyan");
            FormulaData MA2 = EMA(Price, 24);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorMagenta");
            // Which fill shows depends on which EMA is on top. On a bar where MA1 equals MA2,
            // neither condition holds and no fill is drawn.
            FormulaData MAU = FILLRGN(MA1 > MA2, MA1, MA2);
            MAU.SetAttrs("Brush#2000FFFF");
            FormulaData MAD = FILLRGN(MA1 < MA2, MA1, MA2);
            MAD.SetAttrs("Brush#20FF00FF");
            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA2, false);


            // ML1 and ML2 repeat the 8 and 24 spans on CLOSE rather than Price, so the trend
            // states compare the close with EMAs of the close itself.
            FormulaData ML1 = EMA(CLOSE, 8);
            ML1.Name = "ML1";
            FormulaData ML2 = EMA(CLOSE, 24);
            ML2.Name = "ML2";
            // The six states are mutually exclusive. The sign of ML1 minus ML2 picks three of
            // them, and the close below, between or above the two lines picks one. For example,
            // ML1 10, ML2 11 and CLOSE 10.5 gives RecP 1 and all others 0.
            FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");

            // Because at most one state is non-zero, Total equals that state's code in -3..3. It
            // is 0 when ML1 equals ML2 or CLOSE sits exactly on either line. Scheme 1 counts that
            // 0 with the rising states, while scheme 2 matches none of its six codes there and
            // draws no bar series for that bar.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Tenkan and Kijun each take the midpoint of HHV of H and LLV of L over their own
            // period. Their lower and upper values, MnTK and MxTK, bound the middle zone used by
            // scheme 4.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";


            // DD applies REF once to a 3-bar MA of (H + L + C) / 3, and DD1 applies REF once more
            // to DD. WD uses a 15-bar window with the same single REF.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorDarkRed");

            // PLmx and PLmn order DD and DD1 whichever is larger, so scheme 3 tests against a band
            // instead of a direction. With DD 10 and DD1 12, a close of 9 is dark red, 11 is gold
            // and 12 is blue.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // These fills use the same pattern as MAU/MAD. When DD equals DD1, neither fill
            // applies.
            FormulaData FRPL = FILLRGN(DD > DD1, DD, DD1);
            FRPL.SetAttrs("Brush#5000FF00");
            FormulaData FRMNPL = FILLRGN(DD < DD1, DD, DD1);
            FRMNPL.SetAttrs("Brush#80008000");

            // The >= makes an unchanged close count as rising, so a close of 50 after 50 gets the
            // white-bodied style. CloseDn is its exact complement.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Only one DALDARA scheme draws bars. Every AA series is NaN unless DALDARA matches its
            // scheme, so values 0 or anything outside 1..4 colour no bars. Within a scheme,
            // Closeup and CloseDn split each bar, with a white body for rising bars and a filled
            // body for falling ones.
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, Double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, Double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Scheme 1 splits only on the sign of Total, giving blue for zero or above and dark
            // red below.
            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, Double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, Double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Scheme 2 gives each trend state its own colour, from light green for RecP through
            // dark red for BearP, keyed on that state's exact code.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, Double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Scheme 3 uses three zones against the DD/DD1 band: dark red below PLmn, blue at or
            // above PLmx, and gold for the remainder.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, a close at that
            // value is caught by CLOSE >= PLmx instead.
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Scheme 4 uses the same three-zone layout against Tenkan/Kijun. With Tenkan 105 and
            // Kijun 100, MnTK is 100 and MxTK is 105, so a close of 99 is dark red, 102 is gold
            // and 105 is blue.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA25 = IF(DALDARA == 4 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 4 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The same rule applies here. A close exactly on MnTK, below MxTK, is gold under
            // scheme 4.
            FormulaData AA27 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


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
            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);

            // The returned set is the same for every DALDARA value: bands, fills, both EMAs with
            // their fills, DD, DD1 and WD with their fills, and all 28 bar series. The scheme
            // choice happens inside each AA condition rather than by changing this list.
            return new FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4 ,
                                   FR1,FR2,FR3,FR4,FR5,FR6,FR7,FR8,
                                   MA1, MA2, MAU, MAD, DD, DD1, WD, FRPL, FRMNPL,
                                   AA1,AA2,AA3,AA4,
                                   AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,
                                   AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28}, "");
        }

        /// <summary>
        /// LongName returns a short label that differs from the class name, and Description returns
        /// an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
    }
}

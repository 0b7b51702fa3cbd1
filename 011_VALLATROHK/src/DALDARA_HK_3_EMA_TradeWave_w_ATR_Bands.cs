/*
 * Overlays a price chart with a 50-bar close EMA centre line and four bands on each side, spaced
 * by multiples of a 50-bar average of the 25-bar ATR, with translucent fills between neighbouring
 * bands. It also plots 8-, 9- and 24-bar close EMAs, with fills showing which of them is on top.
 * Price bars are repainted according to one of three trend states. Run sets DataProvider before
 * any series call, then compares each close against the EMA envelope to get the Sys states. The
 * DALDARA parameter picks which Sys drives the eighteen AA series, each of which is STOCK on
 * matching bars and NaN elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_3_EMA_TradeWave_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Read only in Run, where it gates every AA series; its range and default come from the
        /// AddParam call in the constructor.
        /// </summary>
        public double DALDARA = 0;
        public DALDARA_HK_3_EMA_TradeWave_w_ATR_Bands()
        {
            // DALDARA runs from 0 to 3 with default 1. Values 1–3 pick which Sys series colours the
            // price bars. With 0, every AA condition fails, so no bars are recoloured.
            this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.INTEGER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first because every series call below, from EMA(CLOSE, 50) onward, reads its
            // bars through this provider.
            DataProvider = DP;

            FormulaData Base = EMA(CLOSE, 50);
            Base.Name = "Base";

            FormulaData A = 1 * ATR(25);
            A.Name = "A";

            // TR averages the ATR over 50 bars, so the band spacing changes slowly; every band is
            // Base plus or minus a fixed multiple of TR.
            FormulaData TR = MA(A, 50);
            TR.Name = "TR";

            // With Base at 100 and TR at 2, the upper bands sit at 103.236, 105.236, 108.5 and
            // 113.7, and the lower ones mirror them, e.g. LB1 at 96.764.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            FormulaData UB3 = Base + 4.25 * TR;
            UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            FormulaData UB2 = Base + 2.618 * TR;
            UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            FormulaData UB1 = Base + 1.618 * TR;
            UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cloned so Cen can take its own name and heavier black style while Base keeps the
            // name "Base".
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width4,ColorBlack");
            SETTEXTVISIBLE(Cen, false);

            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Each fill shades by its arguments, not its variable name: this one spans Cen to UB1,
            // and the next three span UB1–UB2, UB2–UB3 and UB3–UB4; the first argument is the
            // condition.
            FormulaData Channel_UB4_UB3 = FILLRGN(Cen, Cen, UB1);
            Channel_UB4_UB3.SetAttrs("ExtendLR,Brush#1598FB98");

            FormulaData Channel_UB3_UB2 = FILLRGN(UB1, UB1, UB2);
            Channel_UB3_UB2.SetAttrs("ExtendLR,Brush#20FA8072");

            FormulaData Channel_UB2_UB1 = FILLRGN(UB2, UB2, UB3);
            Channel_UB2_UB1.SetAttrs("ExtendLR,Brush#15EEE8AA");

            FormulaData Channel_UB1_Cen = FILLRGN(UB3, UB3, UB4);
            Channel_UB1_Cen.SetAttrs("ExtendLR,Brush#2587CEFA");

            // нижні
            FormulaData Channel_LB4_LB3 = FILLRGN(Cen, Cen, LB1);
            // Mirrors the upper fills with the same brushes, running from Cen out to LB4.
            Channel_LB4_LB3.SetAttrs("ExtendLR,Brush#1598FB98");

            FormulaData Channel_LB3_LB2 = FILLRGN(LB1, LB1, LB2);
            Channel_LB3_LB2.SetAttrs("ExtendLR,Brush#20FA8072");

            FormulaData Channel_LB2_LB1 = FILLRGN(LB2, LB2, LB3);
            Channel_LB2_LB1.SetAttrs("ExtendLR,Brush#15EEE8AA");

            FormulaData Channel_LB1_Cen = FILLRGN(LB3, LB3, LB4);
            Channel_LB1_Cen.SetAttrs("ExtendLR,Brush#2587CEFA");

            // Local Minima/Maxima final order
            A = EMA(CLOSE, 8);
            // A is reused for the 8-bar EMA. The ATR series it held has already fed TR, so the
            // bands are unaffected, and every later use of A means this EMA.
            A.Name = "A"; A.SetAttrs("Width2,ColorDodgerBlue");

            FormulaData M1 = EMA(CLOSE, 9);
            M1.Name = "M1"; M1.SetAttrs("width2,ColorBlue");

            FormulaData M2 = EMA(CLOSE, 24);
            M2.Name = "M2"; M2.SetAttrs("width2,ColorRed");

            // Mx1 and Mn1 bound the 8- and 9-bar EMAs; Mx2 and Mn2 bound all three EMAs, so Mn2 ≤
            // Mn1 ≤ Mx1 ≤ Mx2 on every bar.
            FormulaData Mx1 = MAX(new FormulaData[] { A, M1 });
            Mx1.Name = "Mx1";

            FormulaData Mn1 = MIN(new FormulaData[] { A, M1 });
            Mn1.Name = "Mn1";

            FormulaData Mx2 = MAX(new FormulaData[] { A, MAX(new FormulaData[] { M1, M2 }) });
            Mx2.Name = "Mx2";

            FormulaData Mn2 = MIN(new FormulaData[] { A, MIN(new FormulaData[] { M1, M2 }) });
            Mn2.Name = "Mn2";

            // For example, with A at 101 and M1 at 100, a close of 102 gives 1, a close of 99.5
            // gives -1, and a close of 100.5, between the two, gives 0.
            FormulaData Sys1 = IF(CLOSE >= Mx1, 1, IF(CLOSE <= Mn1, -1, 0));

            Sys1.Name = "Sys1";

            FormulaData Sys2 = IF(CLOSE >= Mx2, 1, IF(CLOSE <= Mn2, -1, 0));

            Sys2.Name = "Sys2";

            // Since Mn2 never exceeds Mx2, a close below Mn2 is also at or below Mx2. With defined
            // values, Sys3 is therefore 1 or -1 and its 0 branch does not occur.
            FormulaData Sys3 = IF(CLOSE >= Mn2, 1, IF(CLOSE <= Mx2, -1, 0));

            Sys3.Name = "Sys3";

            // The two fills split on which of M1 and M2 is higher; on bars where they are equal,
            // neither condition holds and nothing is shaded.
            FormulaData FillRgn1 = FILLRGN(M1 > M2, M1, M2);
            FillRgn1.SetAttrs("Brush#300000FF");

            FormulaData FillRgn2 = FILLRGN(M2 > M1, M2, M1);
            FillRgn2.SetAttrs("Brush#30FF0000");

            SETTEXTVISIBLE(A, false);
            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);

            // A >= M1 and A < M1 cover every bar where both are defined, so exactly one of these
            // two fills applies per bar.
            FormulaData Lineup12 = FILLRGN(A >= M1, A, M1);
            Lineup12.SetAttrs("Brush#FF1E90FF");

            FormulaData Linedn12 = FILLRGN(A < M1, A, M1);
            Linedn12.SetAttrs("Brush#FFFF0000");

            // Closeup and CloseDn are complements, so each bar with both closes defined falls in
            // exactly one. As a result, at most one AA series is non-NaN on any bar.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";

            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // S1 border and color
            FormulaData AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN);
            // Each group of six pairs a Sys state with bar direction. Up bars get a white body
            // with a coloured border, and down bars get a body filled in the border colour: dark
            // red for -1, blue for 1 and gold for 0.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // S2 border and color
            FormulaData AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN);
            // Uses the same colour scheme as the S1 group, driven by Sys2 when DALDARA is 2.
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // S3 border and color
            FormulaData AA13 = IF(DALDARA == 3 & Sys3 == -1 & Closeup, STOCK, double.NaN);
            // Driven by Sys3 when DALDARA is 3; because Sys3 is only 1 or -1 on defined bars, AA17
            // and AA18 stay NaN there.
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData AA14 = IF(DALDARA == 3 & Sys3 == -1 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA15 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA16 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA17 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA18 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

            // Only the series listed here are returned. Base, TR, the Mx/Mn bounds, the Sys states
            // and Closeup/CloseDn serve only as inputs to them.
            return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
				Channel_UB4_UB3, Channel_UB3_UB2, Channel_UB2_UB1, Channel_UB1_Cen,
				Channel_LB4_LB3, Channel_LB3_LB2, Channel_LB2_LB1, Channel_LB1_Cen,
				A, M1, M2, FillRgn1, FillRgn2, Lineup12, Linedn12,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18
			}, "");
        }
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}

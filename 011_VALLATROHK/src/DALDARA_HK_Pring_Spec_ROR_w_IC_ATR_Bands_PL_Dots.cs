/*
 * Builds a set of chart series from the bar data. It draws ATR bands around a smoothed typical
 * price, Ichimoku-style lines with shaded regions, and short typical-price lines with fills. It
 * also computes a weighted rate-of-return line, SpecK, whose sign and slope can recolour price
 * bars. Run is the only calculation path: it attaches the data provider, derives every series from
 * high, low, close and the bars themselves, and returns the series to show in one package. The
 * DALDARA parameter picks one of three bar-colouring schemes. All other returned series are
 * produced whatever its value.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    // Change UserCategory only if this formula need to be differenced from other user-group formula.
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Pring_Spec_ROR_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA from these fields; the
        /// parameter names registered below use different casing.
        /// </summary>
        public double N1, N2, N3, TYPE1, BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers eleven Double parameters, one per public field, each with a name and three
        /// numeric strings.
        /// </summary>
        public DALDARA_HK_Pring_Spec_ROR_w_IC_ATR_Bands_PL_Dots()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.Double);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.Double);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Double);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        /// <summary>
        /// The returned text is display only. Run does not evaluate the formula in it.
        /// </summary>
        public override string Description
        {
            //Description property is optional.
            get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
        }

        // Your main calculation.
        // DP - Similar to typical 'Computation' object containing data and methods needed for computation.
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, since H, L, C, CLOSE and STOCK
            // below read bars through it.
            this.DataProvider = DP;
            // MID is a BBN-bar average of typical price lagged one bar. It is not returned itself
            // and reaches the chart only through Base.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            // TR, the 60-bar average of a 10-bar ATR, scales every band, so the bands widen and
            // narrow with volatility.
            FormulaData A = 1 * ATR(10); A.Name = "A";
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, mirrored below as LB1 96.764 down to
            // LB4 86.3.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen is the centre line, drawn with its own name and style instead of renaming Base.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods. With the default 9, Tenkan is (max high + min low) / 2 over the last 9
            // bars.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // Chikou stays NaN unless Chikou_Plt is nonzero. Otherwise REF takes a negative
            // offset, KIJUNPERIOD bars the other way from the SenkouA and SenkouB shifts.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK give the lower and upper of Tenkan and Kijun. The fills below and the
            // DALDARA 3 scheme test against them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // Both Senkou lines are shifted by KIJUNPERIOD. SenkouB uses a range twice as long, 52
            // bars with the default 26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            // FILLUK shades only where both Tenkan and Kijun sit above the higher Senkou line.
            // FILLLK is the mirror case, below the lower one.
            FormulaData FILLUK = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); FILLUK.SetAttrs("Brush#307FFF00");
            FormulaData FILLLK = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); FILLLK.SetAttrs("Brush#30F4A460");
            // The Senkou region is split into two fills by which line is on top, so each side gets
            // its own brush. Equal values fill neither.
            FormulaData FILLSU = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); FILLSU.SetAttrs("Brush#300000FF");
            FormulaData FILLSD = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); FILLSD.SetAttrs("Brush#30FF0000");
            // The Tenkan–Kijun gap is filled the same way. Bars where the two are equal are left
            // unshaded.
            FormulaData FILLTU = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); FILLTU.SetAttrs("Brush#3500FFFF");
            FormulaData FILLTD = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); FILLTD.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false); 
            SETTEXTVISIBLE(Kijun, false); 
            SETTEXTVISIBLE(Chikou, false); 
            SETTEXTVISIBLE(SenkouA, false); 
            SETTEXTVISIBLE(SenkouB, false); 

            // DD is a one-bar-lagged 3-bar typical price and DD1 lags it one more bar; PLmx and
            // PLmn bound the gap between them for the DALDARA 2 scheme.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is drawn with DD and DD1 but takes part in no condition.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The DD–DD1 gap is shaded by direction, one brush when DD is above DD1 and another
            // when it is below.
            FormulaData FILLMx25 = FILLRGN(DD > DD1, DD, DD1); FILLMx25.SetAttrs("Brush#5000FF00");
            FormulaData FILLMn25 = FILLRGN(DD < DD1, DD, DD1); FILLMn25.SetAttrs("Brush#80008000");

            // SpecK adds twelve smoothed ROR terms of close with weights cycling 1, 2, 3, 4 three
            // times, then scales by 100/2485. If every smoothed term were 0.01, the weighted sum
            // is 0.3 and SpecK about 0.0121. The deepest term pairs a 530-bar ROR with a 195-bar
            // average, so SpecK needs a long history before it is defined.
            FormulaData SpecK = (MA(ROR(C, 10), 10) + MA(ROR(C, 15), 10) * 2 + MA(ROR(C, 20), 10) * 3 + MA(ROR(C, 30), 15) * 4 + MA(ROR(C, 50), 50) + MA(ROR(C, 65), 65) * 2 + MA(ROR(C, 75), 75) * 3 + MA(ROR(C, 100), 100) * 4 + MA(ROR(C, 195), 130) + MA(ROR(C, 265), 130) * 2 + MA(ROR(C, 390), 130) * 3 + MA(ROR(C, 530), 195) * 4) * 100 / 2485; SpecK.Name = "SpecK"; SpecK.SetAttrs("ColorGreen");
            // Zero is a constant line giving the reference level for the sign test in Con1 and
            // Con2.
            FormulaData Zero = 0; Zero.Name = "Zero"; Zero.SetAttrs("ColorBlack");
            // A SpecK of exactly zero counts as bullish, because Con1 uses >=.
            FormulaData Con1 = (SpecK >= 0); Con1.Name = "Con1";
            FormulaData Con2 = (SpecK < 0); Con2.Name = "Con2";
            // Con3 and Con4 are both false when SpecK is unchanged, so on such bars none of the
            // four Bull/Bear flags is set and DALDARA 1 colours no bar.
            FormulaData Con3 = (SpecK > REF(SpecK, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (SpecK < REF(SpecK, 1)); Con4.Name = "Con4";
            // Each flag is 1 only when the sign condition and the slope condition hold together.
            // At most one of the four is 1 on any bar.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs(" Width2,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs(" Width2,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs(" Width2,ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs(" Width2,ColorDarkRed");
            // An unchanged close counts as up. Across all three schemes, Closeup bars get a white
            // brush and CloseDn bars a solid one in the outline colour.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";
            // DALDARA picks one scheme; each AA series is NaN unless its condition holds, so at most
            // one coloured bar overlays price per bar. DALDARA 0 colours nothing.
            FormulaData AA1 = IF(DALDARA == 1 & BullFall == 1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            // Rising versus falling SpecK picks lime or dark green on the bull side, and dark red
            // or red on the bear side.
            FormulaData AA2 = IF(DALDARA == 1 & BullFall == 1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA3 = IF(DALDARA == 1 & BullRise == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA4 = IF(DALDARA == 1 & BullRise == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData AA5 = IF(DALDARA == 1 & BearFall == 1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA6 = IF(DALDARA == 1 & BearFall == 1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA7 = IF(DALDARA == 1 & BearRise == 1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA8 = IF(DALDARA == 1 & BearRise == 1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // DALDARA 2 compares the close with the DD/DD1 pair. With DD 101 and DD1 99, a close
            // of 98 is red, 100 is gold and 101 is blue.
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA11 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA13 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 3 uses the Tenkan/Kijun pair instead. With Tenkan 50 and Kijun 52, a close
            // of 49 is red, 51 gold and 52 blue.
            FormulaData AA15 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA16 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // As in DALDARA 2, a close equal to MnTK, below MxTK, is gold in DALDARA 3.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Labels are hidden for every coloured-bar series, which are NaN on most bars.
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
            // MID, Base, A, TR, the min/max helpers, the condition flags and the Bull/Bear series
            // are left out of this package. Only the listed series are handed back.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLUK, FILLLK, FILLSU, FILLSD, FILLTU, FILLTD, DD, DD1, WD, FILLMx25, FILLMn25, SpecK, Zero, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
        }

        /// <summary>
        /// Short display name returned with the formula.
        /// </summary>
        public override string LongName
        {
            //LongName property is optional.
            get { return "Bands"; }
        }
    }
}

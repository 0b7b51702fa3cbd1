/*
 * Builds a chart overlay from one bar series: a band around a lagged typical-price average,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills, and short DD/WD
 * averages with a fill between DD and its previous value. Run reads bars through the provider it
 * is given and builds every series in sequence from the parameter fields. It returns the drawable
 * series in one package. A 50/200-bar moving-average phase, and comparisons of the close against
 * DD or the Tenkan/Kijun pair, drive 28 recoloured bar series. The DALDARA parameter enables one
 * group of them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The parameter fields are doubles, so they combine directly with series inside the formula
    /// expressions; the constructor registers parameters with matching names.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_TADP_C_50_200_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Lookback in bars for the MID average and for the standard deviation that sets the band
        /// width.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner band, HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer band; with the defaults 1 and 2, the outer band is twice as
        /// wide as the inner.
        /// </summary>
        public double PZ2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than 0 plots Chikou; 0 makes it NaN on every bar.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Tested with ==, so 1 to 4 each enable one AA group, and any other value, such as 1.5,
        /// matches no AA condition.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_TADP_C_50_200_w_IC_BB60_PL_Dots()
        { 
            // Each call gives the name, then a default and a range as strings; BBN defaults to 60
            // and is allowed from 10 to 100.
            AddParam("BBN", "60", "10", "100");
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // The 0 to 1 range makes this an on/off switch for Chikou.
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "1", "0", "4");
        }    
            
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The series below read H, L, C, CLOSE and STOCK through this provider, so it is
            // assigned before any of them is built.
            DataProvider = DP;
            // MID is the BBN-bar average of typical price (H+L+C)/3 taken one bar back, so the
            // current bar does not move its own band centre.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Example: MID 100 and STDP 2 give HL 102 and LL 98 with PZ1=1, and HL2 104 and LL2 96
            // with PZ2=2. The deviation uses close rather than typical price, and it is not lagged
            // like MID.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
            // 12 high and an 8 low give 10. Kijun does the same over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The offset is -KIJUNPERIOD, the opposite sign to the Senkou shifts, so Chikou moves
            // the close the other way in time.
            FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair; the SAout fills and
            // DALDARA=4 use them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun, and SenkouB takes the range midpoint over
            // 2*KIJUNPERIOD bars (52 by default); REF shifts both by KIJUNPERIOD.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud between the two Senkou lines.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            
            // Shaded only where the whole Tenkan/Kijun pair sits above the cloud, filling from the
            // pair's lower line down to the cloud top; SAoutCS is the mirror case below the cloud.
            FormulaData SAoutCL = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            SAoutCL.SetAttrs("Brush#307FFF00");
            FormulaData SAoutCS = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            SAoutCS.SetAttrs("Brush#30F4A460");
            // SAinCL and SAinCS fill the cloud itself with one brush per leading line; where
            // SenkouA equals SenkouB, neither condition holds and nothing is filled.
            FormulaData SAinCL = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            SAinCL.SetAttrs("Brush#300000FF");
            FormulaData SAinCS = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            SAinCS.SetAttrs("Brush#30FF0000");
            // Same split for Tenkan against Kijun; equal values leave the bar without fill.
            FormulaData TKCL = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            TKCL.SetAttrs("Brush#3500FFFF");
            FormulaData TKCS = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            TKCS.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            
            // DD is the 3-bar typical-price average lagged one bar, and DD1 is DD one bar further
            // back; WD uses 15 bars with the same lag.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the last two DD values. DALDARA=3 uses them as a small band.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // PL1 fills between DD and DD1 when DD rose and PL2 when it fell; a flat DD gets
            // neither.
            FormulaData PL1 = FILLRGN((DD > DD1), DD, DD1);
            PL1.SetAttrs("Brush#5000FF00");
            FormulaData PL2 = FILLRGN((DD < DD1), DD, DD1);
            PL2.SetAttrs("Brush#80008000");
            
            // Fixed 50- and 200-bar close averages, not parameters, drive the phase series.
            FormulaData ML1 = MA(CLOSE, 50);
            ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE, 200);
            ML2.Name = "ML2";
            // The six phase tests use strict comparisons and cover each ordering of close, ML1 and
            // ML2 that can occur, so at most one is nonzero per bar. Example: ML1 100, ML2 110 and
            // close 105 give RecP=1 and 0 for the rest. A close equal to either average, or ML1
            // equal to ML2, leaves all six at 0.
            FormulaData RecP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1), 1, 0);
            RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1), -1, 0);
            WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF((ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1), 2, 0);
            AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF((ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1), -2, 0);
            DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF((ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1), 3, 0);
            BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF((ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1), -3, 0);
            BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // Total therefore equals the single nonzero phase value, from -3 to 3, or 0 when no
            // phase holds.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Closeup counts an unchanged close, so a flat bar is painted like an up bar; Closeup
            // and CloseDn never hold together.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA selects the colouring scheme. Each AA series carries the bar (STOCK) only where
            // its condition holds and NaN elsewhere, so within one DALDARA value each bar is painted
            // by a single series. DALDARA=0 paints none.
            FormulaData AA1 = IF((DALDARA == 1 & Total >= 0 & Closeup), STOCK, double.NaN);
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF((DALDARA == 1 & Total >= 0 & CloseDn), STOCK, double.NaN);
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF((DALDARA == 1 & Total < 0 & Closeup), STOCK, double.NaN);
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA4 = IF((DALDARA == 1 & Total < 0 & CloseDn), STOCK, double.NaN);
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // DALDARA=2 tests each phase series against its own marker value. Bars where all phases
            // are 0 are left unpainted under this scheme.
            FormulaData AA5 = IF((DALDARA == 2 & RecP == 1 & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF((DALDARA == 2 & RecP == 1 & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData AA7 = IF((DALDARA == 2 & WarnP == -1 & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF((DALDARA == 2 & WarnP == -1 & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData AA9 = IF((DALDARA == 2 & AcumP == 2 & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF((DALDARA == 2 & AcumP == 2 & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF((DALDARA == 2 & DispP == -2 & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 2 & DispP == -2 & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 2 & BullP == 3 & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF((DALDARA == 2 & BullP == 3 & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData AA15 = IF((DALDARA == 2 & BearP == -3 & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF((DALDARA == 2 & BearP == -3 & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // DALDARA=3 ranks the close against the band formed by the last two DD values, PLmn and
            // PLmx.
            FormulaData AA17 = IF((DALDARA == 3 & CLOSE < PLmn & Closeup), STOCK, double.NaN);
            AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA18 = IF((DALDARA == 3 & CLOSE < PLmn & CloseDn), STOCK, double.NaN);
            AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA19 = IF((DALDARA == 3 & CLOSE >= PLmx & Closeup), STOCK, double.NaN);
            AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF((DALDARA == 3 & CLOSE >= PLmx & CloseDn), STOCK, double.NaN);
            AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA21 = IF((DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & Closeup), STOCK, double.NaN);
            AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF((DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn), STOCK, double.NaN);
            AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA=4 uses the same three-way split, but against the Tenkan/Kijun pair.
            FormulaData AA23 = IF((DALDARA == 4 & CLOSE < MnTK & Closeup), STOCK, double.NaN);
            AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA24 = IF((DALDARA == 4 & CLOSE < MnTK & CloseDn), STOCK, double.NaN);
            AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA25 = IF((DALDARA == 4 & CLOSE >= MxTK & Closeup), STOCK, double.NaN);
            AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF((DALDARA == 4 & CLOSE >= MxTK & CloseDn), STOCK, double.NaN);
            AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA27 = IF((DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & Closeup), STOCK, double.NaN);
            AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF((DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn), STOCK, double.NaN);
            AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
            
            // This list decides which series the package carries; ML1, ML2, the phase series,
            // Total and the Mn/Mx bounds feed conditions but are not included.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, 
            Tenkan, Kijun, Chikou, SenkouA, SenkouB, 
            SAoutCL, SAoutCS, SAinCL, SAinCS, TKCL, TKCS,
            DD, DD1, WD, PL1, PL2,
            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
            AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20,
            AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28,
            }, "");
        }

        public override string LongName
        {
            // A short title that differs from the class name; nothing in Run depends on it.
            get { return "Bands"; }
        }

        public override string Description
        {
            get
            {
                // Fixed help text; Run reads none of it, so editing it changes no series.
                return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
            }
        }
    }
}

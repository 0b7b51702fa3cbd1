/*
 * Builds one chart package from a single price series. It draws volatility bands around a
 * twice-smoothed typical price, Ichimoku-style lines with shaded clouds, short smoothed
 * typical-price lines, and 28 bar series that recolour price bars. The constructor registers seven
 * parameters. Run reads them through the public fields of the same names, builds every series from
 * price data, and returns the visible ones in a fixed order. Only the bar series matching the
 * DALDARA scheme carry values, so a single colour scheme shows at a time.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.ComponentModel;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the formula in the "HK" category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_SyneVo_3_8_20_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN is the averaging length for MID, which feeds Base and so every band.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are the high/low lookbacks for Tenkan and Kijun.
        /// KIJUNPERIOD also sets how far Chikou, SenkouA and SenkouB are shifted, and half the
        /// SenkouB lookback.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT set to 0 turns Chikou into NaN on every bar; any other value plots the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA chooses bar scheme 1 to 4; with 0 no AA test matches, so no bars are recoloured.
        /// </summary>
        public double DALDARA;
        
        /// <summary>
        /// Each registered parameter name matches one public field, apart from letter case for Pz1
        /// and Pz2.
        /// </summary>
        public DALDARA_HK_SyneVo_3_8_20_w_IC_ATR_Bands_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.INT);
            base.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.INT);
            base.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.INT);
            
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INT);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INT);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INT);
            base.AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is built, since everything below is computed from
            // it.
            DataProvider = DP;

            // Typical price averaged over BBN bars, then shifted one bar back by REF. With BBN 60,
            // MID at bar 100 is the mean of typical prices at bars 40 to 99, so the current bar
            // never affects it.
            var MID = REF(MA(((H + L + C) / 3), BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // A second 60-bar average of MID gives the slow centre of all eight bands.
            var Base = MA(MID,60); Base.Name = "Base";
            // A 10-bar ATR, averaged again over 60 bars into TR, makes the band width change
            // slowly.
            var A = 1 * ATR(10); A.Name = "A";
            var TR = MA(A,60); TR.Name = "TR";

            // Bands sit at fixed TR multiples either side of Base. With Base 100 and TR 2, UB1 is
            // 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7, and LB1 to LB4 mirror them
            // below.
            var UB4 = Base + (6.85 * TR); UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); base.SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + (4.25 * TR); UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); base.SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + (2.618* TR); UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); base.SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + (1.618* TR); UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); base.SETTEXTVISIBLE(UB1, false);
            // Cen is drawn as the centre line in place of Base, which is only an input and is not
            // returned.
            var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); base.SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - (1.618 * TR); LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); base.SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - (2.618 * TR); LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); base.SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - (4.25 * TR); LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); base.SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - (6.85 * TR); LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); base.SETTEXTVISIBLE(LB4, false);

            // Midpoint of the highest high and lowest low over the period. A 9-bar high of 110 and
            // low of 100 gives 105; Kijun is built the same way over KIJUNPERIOD.
            var Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads ahead, so at bar t Chikou holds the close from
            // KIJUNPERIOD bars later.
            var Chikou = IF(CHIKOU_PLT == 0,Double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar, used as the
            // edges in scheme 4.
            var MnTK = MIN(Tenkan,Kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan,Kijun); MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // The Tenkan/Kijun average is shifted forward, so bar t shows the value computed
            // KIJUNPERIOD bars earlier.
            var SenkouA = REF((Tenkan + Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Uses a lookback of twice KIJUNPERIOD (52 at the default 26), with the same forward
            // shift as SenkouA.
            var SenkouB = REF((HHV(H,2 * KIJUNPERIOD) + LLV(L,2 * KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name = "MnSAB"; 
            var MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name = "MxSAB"; 
            var BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB"; 
            var BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
            // Each pair of fills uses strict tests, so on bars where the two lines are equal
            // neither fill applies.
            var FA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); FA.SetAttrs("Brush#300000FF");
            var FB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); FB.SetAttrs("Brush#30FF0000");
            var FC = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); FC.SetAttrs("Brush#3500FFFF");
            var FD = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); FD.SetAttrs("Brush#30FF00FF");
            base.SETTEXTVISIBLE(Tenkan, false);
            base.SETTEXTVISIBLE(Kijun, false);
            base.SETTEXTVISIBLE(Chikou, false);
            base.SETTEXTVISIBLE(SenkouA, false);
            base.SETTEXTVISIBLE(SenkouB, false);

            // DD is a 3-bar typical-price average shifted one bar back, and DD1 is DD one further
            // bar back. PLmx and PLmn bracket these two and are the edges in scheme 3.
            var DD = REF(MA((H + L + C) / 3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same shifted typical-price average over 15 bars, drawn as a line only.
            var WD = REF(MA((H + L + C) / 3,15),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            var PLmx = MAX(DD,DD1); PLmx.Name = "PLmx"; 
            var PLmn = MIN(DD,DD1); PLmn.Name = "PLmn";
            base.SETTEXTVISIBLE(DD, false);
            base.SETTEXTVISIBLE(DD1, false);
            base.SETTEXTVISIBLE(WD, false);
            // Shades between DD and DD1, with one brush while DD is rising past DD1 and another
            // while it is falling; equal bars get neither.
            var ft = FILLRGN(DD > DD1, DD, DD1); ft.SetAttrs("Brush#5000FF00");
            var fk = FILLRGN(DD < DD1, DD, DD1); fk.SetAttrs("Brush#80008000");

            // The six phase tests compare ML1 (EMA 8), ML2 (SMA 20) and EMA(CLOSE,3) with strict
            // signs. Two of the eight sign patterns are contradictory, so at most one phase is
            // nonzero per bar. Any tie leaves all six at 0.
            var ML1 = EMA(CLOSE,8); ML1.Name = "ML1";
            var ML2 = SMA(CLOSE,20); ML2.Name = "ML2";
            // Example: ML1 10, ML2 11 and EMA(3) 10.5 gives RecP 1 and every other phase 0, so
            // Total is 1.
            var RecP = IF(ML1 < ML2 & EMA(CLOSE,3) < ML2 & EMA(CLOSE,3) > ML1,1,0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            var WarnP = IF(ML1 > ML2 & EMA(CLOSE,3) > ML2 & EMA(CLOSE,3) < ML1,-1,0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            var AcumP = IF(ML1 < ML2 & EMA(CLOSE,3) > ML2 & EMA(CLOSE,3) > ML1,2,0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            var DispP = IF(ML1 > ML2 & EMA(CLOSE,3) < ML2 & EMA(CLOSE,3) < ML1,-2,0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            var BullP = IF(ML1 > ML2 & EMA(CLOSE,3) > ML2 & EMA(CLOSE,3) > ML1,3,0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            var BearP = IF(ML1 < ML2 & EMA(CLOSE,3) < ML2 & EMA(CLOSE,3) < ML1,-3,0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // Total is therefore one of -3 to 3, and 0 only on a tie among the three averages.
            var Total = RecP + WarnP + AcumP + DispP + BullP + BearP; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // An unchanged close counts as up, so on bars with a prior close exactly one of
            // CloseUp and CloseDn holds.
            var CloseUp = CLOSE >= REF(CLOSE,1); CloseUp.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";

            // Only series whose DALDARA test matches produce bar values. Every other series is NaN on
            // every bar, so just one colour scheme shows at a time. Under scheme 1, a Total of 0
            // counts as bullish (>= 0).
            var AA1 = IF(DALDARA == 1 & Total >= 0 & CloseUp ,STOCK,Double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Up bars get a white brush and down bars a filled brush in the same outline colour;
            // every scheme below follows this pairing.
            var AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn,STOCK,Double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA3 = IF(DALDARA == 1 & Total < 0 & CloseUp,STOCK,Double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn,STOCK,Double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Scheme 2 colours by phase. On a tie bar every phase is 0, so none of AA5 to AA16
            // matches and the bar keeps no recolour.
            var AA5 = IF(DALDARA == 2 & RecP == 1 & CloseUp,STOCK,Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            var AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn ,STOCK,Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            var AA7 = IF(DALDARA == 2 & WarnP == -1 & CloseUp ,STOCK,Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            var AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn ,STOCK,Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");

            var AA9 = IF(DALDARA == 2 & AcumP == 2 & CloseUp ,STOCK,Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            var AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn ,STOCK,Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            var AA11 = IF(DALDARA == 2 & DispP == -2 & CloseUp ,STOCK,Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn ,STOCK,Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            var AA13 = IF(DALDARA == 2 & BullP == 3 & CloseUp ,STOCK,Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            var AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn ,STOCK,Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            var AA15 = IF(DALDARA == 2 & BearP == -3 & CloseUp ,STOCK,Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn ,STOCK,Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // In schemes 3 and 4, a close exactly equal to the lower edge (PLmn or MnTK) is gold,
            // unless the edges are equal, in which case the >= upper test catches it.
            var AA17 = IF(DALDARA == 3 & CLOSE < PLmn & CloseUp ,STOCK,Double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn ,STOCK,Double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            // Scheme 3 with PLmn 100, PLmx 102 and close 101 on an up bar: only AA21 matches,
            // drawing a hollow gold bar.
            var AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseUp ,STOCK,Double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn ,STOCK,Double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            var AA21 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx  & CloseUp ,STOCK,Double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA22 = IF(DALDARA == 3 & CLOSE >= PLmn & CLOSE < PLmx  & CloseDn ,STOCK,Double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Scheme 4 repeats scheme 3's three zones with MnTK and MxTK as the edges. With MnTK
            // 100, MxTK 104 and a down close of 99, AA24 gives a filled red bar.
            var AA23 = IF(DALDARA == 4 & CLOSE < MnTK  & CloseUp ,STOCK,Double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA24 = IF(DALDARA == 4 & CLOSE < MnTK  & CloseDn ,STOCK,Double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            var AA25 = IF(DALDARA == 4 & CLOSE >= MxTK  & CloseUp ,STOCK,Double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA26 = IF(DALDARA == 4 & CLOSE >= MxTK  & CloseDn ,STOCK,Double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            var AA27 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp ,STOCK,Double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA28 = IF(DALDARA == 4 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn ,STOCK,Double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Turns off the value text for every bar series; the lines above do the same for the
            // bands and other lines.
            base.SETTEXTVISIBLE(AA1, false);
            base.SETTEXTVISIBLE(AA2, false);
            base.SETTEXTVISIBLE(AA3, false);
            base.SETTEXTVISIBLE(AA4, false);
            base.SETTEXTVISIBLE(AA5, false);
            base.SETTEXTVISIBLE(AA6, false);
            base.SETTEXTVISIBLE(AA7, false);
            base.SETTEXTVISIBLE(AA8, false);
            base.SETTEXTVISIBLE(AA9, false);
            base.SETTEXTVISIBLE(AA10, false);
            base.SETTEXTVISIBLE(AA11, false);
            base.SETTEXTVISIBLE(AA12, false);
            base.SETTEXTVISIBLE(AA13, false);
            base.SETTEXTVISIBLE(AA14, false);
            base.SETTEXTVISIBLE(AA15, false);
            base.SETTEXTVISIBLE(AA16, false);
            base.SETTEXTVISIBLE(AA17, false);
            base.SETTEXTVISIBLE(AA18, false);
            base.SETTEXTVISIBLE(AA19, false);
            base.SETTEXTVISIBLE(AA20, false);
            base.SETTEXTVISIBLE(AA21, false);
            base.SETTEXTVISIBLE(AA22, false);
            base.SETTEXTVISIBLE(AA23, false);
            base.SETTEXTVISIBLE(AA24, false);
            base.SETTEXTVISIBLE(AA25, false);
            base.SETTEXTVISIBLE(AA26, false);
            base.SETTEXTVISIBLE(AA27, false);
            base.SETTEXTVISIBLE(AA28, false);

            // MID, Base, A, TR, the ML averages and the phase series are inputs only and are left
            // out of the package. The array order is the order the series are handed over.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun,
            Chikou, SenkouA, SenkouB, FA, FB, FC, FD, DD, DD1, WD, ft, fk, AA1, AA2, AA3, AA4, AA5, AA6, AA7,
            AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24,
            AA25, AA26, AA27, AA28}, "");
        }

        /// <summary>
        /// Fixed display name, independent of the parameter values.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            // A fixed text holding a price-selection formula and a list of period combinations,
            // one per line.
            get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
        }
    }
}

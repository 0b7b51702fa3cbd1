/*
 * Draws a price-chart overlay: bands around a twice-smoothed typical price, Tenkan/Kijun lines
 * with a shifted cloud, short pivot lines, and recoloured candles. Run builds every series in one
 * pass from high, low, close and the parameters, then returns the ones to draw in a
 * FormulaPackage. MID, TR, KST and the condition series only feed other series and are not
 * returned. DALDARA picks which of three rules colours the candles, and each rule reads lines
 * built earlier in Run. LongName and Description only return fixed text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Pring_KST_3_4_6_10_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        /// <summary>
        /// Window of the typical-price average behind MID, and so behind the band centre.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// Window for Tenkan's highest-high and lowest-low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It is also the shift applied to both Senkou spans and to Chikou, and
        /// twice it is the Senkou B window, so the default 26 gives a 52-bar window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou is NAN when this is 0; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares this with ==, so a fractional value matches no colouring mode and leaves
        /// every candle series NAN.
        /// </summary>
        public double DALDARA;
        
        public DALDARA_HK_Pring_KST_3_4_6_10_w_IC_ATR_Bands_PL_Dots()
        {
            // Each parameter is given with a default, then a lower and an upper bound, all as
            // strings.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.VALUE);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.VALUE);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.VALUE);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.VALUE);
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.VALUE);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.VALUE);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.VALUE);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.VALUE);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.VALUE);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.VALUE);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.VALUE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
// Typical price averaged over BBN bars and read from the previous bar, so the current bar's own
// prices never move the bands.
var MID = REF(MA((H+L+C)/3, BBN), 1       ); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");            
// Smooths MID again over a fixed 60 bars, whatever BBN is; every band is offset from this.
var Base = MA(MID, 60); Base.Name = "Base";
var A = 1 * ATR(10); A.Name = "A";
// The band unit is ATR(10) averaged over 60 bars.
var TR = MA(A, 60); TR.Name = "TR";
// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With Base 100 and TR 2,
// UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB4 is 86.3.
var UB4 = Base + 6.85 * TR; UB4.Name ="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
var UB3 = Base + 4.25 * TR; UB3.Name ="UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
var UB2 = Base + 2.618 * TR; UB2.Name ="UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
var UB1 = Base + 1.618 * TR; UB1.Name ="UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
var LB1 = Base - 1.618 * TR; LB1.Name ="LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
var LB2 = Base - 2.618 * TR; LB2.Name ="LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
var LB3 = Base - 4.25 * TR; LB3.Name ="LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
var LB4 = Base - 6.85 * TR; LB4.Name ="LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
// Midpoint of the window's range: a 9-bar high of 110 and low of 100 give 105.
var TENKAN = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan"); 
var KIJUN = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta"); 
// The negative offset reads the close KIJUNPERIOD bars ahead and shows it on the current bar.
var CHIKOU = IF (CHIKOU_PLT == 0, NAN, REF (C, -KIJUNPERIOD)); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");
var MnTK = MIN(TENKAN, KIJUN); MnTK.Name = "MnTK";
var MxTK = MAX(TENKAN, KIJUN); MxTK.Name = "MxTK";
var BLTK = TENKAN >= KIJUN; BLTK.Name = "BLTK";
var BRTK = TENKAN < KIJUN; BRTK.Name = "BRTK";
// REF by KIJUNPERIOD shows, on each bar, the Tenkan/Kijun midpoint from KIJUNPERIOD bars earlier.
var SENA = REF((TENKAN+KIJUN)/2, KIJUNPERIOD); SENA.Name = "SenkouA"; SENA.SetAttrs("colorBlue"); 
var SENB = REF((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2, KIJUNPERIOD); SENB.Name = "SenkouB"; SENB.SetAttrs("Colorred"); 
var MnSAB = MIN(SENA, SENB); MnSAB.Name = "MnSAB";
var MxSAB = MAX(SENA, SENB); MxSAB.Name = "MxSAB"; 
var BLSAB = SENA >= SENB; BLSAB.Name = "BLSAB";
var BRSAB = SENA < SENB; BRSAB.Name = "BRSAB";
// Fills the gap above the cloud only while both Tenkan and Kijun are above its top, and the gap
// below only while both are under its bottom.
var fillrgn4 = FILLRGN( (MnTK > MxSAB), MnTK, MxSAB); fillrgn4.SetAttrs("Brush#307FFF00");
var fillrgn3 = FILLRGN( (MxTK < MnSAB), MxTK, MnSAB); fillrgn3.SetAttrs("Brush#30F4A460");
// The cloud colour follows the higher span. When SENA equals SENB, neither strict test holds and
// no fill is drawn.
var fillrgn2 = FILLRGN( (SENA > SENB), SENA, SENB); fillrgn2.SetAttrs("Brush#300000FF");
var fillrgn1 = FILLRGN( (SENB > SENA), SENA, SENB); fillrgn1.SetAttrs("Brush#30FF0000");
var fillrgn5 = FILLRGN( (TENKAN > KIJUN), TENKAN, KIJUN); fillrgn5.SetAttrs("Brush#3500FFFF");
var fillrgn6 = FILLRGN( (KIJUN > TENKAN), TENKAN, KIJUN); fillrgn6.SetAttrs("Brush#30FF00FF");
SETTEXTVISIBLE(TENKAN, false);
SETTEXTVISIBLE(KIJUN, false);
SETTEXTVISIBLE(CHIKOU, false);
SETTEXTVISIBLE(SENA, false);
SETTEXTVISIBLE(SENB, false);

// DD1 is DD one bar earlier. PLmx and PLmn bound the band between them that mode 2 uses.
var DD = REF(MA((H+L+C)/3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
var WD = REF(MA((H+L+C)/3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false);
// Colours the DD/DD1 gap by whether DD is rising or falling; equal values get no fill.
var fillrgnPL1 = FILLRGN( (DD > DD1), DD, DD1); fillrgnPL1.SetAttrs("Brush#5000FF00");
var fillrgnPL2 = FILLRGN( (DD < DD1), DD, DD1); fillrgnPL2.SetAttrs("Brush#80008000");

// KST
var KST = (            ((EMA(ROR(C,3),3)*1)      +                     (EMA(ROR(C,4),4)*2)   +          EMA(ROR(C,6),6)*3      +            (   EMA(ROR(C,10),8)*4))          / 10);     KST.Name="KST";
// KST above is the weighted average of four smoothed rates of change with weights 1 to 4 over
// their sum of 10. If all four were 2, KST is (2+4+6+8)/10 = 2.
var Con1 = ( KST >= 0); Con1.Name = "Con1"; 
var Con2 = ( KST <  0); Con2.Name = "Con2"; 
// When KST equals its previous value, neither Con3 nor Con4 holds, so none of the four KST states
// is set and mode 1 leaves that candle alone.
var Con3 = ( KST >  REF(KST,1)); Con3.Name = "Con3";
var Con4 = ( KST <  REF(KST,1)); Con4.Name = "Con4";
// Each state is 1 or 0. The four states are exclusive, because Con1/Con2 and Con3/Con4 cannot hold
// together.
var BullRise = IF ( Con1 &  Con3, 1, 0 ); BullRise.Name="BullRise"; BullRise.SetAttrs (" Width2,ColorLime");
var BullFall = IF ( Con1 &  Con4, 1, 0 ); BullFall.Name="BullFall"; BullFall.SetAttrs (" Width2,ColorGreen");
var BearFall = IF ( Con2 &  Con4, 1, 0 ); BearFall.Name="BearFall"; BearFall.SetAttrs (" Width2,ColorRed");
var BearRise = IF ( Con2 &  Con3, 1, 0 ); BearRise.Name="BearRise"; BearRise.SetAttrs (" Width2,ColorDarkRed");
// Closeup and CloseDn together cover every bar that has a previous close, so one of each AA pair
// can match.
var Closeup = CLOSE >=  REF(CLOSE,1); Closeup.Name="Closeup";
var CloseDn = CLOSE <   REF(CLOSE,1); CloseDn.Name="CloseDn";
// DALDARA picks the colouring mode: 1 uses KST, 2 uses the pivot lines and 3 uses Tenkan/Kijun. Any
// other value, such as the allowed 0, leaves every AA series NAN, so no bars are recoloured.
// Within a mode, the conditions split bars by up or down close so at most one series draws each
// bar.
var AA1 = IF((DALDARA==1) & (BullFall == 1) & (Closeup), STOCK, NAN); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
// An up close draws a white-bodied candle; a down close fills the body in the line colour.
var AA2 = IF((DALDARA==1) & (BullFall == 1) & (CloseDn), STOCK, NAN); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
var AA3 = IF((DALDARA==1) & (BullRise == 1) & (Closeup), STOCK, NAN); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
var AA4 = IF((DALDARA==1) & (BullRise == 1) & (CloseDn), STOCK, NAN); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
var AA5 = IF((DALDARA==1) & (BearFall == 1) & (Closeup), STOCK, NAN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
var AA6 = IF((DALDARA==1) & (BearFall == 1) & (CloseDn), STOCK, NAN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
var AA7 = IF((DALDARA==1) & (BearRise == 1) & (Closeup), STOCK, NAN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
var AA8 = IF((DALDARA==1) & (BearRise == 1) & (CloseDn), STOCK, NAN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
//=============================================================
var AA9  = IF((DALDARA==2) & (CLOSE <  PLmn)                  & (Closeup), STOCK, NAN); AA9.Name="AA9";   AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// If DD equals DD1, PLmn equals PLmx, the gold test CLOSE >= PLmn & CLOSE < PLmx cannot hold, and
// the candle is only red or blue.
var AA10 = IF((DALDARA==2) & (CLOSE <  PLmn)                  & (CloseDn), STOCK, NAN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
var AA11 = IF((DALDARA==2) & (CLOSE >= PLmx)                  & (Closeup), STOCK, NAN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA12 = IF((DALDARA==2) & (CLOSE >= PLmx)                  & (CloseDn), STOCK, NAN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// A close exactly on PLmn, below PLmx, is gold.
var AA13 = IF((DALDARA==2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup), STOCK, NAN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA14 = IF((DALDARA==2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn), STOCK, NAN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
//=============================================================
var AA15 = IF((DALDARA==3) & (CLOSE < MnTK)                   & (Closeup), STOCK, NAN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Same three zones as mode 2, measured against the lower and upper of Tenkan and Kijun. If the two
// are equal, the gold zone is empty.
var AA16 = IF((DALDARA==3) & (CLOSE < MnTK)                   & (CloseDn), STOCK, NAN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
var AA17 = IF((DALDARA==3) & (CLOSE >= MxTK)                  & (Closeup), STOCK, NAN); AA17.Name="AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
var AA18 = IF((DALDARA==3) & (CLOSE >= MxTK)                  & (CloseDn), STOCK, NAN); AA18.Name="AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// A close exactly on MnTK, below MxTK, is gold in mode 3.
var AA19 = IF((DALDARA==3) & (CLOSE >= MnTK)&(CLOSE < MxTK)    & (Closeup), STOCK, NAN); AA19.Name="AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
var AA20 = IF((DALDARA==3) & (CLOSE >= MnTK)&(CLOSE < MxTK)    & (CloseDn), STOCK, NAN); AA20.Name="AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Hides each candle series' value text, as is done for the lines above.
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

// Only the series in this array are output. Fills and candle series sit alongside the lines they
// colour.
return new FormulaPackage
    (
        new FormulaData[] {
            UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
            TENKAN, KIJUN, CHIKOU, SENA, SENB, 
            fillrgn1, fillrgn2, fillrgn3, fillrgn4, fillrgn5, fillrgn6,
            DD, DD1, WD, fillrgnPL1, fillrgnPL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20
        }, ""
    );
        }
        

        public override string LongName
        {
            get
            {
                // Short display name for the formula.
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                // Returned verbatim as text. It spells out a Price choice keyed on Type1, from 1
                // to 8 with any other value giving the four-price average, followed by example
                // parameter triples.
                return @"Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));
Possible combos:
5/17/5_
5/35/5
_10/70/10_
4/34/4_
25/85/25
_25/175/25";
            }
        }
    }
}

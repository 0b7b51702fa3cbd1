/*
 * Builds a price-chart overlay with four parts: bands based on the average true range around a
 * doubly smoothed typical price, the Ichimoku lines with shaded clouds, a short moving-average
 * ribbon, and price bars recoloured by one of several rules. The constructor registers seven
 * inputs, which Run reads through the matching fields. Run assigns the data provider first and
 * then derives every series from its bars in dependency order. Intermediate series such as MID,
 * Base, the B and A flags and Total only feed later steps. Only the series listed in the final
 * FormulaPackage are returned for drawing.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
[UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_RSI_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase {

        public double BBN;
public double P1;
public double P2;
public double TENKANPERIOD;
public double KIJUNPERIOD;
public double CHIKOU_PLT;
public double DALDARA;
    public DALDARA_HK_OB20_BRALEMEX_RSI_3_Thru_60_IC_ATR_Bands_PL_Dots() {

            // The default BBN of 60 sets the averaging length of MID only. The 60-bar smoothing of
            // Base and TR below is a fixed constant and does not follow BBN.
            AddParam("BBN", "60", "10","100", "",FormulaParamType.NA );
AddParam("P1", "1", ".8","3", "",FormulaParamType.NA );
AddParam("P2", "2", "1.8","4", "",FormulaParamType.NA );
// Tenkan and Kijun use these lookbacks directly. Senkou B looks back twice the Kijun period (52
// bars by default), and both Senkou spans and Chikou are shifted by the Kijun period.
AddParam("TenkanPeriod", "9", "0","100", "",FormulaParamType.NA );
AddParam("KijunPeriod", "26", "0","100", "",FormulaParamType.NA );
// Run hides the Chikou line when this value is 0 and draws it for any other value.
AddParam("Chikou_Plt", "0", "0","1", "",FormulaParamType.NA );
// DALDARA selects the bar-colour rule. 1 uses the change in Total, 2..21 use flags A1..A20, 22 uses
// the DD band and 23 uses the Tenkan/Kijun band.
AddParam("DALDARA", "2", "0","23", "",FormulaParamType.NA );
}

    public override string LongName {
        get { return "Clouds"; }
    }

    public override string Description {
        get { return  ""; }
    }

    /// <summary>
    /// Every FormulaData below is built only from series declared above it. Lines that depend on
    /// each other must keep their relative order.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
        this.DataProvider = DP;

        #region Script

// MID is the BBN-bar simple average of the typical price (H+L+C)/3, taken as of the previous bar,
// so the current bar never feeds its own value.
FormulaData mact=REF(MA((H + L + C) / 3, BBN), 1);
mact.Name = "MID";
mact.SetAttrs("Width3,ColorBlue");
// Base smooths MID a second time over 60 bars. Every band is centred on it.
FormulaData Baset=MA(mact, 60);Baset.Name="Base";
// TR is a 60-bar average of the 10-bar ATR, which gives a slow volatility unit for the band
// widths.
FormulaData At=1*ATR(10);At.Name="A";
FormulaData TRt=MA(At, 60);TRt.Name="TR";
// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is 103.236, UB2
// 105.236, UB3 108.5 and UB4 113.7. LB1 to LB4 mirror these at 96.764, 94.764, 91.5 and 86.3.
FormulaData UB4t=Baset + 6.85*TRt;UB4t.Name="UB4";UB4t.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4t,false);
FormulaData UB3t=Baset + 4.25*TRt;UB3t.Name="UB3";UB3t.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3t,false);
FormulaData UB2t=Baset + 2.618*TRt;UB2t.Name="UB2";UB2t.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2t,false);
FormulaData UB1t=Baset + 1.618*TRt;UB1t.Name="UB1";UB1t.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1t,false);
// Cen draws Base's values under its own name and style.
FormulaData Cent= Baset.Clone();Cent.Name="Cen";Cent.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cent,false);
FormulaData LB1t=Baset - 1.618*TRt;LB1t.Name="LB1";LB1t.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1t,false);
FormulaData LB2t=Baset - 2.618*TRt;LB2t.Name="LB2";LB2t.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2t,false);
FormulaData LB3t=Baset - 4.25*TRt;LB3t.Name="LB3";LB3t.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3t,false);
FormulaData LB4t=Baset - 6.85*TRt;LB4t.Name="LB4";LB4t.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4t,false);
// Tenkan is the midpoint of the highest high and the lowest low over the period. With a 9-bar high
// of 110 and low of 100 it is 105. Kijun uses the same rule over its own period.
FormulaData Tenkant=(HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2; Tenkant.Name="Tenkan"; Tenkant.SetAttrs("ColorCyan");
FormulaData Kijunt=(HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2; Kijunt.Name="Kijun"; Kijunt.SetAttrs("ColorMagenta");
// A negative REF offset takes the close from KIJUNPERIOD bars later. With 0 chosen, the NaN leaves
// the line undrawn.
FormulaData Chikout=IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD)); Chikout.Name="Chikou"; Chikout.SetAttrs("ColorBlack");
// MnTK and MxTK are the lower and upper edges of the Tenkan–Kijun band, whichever line is on top.
// Cloud1, Cloud2 and the DALDARA 23 colours use them.
FormulaData MinTKt=MIN(Tenkant,Kijunt);MinTKt.Name="MnTK";
FormulaData MxTKt=MAX(Tenkant,Kijunt);MxTKt.Name="MxTK";
(Tenkant >= Kijunt).Name="BLTK";
(Tenkant < Kijunt).Name="BRTK";
// Senkou A is the Tenkan–Kijun midpoint as it stood KIJUNPERIOD bars earlier.
FormulaData SenkouAt=REF((Tenkant + Kijunt)/2, KIJUNPERIOD); SenkouAt.Name="SenkouA"; SenkouAt.SetAttrs("colorBlue");
// Senkou B is the midpoint of the 2×KIJUNPERIOD high and low, lagged by KIJUNPERIOD in the same
// way as Senkou A.
FormulaData SenkouBt=REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD))/2, KIJUNPERIOD); SenkouBt.Name="SenkouB"; SenkouBt.SetAttrs("Colorred");
FormulaData MinSABt=MIN(SenkouAt,SenkouBt);MinSABt.Name="MnSAB";
FormulaData MxSABt=MAX(SenkouAt,SenkouBt);MxSABt.Name="MxSAB";
(SenkouAt >= SenkouBt).Name="BLSAB";
(SenkouAt < SenkouBt).Name="BRSAB";
// Cloud1 shades the gap only while the whole Tenkan–Kijun band sits above the whole Senkou band.
// It fills from the band's lower edge down to the Senkou top.
FormulaData Cloud1=FILLRGN(MinTKt > MxSABt,MinTKt,MxSABt);
Cloud1.SetAttrs("Brush#307FFF00");
// Cloud2 is the mirror case: it shades only while the Tenkan–Kijun band lies entirely below the
// Senkou band.
FormulaData Cloud2=FILLRGN(MxTKt < MinSABt,MxTKt,MinSABt);
Cloud2.SetAttrs("Brush#30F4A460");
// Cloud3 and Cloud4 use strict comparisons. On bars where Senkou A equals Senkou B, neither fills.
FormulaData Cloud3=FILLRGN(SenkouAt > SenkouBt,SenkouAt,SenkouBt);
Cloud3.SetAttrs("Brush#300000FF");
FormulaData Cloud4=FILLRGN(SenkouBt > SenkouAt,SenkouAt,SenkouBt);
Cloud4.SetAttrs("Brush#30FF0000");
// Cloud5 and Cloud6 shade between Tenkan and Kijun by which one is higher. Where the two are
// equal, neither fills.
FormulaData Cloud5=FILLRGN(Tenkant > Kijunt,Tenkant,Kijunt);
Cloud5.SetAttrs("Brush#3500FFFF");
FormulaData Cloud6=FILLRGN(Kijunt > Tenkant,Tenkant,Kijunt);
Cloud6.SetAttrs("Brush#30FF00FF");
// Hiding the value text keeps these lines drawn without their numeric labels.
SETTEXTVISIBLE(Tenkant, false);
SETTEXTVISIBLE(Kijunt, false);
SETTEXTVISIBLE(Chikout, false);
SETTEXTVISIBLE(SenkouAt, false);
SETTEXTVISIBLE(SenkouBt, false);
// DD is the 3-bar average of the typical price as of the previous bar.
FormulaData DDt=REF(MA((H + L + C) / 3, 3), 1); DDt.Name="DD"; DDt.SetAttrs("Width2,ColorDarkGreen");
// DD1 is DD one bar further back, so it is the 3-bar average ending two bars ago.
FormulaData DD1t=REF(DDt, 1); DD1t.Name="DD1"; DD1t.SetAttrs("Width2,ColorDarkGreen");
// WD is the same kind of lagged average over 15 bars.
FormulaData WDt=REF(MA((H + L + C) / 3, 15), 1); WDt.Name="WD"; WDt.SetAttrs("Width3,ColorRed");
// PLmx and PLmn bound the band between DD and its previous value. DALDARA 22 colours a bar by whether
// the close is below this band, above it or inside it.
FormulaData PLmxt=MAX(DDt,DD1t); PLmxt.Name="PLmx";
FormulaData PLmnt=MIN(DDt,DD1t); PLmnt.Name="PLmn";
SETTEXTVISIBLE(DDt, false);
SETTEXTVISIBLE(DD1t, false);
SETTEXTVISIBLE(WDt, false);
// The area between DD and DD1 is shaded in one brush while DD rises and in another while it falls.
// Nothing is shaded where they are equal.
FormulaData PLMultt=FILLRGN(DDt > DD1t,DDt,DD1t);
PLMultt.SetAttrs("Brush#5000FF00");
FormulaData PLMdnt=FILLRGN(DDt < DD1t,DDt,DD1t);
PLMdnt.SetAttrs("Brush#80008000");
// D is the net change in close over n bars, here 3. E is n times the n-bar mean of the absolute
// one-bar changes, which is their sum over the same n bars. Because |D| ≤ E, B lies from 0 to 100
// and equals the share of up-move in total move. For changes +2, −1, +3: D = 4, E = 6, B =
// (4/6+1)×50 ≈ 83.3, which is also 5/6 × 100.
FormulaData D1t = C-REF(C, 3); D1t.Name="D1";
FormulaData E1t = MA(ABS(C-REF(C, 1))*3, 3); E1t.Name="E1";
FormulaData B1t = (D1t/E1t+1)*50; B1t.Name="B1";
// The same three-line pattern repeats with n stepping by 3 up to 60. A changed period must be
// changed in the REF offset and in both MA constants together.
FormulaData D2t = C-REF(C, 6); D2t.Name="D2";
FormulaData E2t = MA(ABS(C-REF(C, 1))*6, 6); E2t.Name="E2";
FormulaData B2t = (D2t/E2t+1)*50; B2t.Name="B2";
FormulaData D3t = C-REF(C, 9); D3t.Name="D3";
FormulaData E3t = MA(ABS(C-REF(C, 1))*9, 9); E3t.Name="E3";
FormulaData B3t = (D3t/E3t+1)*50; B3t.Name="B3";
FormulaData D4t = C-REF(C, 12); D4t.Name="D4";
FormulaData E4t = MA(ABS(C-REF(C, 1))*12, 12); E4t.Name="E4";
FormulaData B4t = (D4t/E4t+1)*50; B4t.Name="B4";
FormulaData D5t = C-REF(C, 15); D5t.Name="D5";
FormulaData E5t = MA(ABS(C-REF(C, 1))*15, 15); E5t.Name="E5";
FormulaData B5t = (D5t/E5t+1)*50; B5t.Name="B5";
FormulaData D6t = C-REF(C, 18); D6t.Name="D6";
FormulaData E6t = MA(ABS(C-REF(C, 1))*18, 18); E6t.Name="E6";
FormulaData B6t = (D6t/E6t+1)*50; B6t.Name="B6";
FormulaData D7t = C-REF(C, 21); D7t.Name="D7";
FormulaData E7t = MA(ABS(C-REF(C, 1))*21, 21); E7t.Name="E7";
FormulaData B7t = (D7t/E7t+1)*50; B7t.Name="B7";
FormulaData D8t = C-REF(C, 24); D8t.Name="D8";
FormulaData E8t = MA(ABS(C-REF(C, 1))*24, 24); E8t.Name="E8";
FormulaData B8t = (D8t/E8t+1)*50; B8t.Name="B8";
FormulaData D9t = C-REF(C, 27); D9t.Name="D9";
FormulaData E9t = MA(ABS(C-REF(C, 1))*27, 27); E9t.Name="E9";
FormulaData B9t = (D9t/E9t+1)*50; B9t.Name="B9";
FormulaData D10t = C-REF(C, 30); D10t.Name="D10";
FormulaData E10t = MA(ABS(C-REF(C, 1))*30, 30); E10t.Name="E10";
FormulaData B10t = (D10t/E10t+1)*50; B10t.Name="B10";
FormulaData D11t = C-REF(C, 33); D11t.Name="D11";
FormulaData E11t = MA(ABS(C-REF(C, 1))*33, 33); E11t.Name="E11";
FormulaData B11t = (D11t/E11t+1)*50; B11t.Name="B11";
FormulaData D12t = C-REF(C, 36); D12t.Name="D12";
FormulaData E12t = MA(ABS(C-REF(C, 1))*36, 36); E12t.Name="E12";
FormulaData B12t = (D12t/E12t+1)*50; B12t.Name="B12";
FormulaData D13t = C-REF(C, 39); D13t.Name="D13";
FormulaData E13t = MA(ABS(C-REF(C, 1))*39, 39); E13t.Name="E13";
FormulaData B13t = (D13t/E13t+1)*50; B13t.Name="B13";
FormulaData D14t = C-REF(C, 42); D14t.Name="D14";
FormulaData E14t = MA(ABS(C-REF(C, 1))*42, 42); E14t.Name="E14";
FormulaData B14t = (D14t/E14t+1)*50; B14t.Name="B14";
FormulaData D15t = C-REF(C, 45); D15t.Name="D15";
FormulaData E15t = MA(ABS(C-REF(C, 1))*45, 45); E15t.Name="E15";
FormulaData B15t = (D15t/E15t+1)*50; B15t.Name="B15";
FormulaData D16t = C-REF(C, 48); D16t.Name="D16";
FormulaData E16t = MA(ABS(C-REF(C, 1))*48, 48); E16t.Name="E16";
FormulaData B16t = (D16t/E16t+1)*50; B16t.Name="B16";
FormulaData D17t = C-REF(C, 51); D17t.Name="D17";
FormulaData E17t = MA(ABS(C-REF(C, 1))*51, 51); E17t.Name="E17";
FormulaData B17t = (D17t/E17t+1)*50; B17t.Name="B17";
FormulaData D18t = C-REF(C, 54); D18t.Name="D18";
FormulaData E18t = MA(ABS(C-REF(C, 1))*54, 54); E18t.Name="E18";
FormulaData B18t = (D18t/E18t+1)*50; B18t.Name="B18";
FormulaData D19t = C-REF(C, 57); D19t.Name="D19";
FormulaData E19t = MA(ABS(C-REF(C, 1))*57, 57); E19t.Name="E19";
FormulaData B19t = (D19t/E19t+1)*50; B19t.Name="B19";
// B20 reaches back 60 closes, the longest lookback among the twenty.
FormulaData D20t = C-REF(C, 60); D20t.Name="D20";
FormulaData E20t = MA(ABS(C-REF(C, 1))*60, 60); E20t.Name="E20";
FormulaData B20t = (D20t/E20t+1)*50; B20t.Name="B20";
// When E is positive, B ≥ 50 exactly when D ≥ 0. So A1 to A20 flag whether the close is at or
// above the close 3, 6, …, 60 bars ago.
FormulaData A1t = IF(B1t >= 50, 1, 0); A1t.Name="A1";
FormulaData A2t = IF(B2t >= 50, 1, 0); A2t.Name="A2";
FormulaData A3t = IF(B3t >= 50, 1, 0); A3t.Name="A3";
FormulaData A4t = IF(B4t >= 50, 1, 0); A4t.Name="A4";
FormulaData A5t = IF(B5t >= 50, 1, 0); A5t.Name="A5";
FormulaData A6t = IF(B6t >= 50, 1, 0); A6t.Name="A6";
FormulaData A7t = IF(B7t >= 50, 1, 0); A7t.Name="A7";
FormulaData A8t = IF(B8t >= 50, 1, 0); A8t.Name="A8";
FormulaData A9t = IF(B9t >= 50, 1, 0); A9t.Name="A9";
FormulaData A10t = IF(B10t >= 50, 1, 0); A10t.Name="A10";
FormulaData A11t = IF(B11t >= 50, 1, 0); A11t.Name="A11";
FormulaData A12t = IF(B12t >= 50, 1, 0); A12t.Name="A12";
FormulaData A13t = IF(B13t >= 50, 1, 0); A13t.Name="A13";
FormulaData A14t = IF(B14t >= 50, 1, 0); A14t.Name="A14";
FormulaData A15t = IF(B15t >= 50, 1, 0); A15t.Name="A15";
FormulaData A16t = IF(B16t >= 50, 1, 0); A16t.Name="A16";
FormulaData A17t = IF(B17t >= 50, 1, 0); A17t.Name="A17";
FormulaData A18t = IF(B18t >= 50, 1, 0); A18t.Name="A18";
FormulaData A19t = IF(B19t >= 50, 1, 0); A19t.Name="A19";
FormulaData A20t = IF(B20t >= 50, 1, 0); A20t.Name="A20";
// Total counts the set flags, from 0 to 20. A close above the closes 3 to 30 bars back but below
// the older ones gives 10.
FormulaData Totalt = A1t+A2t+A3t+A4t+A5t+A6t+A7t+A8t+A9t+A10t+A11t+A12t+A13t+A14t+A15t+A16t+A17t+A18t+A19t+A20t; Totalt.Name="Total"; Totalt.SetAttrs("Width3,ColorBlack");
// TotalA is a 5-bar average of Total.
FormulaData TotalAt=MA(Totalt, 5); TotalAt.Name="TotalA"; TotalAt.SetAttrs("Width3,ColorRed");
// Closeup includes unchanged closes and CloseDn is strictly lower, so each bar with a previous
// close falls in exactly one of the two.
FormulaData Closeupt = CLOSE >= REF(CLOSE, 1); Closeupt.Name="Closeup";
FormulaData CloseDnt = CLOSE < REF(CLOSE, 1); CloseDnt.Name="CloseDn";
// Bar colour for DALDARA 1 to 21 on up closes: DALDARA 1 compares Total with the bar before, and DALDARA n
// from 2 to 21 reads the single flag A(n-1). When DALDARA is 0 or above 23 no AA series passes its
// test, so no bars are recoloured.
FormulaData AA1t=IF(DALDARA == 1 & Totalt < REF(Totalt, 1) & Closeupt, STOCK, IF(DALDARA == 2 & A1t == 0 & Closeupt, STOCK, IF(DALDARA == 3 & A2t == 0 & Closeupt, STOCK, IF(DALDARA == 4 & A3t == 0 & Closeupt, STOCK, IF(DALDARA == 5 & A4t == 0 & Closeupt, STOCK, IF(DALDARA == 6 & A5t == 0 & Closeupt, STOCK, IF(DALDARA == 7 & A6t == 0 & Closeupt, STOCK, IF(DALDARA == 8 & A7t == 0 & Closeupt, STOCK, IF(DALDARA == 9 & A8t == 0 & Closeupt, STOCK, IF(DALDARA == 10 & A9t == 0 & Closeupt, STOCK, IF(DALDARA == 11 & A10t == 0 & Closeupt, STOCK, IF(DALDARA == 12 & A11t == 0 & Closeupt, STOCK, IF(DALDARA == 13 & A12t == 0 & Closeupt, STOCK, IF(DALDARA == 14 & A13t == 0 & Closeupt, STOCK, IF(DALDARA == 15 & A14t == 0 & Closeupt, STOCK, IF(DALDARA == 16 & A15t == 0 & Closeupt, STOCK, IF(DALDARA == 17 & A16t == 0 & Closeupt, STOCK, IF(DALDARA == 18 & A17t == 0 & Closeupt, STOCK, IF(DALDARA == 19 & A18t == 0 & Closeupt, STOCK, IF(DALDARA == 20 & A19t == 0 & Closeupt, STOCK, IF(DALDARA == 21 & A20t == 0 & Closeupt, STOCK, double.NaN)))))))))))))))))))));
// AA1 draws the bar hollow with a dark red outline: the selected test is negative on an up close.
AA1t.Name = "AA1"; AA1t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// AA2 has the same tests as AA1 but on down closes, and fills the bar dark red.
FormulaData AA2t=IF(DALDARA == 1 & Totalt < REF(Totalt, 1) & CloseDnt, STOCK, IF(DALDARA == 2 & A1t == 0 & CloseDnt, STOCK, IF(DALDARA == 3 & A2t == 0 & CloseDnt, STOCK, IF(DALDARA == 4 & A3t == 0 & CloseDnt, STOCK, IF(DALDARA == 5 & A4t == 0 & CloseDnt, STOCK, IF(DALDARA == 6 & A5t == 0 & CloseDnt, STOCK, IF(DALDARA == 7 & A6t == 0 & CloseDnt, STOCK, IF(DALDARA == 8 & A7t == 0 & CloseDnt, STOCK, IF(DALDARA == 9 & A8t == 0 & CloseDnt, STOCK, IF(DALDARA == 10 & A9t == 0 & CloseDnt, STOCK, IF(DALDARA == 11 & A10t == 0 & CloseDnt, STOCK, IF(DALDARA == 12 & A11t == 0 & CloseDnt, STOCK, IF(DALDARA == 13 & A12t == 0 & CloseDnt, STOCK, IF(DALDARA == 14 & A13t == 0 & CloseDnt, STOCK, IF(DALDARA == 15 & A14t == 0 & CloseDnt, STOCK, IF(DALDARA == 16 & A15t == 0 & CloseDnt, STOCK, IF(DALDARA == 17 & A16t == 0 & CloseDnt, STOCK, IF(DALDARA == 18 & A17t == 0 & CloseDnt, STOCK, IF(DALDARA == 19 & A18t == 0 & CloseDnt, STOCK, IF(DALDARA == 20 & A19t == 0 & CloseDnt, STOCK, IF(DALDARA == 21 & A20t == 0 & CloseDnt, STOCK, double.NaN)))))))))))))))))))));
AA2t.Name = "AA2"; AA2t.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// AA3 and AA4 take the complements of AA1 and AA2's tests: a flag of 1, or Total not below the bar
// before. For DALDARA 1 to 21, each bar whose inputs have values therefore lands in exactly one of
// AA1 to AA4.
FormulaData AA3t=IF(DALDARA == 1 & Totalt >= REF(Totalt, 1) & Closeupt, STOCK, IF(DALDARA == 2 & A1t == 1 & Closeupt, STOCK, IF(DALDARA == 3 & A2t == 1 & Closeupt, STOCK, IF(DALDARA == 4 & A3t == 1 & Closeupt, STOCK, IF(DALDARA == 5 & A4t == 1 & Closeupt, STOCK, IF(DALDARA == 6 & A5t == 1 & Closeupt, STOCK, IF(DALDARA == 7 & A6t == 1 & Closeupt, STOCK, IF(DALDARA == 8 & A7t == 1 & Closeupt, STOCK, IF(DALDARA == 9 & A8t == 1 & Closeupt, STOCK, IF(DALDARA == 10 & A9t == 1 & Closeupt, STOCK, IF(DALDARA == 11 & A10t == 1 & Closeupt, STOCK, IF(DALDARA == 12 & A11t == 1 & Closeupt, STOCK, IF(DALDARA == 13 & A12t == 1 & Closeupt, STOCK, IF(DALDARA == 14 & A13t == 1 & Closeupt, STOCK, IF(DALDARA == 15 & A14t == 1 & Closeupt, STOCK, IF(DALDARA == 16 & A15t == 1 & Closeupt, STOCK, IF(DALDARA == 17 & A16t == 1 & Closeupt, STOCK, IF(DALDARA == 18 & A17t == 1 & Closeupt, STOCK, IF(DALDARA == 19 & A18t == 1 & Closeupt, STOCK, IF(DALDARA == 20 & A19t == 1 & Closeupt, STOCK, IF(DALDARA == 21 & A20t == 1 & Closeupt, STOCK, double.NaN)))))))))))))))))))));
AA3t.Name = "AA3"; AA3t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4t=IF(DALDARA == 1 & Totalt >= REF(Totalt, 1) & CloseDnt, STOCK, IF(DALDARA == 2 & A1t == 1 & CloseDnt, STOCK, IF(DALDARA == 3 & A2t == 1 & CloseDnt, STOCK, IF(DALDARA == 4 & A3t == 1 & CloseDnt, STOCK, IF(DALDARA == 5 & A4t == 1 & CloseDnt, STOCK, IF(DALDARA == 6 & A5t == 1 & CloseDnt, STOCK, IF(DALDARA == 7 & A6t == 1 & CloseDnt, STOCK, IF(DALDARA == 8 & A7t == 1 & CloseDnt, STOCK, IF(DALDARA == 9 & A8t == 1 & CloseDnt, STOCK, IF(DALDARA == 10 & A9t == 1 & CloseDnt, STOCK, IF(DALDARA == 11 & A10t == 1 & CloseDnt, STOCK, IF(DALDARA == 12 & A11t == 1 & CloseDnt, STOCK, IF(DALDARA == 13 & A12t == 1 & CloseDnt, STOCK, IF(DALDARA == 14 & A13t == 1 & CloseDnt, STOCK, IF(DALDARA == 15 & A14t == 1 & CloseDnt, STOCK, IF(DALDARA == 16 & A15t == 1 & CloseDnt, STOCK, IF(DALDARA == 17 & A16t == 1 & CloseDnt, STOCK, IF(DALDARA == 18 & A17t == 1 & CloseDnt, STOCK, IF(DALDARA == 19 & A18t == 1 & CloseDnt, STOCK, IF(DALDARA == 20 & A19t == 1 & CloseDnt, STOCK, IF(DALDARA == 21 & A20t == 1 & CloseDnt, STOCK, double.NaN)))))))))))))))))))));
AA4t.Name = "AA4"; AA4t.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// When DD equals DD1, PLmn equals PLmx. The close is then either red or blue, and the gold cases
// AA9 and AA10 cannot occur.
FormulaData AA5t=IF(DALDARA == 22 & CLOSE < PLmnt & Closeupt, STOCK, double.NaN);
AA5t.Name = "AA5"; AA5t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA6t=IF(DALDARA == 22 & CLOSE < PLmnt & CloseDnt, STOCK, double.NaN);
AA6t.Name = "AA6"; AA6t.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Closes on or above PLmx are blue: hollow on up closes, filled on down closes.
FormulaData AA7t=IF(DALDARA == 22 & CLOSE >= PLmxt & Closeupt, STOCK, double.NaN);
AA7t.Name = "AA7"; AA7t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8t=IF(DALDARA == 22 & CLOSE >= PLmxt & CloseDnt, STOCK, double.NaN);
AA8t.Name = "AA8"; AA8t.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// A close exactly on PLmn, below PLmx, is gold. DALDARA 23 behaves the same way with MnTK.
FormulaData AA9t=IF(DALDARA == 22 & CLOSE >= PLmnt & CLOSE < PLmxt & Closeupt, STOCK, double.NaN);
AA9t.Name = "AA9"; AA9t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10t=IF(DALDARA == 22 & CLOSE >= PLmnt & CLOSE < PLmxt & CloseDnt, STOCK, double.NaN);
AA10t.Name = "AA10"; AA10t.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 repeats the DALDARA 22 scheme against the Tenkan–Kijun band: red below MnTK, blue at
// or above MxTK, gold in between.
FormulaData AA11t=IF(DALDARA == 23 & CLOSE < MinTKt & Closeupt, STOCK, double.NaN);
AA11t.Name = "AA11"; AA11t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12t=IF(DALDARA == 23 & CLOSE < MinTKt & CloseDnt, STOCK, double.NaN);
AA12t.Name = "AA12"; AA12t.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13t=IF(DALDARA == 23 & CLOSE >= MxTKt & Closeupt, STOCK, double.NaN);
AA13t.Name = "AA13"; AA13t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14t=IF(DALDARA == 23 & CLOSE >= MxTKt & CloseDnt, STOCK, double.NaN);
AA14t.Name = "AA14"; AA14t.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// When Tenkan equals Kijun the band has zero width, so AA15 and AA16 never fire.
FormulaData AA15t=IF(DALDARA == 23 & CLOSE >= MinTKt & CLOSE < MxTKt & Closeupt, STOCK, double.NaN);
AA15t.Name = "AA15"; AA15t.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16t=IF(DALDARA == 23 & CLOSE >= MinTKt & CLOSE < MxTKt & CloseDnt, STOCK, double.NaN);
AA16t.Name = "AA16"; AA16t.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Value text is hidden on all sixteen colour series. Where a series is NaN, the bar keeps its
// default drawing.
SETTEXTVISIBLE(AA1t, false);
SETTEXTVISIBLE(AA2t, false);
SETTEXTVISIBLE(AA3t, false);
SETTEXTVISIBLE(AA4t, false);
SETTEXTVISIBLE(AA5t, false);
SETTEXTVISIBLE(AA6t, false);
SETTEXTVISIBLE(AA7t, false);
SETTEXTVISIBLE(AA8t, false);
SETTEXTVISIBLE(AA9t, false);
SETTEXTVISIBLE(AA10t, false);
SETTEXTVISIBLE(AA11t, false);
SETTEXTVISIBLE(AA12t, false);
SETTEXTVISIBLE(AA13t, false);
SETTEXTVISIBLE(AA14t, false);
SETTEXTVISIBLE(AA15t, false);
SETTEXTVISIBLE(AA16t, false);
        #endregion

        // The array order fixes the order in which the series are handed back. The AA colour
        // series come after the bands, lines and fills.
        return new FormulaPackage(new FormulaData[] {UB4t,UB3t,UB2t,UB1t,Cent,LB1t,LB2t,LB3t,LB4t,Tenkant,Kijunt,Chikout,SenkouAt,SenkouBt,Cloud1,Cloud2,Cloud3,Cloud4,Cloud5,Cloud6,DDt,DD1t,WDt,PLMultt,PLMdnt,AA1t,AA2t,AA3t,AA4t,AA5t,AA6t,AA7t,AA8t,AA9t,AA10t,AA11t,AA12t,AA13t,AA14t,AA15t,AA16t}, "");
    }
}
}//end of namespace

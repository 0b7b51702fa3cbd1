/*
 * Builds one chart overlay from a bar series. It draws ATR-scaled bands around a twice-smoothed
 * typical price, Ichimoku-style lines with shaded clouds, and a short typical-price pair with its
 * own fill. It also colours bars from twenty price zone oscillator readings. The constructor
 * registers the user parameters, and Run reads them through the matching public fields. Run then
 * derives every series from the provider's high, low and close and returns the drawable ones in a
 * FormulaPackage. DALDARA chooses which single colouring rule the sixteen AA series apply, while
 * all other series are computed on every run.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PZO_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Length of the typical-price average behind MID, and so behind Base and every band;
        /// default 60.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan high/low midpoint; default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Sets the Kijun window, the shift applied to both Senkou lines and the Chikou offset;
        /// Senkou B uses twice this window, 52 bars at the default 26.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only the value 0 hides Chikou; any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with == against whole numbers only, so a fractional value such as 2.5 matches
        /// no rule and leaves every AA series NaN.
        /// </summary>
        public double DALDARA;



        /// <summary>
        /// Each AddParam passes the name, the default and the two range ends as strings, then the
        /// value type.
        /// </summary>
        public DALDARA_HK_OB20_PZO_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // Chikou is tested against 0 only, so any other value in this range, such as 0.5, also
            // shows it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA accepts 0 to 23. Values 1 to 21 select the PZO rules, 22 the DD/DD1 rule and 23
            // the Tenkan/Kijun rule.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because H, L, C and the functions below read their
            // bars from this provider.
            DataProvider = DP;
            
            
            // Typical price (H+L+C)/3 is averaged over BBN bars, then shifted one bar back, so
            // each bar's value uses only earlier bars.
            FormulaData MID = REF(MA((H + L + C) / 3,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, whatever BBN is, and is the centre of
            // every band.
            FormulaData Base = (MA(MID,60)); Base.Name="Base";
            FormulaData A = (1 * ATR(10)); A.Name="A";
            // TR is the 60-bar average of a 10-bar ATR, so band width follows volatility changes
            // only slowly.
            FormulaData TR = MA(A,60); TR.Name="TR";
            
            // Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With Base 100
            // and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7. LB1 to LB4 are 96.764,
            // 94.764, 91.5 and 86.3.
            FormulaData UB4 = ( Base + 6.85 * TR ); UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false); 
            FormulaData UB3 = ( Base + 4.25 * TR ); UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false); 
            FormulaData UB2 = ( Base + 2.618 * TR ); UB2.Name="UB2";  UB2.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(UB2, false); 
            FormulaData UB1 = ( Base + 1.618 * TR ); UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false); 
            // Cen draws the Base line under its own name and style.
            FormulaData Cen = Base.Clone(); Cen.Name="Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false); 
            FormulaData LB1 = ( Base - 1.618 * TR ); LB1.Name="LB1";  LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false); 
            FormulaData LB2 = ( Base - 2.618 * TR ); LB2.Name="LB2";  LB2.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(LB2, false); 
            FormulaData LB3 = ( Base - 4.25 * TR ); LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange");  SETTEXTVISIBLE(LB3, false); 
            FormulaData LB4 = ( Base - 6.85 * TR ); LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(LB4, false); 
                        
            // Midpoint of the highest high and lowest low over the window. A 9-bar high of 110 and
            // low of 100 give a Tenkan of 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan"); 
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta"); 
            // The negative offset makes REF look forward. Each bar shows the close KIJUNPERIOD
            // bars later, which plots the close shifted back in time.
            FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");                         
           
            // MnTK and MxTK bound the Tenkan/Kijun pair. The clash fills test them against the
            // cloud, and mode 23 bands the close against them.
            FormulaData MnTK=MIN(Tenkan, Kijun); MnTK.Name="MnTK";
            FormulaData MxTK=MAX(Tenkan, Kijun); MxTK.Name="MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name="BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name="BRTK";
           
            // A positive REF reads back, so each bar carries the midpoint computed KIJUNPERIOD
            // bars earlier. This projects the span forward onto the current bar.
            FormulaData SenkouA = REF( (Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue"); 
            // Senkou B is the midpoint of a high/low window twice KIJUNPERIOD long, shifted the
            // same way as Senkou A.
            FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred"); 
            
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name="MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name="MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name="BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name="BRSAB";
            
            // CLASHup shades only where both Tenkan and Kijun sit above the whole cloud, that is,
            // where the lower of the pair exceeds the upper span. CLASHdw is the mirror case below
            // the cloud.
            FormulaData CLASHup=FILLRGN(MnTK>MxSAB,MnTK,MxSAB); CLASHup.SetAttrs("Brush#307FFF00"); 
            FormulaData CLASHdw=FILLRGN(MxTK<MnSAB,MxTK,MnSAB); CLASHdw.SetAttrs("Brush#30F4A460");
            // Both cloud fills use strict comparisons, so where the spans are equal neither
            // applies; there is no width to shade there anyway.
            FormulaData KumoUp=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); KumoUp.SetAttrs("Brush#300000FF"); 
            FormulaData KumoDw=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); KumoDw.SetAttrs("Brush#30FF0000"); 
            // Same rule for the Tenkan/Kijun gap: one fill while Tenkan leads, the other while
            // Kijun leads, and neither when they are equal.
            FormulaData KijunUp=FILLRGN(Tenkan>Kijun,Tenkan,Kijun); KijunUp.SetAttrs("Brush#3500FFFF"); 
            FormulaData KijunDw=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);  KijunDw.SetAttrs("Brush#30FF00FF"); 
            // Hides the value text of the Ichimoku lines so that only the lines and fills show.
            SETTEXTVISIBLE(Tenkan, false); 
            SETTEXTVISIBLE(Kijun, false); 
            SETTEXTVISIBLE(Chikou, false); 
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            
            // DD is the previous bar's 3-bar typical-price average, and DD1 is DD one bar further
            // back, so the pair compares consecutive values.
            FormulaData DD = REF(MA((H + L + C) / 3,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is built like DD, but over 15 bars.
            FormulaData WD = REF(MA((H + L + C) / 3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the pair for mode 22, whichever of DD and DD1 is higher.
            FormulaData PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
            FormulaData PLmn = MIN(DD,DD1); PLmn.Name="PLmn";
            SETTEXTVISIBLE(DD, false); 
            SETTEXTVISIBLE(DD1, false); 
            SETTEXTVISIBLE(WD, false);
            
            // PLup shades while DD is rising and PLdw while it is falling; equal values get
            // neither.
            FormulaData PLup=FILLRGN(DD>DD1,DD,DD1); PLup.SetAttrs("Brush#5000FF00"); 
            FormulaData PLdw=FILLRGN(DD<DD1,DD,DD1); PLdw.SetAttrs("Brush#80008000"); 
            // R keeps the close's size and signs it by direction. An unchanged close counts as
            // negative here, whereas Closeup counts it as up.
            FormulaData R = IF(C>REF(C,1),C,-C); R.Name="R";
            // Ratio of smoothed signed closes to smoothed closes, scaled by 100. If every close in
            // the window rose, R equals C and PZO1 is 100. With positive prices and no rises it is
            // -100.
            FormulaData PZO1 = 100 * (EMA(R,3) / EMA(C,3)); PZO1.Name="PZO1";
            // Each lookback is 3 times the PZO index. PZO1 uses 3 bars and PZO20 uses 60. The DALDARA
            // mapping above depends on this spacing.
            FormulaData PZO2 = 100 * (EMA(R,6) / EMA(C,6)); PZO2.Name="PZO2";
            FormulaData PZO3 = 100 * (EMA(R,9) / EMA(C,9)); PZO3.Name="PZO3";
            FormulaData PZO4 = 100 * (EMA(R,12) / EMA(C,12)); PZO4.Name="PZO4";
            FormulaData PZO5 = 100 * (EMA(R,15) / EMA(C,15)); PZO5.Name="PZO5";
            FormulaData PZO6 = 100 * (EMA(R,18) / EMA(C,18)); PZO6.Name="PZO6";
            FormulaData PZO7 = 100 * (EMA(R,21) / EMA(C,21)); PZO7.Name="PZO7";
            FormulaData PZO8 = 100 * (EMA(R,24) / EMA(C,24)); PZO8.Name="PZO8";
            FormulaData PZO9 = 100 * (EMA(R,27) / EMA(C,27)); PZO9.Name="PZO9";
            FormulaData PZO10 = 100 * (EMA(R,30) / EMA(C,30)); PZO10.Name="PZO10";
            FormulaData PZO11 = 100 * (EMA(R,33) / EMA(C,33)); PZO11.Name="PZO11";
            FormulaData PZO12 = 100 * (EMA(R,36) / EMA(C,36)); PZO12.Name="PZO12";
            FormulaData PZO13 = 100 * (EMA(R,39) / EMA(C,39)); PZO13.Name="PZO13";
            FormulaData PZO14 = 100 * (EMA(R,42) / EMA(C,42)); PZO14.Name="PZO14";
            FormulaData PZO15 = 100 * (EMA(R,45) / EMA(C,45)); PZO15.Name="PZO15";
            FormulaData PZO16 = 100 * (EMA(R,48) / EMA(C,48)); PZO16.Name="PZO16";
            FormulaData PZO17 = 100 * (EMA(R,51) / EMA(C,51)); PZO17.Name="PZO17";
            FormulaData PZO18 = 100 * (EMA(R,54) / EMA(C,54)); PZO18.Name="PZO18";
            FormulaData PZO19 = 100 * (EMA(R,57) / EMA(C,57)); PZO19.Name="PZO19";
            FormulaData PZO20 = 100 * (EMA(R,60) / EMA(C,60)); PZO20.Name="PZO20";
            
            
            // Each flag is 1 when its PZO is zero or above, otherwise 0. Since the flags hold only
            // these two values, the ==0 and ==1 tests in the AA chains split every bar between
            // them.
            FormulaData A1 = IF (PZO1 >= 0, 1, 0); A1.Name="A1"; 
            FormulaData A2 = IF (PZO2 >= 0, 1, 0); A2.Name="A2"; 
            FormulaData A3 = IF (PZO3 >= 0, 1, 0); A3.Name="A3"; 
            FormulaData A4 = IF (PZO4 >= 0, 1, 0); A4.Name="A4"; 
            FormulaData A5 = IF (PZO5 >= 0, 1, 0); A5.Name="A5"; 
            FormulaData A6 = IF (PZO6 >= 0, 1, 0); A6.Name="A6"; 
            FormulaData A7 = IF (PZO7 >= 0, 1, 0); A7.Name="A7"; 
            FormulaData A8 = IF (PZO8 >= 0, 1, 0); A8.Name="A8"; 
            FormulaData A9 = IF (PZO9 >= 0, 1, 0); A9.Name="A9"; 
            FormulaData A10 = IF (PZO10 >= 0, 1, 0); A10.Name="A10"; 
            FormulaData A11 = IF (PZO11 >= 0, 1, 0); A11.Name="A11"; 
            FormulaData A12 = IF (PZO12 >= 0, 1, 0); A12.Name="A12"; 
            FormulaData A13 = IF (PZO13 >= 0, 1, 0); A13.Name="A13"; 
            FormulaData A14 = IF (PZO14 >= 0, 1, 0); A14.Name="A14"; 
            FormulaData A15 = IF (PZO15 >= 0, 1, 0); A15.Name="A15"; 
            FormulaData A16 = IF (PZO16 >= 0, 1, 0); A16.Name="A16"; 
            FormulaData A17 = IF (PZO17 >= 0, 1, 0); A17.Name="A17"; 
            FormulaData A18 = IF (PZO18 >= 0, 1, 0); A18.Name="A18"; 
            FormulaData A19 = IF (PZO19 >= 0, 1, 0); A19.Name="A19"; 
            FormulaData A20 = IF (PZO20 >= 0, 1, 0); A20.Name="A20"; 
            
            // Counts how many of the 20 oscillators are non-negative, from 0 to 20. If PZO1 to
            // PZO8 are negative and the rest are not, Total is 12.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack"); 
            FormulaData TotalA = MA(Total,5);  TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed"); 
            // Closeup (>=) and CloseDn (<) are exact complements. In every AA pair this split
            // picks the white-bodied up-close bar or the filled down-close bar.
            FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
            FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";
            
            // DALDARA picks the bar-colouring rule. 1 compares Total with the previous bar. Each value
            // from 2 to 21 tests one zone flag, A(DALDARA-1). For example, DALDARA=5 reads A4, which comes
            // from the 12-bar PZO4. Any other DALDARA value leaves AA1 to AA4 as NaN, so these series
            // draw nothing.
            FormulaData AA1 = IF(DALDARA==1 & Total<REF(Total,1) & Closeup, STOCK,IF(DALDARA==2 & A1==0 & Closeup, STOCK,IF(DALDARA==3 & A2==0 & Closeup, STOCK,IF(DALDARA==4 & A3==0 &  Closeup, STOCK,IF(DALDARA==5 & A4==0 & Closeup, STOCK,IF(DALDARA==6 & A5==0 & Closeup, STOCK,IF(DALDARA==7 & A6==0 & Closeup, STOCK,IF(DALDARA==8 & A7==0 & Closeup, STOCK,IF(DALDARA==9 & A8==0 & Closeup, STOCK,IF(DALDARA==10 & A9==0 & Closeup, STOCK,IF(DALDARA==11 & A10==0 & Closeup, STOCK,IF(DALDARA==12 & A11==0 & Closeup, STOCK,IF(DALDARA==13 & A12==0 & Closeup, STOCK,IF(DALDARA==14 & A13==0 & Closeup, STOCK,IF(DALDARA==15 & A14==0 & Closeup, STOCK,IF(DALDARA==16 & A15==0 & Closeup, STOCK,IF(DALDARA==17 & A16==0 & Closeup, STOCK,IF(DALDARA==18 & A17==0 & Closeup, STOCK,IF(DALDARA==19 & A18==0 & Closeup, STOCK,IF(DALDARA==20 & A19==0 & Closeup, STOCK,IF(DALDARA==21 & A20==0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
            // This is the same chain as AA1, but gated by CloseDn. Closeup and CloseDn are
            // complements, so for a given DALDARA at most one of AA1 and AA2 is non-NaN on any bar.
            FormulaData AA2 = IF(DALDARA==1 & Total<REF(Total,1) & CloseDn, STOCK,IF(DALDARA==2 & A1==0 &   CloseDn, STOCK,IF(DALDARA==3 & A2==0 & CloseDn, STOCK,IF(DALDARA==4 & A3==0 &  CloseDn, STOCK,IF(DALDARA==5 & A4==0 &  CloseDn, STOCK,IF(DALDARA==6 & A5==0 &  CloseDn, STOCK,IF(DALDARA==7 & A6==0 &  CloseDn, STOCK,IF(DALDARA==8 & A7==0 &  CloseDn, STOCK,IF(DALDARA==9 & A8==0 &  CloseDn, STOCK,IF(DALDARA==10 & A9==0 &  CloseDn, STOCK,IF(DALDARA==11 & A10==0 &  CloseDn, STOCK,IF(DALDARA==12 & A11==0 &  CloseDn, STOCK,IF(DALDARA==13 & A12==0 &  CloseDn, STOCK,IF(DALDARA==14 & A13==0 &  CloseDn, STOCK,IF(DALDARA==15 & A14==0 &  CloseDn, STOCK,IF(DALDARA==16 & A15==0 &  CloseDn, STOCK,IF(DALDARA==17 & A16==0 &  CloseDn, STOCK,IF(DALDARA==18 & A17==0 &  CloseDn, STOCK,IF(DALDARA==19 & A18==0 &  CloseDn, STOCK,IF(DALDARA==20 & A19==0 &  CloseDn, STOCK,IF(DALDARA==21 & A20==0 &  CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
            // For DALDARA 2 to 21 this is the complement of AA1 (flag set rather than clear). For DALDARA
            // 1 it is the complement of the falling-Total test.
            FormulaData AA3 = IF(DALDARA==1 & Total>=REF(Total,1) &  Closeup, STOCK,IF(DALDARA==2 & A1==1 &  Closeup, STOCK,IF(DALDARA==3 & A2==1 &  Closeup, STOCK,IF(DALDARA==4 & A3==1 &  Closeup, STOCK,IF(DALDARA==5 & A4==1 &  Closeup, STOCK,IF(DALDARA==6 & A5==1 &  Closeup, STOCK,IF(DALDARA==7 & A6==1 &  Closeup, STOCK,IF(DALDARA==8 & A7==1 &  Closeup, STOCK,IF(DALDARA==9 & A8==1 &  Closeup, STOCK,IF(DALDARA==10 & A9==1 &  Closeup, STOCK,IF(DALDARA==11 & A10==1 &  Closeup, STOCK,IF(DALDARA==12 & A11==1 &  Closeup, STOCK,IF(DALDARA==13 & A12==1 &  Closeup, STOCK,IF(DALDARA==14 & A13==1 &  Closeup, STOCK,IF(DALDARA==15 & A14==1 &  Closeup, STOCK,IF(DALDARA==16 & A15==1 &  Closeup, STOCK,IF(DALDARA==17 & A16==1 &  Closeup, STOCK,IF(DALDARA==18 & A17==1 &  Closeup, STOCK,IF(DALDARA==19 & A18==1 &  Closeup, STOCK,IF(DALDARA==20 & A19==1 &  Closeup, STOCK,IF(DALDARA==21 & A20==1 &  Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
            // Together with AA1 to AA3 this covers all four mixes of close direction and flag. For
            // DALDARA 1 to 21, each bar with defined inputs is therefore drawn by exactly one of
            // the four.
            FormulaData AA4 = IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn, STOCK,IF(DALDARA==2 & A1==1 &  CloseDn, STOCK,IF(DALDARA==3 & A2==1 &  CloseDn, STOCK,IF(DALDARA==4 & A3==1 &  CloseDn, STOCK,IF(DALDARA==5 & A4==1 &  CloseDn, STOCK,IF(DALDARA==6 & A5==1 &  CloseDn, STOCK,IF(DALDARA==7 & A6==1 &  CloseDn, STOCK,IF(DALDARA==8 & A7==1 &  CloseDn, STOCK,IF(DALDARA==9 & A8==1 &  CloseDn, STOCK,IF(DALDARA==10 & A9==1 &  CloseDn, STOCK,IF(DALDARA==11 & A10==1 &  CloseDn, STOCK,IF(DALDARA==12 & A11==1 &  CloseDn, STOCK,IF(DALDARA==13 & A12==1 &  CloseDn, STOCK,IF(DALDARA==14 & A13==1 &  CloseDn, STOCK,IF(DALDARA==15 & A14==1 &  CloseDn, STOCK,IF(DALDARA==16 & A15==1 &  CloseDn, STOCK,IF(DALDARA==17 & A16==1 &  CloseDn, STOCK,IF(DALDARA==18 & A17==1 &  CloseDn, STOCK,IF(DALDARA==19 & A18==1 &  CloseDn, STOCK,IF(DALDARA==20 & A19==1 &  CloseDn, STOCK,IF(DALDARA==21 & A20==1 &  CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
            // DALDARA=22 colours each bar by the close's position against the DD/DD1 pair: below PLmn,
            // at or above PLmx, or between them (or on PLmn). A close exactly on PLmn, below PLmx, is
            // gold.
            FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup, STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
            // Down-close partner of AA5. The two share the below-PLmn test and differ only in
            // brush.
            FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
            FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup, STOCK, double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
            FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn, STOCK, double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
            // When DD equals DD1, PLmn equals PLmx and this middle band is empty, so every close
            // goes red or blue. With DD 101 and DD1 99, a close of 100 is gold, 101 is blue and
            // 98.5 is red.
            FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
            FormulaData AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
            // DALDARA=23 applies the same three-band split as mode 22, but against MnTK and MxTK. A
            // close equal to MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup, STOCK, double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
            // Down-close partner of AA11. A close below both Tenkan and Kijun is red in either
            // direction.
            FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn, STOCK, double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
            FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup, STOCK, double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
            FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn, STOCK, double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
            // When Tenkan equals Kijun this band is empty, so, as in mode 22, every close falls
            // red or blue.
            FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
            FormulaData AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
            
            // Hides the value text of every AA series, as for the lines above.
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
            
            // Only these 41 series reach the chart. The PZO values, the flags and Total serve only
            // as inputs to the AA conditions.
            return new FormulaPackage(new FormulaData[] {
            	UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CLASHup, CLASHdw, KumoUp, KumoDw, KijunUp, KijunDw, DD, DD1, WD, PLup, PLdw,
            	AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }

        /// <summary>
        /// Display name returned to the host, separate from the class name.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";



    }
}

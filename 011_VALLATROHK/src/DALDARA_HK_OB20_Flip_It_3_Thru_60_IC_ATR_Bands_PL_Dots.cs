/*
 * Builds one chart overlay from bar data: ATR bands around a smoothed typical-price baseline,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a short typical-price
 * ribbon, and a set of bar-colouring series. Run is the single entry point. It derives every
 * series from the provider's high, low and close and returns them together in one FormulaPackage.
 * The DALDARA field chooses which colouring rule is live: 1 tests whether a trend count fell from
 * the prior bar, 2 through 21 test the close against one chosen average high, 22 uses the DD/DD1
 * ribbon and 23 the Tenkan/Kijun envelope. Every colouring series outside the chosen rule is NAN
 * on all bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Flip_It_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Length of the typical-price average behind MID, and so behind every ATR band. That
        /// average is lagged one bar before Base smooths it over 60 more bars.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for Tenkan's midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used three ways: as Kijun's window, as the shift for Chikou and both Senkou lines, and,
        /// doubled, as SenkouB's window. With the default 26, SenkouB spans 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only the value 0 hides Chikou; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with ==, so only the whole values 1 to 23 select a colouring rule. 0 or a
        /// fractional value such as 2.5 matches no branch and leaves all sixteen colouring series
        /// NAN.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Flip_It_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // Registers the seven inputs by name; Run reads the public fields of the same names,
            // so a rename has to change both places. P1 and P2 are registered but not read in Run.
            AddParam("BBN","60","10","100","",FormulaParamType.Default);
            AddParam("P1","1",".8","3","",FormulaParamType.Default);
            AddParam("P2","2","1.8","4","",FormulaParamType.Default);
            AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Default);
            AddParam("KijunPeriod","26","0","100","",FormulaParamType.Default);
            AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Default);
            AddParam("DALDARA","2","0","23","",FormulaParamType.Default);
        }

        /// <summary>
        /// The display name "Clouds" is all that identifies this formula to the user, because
        /// Description is empty.
        /// </summary>
        public override string LongName
        {
            get 
            {
                return "Clouds";
            }
        }

        public override string Description
        {
            get 
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, since H, L, C, HIGH, LOW, CLOSE
            // and STOCK below are evaluated against this run's data.
            DataProvider = DP;

            // Lagging by one bar means the current bar's price never feeds its own baseline.
            FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");

            // Base therefore averages over BBN plus 60 bars of history, 120 with the default BBN,
            // before it settles.
            FormulaData Base = MA(MID,60); Base.Name = "Base";

            // TR is a 60-bar mean of the 10-bar ATR, so band width changes slowly even when single
            // bars are wide.
            FormulaData A = 1*ATR(10); A.Name="A";
            FormulaData TR = MA(A,60); TR.Name = "TR";

            // The bands sit at fixed multiples of TR either side of Base. With Base 100 and TR 2,
            // UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror
            // these below 100.
            FormulaData UB4 = Base+6.85*TR; UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
            FormulaData UB3 = Base+4.25*TR; UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
            FormulaData UB2 = Base+2.618*TR; UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,false);
            FormulaData UB1 = Base+1.618*TR; UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false);
            // Cen draws the Base line itself under its own name and style, matching MID's width
            // and colour.
            FormulaData Cen = Base.Clone(); Cen.Name="Cen"; Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false);
            FormulaData LB1 = Base-1.618*TR; LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
            FormulaData LB2 = Base-2.618*TR; LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
            FormulaData LB3 = Base-4.25*TR; LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
            FormulaData LB4 = Base-6.85*TR; LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);

            // The midpoint of the period's extremes, not an average of closes. If the 9-bar
            // highest high is 110 and the lowest low 100, Tenkan is 105.
            FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");

            // A negative REF offset shifts the close the other way: with KIJUNPERIOD 26, bar i
            // shows the close of bar i+26, so the last 26 bars have no value.
            FormulaData Chikou=IF(CHIKOU_PLT==0,NAN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");

            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair; they feed the
            // green and orange fills and the DALDARA 23 zones.
            FormulaData MnTK=MIN(new FormulaData[]{Tenkan,Kijun}); MnTK.Name="MnTK";
            FormulaData MxTK=MAX(new FormulaData[]{Tenkan,Kijun}); MxTK.Name="MxTK";

            (Tenkan>=Kijun).Name="BLTK";
            (Tenkan<Kijun).Name="BRTK";

            // A positive REF lags the value: bar i shows the Tenkan/Kijun average computed
            // KIJUNPERIOD bars earlier.
            FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
            // Same shift as SenkouA, but over a window twice KIJUNPERIOD long, so SenkouB needs 3
            // × KIJUNPERIOD bars, 78 by default, before it is defined.
            FormulaData SenkouB=REF((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");


            // The lower and upper edges of the cloud, used only to test whether both Tenkan and
            // Kijun sit fully outside it.
            FormulaData MnSAB=MIN(new FormulaData[]{SenkouA,SenkouB}); MnSAB.Name="MnSAB";
            FormulaData MxSAB=MAX(new FormulaData[]{SenkouA,SenkouB}); MxSAB.Name="MxSAB";

            (SenkouA>=SenkouB).Name="BLSAB";
            (SenkouA<SenkouB).Name="BRSAB";

            // Green fills only when even the lower of Tenkan and Kijun is above the cloud top.
            // Orange fills only when even the upper one is below the cloud bottom. Bars where the
            // pair touches or straddles the cloud get neither.
            FormulaData RGN_G=FILLRGN(MnTK>MxSAB,MnTK,MxSAB); RGN_G.SetAttrs("Brush#307FFF00");
            FormulaData RGN_O=FILLRGN(MxTK<MnSAB,MxTK,MnSAB); RGN_O.SetAttrs("Brush#30F4A460");
            // The cloud is shaded by which Senkou line is higher. The two conditions are strict,
            // so on bars where SenkouA equals SenkouB neither fill applies.
            FormulaData RGN_B=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); RGN_B.SetAttrs("Brush#300000FF");
            FormulaData RGN_R=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); RGN_R.SetAttrs("Brush#30FF0000");
            // Same rule for the Tenkan/Kijun gap: Tenkan above Kijun takes the first brush, Kijun
            // above Tenkan the second, and equality takes none.
            FormulaData RGN_C=FILLRGN(Tenkan>Kijun,Tenkan,Kijun); RGN_C.SetAttrs("Brush#3500FFFF");
            FormulaData RGN_M=FILLRGN(Kijun>Tenkan,Tenkan,Kijun); RGN_M.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);
            // DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more bar.
            // Their max and min form the band used by DALDARA 22.
            FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar counterpart of DD and is only plotted; no colouring rule reads it.
            FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx=MAX(new FormulaData[]{DD,DD1}); PLmx.Name = "PLmx";
            FormulaData PLmn=MIN(new FormulaData[]{DD,DD1}); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);

            // Shades the DD/DD1 ribbon by direction: the first brush when DD rose from the prior
            // bar, the second when it fell, and none when unchanged.
            FormulaData RGNG1=FILLRGN((DD>DD1),DD,DD1); RGNG1.SetAttrs("Brush#5000FF00");
            FormulaData RGNO1=FILLRGN((DD<DD1),DD,DD1); RGNO1.SetAttrs("Brush#80008000");

            // Row n holds the mean high (D), mean low (E) and their midpoint (F) over 3n bars,
            // giving twenty windows from 3 to 60 bars. Only the D column feeds the A flags.
            FormulaData D1=SUM(HIGH,3)/3; D1.Name="D1"; FormulaData E1=SUM(LOW,3)/3; E1.Name="E1"; FormulaData F1=(D1+E1)/2; F1.Name="F1";
            FormulaData D2=SUM(HIGH,6)/6; D2.Name="D2"; FormulaData E2=SUM(LOW,6)/6; E2.Name="E2"; FormulaData F2=(D2+E2)/2; F2.Name="F2";
            FormulaData D3=SUM(HIGH,9)/9; D3.Name="D3"; FormulaData E3=SUM(LOW,9)/9; E3.Name="E3"; FormulaData F3=(D3+E3)/2; F3.Name="F3";
            FormulaData D4=SUM(HIGH,12)/12; D4.Name="D4"; FormulaData E4=SUM(LOW,12)/12; E4.Name="E4"; FormulaData F4=(D4+E4)/2; F4.Name="F4";
            FormulaData D5=SUM(HIGH,15)/15; D5.Name="D5"; FormulaData E5=SUM(LOW,15)/15; E5.Name="E5"; FormulaData F5=(D5+E5)/2; F5.Name="F5";
            FormulaData D6=SUM(HIGH,18)/18; D6.Name="D6"; FormulaData E6=SUM(LOW,18)/18; E6.Name="E6"; FormulaData F6=(D6+E6)/2; F6.Name="F6";
            FormulaData D7=SUM(HIGH,21)/21; D7.Name="D7"; FormulaData E7=SUM(LOW,21)/21; E7.Name="E7"; FormulaData F7=(D7+E7)/2; F7.Name="F7";
            FormulaData D8=SUM(HIGH,24)/24; D8.Name="D8"; FormulaData E8=SUM(LOW,24)/24; E8.Name="E8"; FormulaData F8=(D8+E8)/2; F8.Name="F8";
            FormulaData D9=SUM(HIGH,27)/27; D9.Name="D9"; FormulaData E9=SUM(LOW,27)/27; E9.Name="E9"; FormulaData F9=(D9+E9)/2; F9.Name="F9";
            FormulaData D10=SUM(HIGH,30)/30; D10.Name="D10"; FormulaData E10=SUM(LOW,30)/30; E10.Name="E10"; FormulaData F10=(D10+E10)/2; F10.Name="F10";
            FormulaData D11=SUM(HIGH,33)/33; D11.Name="D11"; FormulaData E11=SUM(LOW,33)/33; E11.Name="E11"; FormulaData F11=(D11+E11)/2; F11.Name="F11";
            FormulaData D12=SUM(HIGH,36)/36; D12.Name="D12"; FormulaData E12=SUM(LOW,36)/36; E12.Name="E12"; FormulaData F12=(D12+E12)/2; F12.Name="F12";
            FormulaData D13=SUM(HIGH,39)/39; D13.Name="D13"; FormulaData E13=SUM(LOW,39)/39; E13.Name="E13"; FormulaData F13=(D13+E13)/2; F13.Name="F13";
            FormulaData D14=SUM(HIGH,42)/42; D14.Name="D14"; FormulaData E14=SUM(LOW,42)/42; E14.Name="E14"; FormulaData F14=(D14+E14)/2; F14.Name="F14";
            FormulaData D15=SUM(HIGH,45)/45; D15.Name="D15"; FormulaData E15=SUM(LOW,45)/45; E15.Name="E15"; FormulaData F15=(D15+E15)/2; F15.Name="F15";
            FormulaData D16=SUM(HIGH,48)/48; D16.Name="D16"; FormulaData E16=SUM(LOW,48)/48; E16.Name="E16"; FormulaData F16=(D16+E16)/2; F16.Name="F16";
            FormulaData D17=SUM(HIGH,51)/51; D17.Name="D17"; FormulaData E17=SUM(LOW,51)/51; E17.Name="E17"; FormulaData F17=(D17+E17)/2; F17.Name="F17";
            FormulaData D18=SUM(HIGH,54)/54; D18.Name="D18"; FormulaData E18=SUM(LOW,54)/54; E18.Name="E18"; FormulaData F18=(D18+E18)/2; F18.Name="F18";
            FormulaData D19=SUM(HIGH,57)/57; D19.Name="D19"; FormulaData E19=SUM(LOW,57)/57; E19.Name="E19"; FormulaData F19=(D19+E19)/2; F19.Name="F19";
            FormulaData D20=SUM(HIGH,60)/60; D20.Name="D20"; FormulaData E20=SUM(LOW,60)/60; E20.Name="E20"; FormulaData F20=(D20+E20)/2; F20.Name="F20";

            // Each A flag is 1 when the close is strictly above that window's mean high and 0
            // otherwise, so a close equal to the average counts as 0.
            FormulaData A1=IF(D1<CLOSE,1,0); A1.Name="A1"; FormulaData A2=IF(D2<CLOSE,1,0); A2.Name="A2";
            FormulaData A3=IF(D3<CLOSE,1,0); A3.Name="A3"; FormulaData A4=IF(D4<CLOSE,1,0); A4.Name="A4";
            FormulaData A5=IF(D5<CLOSE,1,0); A5.Name="A5"; FormulaData A6=IF(D6<CLOSE,1,0); A6.Name="A6";
            FormulaData A7=IF(D7<CLOSE,1,0); A7.Name="A7"; FormulaData A8=IF(D8<CLOSE,1,0); A8.Name="A8";
            FormulaData A9=IF(D9<CLOSE,1,0); A9.Name="A9"; FormulaData A10=IF(D10<CLOSE,1,0); A10.Name="A10";
            FormulaData A11=IF(D11<CLOSE,1,0); A11.Name="A11"; FormulaData A12=IF(D12<CLOSE,1,0); A12.Name="A12";
            FormulaData A13=IF(D13<CLOSE,1,0); A13.Name="A13"; FormulaData A14=IF(D14<CLOSE,1,0); A14.Name="A14";
            FormulaData A15=IF(D15<CLOSE,1,0); A15.Name="A15"; FormulaData A16=IF(D16<CLOSE,1,0); A16.Name="A16";
            FormulaData A17=IF(D17<CLOSE,1,0); A17.Name="A17"; FormulaData A18=IF(D18<CLOSE,1,0); A18.Name="A18";
            FormulaData A19=IF(D19<CLOSE,1,0); A19.Name="A19"; FormulaData A20=IF(D20<CLOSE,1,0); A20.Name="A20";

            // Total counts how many of the twenty windows the close beats, from 0 to 20. A close
            // above only the 3-, 6- and 9-bar average highs gives Total 3. DALDARA 1 compares it
            // with the prior bar's value.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Closeup includes an unchanged close, while CloseDn is strict, so on each bar with a
            // prior close exactly one of them is true. Every colouring rule splits on this pair.
            FormulaData Closeup=CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
            FormulaData CloseDn=CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";

            // Down-trend colouring for up closes: DALDARA 1 means Total fell from the previous bar,
            // DALDARA 2..21 means close is not above the high average of window 3*(DALDARA-1). For
            // example, DALDARA 5 tests A4, the 12-bar average high. Any DALDARA outside 1..21 yields NAN
            // on every bar, so this series draws nothing.
            FormulaData AA1=IF(DALDARA==1&Total<REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==0&Closeup,STOCK,IF(DALDARA==3&A2==0&Closeup,STOCK,IF(DALDARA==4&A3==0&Closeup,STOCK,IF(DALDARA==5&A4==0&Closeup,STOCK,IF(DALDARA==6&A5==0&Closeup,STOCK,IF(DALDARA==7&A6==0&Closeup,STOCK,IF(DALDARA==8&A7==0&Closeup,STOCK,IF(DALDARA==9&A8==0&Closeup,STOCK,IF(DALDARA==10&A9==0&Closeup,STOCK,IF(DALDARA==11&A10==0&Closeup,STOCK,IF(DALDARA==12&A11==0&Closeup,STOCK,IF(DALDARA==13&A12==0&Closeup,STOCK,IF(DALDARA==14&A13==0&Closeup,STOCK,IF(DALDARA==15&A14==0&Closeup,STOCK,IF(DALDARA==16&A15==0&Closeup,STOCK,IF(DALDARA==17&A16==0&Closeup,STOCK,IF(DALDARA==18&A17==0&Closeup,STOCK,IF(DALDARA==19&A18==0&Closeup,STOCK,IF(DALDARA==20&A19==0&Closeup,STOCK,IF(DALDARA==21&A20==0&Closeup,STOCK,NAN)))))))))))))))))))));AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Identical rule to AA1 except that it requires CloseDn, so AA1 and AA2 never both
            // mark the same bar. Only the brush differs in their styling.
            FormulaData AA2=IF(DALDARA==1&Total<REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==0&CloseDn,STOCK,IF(DALDARA==3&A2==0&CloseDn,STOCK,IF(DALDARA==4&A3==0&CloseDn,STOCK,IF(DALDARA==5&A4==0&CloseDn,STOCK,IF(DALDARA==6&A5==0&CloseDn,STOCK,IF(DALDARA==7&A6==0&CloseDn,STOCK,IF(DALDARA==8&A7==0&CloseDn,STOCK,IF(DALDARA==9&A8==0&CloseDn,STOCK,IF(DALDARA==10&A9==0&CloseDn,STOCK,IF(DALDARA==11&A10==0&CloseDn,STOCK,IF(DALDARA==12&A11==0&CloseDn,STOCK,IF(DALDARA==13&A12==0&CloseDn,STOCK,IF(DALDARA==14&A13==0&CloseDn,STOCK,IF(DALDARA==15&A14==0&CloseDn,STOCK,IF(DALDARA==16&A15==0&CloseDn,STOCK,IF(DALDARA==17&A16==0&CloseDn,STOCK,IF(DALDARA==18&A17==0&CloseDn,STOCK,IF(DALDARA==19&A18==0&CloseDn,STOCK,IF(DALDARA==20&A19==0&CloseDn,STOCK,IF(DALDARA==21&A20==0&CloseDn,STOCK,NAN)))))))))))))))))))));AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mirror of AA1/AA2 with the conditions inverted (Total not falling, or close above
            // the high average), so for a given DALDARA in 1..21 exactly one of AA1..AA4 holds on each
            // bar with defined inputs.
            FormulaData AA3=IF(DALDARA==1&Total>=REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==1&Closeup,STOCK,IF(DALDARA==3&A2==1&Closeup,STOCK,IF(DALDARA==4&A3==1&Closeup,STOCK,IF(DALDARA==5&A4==1&Closeup,STOCK,IF(DALDARA==6&A5==1&Closeup,STOCK,IF(DALDARA==7&A6==1&Closeup,STOCK,IF(DALDARA==8&A7==1&Closeup,STOCK,IF(DALDARA==9&A8==1&Closeup,STOCK,IF(DALDARA==10&A9==1&Closeup,STOCK,IF(DALDARA==11&A10==1&Closeup,STOCK,IF(DALDARA==12&A11==1&Closeup,STOCK,IF(DALDARA==13&A12==1&Closeup,STOCK,IF(DALDARA==14&A13==1&Closeup,STOCK,IF(DALDARA==15&A14==1&Closeup,STOCK,IF(DALDARA==16&A15==1&Closeup,STOCK,IF(DALDARA==17&A16==1&Closeup,STOCK,IF(DALDARA==18&A17==1&Closeup,STOCK,IF(DALDARA==19&A18==1&Closeup,STOCK,IF(DALDARA==20&A19==1&Closeup,STOCK,IF(DALDARA==21&A20==1&Closeup,STOCK,NAN)))))))))))))))))))));AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4=IF(DALDARA==1&Total>=REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==1&CloseDn,STOCK,IF(DALDARA==3&A2==1&CloseDn,STOCK,IF(DALDARA==4&A3==1&CloseDn,STOCK,IF(DALDARA==5&A4==1&CloseDn,STOCK,IF(DALDARA==6&A5==1&CloseDn,STOCK,IF(DALDARA==7&A6==1&CloseDn,STOCK,IF(DALDARA==8&A7==1&CloseDn,STOCK,IF(DALDARA==9&A8==1&CloseDn,STOCK,IF(DALDARA==10&A9==1&CloseDn,STOCK,IF(DALDARA==11&A10==1&CloseDn,STOCK,IF(DALDARA==12&A11==1&CloseDn,STOCK,IF(DALDARA==13&A12==1&CloseDn,STOCK,IF(DALDARA==14&A13==1&CloseDn,STOCK,IF(DALDARA==15&A14==1&CloseDn,STOCK,IF(DALDARA==16&A15==1&CloseDn,STOCK,IF(DALDARA==17&A16==1&CloseDn,STOCK,IF(DALDARA==18&A17==1&CloseDn,STOCK,IF(DALDARA==19&A18==1&CloseDn,STOCK,IF(DALDARA==20&A19==1&CloseDn,STOCK,IF(DALDARA==21&A20==1&CloseDn,STOCK,NAN)))))))))))))))))))));AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours bars against the band between DD and its one-bar lag. A close exactly
            // on PLmn, below PLmx, is gold.
            FormulaData AA5=IF(DALDARA==22&CLOSE<PLmn&Closeup,STOCK,NAN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Example with DD 10.2 and DD1 10.0, so PLmn is 10.0 and PLmx is 10.2. A close of 9.9
            // is red, 10.1 is gold and 10.2 is blue. When DD equals DD1 the gold zone is empty.
            FormulaData AA6=IF(DALDARA==22&CLOSE<PLmn&CloseDn,STOCK,NAN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7=IF(DALDARA==22&CLOSE>=PLmx&Closeup,STOCK,NAN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8=IF(DALDARA==22&CLOSE>=PLmx&CloseDn,STOCK,NAN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,NAN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,NAN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three-zone scheme as DALDARA 22, with the Tenkan/Kijun envelope in
            // place of DD/DD1; a close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11=IF(DALDARA==23&CLOSE<MnTK&Closeup,STOCK,NAN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // As with DALDARA 22, the red, gold and blue zones cannot overlap. On bars where
            // Tenkan equals Kijun, MnTK equals MxTK, so no close is gold.
            FormulaData AA12=IF(DALDARA==23&CLOSE<MnTK&CloseDn,STOCK,NAN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13=IF(DALDARA==23&CLOSE>=MxTK&Closeup,STOCK,NAN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14=IF(DALDARA==23&CLOSE>=MxTK&CloseDn,STOCK,NAN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,NAN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,NAN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All sixteen colouring series are passed to SETTEXTVISIBLE with false, as the bands
            // and the Ichimoku and DD lines were earlier.
            SETTEXTVISIBLE(AA1,false);
            SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);
            SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);
            SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);
            SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);
            SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);
            SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);

            // Only the series listed here are output. MID, Base, A, TR, the min/max envelopes, the
            // D, E, F and A ladders, Total and TotalA serve only as inputs to them.
            return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,RGN_G,RGN_O,RGN_B,RGN_R,RGN_C,RGN_M,DD,DD1,WD,RGNG1,RGNO1,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
        }
    }
}

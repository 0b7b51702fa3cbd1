/*
 * Builds a chart indicator in one Run call from the bar data it is handed: ATR-scaled bands around
 * a doubly smoothed typical price, an Ichimoku-style set of Tenkan, Kijun, Chikou and Senkou lines
 * with filled regions, a pair of lagged short typical-price averages, and colored price bars. The
 * public fields hold the inputs registered in the constructor, and Run reads them while it derives
 * every series. The DALDARA input picks the bar-coloring rule. Values 1 to 21 use a vote over
 * twenty LRC-versus-MA windows of 3 to 60 closes, 22 places the close against the short average
 * pair, and 23 places it against Tenkan and Kijun. Each colored-bar series holds STOCK where its
 * test passes and NaN elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_PS_LRC_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length of the typical-price MA that feeds MID and, through it, the centre of
        /// every ATR band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways: as the Kijun window, as the Senkou shift, doubled as the SenkouB window,
        /// and negated as the Chikou shift.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// When 0, Chikou is NaN on every bar, so it draws nothing; any other value shows the
        /// shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the colored-bar rule. Rules exist for 1 to 23, and any other value, including 0,
        /// matches no rule, so all sixteen trigger series are NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs with the host, each as a name plus three numeric strings. Run
        /// reads the values from the public fields above, not from these calls.
        /// </summary>
        public DALDARA_HK_OB20_PS_LRC_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.UnBounded);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.UnBounded);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.UnBounded);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.UnBounded);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.UnBounded);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.UnBounded);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.UnBounded);
        }

        /// <summary>
        /// DataProvider is assigned first so that every series below is computed against DP. The
        /// series are built in dependency order, and only those listed in the returned array reach
        /// the host.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // ATR Bands Section
            FormulaData MID = REF(MA((H+L+C)/3.0, BBN), 1.0);   MID.Name = "MID";    MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID a second time over a fixed 60 bars, so the band centre reacts more
            // slowly than MID alone.
            FormulaData Base = MA(MID, 60.0);                   Base.Name = "Base";
            // A is ATR(10) scaled by 1.0, and TR averages it over 60 bars to give a steady band
            // unit.
            FormulaData A = 1.0 * ATR(10.0);                    A.Name = "A";
            FormulaData TR = MA(A, 60.0);                       TR.Name = "TR";

            // Worked example with Base 100 and TR 2: UB4 = 113.7, UB3 = 108.5, UB2 = 105.236 and
            // UB1 = 103.236. LB1 to LB4 mirror these below 100.
            FormulaData UB4 = Base + 6.85*TR;                   UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
            FormulaData UB3 = Base + 4.25*TR;                   UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
            FormulaData UB2 = Base + 2.618*TR;                  UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,false);
            FormulaData UB1 = Base + 1.618*TR;                  UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false);
            // Cen carries the same values as Base under its own name and style. Base itself is not
            // in the returned list.
            FormulaData Cen = Base.Clone();      Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen,false);
            FormulaData LB1 = Base - 1.618*TR;                  LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,false);
            FormulaData LB2 = Base - 2.618*TR;                  LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,false);
            FormulaData LB3 = Base - 4.25*TR;                   LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3,false);
            FormulaData LB4 = Base - 6.85*TR;                   LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,false);

            // Ichimoku Cloud Section
            FormulaData Tenkan = (HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2.0;   Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Kijun is the midpoint of the highest high and lowest low over KIJUNPERIOD bars. For
            // example, a high of 110 and a low of 90 give 100.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2.0;    Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The shift is -KIJUNPERIOD, the opposite direction from the positive REF counts used
            // for the lagged lines elsewhere.
            FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD));  Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. They bound the
            // outside-cloud fills and the DALDARA 23 zones.
            FormulaData MnTK = MIN(Tenkan, Kijun);  MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);  MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan>=Kijun);     BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan<Kijun);      BRTK.Name = "BRTK";
            // The Tenkan/Kijun average is shifted by KIJUNPERIOD. For example, Tenkan 10 and Kijun
            // 12 give 11, placed KIJUNPERIOD bars along.
            FormulaData SenkouA = REF((Tenkan+Kijun)/2.0, KIJUNPERIOD);                 SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // With the default Kijun of 26, this takes the 52-bar high/low midpoint and applies
            // the same 26-bar shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, (2*KIJUNPERIOD))+LLV(L, (2*KIJUNPERIOD)))/2.0, KIJUNPERIOD);    SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // The lower and upper Senkou values mark the cloud's bottom and top for the BLO and
            // BRO tests.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);  MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);  MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA>=SenkouB);     BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA<SenkouB);      BRSAB.Name = "BRSAB";

            // BLO fills only where even the lower of Tenkan/Kijun sits above the cloud top, so
            // both lines are above the cloud. BRO is the mirror case, with both lines below the
            // cloud bottom.
            FormulaData BLO = FILLRGN((MnTK>MxSAB), MnTK, MxSAB); BLO.SetAttrs("Brush#307FFF00");
            FormulaData BRO = FILLRGN((MxTK<MnSAB), MxTK, MnSAB); BRO.SetAttrs("Brush#30F4A460");
            // BLI and BRI use strict comparisons, so on bars where SenkouA equals SenkouB neither
            // fill draws.
            FormulaData BLI = FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB); BLI.SetAttrs("Brush#300000FF");
            FormulaData BRI = FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB); BRI.SetAttrs("Brush#30FF0000");
            // The Tenkan/Kijun fill works the same way: BLT where Tenkan is higher, BRT where
            // Kijun is higher, and nothing where they are equal.
            FormulaData BLT = FILLRGN((Tenkan>Kijun), Tenkan, Kijun); BLT.SetAttrs("Brush#3500FFFF");
            FormulaData BRT = FILLRGN((Kijun>Tenkan), Tenkan, Kijun); BRT.SetAttrs("Brush#30FF00FF");

            // Hides the value text for the cloud lines; the lines themselves are still returned
            // and drawn.
            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);

            // PL Section
            FormulaData DD = REF(MA((H+L+C)/3.0, 3.0), 1.0);    DD.Name = "DD";   DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one bar further back, so comparing the two shows whether the lagged 3-bar
            // average rose or fell on this bar.
            FormulaData DD1 = REF(DD, 1.0);                     DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the slower 15-bar companion to DD, lagged by the same single bar.
            FormulaData WD = REF(MA((H+L+C)/3.0, 15.0), 1.0);   WD.Name = "WD";   WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1, and they are used only by the
            // DALDARA 22 rule.
            FormulaData PLmx = MAX(DD, DD1);                    PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);                    PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);

            // BLDD fills while DD is rising over DD1 and BRDD while it is falling. A flat DD draws
            // neither.
            FormulaData BLDD = FILLRGN((DD>DD1), DD, DD1); BLDD.SetAttrs("Brush#5000FF00");
            FormulaData BRDD = FILLRGN((DD<DD1), DD, DD1); BRDD.SetAttrs("Brush#80008000");

            // DALDARA Section
            FormulaData D1 = (LRC(C,3.0)>MA(C,3.0));  D1.Name = "D1";
            FormulaData E1 = (LRC(C,3.0)<MA(C,3.0));  E1.Name = "E1";
            FormulaData D2 = (LRC(C,6.0)>MA(C,6.0));  D2.Name = "D2";
            FormulaData E2 = (LRC(C,6.0)<MA(C,6.0));  E2.Name = "E2";
            FormulaData D3 = (LRC(C,9.0)>MA(C,9.0));  D3.Name = "D3";
            FormulaData E3 = (LRC(C,9.0)<MA(C,9.0));  E3.Name = "E3";
            FormulaData D4 = (LRC(C,12.0)>MA(C,12.0));D4.Name = "D4";
            FormulaData E4 = (LRC(C,12.0)<MA(C,12.0));E4.Name = "E4";
            FormulaData D5 = (LRC(C,15.0)>MA(C,15.0));D5.Name = "D5";
            FormulaData E5 = (LRC(C,15.0)<MA(C,15.0));E5.Name = "E5";
            FormulaData D6 = (LRC(C,18.0)>MA(C,18.0));D6.Name = "D6";
            FormulaData E6 = (LRC(C,18.0)<MA(C,18.0));E6.Name = "E6";
            FormulaData D7 = (LRC(C,21.0)>MA(C,21.0));D7.Name = "D7";
            FormulaData E7 = (LRC(C,21.0)<MA(C,21.0));E7.Name = "E7";
            FormulaData D8 = (LRC(C,24.0)>MA(C,24.0));D8.Name = "D8";
            FormulaData E8 = (LRC(C,24.0)<MA(C,24.0));E8.Name = "E8";
            FormulaData D9 = (LRC(C,27.0)>MA(C,27.0));D9.Name = "D9";
            FormulaData E9 = (LRC(C,27.0)<MA(C,27.0));E9.Name = "E9";
            FormulaData D10 = (LRC(C,30.0)>MA(C,30.0));D10.Name = "D10";
            FormulaData E10 = (LRC(C,30.0)<MA(C,30.0));E10.Name = "E10";
            FormulaData D11 = (LRC(C,33.0)>MA(C,33.0));D11.Name = "D11";
            FormulaData E11 = (LRC(C,33.0)<MA(C,33.0));E11.Name = "E11";
            FormulaData D12 = (LRC(C,36.0)>MA(C,36.0));D12.Name = "D12";
            FormulaData E12 = (LRC(C,36.0)<MA(C,36.0));E12.Name = "E12";
            FormulaData D13 = (LRC(C,39.0)>MA(C,39.0));D13.Name = "D13";
            FormulaData E13 = (LRC(C,39.0)<MA(C,39.0));E13.Name = "E13";
            FormulaData D14 = (LRC(C,42.0)>MA(C,42.0));D14.Name = "D14";
            FormulaData E14 = (LRC(C,42.0)<MA(C,42.0));E14.Name = "E14";
            FormulaData D15 = (LRC(C,45.0)>MA(C,45.0));D15.Name = "D15";
            FormulaData E15 = (LRC(C,45.0)<MA(C,45.0));E15.Name = "E15";
            FormulaData D16 = (LRC(C,48.0)>MA(C,48.0));D16.Name = "D16";
            FormulaData E16 = (LRC(C,48.0)<MA(C,48.0));E16.Name = "E16";
            FormulaData D17 = (LRC(C,51.0)>MA(C,51.0));D17.Name = "D17";
            FormulaData E17 = (LRC(C,51.0)<MA(C,51.0));E17.Name = "E17";
            FormulaData D18 = (LRC(C,54.0)>MA(C,54.0));D18.Name = "D18";
            FormulaData E18 = (LRC(C,54.0)<MA(C,54.0));E18.Name = "E18";
            FormulaData D19 = (LRC(C,57.0)>MA(C,57.0));D19.Name = "D19";
            FormulaData E19 = (LRC(C,57.0)<MA(C,57.0));E19.Name = "E19";
            FormulaData D20 = (LRC(C,60.0)>MA(C,60.0));D20.Name = "D20";
            FormulaData E20 = (LRC(C,60.0)<MA(C,60.0));E20.Name = "E20";

            // A_n is 1 when D_n was true more recently than E_n. It therefore holds the side LRC
            // was last on and keeps it through bars where the two are equal. For example, D1 true
            // 2 bars ago and E1 true 5 bars ago gives 2 < 5, so A1 = 1.
            FormulaData A1 = IF((BARSSINCE(D1)<BARSSINCE(E1)), 1.0, 0.0);   A1.Name = "A1";
            FormulaData A2 = IF((BARSSINCE(D2)<BARSSINCE(E2)), 1.0, 0.0);   A2.Name = "A2";
            FormulaData A3 = IF((BARSSINCE(D3)<BARSSINCE(E3)), 1.0, 0.0);   A3.Name = "A3";
            FormulaData A4 = IF((BARSSINCE(D4)<BARSSINCE(E4)), 1.0, 0.0);   A4.Name = "A4";
            FormulaData A5 = IF((BARSSINCE(D5)<BARSSINCE(E5)), 1.0, 0.0);   A5.Name = "A5";
            FormulaData A6 = IF((BARSSINCE(D6)<BARSSINCE(E6)), 1.0, 0.0);   A6.Name = "A6";
            FormulaData A7 = IF((BARSSINCE(D7)<BARSSINCE(E7)), 1.0, 0.0);   A7.Name = "A7";
            FormulaData A8 = IF((BARSSINCE(D8)<BARSSINCE(E8)), 1.0, 0.0);   A8.Name = "A8";
            FormulaData A9 = IF((BARSSINCE(D9)<BARSSINCE(E9)), 1.0, 0.0);   A9.Name = "A9";
            FormulaData A10 = IF((BARSSINCE(D10)<BARSSINCE(E10)), 1.0, 0.0); A10.Name = "A10";
            FormulaData A11 = IF((BARSSINCE(D11)<BARSSINCE(E11)), 1.0, 0.0); A11.Name = "A11";
            FormulaData A12 = IF((BARSSINCE(D12)<BARSSINCE(E12)), 1.0, 0.0); A12.Name = "A12";
            FormulaData A13 = IF((BARSSINCE(D13)<BARSSINCE(E13)), 1.0, 0.0); A13.Name = "A13";
            FormulaData A14 = IF((BARSSINCE(D14)<BARSSINCE(E14)), 1.0, 0.0); A14.Name = "A14";
            FormulaData A15 = IF((BARSSINCE(D15)<BARSSINCE(E15)), 1.0, 0.0); A15.Name = "A15";
            FormulaData A16 = IF((BARSSINCE(D16)<BARSSINCE(E16)), 1.0, 0.0); A16.Name = "A16";
            FormulaData A17 = IF((BARSSINCE(D17)<BARSSINCE(E17)), 1.0, 0.0); A17.Name = "A17";
            FormulaData A18 = IF((BARSSINCE(D18)<BARSSINCE(E18)), 1.0, 0.0); A18.Name = "A18";
            FormulaData A19 = IF((BARSSINCE(D19)<BARSSINCE(E19)), 1.0, 0.0); A19.Name = "A19";
            FormulaData A20 = IF((BARSSINCE(D20)<BARSSINCE(E20)), 1.0, 0.0); A20.Name = "A20";

            // Total counts how many of the twenty windows currently flag 1, so it ranges from 0 to
            // 20. For example, if only the 3-, 6- and 9-bar flags are 1, Total is 3.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;  Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5.0);   TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Closeup uses >=, so an unchanged close counts as an up bar. CloseDn is its strict
            // complement.
            FormulaData Closeup = (CLOSE>=REF(CLOSE,1.0));  Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE<REF(CLOSE,1.0));   CloseDn.Name = "CloseDn";

            // Trigger Section
            FormulaData AA1 = IF(((DALDARA==1.0)&(Total<REF(Total,1.0))&(Closeup)), STOCK, IF(((DALDARA==2.0)&(A1==0.0)&(Closeup)), STOCK, IF(((DALDARA==3.0)&(A2==0.0)&(Closeup)), STOCK, IF(((DALDARA==4.0)&(A3==0.0)&(Closeup)), STOCK, IF(((DALDARA==5.0)&(A4==0.0)&(Closeup)), STOCK, IF(((DALDARA==6.0)&(A5==0.0)&(Closeup)), STOCK, IF(((DALDARA==7.0)&(A6==0.0)&(Closeup)), STOCK, IF(((DALDARA==8.0)&(A7==0.0)&(Closeup)), STOCK, IF(((DALDARA==9.0)&(A8==0.0)&(Closeup)), STOCK, IF(((DALDARA==10.0)&(A9==0.0)&(Closeup)), STOCK, IF(((DALDARA==11.0)&(A10==0.0)&(Closeup)), STOCK, IF(((DALDARA==12.0)&(A11==0.0)&(Closeup)), STOCK, IF(((DALDARA==13.0)&(A12==0.0)&(Closeup)), STOCK, IF(((DALDARA==14.0)&(A13==0.0)&(Closeup)), STOCK, IF(((DALDARA==15.0)&(A14==0.0)&(Closeup)), STOCK, IF(((DALDARA==16.0)&(A15==0.0)&(Closeup)), STOCK, IF(((DALDARA==17.0)&(A16==0.0)&(Closeup)), STOCK, IF(((DALDARA==18.0)&(A17==0.0)&(Closeup)), STOCK, IF(((DALDARA==19.0)&(A18==0.0)&(Closeup)), STOCK, IF(((DALDARA==20.0)&(A19==0.0)&(Closeup)), STOCK, IF(((DALDARA==21.0)&(A20==0.0)&(Closeup)), STOCK, double.NaN)))))))))))))))))))));   AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same selection as AA1 but for down closes. Because Closeup and CloseDn are exact
            // complements, for a given DALDARA a bar lands in exactly one of AA1 and AA2 when the
            // trend test fails.
            FormulaData AA2 = IF(((DALDARA==1.0)&(Total<REF(Total,1.0))&(CloseDn)), STOCK, IF(((DALDARA==2.0)&(A1==0.0)&(CloseDn)), STOCK, IF(((DALDARA==3.0)&(A2==0.0)&(CloseDn)), STOCK, IF(((DALDARA==4.0)&(A3==0.0)&(CloseDn)), STOCK, IF(((DALDARA==5.0)&(A4==0.0)&(CloseDn)), STOCK, IF(((DALDARA==6.0)&(A5==0.0)&(CloseDn)), STOCK, IF(((DALDARA==7.0)&(A6==0.0)&(CloseDn)), STOCK, IF(((DALDARA==8.0)&(A7==0.0)&(CloseDn)), STOCK, IF(((DALDARA==9.0)&(A8==0.0)&(CloseDn)), STOCK, IF(((DALDARA==10.0)&(A9==0.0)&(CloseDn)), STOCK, IF(((DALDARA==11.0)&(A10==0.0)&(CloseDn)), STOCK, IF(((DALDARA==12.0)&(A11==0.0)&(CloseDn)), STOCK, IF(((DALDARA==13.0)&(A12==0.0)&(CloseDn)), STOCK, IF(((DALDARA==14.0)&(A13==0.0)&(CloseDn)), STOCK, IF(((DALDARA==15.0)&(A14==0.0)&(CloseDn)), STOCK, IF(((DALDARA==16.0)&(A15==0.0)&(CloseDn)), STOCK, IF(((DALDARA==17.0)&(A16==0.0)&(CloseDn)), STOCK, IF(((DALDARA==18.0)&(A17==0.0)&(CloseDn)), STOCK, IF(((DALDARA==19.0)&(A18==0.0)&(CloseDn)), STOCK, IF(((DALDARA==20.0)&(A19==0.0)&(CloseDn)), STOCK, IF(((DALDARA==21.0)&(A20==0.0)&(CloseDn)), STOCK, double.NaN)))))))))))))))))))));   AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mirror of AA1/AA2 with the test inverted (Total not falling, or flag equal to 1).
            // Together AA1 to AA4 cover every bar with a defined Total or flag for DALDARA 1 to 21.
            FormulaData AA3 = IF(((DALDARA==1.0)&(Total>=REF(Total,1.0))&(Closeup)), STOCK, IF(((DALDARA==2.0)&(A1==1.0)&(Closeup)), STOCK, IF(((DALDARA==3.0)&(A2==1.0)&(Closeup)), STOCK, IF(((DALDARA==4.0)&(A3==1.0)&(Closeup)), STOCK, IF(((DALDARA==5.0)&(A4==1.0)&(Closeup)), STOCK, IF(((DALDARA==6.0)&(A5==1.0)&(Closeup)), STOCK, IF(((DALDARA==7.0)&(A6==1.0)&(Closeup)), STOCK, IF(((DALDARA==8.0)&(A7==1.0)&(Closeup)), STOCK, IF(((DALDARA==9.0)&(A8==1.0)&(Closeup)), STOCK, IF(((DALDARA==10.0)&(A9==1.0)&(Closeup)), STOCK, IF(((DALDARA==11.0)&(A10==1.0)&(Closeup)), STOCK, IF(((DALDARA==12.0)&(A11==1.0)&(Closeup)), STOCK, IF(((DALDARA==13.0)&(A12==1.0)&(Closeup)), STOCK, IF(((DALDARA==14.0)&(A13==1.0)&(Closeup)), STOCK, IF(((DALDARA==15.0)&(A14==1.0)&(Closeup)), STOCK, IF(((DALDARA==16.0)&(A15==1.0)&(Closeup)), STOCK, IF(((DALDARA==17.0)&(A16==1.0)&(Closeup)), STOCK, IF(((DALDARA==18.0)&(A17==1.0)&(Closeup)), STOCK, IF(((DALDARA==19.0)&(A18==1.0)&(Closeup)), STOCK, IF(((DALDARA==20.0)&(A19==1.0)&(Closeup)), STOCK, IF(((DALDARA==21.0)&(A20==1.0)&(Closeup)), STOCK, double.NaN)))))))))))))))))))));  AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // In AA1 to AA4, DALDARA 1 tests whether Total changed against the previous bar.
            // DALDARA k from 2 to 21 tests flag A(k-1). For example, the default 2 reads A1, which
            // is the 3-bar window, and 5 reads A4, which is the 12-bar window. DALDARA equals at
            // most one constant, so at most one branch of each nested IF can match, and every
            // other case falls through to NaN.
            FormulaData AA4 = IF(((DALDARA==1.0)&(Total>=REF(Total,1.0))&(CloseDn)), STOCK, IF(((DALDARA==2.0)&(A1==1.0)&(CloseDn)), STOCK, IF(((DALDARA==3.0)&(A2==1.0)&(CloseDn)), STOCK, IF(((DALDARA==4.0)&(A3==1.0)&(CloseDn)), STOCK, IF(((DALDARA==5.0)&(A4==1.0)&(CloseDn)), STOCK, IF(((DALDARA==6.0)&(A5==1.0)&(CloseDn)), STOCK, IF(((DALDARA==7.0)&(A6==1.0)&(CloseDn)), STOCK, IF(((DALDARA==8.0)&(A7==1.0)&(CloseDn)), STOCK, IF(((DALDARA==9.0)&(A8==1.0)&(CloseDn)), STOCK, IF(((DALDARA==10.0)&(A9==1.0)&(CloseDn)), STOCK, IF(((DALDARA==11.0)&(A10==1.0)&(CloseDn)), STOCK, IF(((DALDARA==12.0)&(A11==1.0)&(CloseDn)), STOCK, IF(((DALDARA==13.0)&(A12==1.0)&(CloseDn)), STOCK, IF(((DALDARA==14.0)&(A13==1.0)&(CloseDn)), STOCK, IF(((DALDARA==15.0)&(A14==1.0)&(CloseDn)), STOCK, IF(((DALDARA==16.0)&(A15==1.0)&(CloseDn)), STOCK, IF(((DALDARA==17.0)&(A16==1.0)&(CloseDn)), STOCK, IF(((DALDARA==18.0)&(A17==1.0)&(CloseDn)), STOCK, IF(((DALDARA==19.0)&(A18==1.0)&(CloseDn)), STOCK, IF(((DALDARA==20.0)&(A19==1.0)&(CloseDn)), STOCK, IF(((DALDARA==21.0)&(A20==1.0)&(CloseDn)), STOCK, double.NaN)))))))))))))))))))));  AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 positions the close against the three-bar PL pair. Below PLmn is red, at or
            // above PLmx is blue, and between (or on PLmn) is gold. A close exactly on PLmn, below
            // PLmx, is gold.
            FormulaData AA5 = IF(((DALDARA==22.0)&(CLOSE<PLmn)&(Closeup)), STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // For DALDARA 22, a down close below PLmn gets the solid red style, while AA5 marks
            // the same zone on up closes with a white body.
            FormulaData AA6 = IF(((DALDARA==22.0)&(CLOSE<PLmn)&(CloseDn)), STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Worked example with PLmn 100 and PLmx 102: a close of 99 is red, 101 is gold, and
            // 102 or more is blue.
            FormulaData AA7 = IF(((DALDARA==22.0)&(CLOSE>=PLmx)&(Closeup)), STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(((DALDARA==22.0)&(CLOSE>=PLmx)&(CloseDn)), STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Since PLmn is MIN and PLmx is MAX of the same pair, the three zones never overlap.
            // When DD equals DD1 the two bounds coincide, the gold zone is empty, and every close
            // is either red or blue.
            FormulaData AA9 = IF(((DALDARA==22.0)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(Closeup)), STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(((DALDARA==22.0)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(CloseDn)), STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three-zone rule against the lower and upper of Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(((DALDARA==23.0)&(CLOSE<MnTK)&(Closeup)), STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // For DALDARA 23, a down close below the lower of Tenkan and Kijun gets the solid red
            // style, paired with AA11 for up closes.
            FormulaData AA12 = IF(((DALDARA==23.0)&(CLOSE<MnTK)&(CloseDn)), STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Worked example with Tenkan 50 and Kijun 48, so MnTK is 48 and MxTK is 50: a close of
            // 47 is red, 49 is gold, and 50 or more is blue.
            FormulaData AA13 = IF(((DALDARA==23.0)&(CLOSE>=MxTK)&(Closeup)), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(((DALDARA==23.0)&(CLOSE>=MxTK)&(CloseDn)), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK and no close can fall in the gold zone.
            FormulaData AA15 = IF(((DALDARA==23.0)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(Closeup)), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(((DALDARA==23.0)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(CloseDn)), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text for all sixteen colored-bar series so the bars carry no labels.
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

            // The array order is the order in which the host receives the series. Intermediate
            // values such as MID, Base, TR, Total and the flags are computed but not listed.
            return new FormulaPackage(new FormulaData[] {
                UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
                Tenkan,Kijun,Chikou,SenkouA,SenkouB,BLO,BRO,BLI,BRI,BLT,BRT,
                DD,DD1,WD,BLDD,BRDD,
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
            }, "");
        }

        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}

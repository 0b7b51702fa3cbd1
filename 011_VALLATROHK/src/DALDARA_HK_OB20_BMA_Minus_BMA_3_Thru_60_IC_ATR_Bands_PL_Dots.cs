using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category groups this formula under "LANDERA" in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN sets the MID averaging length. Its default is 60, the same as the fixed 60-bar BASE
        /// and TR windows, but those two do not follow BBN.
        /// </summary>
        public double BBN;
        /// <summary>
        /// P1 is declared and registered as a parameter.
        /// </summary>
        public double P1;
        /// <summary>
        /// P2 is declared and registered as a parameter.
        /// </summary>
        public double P2;
        /// <summary>
        /// TENKANPERIOD is the Tenkan high/low window.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD is the Kijun window, and it also sets the Senkou shift and the Senkou B
        /// length.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT switches the Chikou line between drawn and NaN.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA selects which comparison drives the AA1–AA16 bar colours in Run. Each AA series
        /// tests a single DALDARA value, so at most one group of AA series can draw on a given bar.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Declares the parameters that appear in the formula's settings. The numeric strings give
        /// each parameter's starting value followed by two further limits.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_BMA_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // BBN is the averaging length of MID, the one-bar-lagged typical price (H+L+C)/3.
            // Every band line is built on MID through BASE, so BBN moves all nine band lines.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Number);
            // P1 is registered with a starting value of 1.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Number);
            // P2 is registered with a starting value of 2.
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Number);
            // TenkanPeriod is the high/low window for Tenkan. With the default 9, Tenkan is the
            // midpoint of the highest high and the lowest low of the last 9 bars.
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Number);
            // KijunPeriod also sets the Senkou B window (2 × KijunPeriod, 52 by default) and the
            // forward shift of both Senkou lines (26 by default). Changing it therefore moves the
            // whole cloud, not just the Kijun line.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Number);
            // Chikou_Plt at 0 makes the whole Chikou series NaN, so nothing is drawn. Any other
            // value plots the close shifted back by KijunPeriod bars. Because that shift reads
            // closes KijunPeriod bars ahead, the last KijunPeriod bars have no Chikou value.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Number);
            // DALDARA picks the bar-colouring rule. 1 compares TOTAL with the previous bar. 2 through
            // 21 test A1 through A20, so DALDARA = n reads A(n-1). 22 compares the close with the
            // DD/DD1 band, and 23 compares it with Tenkan/Kijun. For any other value, including
            // the default lower end of 0, every AA series is NaN and no bars are coloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Number);
        }

        /// <summary>
        /// Builds every series on each run. The comment above each statement is the
        /// formula-language form of the line below it, and NODRAW there corresponds to double.NaN
        /// here.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The data provider has to be assigned before any H, L, C, OPEN or CLOSE reference
            // below, because every series in this method reads from it.
            DataProvider = DP;

            // MID = REF(MA((H+L+C)/3,BBN),1);MID.NAME:="MID";MID.COLORBLUE;MID.WIDTH3;
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // BASE = MA(MID,60);BASE.NAME:="Base";
            FormulaData BASE = MA(MID, 60); BASE.Name = "Base";
            // A = 1*ATR(10);A.NAME:="A";WA = MA(A,60);WA.NAME:="TR";
            FormulaData A = 1 * ATR(10); A.Name = "A";
            // TR averages ATR(10) over 60 bars. Band widths therefore need about 70 bars of
            // history before they are fully formed. BASE adds its own 60-bar average on top of
            // MID's BBN window and one-bar lag.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // UB4 = BASE+6.85*TR;UB4.NAME:="UB4";UB4.WIDTH2;UB4.COLORGRAY;SETTEXTVISIBLE(UB4,FALSE);
            FormulaData UB4 = BASE + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray");
            // The band multipliers are symmetric around BASE. For example, with BASE = 100 and TR
            // = 2, UB1 = 103.236, UB2 = 105.236, UB3 = 108.5 and UB4 = 113.7, and LB1 to LB4 are
            // the same distances below 100.
            SETTEXTVISIBLE(UB4, false);
            // UB3 = BASE+4.25*TR;UB3.NAME:="UB3";UB3.WIDTH2;UB3.COLORORANGE;SETTEXTVISIBLE(UB3,FALSE);
            FormulaData UB3 = BASE + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange");
            // UB3 sits 4.25 TR above BASE.
            SETTEXTVISIBLE(UB3, false);
            // UB2 = BASE+2.618*TR;UB2.NAME:="UB2";UB2.WIDTH2;UB2.COLORGRAY;SETTEXTVISIBLE(UB2,FALSE);
            FormulaData UB2 = BASE + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray");
            // UB2 sits 2.618 TR above BASE.
            SETTEXTVISIBLE(UB2, false);
            // UB1 = BASE+1.618*TR;UB1.NAME:="UB1";UB1.WIDTH2;UB1.COLORORANGE;SETTEXTVISIBLE(UB1,FALSE);
            FormulaData UB1 = BASE + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange");
            // UB1 sits 1.618 TR above BASE and is the innermost upper band.
            SETTEXTVISIBLE(UB1, false);
            // CEN = BASE;CEN.NAME:="Cen";CEN.WIDTH3;CEN.COLORBLUE;SETTEXTVISIBLE(CEN,FALSE);
            FormulaData CEN = BASE.Clone(); CEN.Name = "Cen"; CEN.SetAttrs("Width3,ColorBlue");
            // Cen is taken from a clone of BASE, so the name and attributes set here are applied
            // to the copy rather than to BASE itself.
            SETTEXTVISIBLE(CEN, false);
            // LB1 = BASE-1.618*TR;LB1.NAME:="LB1";LB1.WIDTH2;LB1.COLORORANGE;SETTEXTVISIBLE(LB1,FALSE);
            FormulaData LB1 = BASE - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange");
            // LB1 mirrors UB1 at 1.618 TR below BASE.
            SETTEXTVISIBLE(LB1, false);
            // LB2 = BASE-2.618*TR;LB2.NAME:="LB2";LB2.WIDTH2;LB2.COLORGRAY;SETTEXTVISIBLE(LB2,FALSE);
            FormulaData LB2 = BASE - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray");
            // LB2 mirrors UB2 at 2.618 TR below BASE.
            SETTEXTVISIBLE(LB2, false);
            // LB3 = BASE-4.25*TR;LB3.NAME:="LB3";LB3.WIDTH2;LB3.COLORORANGE;SETTEXTVISIBLE(LB3,FALSE);
            FormulaData LB3 = BASE - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange");
            // LB3 mirrors UB3 at 4.25 TR below BASE.
            SETTEXTVISIBLE(LB3, false);
            // LB4 = BASE-6.85*TR;LB4.NAME:="LB4";LB4.WIDTH2;LB4.COLORGRAY;SETTEXTVISIBLE(LB4,FALSE);
            FormulaData LB4 = BASE - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray");
            // LB4 mirrors UB4 at 6.85 TR below BASE and is the outermost lower band.
            SETTEXTVISIBLE(LB4, false);
            // TENKAN:=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;TENKAN.NAME:="Tenkan";TENKAN.COLORCYAN;
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan");
            // KIJUN:=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;KIJUN.NAME:="Kijun";KIJUN.COLORMAGENTA;
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta");
            // CHIKOU := IF(CHIKOU_PLT=0,NODRAW,REF(C,-KIJUNPERIOD));CHIKOU.NAME:="Chikou";CHIKOU.COLORBLACK;
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");
            
            // MNTK:MIN(TENKAN,KIJUN);MNTK.NAME:="MnTK";
            FormulaData MNTK = MIN(TENKAN, KIJUN); MNTK.Name = "MnTK";
            // MXTK:MAX(TENKAN,KIJUN);MXTK.NAME:="MxTK";
            FormulaData MXTK = MAX(TENKAN, KIJUN); MXTK.Name = "MxTK";
            // BULLTK:TENKAN>=KIJUN;BULLTK.NAME:="BLTK";
            (TENKAN >= KIJUN).Name = "BLTK";
            // BEARTK:TENKAN<KIJUN;BEARTK.NAME:="BRTK";
            (TENKAN < KIJUN).Name = "BRTK";

            // SENKOUA := REF((TENKAN+KIJUN)/2,KIJUNPERIOD);SENKOUA.NAME:="SenkouA";SENKOUA.COLORBLUE;
            FormulaData SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD); SENKOUA.Name = "SenkouA"; SENKOUA.SetAttrs("colorBlue");
            // SENKOUB := REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);SENKOUB.NAME:="SenkouB";SENKOUB.COLORRED;
            FormulaData SENKOUB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SENKOUB.Name = "SenkouB"; SENKOUB.SetAttrs("Colorred");
            
            // MNSAB:MIN(SENKOUA,SENKOUB);MNSAB.NAME:="MnSAB";
            FormulaData MNSAB = MIN(SENKOUA, SENKOUB); MNSAB.Name = "MnSAB";
            // MXSAB:MAX(SENKOUA,SENKOUB);MXSAB.NAME:="MxSAB";
            FormulaData MXSAB = MAX(SENKOUA, SENKOUB); MXSAB.Name = "MxSAB";
            // BULLSAB:SENKOUA>=SENKOUB;BULLSAB.NAME:="BLSAB";
            (SENKOUA >= SENKOUB).Name = "BLSAB";
            // BEARSAB:SENKOUA<SENKOUB;BEARSAB.NAME:="BRSAB";
            (SENKOUA < SENKOUB).Name = "BRSAB";

            // CHIKFILLUP := FILLRGN(MNTK>MXSAB,MNTK,MXSAB);CHIKFILLUP.BRUSH#307fFF00
            FormulaData CHIKFILLUP = FILLRGN(MNTK > MXSAB, MNTK, MXSAB); CHIKFILLUP.SetAttrs("Brush#307FFF00");
            // CHIKFILLDN := FILLRGN(MXTK<MNSAB,MXTK,MNSAB);CHIKFILLDN.BRUSH#30F4a460
            FormulaData CHIKFILLDN = FILLRGN(MXTK < MNSAB, MXTK, MNSAB); CHIKFILLDN.SetAttrs("Brush#30F4A460");
            // SENLINEUP := FILLRGN(SENKOUA>SENKOUB,SENKOUA,SENKOUB);SENLINEUP.BRUSH#300000ff
            FormulaData SENLINEUP = FILLRGN(SENKOUA > SENKOUB, SENKOUA, SENKOUB); SENLINEUP.SetAttrs("Brush#300000FF");
            // SENLINEDN := FILLRGN(SENKOUB>SENKOUA,SENKOUA,SENKOUB);SENLINEDN.BRUSH#30ff0000
            FormulaData SENLINEDN = FILLRGN(SENKOUB > SENKOUA, SENKOUA, SENKOUB); SENLINEDN.SetAttrs("Brush#30FF0000");

            // TKFILLUP := FILLRGN(TENKAN>KIJUN,TENKAN,KIJUN);TKFILLUP.BRUSH#3500FFFF
            FormulaData TKFILLUP = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN); TKFILLUP.SetAttrs("Brush#3500FFFF");
            // TKFILLDN := FILLRGN(KIJUN>TENKAN,TENKAN,KIJUN);TKFILLDN.BRUSH#30FF00FF
            FormulaData TKFILLDN = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN); TKFILLDN.SetAttrs("Brush#30FF00FF");


            // Tenkan, Kijun, Chikou and the Senkou lines are drawn without their value labels. The
            // same is done for the bands above and the DD, WD and AA series further down.
            SETTEXTVISIBLE(TENKAN, false);
            // Hides Kijun's value label; the line itself is still drawn.
            SETTEXTVISIBLE(KIJUN, false);
            // Chikou's label is hidden even when Chikou_Plt is non-zero and the line is drawn.
            SETTEXTVISIBLE(CHIKOU, false);
            // Senkou A is shifted forward by KijunPeriod bars, so its label would otherwise sit at
            // a displaced position.
            SETTEXTVISIBLE(SENKOUA, false);
            // Senkou B uses a window twice KijunPeriod long and is shifted by KijunPeriod. With
            // the defaults, its first value needs 52 + 26 bars of history.
            SETTEXTVISIBLE(SENKOUB, false);

            // DD:=REF(MA((H+L+C)/3,3),1);DD.NAME:="DD";DD.COLORDARKGREEN;DD.WIDTH2;
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1:=REF(DD,1);DD1.NAME:="DD1";DD1.COLORDARKGREEN;DD1.WIDTH2;
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD:=REF(MA((H+L+C)/3,15),1);WD.NAME:="WD";WD.WIDTH3;WD.COLORRED;
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLMX:=MAX(DD,DD1);PLMX.NAME:="PLmx";
            FormulaData PLMX = MAX(DD, DD1); PLMX.Name = "PLmx";
            // PLMN:=MIN(DD,DD1);PLMN.NAME:="PLmn";
            FormulaData PLMN = MIN(DD, DD1); PLMN.Name = "PLmn";

            // SETTEXTVISIBLE(DD,FALSE);                    
            SETTEXTVISIBLE(DD, false);
            // SETTEXTVISIBLE(DD1,FALSE);                    
            SETTEXTVISIBLE(DD1, false);
            // SETTEXTVISIBLE(WD,FALSE);                    
            SETTEXTVISIBLE(WD, false);
            // PLFILLUP :=FILLRGN(DD> DD1,DD,DD1);PLFILLUP.BRUSH#5000FF00     
            FormulaData PLFILLUP = FILLRGN(DD > DD1, DD, DD1); PLFILLUP.SetAttrs("Brush#5000FF00");
            // PLFILLDN :=FILLRGN(DD< DD1,DD,DD1);PLFILLDN.BRUSH#80008000
            FormulaData PLFILLDN = FILLRGN(DD < DD1, DD, DD1); PLFILLDN.SetAttrs("Brush#80008000");
            

            // B1:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);B1.NAME:="B1";
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); B1.Name = "B1";
            // B2:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6);B2.NAME:="B2";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6); B2.Name = "B2";
            // B3:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);B3.NAME:="B3";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9); B3.Name = "B3";
            // B4:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);B4.NAME:="B4";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); B4.Name = "B4";
            // B5:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);B5.NAME:="B5";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); B5.Name = "B5";
            // B6:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18);B6.NAME:="B6";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18); B6.Name = "B6";
            // B7:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);B7.NAME:="B7";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21); B7.Name = "B7";
            // B8:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);B8.NAME:="B8";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24); B8.Name = "B8";
            // B9:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27);B9.NAME:="B9";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27); B9.Name = "B9";
            // B10:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);B10.NAME:="B10";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); B10.Name = "B10";
            // B11:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33);B11.NAME:="B11";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33); B11.Name = "B11";
            // B12:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);B12.NAME:="B12";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36); B12.Name = "B12";
            // B13:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39);B13.NAME:="B13";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39); B13.Name = "B13";
            // B14:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42);B14.NAME:="B14";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42); B14.Name = "B14";
            // B15:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);B15.NAME:="B15";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); B15.Name = "B15";
            // B16:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);B16.NAME:="B16";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48); B16.Name = "B16";
            // B17:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51);B17.NAME:="B17";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51); B17.Name = "B17";
            // B18:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54);B18.NAME:="B18";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54); B18.Name = "B18";
            // B19:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57);B19.NAME:="B19";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57); B19.Name = "B19";
            // B20:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);B20.NAME:="B20";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B20.Name = "B20";
            // B21:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,66);B21.NAME:="B21";
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 66); B21.Name = "B21";
            // B22:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);B22.NAME:="B22";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72); B22.Name = "B22";
            // B23:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,78);B23.NAME:="B23";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 78); B23.Name = "B23";
            // B24:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,84);B24.NAME:="B24";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84); B24.Name = "B24";
            // B25:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90);B25.NAME:="B25";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90); B25.Name = "B25";
            // B26:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,96);B26.NAME:="B26";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96); B26.Name = "B26";
            // B27:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,102);B27.NAME:="B27";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 102); B27.Name = "B27";
            // B28:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,108);B28.NAME:="B28";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108); B28.Name = "B28";
            // B29:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,114);B29.NAME:="B29";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 114); B29.Name = "B29";
            // B30:=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);B30.NAME:="B30";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120); B30.Name = "B30";


            // A1:=IF(B1-B2>0,1,0);A1.NAME:="A1";
            FormulaData A1 = IF(B1 - B2 > 0, 1, 0); A1.Name = "A1";
            // A2:=IF(B2-B4>0,1,0);A2.NAME:="A2";
            FormulaData A2 = IF(B2 - B4 > 0, 1, 0); A2.Name = "A2";
            // A3:=IF(B3-B6>0,1,0);A3.NAME:="A3";
            FormulaData A3 = IF(B3 - B6 > 0, 1, 0); A3.Name = "A3";
            // A4:=IF(B4-B8>0,1,0);A4.NAME:="A4";
            FormulaData A4 = IF(B4 - B8 > 0, 1, 0); A4.Name = "A4";
            // A5:=IF(B5-B10>0,1,0);A5.NAME:="A5";
            FormulaData A5 = IF(B5 - B10 > 0, 1, 0); A5.Name = "A5";
            // A6:=IF(B6-B12>0,1,0);A6.NAME:="A6";
            FormulaData A6 = IF(B6 - B12 > 0, 1, 0); A6.Name = "A6";
            // A7:=IF(B7-B14>0,1,0);A7.NAME:="A7";
            FormulaData A7 = IF(B7 - B14 > 0, 1, 0); A7.Name = "A7";
            // A8:=IF(B8-B16>0,1,0);A8.NAME:="A8";
            FormulaData A8 = IF(B8 - B16 > 0, 1, 0); A8.Name = "A8";

            // A9:=IF(B9-B18>0,1,0);A9.NAME:="A9";
            FormulaData A9 = IF(B9 - B18 > 0, 1, 0); A9.Name = "A9";
            // A10:=IF(B10-B20>0,1,0);A10.NAME:="A10";
            FormulaData A10 = IF(B10 - B20 > 0, 1, 0); A10.Name = "A10";
            // A11:=IF(B11-B21>0,1,0);A11.NAME:="A11";
            FormulaData A11 = IF(B11 - B21 > 0, 1, 0); A11.Name = "A11";
            // A12:=IF(B12-B22>0,1,0);A12.NAME:="A12";
            FormulaData A12 = IF(B12 - B22 > 0, 1, 0); A12.Name = "A12";
            // A13:=IF(B13-B23>0,1,0);A13.NAME:="A13";
            FormulaData A13 = IF(B13 - B23 > 0, 1, 0); A13.Name = "A13";
            // A14:=IF(B14-B24>0,1,0);A14.NAME:="A14";
            FormulaData A14 = IF(B14 - B24 > 0, 1, 0); A14.Name = "A14";
            // A15:=IF(B15-B25>0,1,0);A15.NAME:="A15";
            FormulaData A15 = IF(B15 - B25 > 0, 1, 0); A15.Name = "A15";
            // A16:=IF(B16-B26>0,1,0);A16.NAME:="A16";
            FormulaData A16 = IF(B16 - B26 > 0, 1, 0); A16.Name = "A16";
            // A17:=IF(B17-B27>0,1,0);A17.NAME:="A17";
            FormulaData A17 = IF(B17 - B27 > 0, 1, 0); A17.Name = "A17";
            // A18:=IF(B18-B28>0,1,0);A18.NAME:="A18";
            FormulaData A18 = IF(B18 - B28 > 0, 1, 0); A18.Name = "A18";
            // A19:=IF(B19-B29>0,1,0);A19.NAME:="A19";
            FormulaData A19 = IF(B19 - B29 > 0, 1, 0); A19.Name = "A19";
            // A20:=IF(B20-B30>0,1,0);A20.NAME:="A20";
            FormulaData A20 = IF(B20 - B30 > 0, 1, 0); A20.Name = "A20";

            // TOTAL:=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;TOTAL.NAME:="Total";TOTAL.WIDTH3;TOTAL.COLORBLACK;
            FormulaData TOTAL = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width3,ColorBlack");

            // Closeup := CLOSE>=REF(CLOSE,1);Closeup.NAME:="Closeup";
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            // CloseDn := CLOSE<REF(CLOSE,1);CloseDn.NAME:="CloseDn";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // 			AA1:=IF(DALDARA=1 AND TOTAL<REF(TOTAL,1) AND CLOSEUP,STOCK,IF(DALDARA=2 AND A1=0 AND CLOSEUP,STOCK,IF(DALDARA=3 AND A2=0 AND CLOSEUP,STOCK,
            // 				IF(DALDARA=4 AND A3=0 AND CLOSEUP,STOCK,IF(DALDARA=5 AND A4=0 AND CLOSEUP,STOCK,IF(DALDARA=6 AND A5=0 AND CLOSEUP,STOCK,
            // 					IF(DALDARA=7 AND A6=0 AND CLOSEUP,STOCK,IF(DALDARA=8 AND A7=0 AND CLOSEUP,STOCK,IF(DALDARA=9 AND A8=0 AND CLOSEUP,STOCK,
            // 						IF(DALDARA=10 AND A9=0 AND CLOSEUP,STOCK,IF(DALDARA=11 AND A10=0 AND CLOSEUP,STOCK,IF(DALDARA=12 AND A11=0 AND CLOSEUP,STOCK,
            // 							IF(DALDARA=13 AND A12=0 AND CLOSEUP,STOCK,IF(DALDARA=14 AND A13=0 AND CLOSEUP,STOCK,IF(DALDARA=15 AND A14=0 AND CLOSEUP,STOCK,
            // 								IF(DALDARA=16 AND A15=0 AND CLOSEUP,STOCK,IF(DALDARA=17 AND A16=0 AND CLOSEUP,STOCK,IF(DALDARA=18 AND A17=0 AND CLOSEUP,STOCK,
            // 									IF(DALDARA=19 AND A18=0 AND CLOSEUP,STOCK,IF(DALDARA=20 AND A19=0 AND CLOSEUP,STOCK,
            // 										IF(DALDARA=21 AND A20=0 AND CLOSEUP,STOCK,NODRAW)))))))))))))))))))));AA1.NAME:="AA1";AA1.MONOSTOCK;AA1.BRUSHWHITE;AA1.COLORDARKRED;AA1.WIDTH2;
            FormulaData AA1 = IF(DALDARA == 1 & TOTAL < REF(TOTAL, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // 			AA2:=IF(DALDARA=1 AND TOTAL<REF(TOTAL,1) AND CLOSEDN,STOCK,IF(DALDARA=2 AND A1=0 AND CLOSEDN,STOCK,IF(DALDARA=3 AND A2=0 AND CLOSEDN,STOCK,
            // 				IF(DALDARA=4 AND A3=0 AND CLOSEDN,STOCK,IF(DALDARA=5 AND A4=0 AND CLOSEDN,STOCK,IF(DALDARA=6 AND A5=0 AND CLOSEDN,STOCK,
            // 					IF(DALDARA=7 AND A6=0 AND CLOSEDN,STOCK,IF(DALDARA=8 AND A7=0 AND CLOSEDN,STOCK,IF(DALDARA=9 AND A8=0 AND CLOSEDN,STOCK,
            // 						IF(DALDARA=10 AND A9=0 AND CLOSEDN,STOCK,IF(DALDARA=11 AND A10=0 AND CLOSEDN,STOCK,IF(DALDARA=12 AND A11=0 AND CLOSEDN,STOCK,
            // 							IF(DALDARA=13 AND A12=0 AND CLOSEDN,STOCK,IF(DALDARA=14 AND A13=0 AND CLOSEDN,STOCK,IF(DALDARA=15 AND A14=0 AND CLOSEDN,STOCK,
            // 								IF(DALDARA=16 AND A15=0 AND CLOSEDN,STOCK,IF(DALDARA=17 AND A16=0 AND CLOSEDN,STOCK,IF(DALDARA=18 AND A17=0 AND CLOSEDN,STOCK,
            // 									IF(DALDARA=19 AND A18=0 AND CLOSEDN,STOCK,IF(DALDARA=20 AND A19=0 AND CLOSEDN,STOCK,
            // 										IF(DALDARA=21 AND A20=0 AND CLOSEDN,STOCK,NODRAW)))))))))))))))))))));AA2.NAME:="AA2";AA2.MONOSTOCK;AA2.BRUSHDARKRED;AA2.COLORDARKRED;AA2.WIDTH2;
            FormulaData AA2 = IF(DALDARA == 1 & TOTAL < REF(TOTAL, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // 			AA3:=IF(DALDARA=1 AND TOTAL>=REF(TOTAL,1) AND CLOSEUP,STOCK,IF(DALDARA=2 AND A1=1 AND CLOSEUP,STOCK,IF(DALDARA=3 AND A2=1 AND CLOSEUP,STOCK,
            // 				IF(DALDARA=4 AND A3=1 AND CLOSEUP,STOCK,IF(DALDARA=5 AND A4=1 AND CLOSEUP,STOCK,IF(DALDARA=6 AND A5=1 AND CLOSEUP,STOCK,
            // 					IF(DALDARA=7 AND A6=1 AND CLOSEUP,STOCK,IF(DALDARA=8 AND A7=1 AND CLOSEUP,STOCK,IF(DALDARA=9 AND A8=1 AND CLOSEUP,STOCK,
            // 						IF(DALDARA=10 AND A9=1 AND CLOSEUP,STOCK,IF(DALDARA=11 AND A10=1 AND CLOSEUP,STOCK,IF(DALDARA=12 AND A11=1 AND CLOSEUP,STOCK,
            // 							IF(DALDARA=13 AND A12=1 AND CLOSEUP,STOCK,IF(DALDARA=14 AND A13=1 AND CLOSEUP,STOCK,IF(DALDARA=15 AND A14=1 AND CLOSEUP,STOCK,
            // 								IF(DALDARA=16 AND A15=1 AND CLOSEUP,STOCK,IF(DALDARA=17 AND A16=1 AND CLOSEUP,STOCK,IF(DALDARA=18 AND A17=1 AND CLOSEUP,STOCK,
            // 									IF(DALDARA=19 AND A18=1 AND CLOSEUP,STOCK,IF(DALDARA=20 AND A19=1 AND CLOSEUP,STOCK,
            // 										IF(DALDARA=21 AND A20=1 AND CLOSEUP,STOCK,NODRAW)))))))))))))))))))));AA3.NAME:="AA3";AA3.MONOSTOCK;AA3.BRUSHWHITE;AA3.COLORBLUE;AA3.WIDTH2;
            FormulaData AA3 = IF(DALDARA == 1 & TOTAL >= REF(TOTAL, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // 			AA4:=IF(DALDARA=1 AND TOTAL>=REF(TOTAL,1) AND CLOSEDN,STOCK,IF(DALDARA=2 AND A1=1 AND CLOSEDN,STOCK,IF(DALDARA=3 AND A2=1 AND CLOSEDN,STOCK,
            // 				IF(DALDARA=4 AND A3=1 AND CLOSEDN,STOCK,IF(DALDARA=5 AND A4=1 AND CLOSEDN,STOCK,IF(DALDARA=6 AND A5=1 AND CLOSEDN,STOCK,
            // 					IF(DALDARA=7 AND A6=1 AND CLOSEDN,STOCK,IF(DALDARA=8 AND A7=1 AND CLOSEDN,STOCK,IF(DALDARA=9 AND A8=1 AND CLOSEDN,STOCK,
            // 						IF(DALDARA=10 AND A9=1 AND CLOSEDN,STOCK,IF(DALDARA=11 AND A10=1 AND CLOSEDN,STOCK,IF(DALDARA=12 AND A11=1 AND CLOSEDN,STOCK,
            // 							IF(DALDARA=13 AND A12=1 AND CLOSEDN,STOCK,IF(DALDARA=14 AND A13=1 AND CLOSEDN,STOCK,IF(DALDARA=15 AND A14=1 AND CLOSEDN,STOCK,
            // 								IF(DALDARA=16 AND A15=1 AND CLOSEDN,STOCK,IF(DALDARA=17 AND A16=1 AND CLOSEDN,STOCK,IF(DALDARA=18 AND A17=1 AND CLOSEDN,STOCK,
            // 									IF(DALDARA=19 AND A18=1 AND CLOSEDN,STOCK,IF(DALDARA=20 AND A19=1 AND CLOSEDN,STOCK,
            // 										IF(DALDARA=21 AND A20=1 AND CLOSEDN,STOCK,NODRAW)))))))))))))))))))));AA4.NAME:="AA4";AA4.MONOSTOCK;AA4.BRUSHBLUE;AA4.COLORBLUE;AA4.WIDTH2;
            FormulaData AA4 = IF(DALDARA == 1 & TOTAL >= REF(TOTAL, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // 			AA5:=IF(DALDARA=22 AND CLOSE<PLMN AND CLOSEUP,STOCK,NODRAW);AA5.NAME:="AA5";AA5.MONOSTOCK;AA5.BRUSHWHITE;AA5.COLORRED;AA5.WIDTH2;
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLMN & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // 			AA6:=IF(DALDARA=22 AND CLOSE<PLMN AND CLOSEDN,STOCK,NODRAW);AA6.NAME:="AA6";AA6.MONOSTOCK;AA6.BRUSHRED;AA6.COLORRED;AA6.WIDTH2;
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLMN & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // 			AA7:=IF(DALDARA=22 AND CLOSE>=PLMX AND CLOSEUP,STOCK,NODRAW);AA7.NAME:="AA7";AA7.MONOSTOCK;AA7.BRUSHWHITE;AA7.COLORBLUE;AA7.WIDTH2;
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLMX & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // 			AA8:=IF(DALDARA=22 AND CLOSE>=PLMX AND CLOSEDN,STOCK,NODRAW);AA8.NAME:="AA8";AA8.MONOSTOCK;AA8.BRUSHBLUE;AA8.COLORBLUE;AA8.WIDTH2;
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLMX & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // 			AA9:=IF(DALDARA=22 AND CLOSE>PLMN AND CLOSE<PLMX AND CLOSEUP,STOCK,NODRAW);AA9.NAME:="AA9";AA9.MONOSTOCK;AA9.BRUSHWHITE;AA9.COLORGOLD;AA9.WIDTH2;
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLMN & CLOSE < PLMX & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // 			AA10:=IF(DALDARA=22 AND CLOSE>PLMN AND CLOSE<PLMX AND CLOSEDN,STOCK,NODRAW);AA10.NAME:="AA10";AA10.MONOSTOCK;AA10.BRUSHGOLD;AA10.COLORGOLD;AA10.WIDTH2;
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLMN & CLOSE < PLMX & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // 			AA11:=IF(DALDARA=23 AND CLOSE<MNTK AND CLOSEUP,STOCK,NODRAW);AA11.NAME:="AA11";AA11.MONOSTOCK;AA11.BRUSHWHITE;AA11.COLORRED;AA11.WIDTH2;
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MNTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // 			AA12:=IF(DALDARA=23 AND CLOSE<MNTK AND CLOSEDN,STOCK,NODRAW);AA12.NAME:="AA12";AA12.MONOSTOCK;AA12.BRUSHRED;AA12.COLORRED;AA12.WIDTH2;
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MNTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // 			AA13:=IF(DALDARA=23 AND CLOSE>=MXTK AND CLOSEUP,STOCK,NODRAW);AA13.NAME:="AA13";AA13.MONOSTOCK;AA13.BRUSHWHITE;AA13.COLORBLUE;AA13.WIDTH2;
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MXTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // 			AA14:=IF(DALDARA=23 AND CLOSE>=MXTK AND CLOSEDN,STOCK,NODRAW);AA14.NAME:="AA14";AA14.MONOSTOCK;AA14.BRUSHBLUE;AA14.COLORBLUE;AA14.WIDTH2;
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MXTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // 			AA15:=IF(DALDARA=23 AND CLOSE>MNTK AND CLOSE<MXTK AND CLOSEUP,STOCK,NODRAW);AA15.NAME:="AA15";AA15.MONOSTOCK;AA15.BRUSHWHITE;AA15.COLORGOLD;AA15.WIDTH2;
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // 			AA16:=IF(DALDARA=23 AND CLOSE>MNTK AND CLOSE<MXTK AND CLOSEDN,STOCK,NODRAW);AA16.NAME:="AA16";AA16.MONOSTOCK;AA16.BRUSHGOLD;AA16.COLORGOLD;AA16.WIDTH2;
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // SETTEXTVISIBLE(AA1,FALSE);
            SETTEXTVISIBLE(AA1, false);
            // SETTEXTVISIBLE(AA2,FALSE);
            SETTEXTVISIBLE(AA2, false);
            // SETTEXTVISIBLE(AA3,FALSE);
            SETTEXTVISIBLE(AA3, false);
            // SETTEXTVISIBLE(AA4,FALSE);
            SETTEXTVISIBLE(AA4, false);
            // SETTEXTVISIBLE(AA5,FALSE);
            SETTEXTVISIBLE(AA5, false);
            // SETTEXTVISIBLE(AA6,FALSE);
            SETTEXTVISIBLE(AA6, false);
            // SETTEXTVISIBLE(AA7,FALSE);
            SETTEXTVISIBLE(AA7, false);
            // SETTEXTVISIBLE(AA8,FALSE);
            SETTEXTVISIBLE(AA8, false);
            // SETTEXTVISIBLE(AA9,FALSE);
            SETTEXTVISIBLE(AA9, false);
            // SETTEXTVISIBLE(AA10,FALSE);
            SETTEXTVISIBLE(AA10, false);
            // SETTEXTVISIBLE(AA11,FALSE);
            SETTEXTVISIBLE(AA11, false);
            // SETTEXTVISIBLE(AA12,FALSE);
            SETTEXTVISIBLE(AA12, false);
            // SETTEXTVISIBLE(AA13,FALSE);
            SETTEXTVISIBLE(AA13, false);
            // SETTEXTVISIBLE(AA14,FALSE);
            SETTEXTVISIBLE(AA14, false);
            // SETTEXTVISIBLE(AA15,FALSE);
            SETTEXTVISIBLE(AA15, false);
            // SETTEXTVISIBLE(AA16,FALSE);
            SETTEXTVISIBLE(AA16, false);


            // The order of this array sets the order of the output series, and only these series
            // are returned. MID, BASE, A, TR, MNTK, MXTK, MNSAB, MXSAB, PLMX, PLMN, the B and A
            // series, TOTAL and the Closeup/CloseDn flags are computed and named, but they are not
            // in the list. Adding or removing an entry changes which series the chart gets.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, TENKAN, KIJUN, CHIKOU, SENKOUA, SENKOUB, CHIKFILLUP, CHIKFILLDN, SENLINEUP, SENLINEDN, TKFILLUP, TKFILLDN, DD, DD1, WD, PLFILLUP, PLFILLDN, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }


        /// <summary>
        /// This is the short name shown for the formula.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}

/*
 * Draws a price-chart overlay. It has a 60-bar typical-price band with one- and two-deviation
 * envelopes, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a short
 * pivot ribbon, and coloured price bars. Run builds every series from the high, low and close,
 * using the public fields as its settings. The bar colouring rests on twenty CCI sign readings
 * over 4 to 80 bars. DALDARA picks one of 23 colouring rules. Each AA series shows a bar only
 * where its rule and the bar's close direction both hold, and NaN elsewhere.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_CCI_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {        
        /// <summary>
        /// These settings are read by Run. Each one matches, by name, a parameter registered in the
        /// constructor. They are doubles, so whole-number settings such as DALDARA are compared
        /// with == in Run and do not match if they hold fractions.
        /// </summary>
        public double BBN,P1,P2,TENKANPERIOD,KIJUNPERIOD,CHIKOU_PLT,DALDARA;

        /// <summary>
        /// Each AddParam call gives the name, default, lower and upper bound, in that order. For
        /// example, BBN defaults to 60 within 10 to 100, and P2 defaults to 2 within 1.8 to 4.
        /// </summary>
        public DALDARA_HK_OB20_CCI_4_Thru_80_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // Chikou_Plt 0 blanks the Chikou line in Run. Any other value shows it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA selects the bar-colouring rule. 1 to 21 use the CCI readings, 22 uses the pivot
            // ribbon and 23 uses Tenkan/Kijun. DALDARA 0, or any value not matched, leaves every AA
            // series NaN, so no bars are coloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        public override string LongName { get { return "Clouds"; } }

        public override string Description { get { return ""; } }

        /// <summary>
        /// Every series is built in one pass of declarations. Later series depend on earlier ones,
        /// so a line can only use names declared above it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; // sets DataProvider property in the base class

            // With BBN 60, the value at bar t is the 60-bar average of (H+L+C)/3 over bars t-60 to
            // t-1. The one-bar shift keeps the current bar out of its own centre line.
            FormulaData MID = REF(MA((H+L+C)/3, BBN), 1);MID.Name="MID";MID.SetAttrs("Width3,ColorBlue");
            // The envelopes use the population deviation of the unshifted close around the shifted
            // centre. For example, MID 100 and STDP 2 give HL 102, LL 98, HL2 104 and LL2 96 at
            // the default P1 1 and P2 2.
            FormulaData HL = MID+P1*STDP(CLOSE, BBN);HL.Name="HL";HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID-P1*STDP(CLOSE, BBN);LL.Name="LL";LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID+P2*STDP(CLOSE, BBN);HL2.Name="HL2";HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID-P2*STDP(CLOSE, BBN);LL2.Name="LL2";LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // This is the midpoint of the highest high and lowest low over the period. With a
            // 9-bar high of 110 and a low of 100, Tenkan is 105.
            FormulaData TENKAN      = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;TENKAN.Name="Tenkan";TENKAN.SetAttrs("ColorCyan");
            FormulaData KIJUN       = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;KIJUN.Name="Kijun";KIJUN.SetAttrs("ColorMagenta");
            // The negative offset reads the close KIJUNPERIOD bars ahead. With 26, bar t shows the
            // close of bar t+26.
            FormulaData CHIKOU      = IF(CHIKOU_PLT==0,double.NaN,REF(C, -KIJUNPERIOD));CHIKOU.Name="Chikou";CHIKOU.SetAttrs("ColorBlack");
            // MNTK and MXTK bound the band between Tenkan and Kijun. It is used by the CLOUDGA and
            // CLOUDDR fills and by the DALDARA 23 bar rules.
            FormulaData MNTK        = MIN(TENKAN,KIJUN);MNTK.Name="MnTK";
            FormulaData MXTK        = MAX(TENKAN,KIJUN);MXTK.Name="MxTK";
            FormulaData BLTK        = TENKAN>=KIJUN;BLTK.Name="BLTK";
            FormulaData BRTK        = TENKAN<KIJUN;BRTK.Name="BRTK";
            // The positive offset means bar t shows the (Tenkan+Kijun)/2 value from KIJUNPERIOD
            // bars earlier.
            FormulaData SENKOUA     = REF((TENKAN+KIJUN)/2, KIJUNPERIOD);SENKOUA.Name="SenkouA";SENKOUA.SetAttrs("colorBlue");
            // This uses a window of twice the Kijun period, 52 bars at the default 26, then
            // applies the same KIJUNPERIOD shift as SENKOUA.
            FormulaData SENKOUB     = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);SENKOUB.Name="SenkouB";SENKOUB.SetAttrs("Colorred");
            FormulaData MNSAB       = MIN(SENKOUA,SENKOUB);MNSAB.Name="MnSAB";
            FormulaData MXSAB       = MAX(SENKOUA,SENKOUB);MXSAB.Name="MxSAB";
            FormulaData BLSAB       = SENKOUA>=SENKOUB;BLSAB.Name="BLSAB";
            FormulaData BRSAB       = SENKOUA<SENKOUB;BRSAB.Name="BRSAB";
            // These two fills shade the gap between the Tenkan/Kijun band and the Senkou cloud.
            // CLOUDGA applies only where both lines lie above the cloud top, and CLOUDDR only
            // where both lie below its bottom.
            FormulaData CLOUDGA     = FILLRGN(MNTK>MXSAB,MNTK,MXSAB);CLOUDGA.SetAttrs("Brush#307FFF00");
            FormulaData CLOUDDR     = FILLRGN(MXTK<MNSAB,MXTK,MNSAB);CLOUDDR.SetAttrs("Brush#30F4A460");
            // These two fills shade the cloud itself, each with its own brush, depending on which
            // Senkou span is higher. Where the spans are equal, neither fill applies.
            FormulaData CLOUDBA     = FILLRGN(SENKOUA>SENKOUB,SENKOUA,SENKOUB);CLOUDBA.SetAttrs("Brush#300000FF");
            FormulaData CLOUDGR     = FILLRGN(SENKOUB>SENKOUA,SENKOUA,SENKOUB);CLOUDGR.SetAttrs("Brush#30FF0000");
            // These fills shade between Tenkan and Kijun by which one is higher. Where they are
            // equal, neither applies.
            FormulaData CLOUDGL     = FILLRGN(TENKAN>KIJUN,TENKAN,KIJUN);CLOUDGL.SetAttrs("Brush#3500FFFF");
            FormulaData CLOUDRL     = FILLRGN(KIJUN>TENKAN,TENKAN,KIJUN);CLOUDRL.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);

            // DD is a 3-bar typical-price average shifted one bar. DD1 is DD one bar further back,
            // so the ribbon compares consecutive values of the same average.
            FormulaData DD  = REF(MA((H+L+C)/3,3), 1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD , 1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H+L+C)/3,15), 1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");


            // PLMX and PLMN are the ribbon's top and bottom on each bar. The DALDARA 22 rules test
            // the close against them.
            FormulaData PLMX     = MAX(DD,DD1);PLMX.Name="PLmx";
            FormulaData PLMN     = MIN(DD,DD1);PLMN.Name="PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PLU fills the ribbon where DD rose from the prior bar, and PLD where it fell. Where
            // DD equals DD1, neither applies.
            FormulaData PLU     = FILLRGN(DD>DD1,DD,DD1);PLU.SetAttrs("Brush#5000FF00");
            FormulaData PLD     = FILLRGN(DD<DD1,DD,DD1);PLD.SetAttrs("Brush#80008000");

            // TYP is shared by all twenty CCI readings below.
            FormulaData TYP       = (HIGH + LOW + CLOSE)/3; TYP.Name="TYP";
            // Each Vn turns a CCI over 4n bars into 1 or 0, so V5 uses 20 bars and V20 uses 80.
            // The reading is 1 when the CCI is at or above zero. With a positive mean deviation,
            // that is when TYP is at or above its own average.
            FormulaData V1        = IF((TYP-MA(TYP,4))/(0.015*AVEDEV(TYP,4))>=0.0, 1, 0); V1.Name="A1";
            FormulaData V2        = IF((TYP-MA(TYP,8))/(0.015*AVEDEV(TYP,8))>=0.0, 1, 0); V2.Name="A2";
            FormulaData V3        = IF((TYP-MA(TYP,12))/(0.015*AVEDEV(TYP,12))>=0.0, 1, 0); V3.Name="A3";
            FormulaData V4        = IF((TYP-MA(TYP,16))/(0.015*AVEDEV(TYP,16))>=0.0, 1, 0); V4.Name="A4";
            FormulaData V5        = IF((TYP-MA(TYP,20))/(0.015*AVEDEV(TYP,20))>=0.0, 1, 0); V5.Name="A5";
            FormulaData V6        = IF((TYP-MA(TYP,24))/(0.015*AVEDEV(TYP,24))>=0.0, 1, 0); V6.Name="A6";
            FormulaData V7        = IF((TYP-MA(TYP,28))/(0.015*AVEDEV(TYP,28))>=0.0, 1, 0); V7.Name="A7";
            FormulaData V8        = IF((TYP-MA(TYP,32))/(0.015*AVEDEV(TYP,32))>=0.0, 1, 0); V8.Name="A8";
            FormulaData V9        = IF((TYP-MA(TYP,36))/(0.015*AVEDEV(TYP,36))>=0.0, 1, 0); V9.Name="A9";
            FormulaData V10       = IF((TYP-MA(TYP,40))/(0.015*AVEDEV(TYP,40))>=0.0, 1, 0); V10.Name="A10";
            FormulaData V11       = IF((TYP-MA(TYP,44))/(0.015*AVEDEV(TYP,44))>=0.0, 1, 0); V11.Name="A11";
            FormulaData V12       = IF((TYP-MA(TYP,48))/(0.015*AVEDEV(TYP,48))>=0.0, 1, 0); V12.Name="A12";
            FormulaData V13       = IF((TYP-MA(TYP,52))/(0.015*AVEDEV(TYP,52))>=0.0, 1, 0); V13.Name="A13";
            FormulaData V14       = IF((TYP-MA(TYP,56))/(0.015*AVEDEV(TYP,56))>=0.0, 1, 0); V14.Name="A14";
            FormulaData V15       = IF((TYP-MA(TYP,60))/(0.015*AVEDEV(TYP,60))>=0.0, 1, 0); V15.Name="A15";
            FormulaData V16       = IF((TYP-MA(TYP,64))/(0.015*AVEDEV(TYP,64))>=0.0, 1, 0); V16.Name="A16";
            FormulaData V17       = IF((TYP-MA(TYP,68))/(0.015*AVEDEV(TYP,68))>=0.0, 1, 0); V17.Name="A17";
            FormulaData V18       = IF((TYP-MA(TYP,72))/(0.015*AVEDEV(TYP,72))>=0.0, 1, 0); V18.Name="A18";
            FormulaData V19       = IF((TYP-MA(TYP,76))/(0.015*AVEDEV(TYP,76))>=0.0, 1, 0); V19.Name="A19";
            FormulaData V20       = IF((TYP-MA(TYP,80))/(0.015*AVEDEV(TYP,80))>=0.0, 1, 0); V20.Name="A20";

            // TOTAL counts how many of the twenty CCI periods read at or above zero, from 0 to 20.
            // DALDARA 1 tests whether this count fell from the prior bar.
            FormulaData TOTAL     = V1+V2+V3+V4+V5+V6+V7+V8+V9+V10+V11+V12+V13+V14+V15+V16+V17+V18+V19+V20; TOTAL.Name="Total";TOTAL.SetAttrs("Width3,ColorBlack");
            FormulaData TOTALA    = MA(TOTAL, 5);TOTALA.Name="TotalA";TOTALA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up. CLOSEDN is its strict complement, so each bar with
            // a prior close falls in exactly one of the two.
            FormulaData CLOSEUP   = CLOSE >= REF(CLOSE, 1);CLOSEUP.Name="Closeup";
            FormulaData CLOSEDN   = CLOSE < REF(CLOSE, 1);CLOSEDN.Name="CloseDn";

            // Colour rules for DALDARA 1 to 21 pick a dark-red bar when the chosen reading is weak and
            // a blue bar when it is strong. DALDARA 1 compares TOTAL with the previous bar, and DALDARA n
            // from 2 to 21 tests V(n-1), so DALDARA 5 tests V4, the 16-bar CCI. Each rule is nested in
            // the same order in AA1 to AA4, so renumbering one chain means renumbering all four.
            FormulaData AA1 = IF((DALDARA==1) & TOTAL<REF(TOTAL,1) & CLOSEUP, STOCK, IF((DALDARA==2) & V1==0 & CLOSEUP, STOCK, IF((DALDARA==3) & V2==0 & CLOSEUP, STOCK, IF((DALDARA==4) & V3==0 & CLOSEUP, STOCK, IF((DALDARA==5) & V4==0 & CLOSEUP, STOCK, IF((DALDARA==6) & V5==0 & CLOSEUP, STOCK, IF((DALDARA==7) & V6==0 & CLOSEUP, STOCK, IF((DALDARA==8) & V7==0 & CLOSEUP, STOCK, IF((DALDARA==9) & V8==0 & CLOSEUP, STOCK, IF((DALDARA==10) & V9==0 & CLOSEUP, STOCK, IF((DALDARA==11) & V10==0 & CLOSEUP, STOCK, IF((DALDARA==12) & V11==0 & CLOSEUP, STOCK, IF((DALDARA==13) & V12==0 & CLOSEUP, STOCK, IF((DALDARA==14) & V13==0 & CLOSEUP, STOCK, IF((DALDARA==15) & V14==0 & CLOSEUP, STOCK, IF((DALDARA==16) & V15==0 & CLOSEUP, STOCK, IF((DALDARA==17) & V16==0 & CLOSEUP, STOCK, IF((DALDARA==18) & V17==0 & CLOSEUP, STOCK, IF((DALDARA==19) & V18==0 & CLOSEUP, STOCK, IF((DALDARA==20) & V19==0 & CLOSEUP, STOCK, IF((DALDARA==21) & V20==0 & CLOSEUP, STOCK, double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This uses the same DALDARA mapping as AA1, but for bars that closed below the prior
            // close. CLOSEUP and CLOSEDN are complements, so for a given rule exactly one of AA1
            // and AA2 can show a bar.
            FormulaData AA2 = IF((DALDARA==1) & TOTAL<REF(TOTAL,1) & CLOSEDN, STOCK, IF((DALDARA==2) & V1==0 & CLOSEDN, STOCK, IF((DALDARA==3) & V2==0 & CLOSEDN, STOCK, IF((DALDARA==4) & V3==0 & CLOSEDN, STOCK, IF((DALDARA==5) & V4==0 & CLOSEDN, STOCK, IF((DALDARA==6) & V5==0 & CLOSEDN, STOCK, IF((DALDARA==7) & V6==0 & CLOSEDN, STOCK, IF((DALDARA==8) & V7==0 & CLOSEDN, STOCK, IF((DALDARA==9) & V8==0 & CLOSEDN, STOCK, IF((DALDARA==10) & V9==0 & CLOSEDN, STOCK, IF((DALDARA==11) & V10==0 & CLOSEDN, STOCK, IF((DALDARA==12) & V11==0 & CLOSEDN, STOCK, IF((DALDARA==13) & V12==0 & CLOSEDN, STOCK, IF((DALDARA==14) & V13==0 & CLOSEDN, STOCK, IF((DALDARA==15) & V14==0 & CLOSEDN, STOCK, IF((DALDARA==16) & V15==0 & CLOSEDN, STOCK, IF((DALDARA==17) & V16==0 & CLOSEDN, STOCK, IF((DALDARA==18) & V17==0 & CLOSEDN, STOCK, IF((DALDARA==19) & V18==0 & CLOSEDN, STOCK, IF((DALDARA==20) & V19==0 & CLOSEDN, STOCK, IF((DALDARA==21) & V20==0 & CLOSEDN, STOCK, double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 are the strong-reading counterparts: TOTAL at or above the previous bar,
            // or the selected V equal to 1. Together with AA1 and AA2 they cover every bar with a
            // defined reading under DALDARA 1 to 21.
            FormulaData AA3 = IF((DALDARA==1) & TOTAL>=REF(TOTAL,1) & CLOSEUP, STOCK, IF((DALDARA==2) & V1==1 & CLOSEUP, STOCK, IF((DALDARA==3) & V2==1 & CLOSEUP, STOCK, IF((DALDARA==4) & V3==1 & CLOSEUP, STOCK, IF((DALDARA==5) & V4==1 & CLOSEUP, STOCK, IF((DALDARA==6) & V5==1 & CLOSEUP, STOCK, IF((DALDARA==7) & V6==1 & CLOSEUP, STOCK, IF((DALDARA==8) & V7==1 & CLOSEUP, STOCK, IF((DALDARA==9) & V8==1 & CLOSEUP, STOCK, IF((DALDARA==10) & V9==1 & CLOSEUP, STOCK, IF((DALDARA==11) & V10==1 & CLOSEUP, STOCK, IF((DALDARA==12) & V11==1 & CLOSEUP, STOCK, IF((DALDARA==13) & V12==1 & CLOSEUP, STOCK, IF((DALDARA==14) & V13==1 & CLOSEUP, STOCK, IF((DALDARA==15) & V14==1 & CLOSEUP, STOCK, IF((DALDARA==16) & V15==1 & CLOSEUP, STOCK, IF((DALDARA==17) & V16==1 & CLOSEUP, STOCK, IF((DALDARA==18) & V17==1 & CLOSEUP, STOCK, IF((DALDARA==19) & V18==1 & CLOSEUP, STOCK, IF((DALDARA==20) & V19==1 & CLOSEUP, STOCK, IF((DALDARA==21) & V20==1 & CLOSEUP, STOCK, double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // In each up/down pair, the CLOSEUP series uses a white brush and the CLOSEDN series a
            // solid brush of the same colour. This gives hollow up bars and filled down bars. The
            // DALDARA tests within one chain exclude each other, so the nesting order does not
            // change which bar a chain shows.
            FormulaData AA4 = IF((DALDARA==1) & TOTAL>=REF(TOTAL,1) & CLOSEDN, STOCK, IF((DALDARA==2) & V1==1 & CLOSEDN, STOCK, IF((DALDARA==3) & V2==1 & CLOSEDN, STOCK, IF((DALDARA==4) & V3==1 & CLOSEDN, STOCK, IF((DALDARA==5) & V4==1 & CLOSEDN, STOCK, IF((DALDARA==6) & V5==1 & CLOSEDN, STOCK, IF((DALDARA==7) & V6==1 & CLOSEDN, STOCK, IF((DALDARA==8) & V7==1 & CLOSEDN, STOCK, IF((DALDARA==9) & V8==1 & CLOSEDN, STOCK, IF((DALDARA==10) & V9==1 & CLOSEDN, STOCK, IF((DALDARA==11) & V10==1 & CLOSEDN, STOCK, IF((DALDARA==12) & V11==1 & CLOSEDN, STOCK, IF((DALDARA==13) & V12==1 & CLOSEDN, STOCK, IF((DALDARA==14) & V13==1 & CLOSEDN, STOCK, IF((DALDARA==15) & V14==1 & CLOSEDN, STOCK, IF((DALDARA==16) & V15==1 & CLOSEDN, STOCK, IF((DALDARA==17) & V16==1 & CLOSEDN, STOCK, IF((DALDARA==18) & V17==1 & CLOSEDN, STOCK, IF((DALDARA==19) & V18==1 & CLOSEDN, STOCK, IF((DALDARA==20) & V19==1 & CLOSEDN, STOCK, IF((DALDARA==21) & V20==1 & CLOSEDN, STOCK, double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the DD/DD1 ribbon. Red means below it, blue means at or
            // above its top, and gold means inside it (or on PLMN). A close exactly on PLMN, below
            // PLMX, is gold.
            FormulaData AA5 = IF((DALDARA==22) & CLOSE<PLMN & CLOSEUP, STOCK, double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // AA5 and AA6 cover closes below the ribbon bottom. Only the close direction separates
            // them.
            FormulaData AA6 = IF((DALDARA==22) & CLOSE<PLMN & CLOSEDN, STOCK, double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((DALDARA==22) & CLOSE>=PLMX & CLOSEUP, STOCK, double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // At or above PLMX takes in a close equal to the top. When DD equals DD1 the band has
            // no width, so any close at PLMN lands here instead of gold.
            FormulaData AA8 = IF((DALDARA==22) & CLOSE>=PLMX & CLOSEDN, STOCK, double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF((DALDARA==22) & CLOSE>=PLMN & CLOSE<PLMX & CLOSEUP, STOCK, double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA==22) & CLOSE>=PLMN & CLOSE<PLMX & CLOSEDN, STOCK, double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same three-zone test against the Tenkan/Kijun band, MNTK to MXTK.
            // A close exactly on MNTK, below MXTK, is gold.
            FormulaData AA11 = IF((DALDARA==23) & CLOSE<MNTK & CLOSEUP, STOCK, double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // These mirror AA5 to AA10, using MNTK and MXTK in place of PLMN and PLMX.
            FormulaData AA12 = IF((DALDARA==23) & CLOSE<MNTK & CLOSEDN, STOCK, double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA==23) & CLOSE>=MXTK & CLOSEUP, STOCK, double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // When Tenkan equals Kijun, the gold rules below cannot match, because CLOSE cannot be
            // both at least MNTK and below the equal MXTK.
            FormulaData AA14 = IF((DALDARA==23) & CLOSE>=MXTK & CLOSEDN, STOCK, double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA==23) & CLOSE>=MNTK & CLOSE<MXTK & CLOSEUP, STOCK, double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA==23) & CLOSE>=MNTK & CLOSE<MXTK & CLOSEDN, STOCK, double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is turned off for every AA series. They show only as coloured bars.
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
            // The package holds the bands, Ichimoku lines, fills, ribbon and all sixteen bar
            // series. TOTAL, the V readings and the min/max bands feed the AA rules but are not
            // returned themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2,
                                                  TENKAN, KIJUN, CHIKOU, SENKOUA, SENKOUB, CLOUDGA, CLOUDDR, CLOUDBA, CLOUDGR, CLOUDGL, CLOUDRL, DD, DD1, WD, PLU, PLD,
                                                  AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");                        

        }
    }
}

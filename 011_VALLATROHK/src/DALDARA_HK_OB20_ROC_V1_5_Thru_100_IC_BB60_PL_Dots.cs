/*
 * Builds a chart study from one price provider: a band of average and deviation lines, a set of
 * midpoint lines with shaded regions between them, a short pivot band, and bar-colouring series
 * chosen by the DALDARA parameter. Run reads the parameter fields declared by the constructor's
 * AddParam list and derives each series from ones built before it, so the order of statements
 * matters. Twenty rate-of-change lookbacks, from 5 to 100 bars, each give a 0/1 flag, and a count
 * of those flags feeds colouring modes 1 to 21. Mode 22 compares the close with the pivot band and
 * mode 23 with the two midpoint lines. Each colouring series holds STOCK on bars that pass its
 * test and NaN elsewhere, and all results go back in one FormulaPackage.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider; 
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    /// <summary>
    /// Its public Double fields carry the parameter values that Run reads; Run stores the provider
    /// and builds every series anew on each call.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_ROC_V1_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {

                /// <summary>
                /// Window in bars for the band's average and deviation, and also the largest
                /// lookback that the band itself needs.
                /// </summary>
                public Double BBN;
                /// <summary>
                /// Deviation multiplier of the inner pair: with MID 100 and a deviation of 2, P1 of
                /// 1 puts HL at 102 and LL at 98.
                /// </summary>
                public Double P1;
                /// <summary>
                /// Multiplier of the outer pair: in the same example the default 2 puts HL2 at 104
                /// and LL2 at 96.
                /// </summary>
                public Double P2;
                public Double TENKANPERIOD;
                /// <summary>
                /// Sets the window of Kijun and the forward shift of both Senkou lines; SenkouB
                /// uses twice this window, and Chikou is offset by its negative.
                /// </summary>
                public Double KIJUNPERIOD;
                /// <summary>
                /// Compared with 0: at 0 Chikou is NaN on every bar, and any other value plots the
                /// shifted close.
                /// </summary>
                public Double CHIKOU_PLT;
                /// <summary>
                /// Compared with exact integers in Run, so a fractional value such as 2.5, like 0,
                /// meets no branch and leaves every colouring series NaN.
                /// </summary>
                public Double DALDARA;


    public DALDARA_HK_OB20_ROC_V1_5_Thru_100_IC_BB60_PL_Dots()
    {

                         // Parameters are bound by name to the public fields above; the ranges cap
                         // BBN at 100 and DALDARA at 23, matching the highest mode used in Run.
                         AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
                         AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
                         AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
                         AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
                         AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
                         AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
                         AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
    }



/// <summary>
/// Needs the provider before any series can be formed, then builds band, cloud, pivot, momentum and
/// colouring series in that order, because each later block reads series from earlier ones.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
    // Set first so that H, L, C, CLOSE and STOCK used below refer to this run's provider.
    DataProvider = DP;

        // Typical price (H+L+C)/3 averaged over BBN bars and taken one bar back, as REF(...,1) is
        // used elsewhere for the prior bar; a bar with H 12, L 9 and C 10.5 has a typical price of
        // 10.5.
        FormulaData MID = REF(MA((H + L + C) / 3, BBN),1);
        MID.Name = "MID";
        MID.SetAttrs("Width3,ColorBlue");

        // HL and LL sit symmetric about MID at P1 deviations of the close over BBN bars; the
        // deviation term is not shifted back, unlike MID.
        FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
        HL.Name = "HL";
        HL.SetAttrs("Width2,ColorBlack");

        FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
        LL.Name = "LL";
        LL.SetAttrs("Width2,ColorBlack");

        // The outer pair repeats the construction with P2, so at defaults 1 and 2 it lies twice as
        // far from MID as the inner pair.
        FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
        HL2.Name = "HL2";
        HL2.SetAttrs("Width2,ColorBlack");

        FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
        LL2.Name = "LL2";
        LL2.SetAttrs("Width2,ColorBlack");

        SETTEXTVISIBLE(MID, false);         SETTEXTVISIBLE(HL, false);        SETTEXTVISIBLE(LL, false);        SETTEXTVISIBLE(HL2, false);        SETTEXTVISIBLE(LL2, false);

        // Hashicloud
        FormulaData Tenkan = (HHV(H,TENKANPERIOD) +LLV(L,TENKANPERIOD)) / 2;
        // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a high
        // of 120 and a low of 100 give 110.
        Tenkan.Name = "Tenkan";
        Tenkan.SetAttrs("ColorCyan");
        // Kijun is the same midpoint over the longer KIJUNPERIOD window, 26 bars by default.
        FormulaData Kijun = (HHV(H,KIJUNPERIOD) +LLV(L,KIJUNPERIOD)) / 2;
        Kijun.Name = "Kijun";
        Kijun.SetAttrs("ColorMagenta");
        // The test on CHIKOU_PLT is a plain bool, so it switches the whole series at once rather
        // than bar by bar.
        FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
        Chikou.Name = "Chikou";
        Chikou.SetAttrs("ColorBlack");
        // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; the c1 and c2
        // fills and mode 23 read them.
        FormulaData MnTK = MIN(Tenkan,Kijun);
        MnTK.Name = "MnTK";
        FormulaData MxTK = MAX(Tenkan,Kijun);
        MxTK.Name = "MxTK";
        // On a bar where Tenkan equals Kijun, BLTK is true and BRTK false, because of the >= and <
        // split.
        FormulaData BLTK = (Tenkan >= Kijun);
        BLTK.Name = "BLTK";
        FormulaData BRTK = (Tenkan < Kijun);
        BRTK.Name = "BRTK";
        // SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars; Tenkan 110
        // and Kijun 106 give 108.
        FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
        SenkouA.Name = "SenkouA";
        SenkouA.SetAttrs("colorBlue");
        // SenkouB takes the high-low midpoint over 2*KIJUNPERIOD bars, 52 at the default, with the
        // same shift as SenkouA.
        FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
        SenkouB.Name = "SenkouB";
        SenkouB.SetAttrs("Colorred");
        // MnSAB and MxSAB bound the area between the two Senkou lines, whichever of them is
        // higher.
        FormulaData MnSAB = MIN(SenkouA,SenkouB);
        MnSAB.Name = "MnSAB";
        FormulaData MxSAB = MAX(SenkouA,SenkouB);
        MxSAB.Name = "MxSAB";
        FormulaData BLSAB = (SenkouA >= SenkouB);
        BLSAB.Name = "BLSAB";
        FormulaData BRSAB = (SenkouA < SenkouB);
        BRSAB.Name = "BRSAB";

        // c1 shades bars where even the lower of Tenkan and Kijun is above the upper Senkou line,
        // and c2 shades bars where both are below the lower one; where the two groups overlap,
        // neither fills.
        FormulaData c1 = FILLRGN(MnTK>MxSAB, MnTK, MxSAB);
        c1.SetAttrs("Brush#307FFF00");
        FormulaData c2 = FILLRGN(MxTK<MnSAB, MxTK, MnSAB); 
        c2.SetAttrs("Brush#30F4A460");
        // c3 and c4 shade between the Senkou lines by which one is higher; on bars where they are
        // equal, neither condition holds.
        FormulaData c3  =FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
        c3.SetAttrs("Brush#300000FF");
        FormulaData c4 = FILLRGN(SenkouB > SenkouA ,SenkouA, SenkouB);
        c4.SetAttrs("Brush#30FF0000");
        // c5 and c6 do the same for Tenkan and Kijun, with equal values again leaving both empty.
        FormulaData c5 = FILLRGN(Tenkan >Kijun ,Tenkan,Kijun);
        c5.SetAttrs("Brush#3500FFFF");
        FormulaData c6 = FILLRGN(Kijun >Tenkan ,Tenkan,Kijun);
        c6.SetAttrs("Brush#30FF00FF");

        SETTEXTVISIBLE(Tenkan, false);         SETTEXTVISIBLE(Kijun, false);        SETTEXTVISIBLE(Chikou, false);        SETTEXTVISIBLE(SenkouA, false);        SETTEXTVISIBLE(SenkouB, false);

        // Pivot Line 
        FormulaData DD = REF(MA((H + L + C) / 3, 3),1);  
        // DD is a 3-bar average of typical price from the prior bar, and DD1 is DD one more bar
        // back, so comparing the two shows whether this short average rose.
        DD.Name = "DD";
        DD.SetAttrs("Width2,ColorDarkGreen");
        FormulaData DD1 = REF(DD, 1);  
        DD1.Name = "DD1";
        DD1.SetAttrs("Width2,ColorDarkGreen");
        // WW repeats that construction over 15 bars.
        FormulaData WW = REF(MA((H + L + C) / 3, 15),1);    
        WW.Name = "WD";
        WW.SetAttrs("Width3,ColorRed");
        // PLmx and PLmn bound the band used by mode 22: DD 101 and DD1 99 give PLmn 99 and PLmx
        // 101.
        FormulaData PLmx = MAX(DD, DD1);  
        PLmx.Name = "PLmx";
        FormulaData PLmn = MIN(DD, DD1);  
        PLmn.Name = "PLmn";

        SETTEXTVISIBLE(DD, false);         SETTEXTVISIBLE(DD1, false);        SETTEXTVISIBLE(WW, false);   

        // LinePL1 fills where DD rose against DD1 and LinePL2 where it fell; an unchanged DD fills
        // neither.
        FormulaData LinePL1 = FILLRGN(DD>DD1 ,DD,DD1);   
        LinePL1.SetAttrs("Brush#5000FF00");
        
        FormulaData LinePL2 = FILLRGN( DD < DD1 ,DD,DD1);  
        LinePL2.SetAttrs("Brush#80008000");

        // ROC 5 - 100
        FormulaData ROC1 = ((CLOSE-REF(CLOSE, 5)) / REF(CLOSE, 5)) * 100;
        // Each ROCk is the percent change of the close over 5k bars: a close of 110 against 100
        // five bars earlier gives ROC1 = (110-100)/100*100 = 10.
        ROC1.Name = "ROC1";
        FormulaData ROC2 = ((CLOSE-REF(CLOSE, 10)) / REF(CLOSE, 10)) * 100;
        ROC2.Name = "ROC2";
        FormulaData ROC3 = ((CLOSE-REF(CLOSE, 15)) / REF(CLOSE, 15)) * 100;
        ROC3.Name = "ROC3";
        FormulaData ROC4 = ((CLOSE-REF(CLOSE, 20)) / REF(CLOSE, 20)) * 100;
        ROC4.Name = "ROC4";
        FormulaData ROC5 = ((CLOSE-REF(CLOSE, 25)) / REF(CLOSE, 25)) * 100;
        ROC5.Name = "ROC5";
        FormulaData ROC6 = ((CLOSE-REF(CLOSE, 30)) / REF(CLOSE, 30)) * 100;
        ROC6.Name = "ROC6";
        FormulaData ROC7 = ((CLOSE-REF(CLOSE, 35)) / REF(CLOSE, 35)) * 100;
        ROC7.Name = "ROC7";
        FormulaData ROC8 = ((CLOSE-REF(CLOSE, 40)) / REF(CLOSE, 40)) * 100;
        ROC8.Name = "ROC8";
        FormulaData ROC9 = ((CLOSE-REF(CLOSE, 45)) / REF(CLOSE, 45)) * 100;
        ROC9.Name = "ROC9";
        FormulaData ROC10 = ((CLOSE-REF(CLOSE, 50)) / REF(CLOSE, 50)) * 100;
        ROC10.Name = "ROC10";
        FormulaData ROC11 = ((CLOSE-REF(CLOSE, 55)) / REF(CLOSE, 55)) * 100;
        ROC11.Name = "ROC11";
        FormulaData ROC12 = ((CLOSE-REF(CLOSE, 60)) / REF(CLOSE, 60)) * 100;
        ROC12.Name = "ROC12";
        FormulaData ROC13 = ((CLOSE-REF(CLOSE, 65)) / REF(CLOSE, 65)) * 100;
        ROC13.Name = "ROC13";
        FormulaData ROC14 = ((CLOSE-REF(CLOSE, 70)) / REF(CLOSE, 70)) * 100;
        ROC14.Name = "ROC14";
        FormulaData ROC15 = ((CLOSE-REF(CLOSE, 75)) / REF(CLOSE, 75)) * 100;
        ROC15.Name = "ROC15";
        FormulaData ROC16 = ((CLOSE-REF(CLOSE, 80)) / REF(CLOSE, 80)) * 100;
        ROC16.Name = "ROC16";
        FormulaData ROC17 = ((CLOSE-REF(CLOSE, 85)) / REF(CLOSE, 85)) * 100;
        ROC17.Name = "ROC17";
        FormulaData ROC18 = ((CLOSE-REF(CLOSE, 90)) / REF(CLOSE, 90)) * 100;
        ROC18.Name = "ROC18";
        FormulaData ROC19 = ((CLOSE-REF(CLOSE, 95)) / REF(CLOSE, 95)) * 100;
        ROC19.Name = "ROC19";
        FormulaData ROC20 = ((CLOSE-REF(CLOSE, 100)) / REF(CLOSE, 100)) * 100;
        ROC20.Name = "ROC20";

        // A flag is 1 when its change is zero or above, so an unchanged close counts as up: ROC1
        // of 10 or 0 gives A1 = 1, and -0.5 gives 0.
        FormulaData A1 = IF(ROC1 >= 0, 1, 0);
        A1.Name = "A1";
        FormulaData A2 = IF(ROC2 >= 0, 1, 0);
        A2.Name = "A2";
        FormulaData A3 = IF(ROC3 >= 0, 1, 0);
        A3.Name = "A3";
        FormulaData A4 = IF(ROC4 >= 0, 1, 0);
        A4.Name = "A4";
        FormulaData A5 = IF(ROC5 >= 0, 1, 0);
        A5.Name = "A5";
        FormulaData A6 = IF(ROC6 >= 0, 1, 0);
        A6.Name = "A6";
        FormulaData A7 = IF(ROC7 >= 0, 1, 0);
        A7.Name = "A7";
        FormulaData A8 = IF(ROC8 >= 0, 1, 0);
        A8.Name = "A8";
        FormulaData A9 = IF(ROC9 >= 0, 1, 0);
        A9.Name = "A9";
        FormulaData A10 = IF(ROC10 >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A11 = IF(ROC11 >= 0, 1, 0);
        A11.Name = "A11";
        FormulaData A12 = IF(ROC12 >= 0, 1, 0);
        A12.Name = "A12";
        FormulaData A13 = IF(ROC13 >= 0, 1, 0);
        A13.Name = "A13";
        FormulaData A14 = IF(ROC14 >= 0, 1, 0);
        A14.Name = "A14";
        FormulaData A15 = IF(ROC15 >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A16 = IF(ROC16 >= 0, 1, 0);
        A16.Name = "A16";
        FormulaData A17 = IF(ROC17 >= 0, 1, 0);
        A17.Name = "A17";
        FormulaData A18 = IF(ROC18 >= 0, 1, 0);
        A18.Name = "A18";
        FormulaData A19 = IF(ROC19 >= 0, 1, 0);
        A19.Name = "A19";
        FormulaData A20 = IF(ROC20 >= 0, 1, 0);
        A20.Name = "A20";

        FormulaData Total = (A1 + A2 + A3 + A4 + A5 +
                            A6 + A7 + A8 + A9 + A10 +
                            A11 + A12 + A13 + A14 + A15 +
                            A16 + A17 + A18 + A19 + A20);
        // Total counts the lookbacks whose change is not negative, so it ranges from 0 to 20; 13
        // such lookbacks give 13.
        Total.Name = "Total";
        Total.SetAttrs("Width3,ColorBlack");

        // A five-bar average of Total: totals 10, 12, 14, 12 and 12 give 12.
        FormulaData TotalA = MA(Total, 5);
        TotalA.Name = "TotalA";  
        TotalA.SetAttrs("Width3,ColorRed");

        // Closeup and CloseDn split on the prior close, with a level close going to Closeup, so on
        // a given bar at most one of them holds.
        FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
        Closeup.Name = "Closeup";
        FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
        CloseDn.Name = "CloseDn";

        // With DALDARA 1 the state is Total falling versus the prior bar; DALDARA 2 to 21 test A1 to A20,
        // so DALDARA n uses the lookback of 5*(n-1) bars. Example: DALDARA 7 tests A6, the 30-bar change.
        // DALDARA 0 matches no branch and leaves all sixteen series NaN.
        FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
        IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
        IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
        IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
        IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
        IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
        IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
        IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
        IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
        IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
        IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
        IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
        IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
        IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
        IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
        IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
        IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
        IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
        IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, 
        IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
        IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
        double.NaN
        ))))))))))))))))))))) ;


        // In mode 1, Total falling from 14 to 12 on a bar that closes above the previous close
        // puts STOCK in AA1; with DALDARA 5 that bar needs A4, the 20-bar change, to be negative
        // instead.
        AA1.Name = "AA1";
        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

        // AA2 mirrors AA1 on down closes, and AA3/AA4 use the opposite flag value; for a given DALDARA
        // and bar at most one of the four is non-NaN.
        FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
        IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
        IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
        IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
        IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
        IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
        IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
        IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
        IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
        IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
        IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
        IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
        IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
        IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
        IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
        IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
        IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
        IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
        IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
        IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
        IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
        double.NaN
        ))))))))))))))))))))) ;
        AA2.Name = "AA2";
        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

        // AA3 takes the bars AA1 rejects by flag: Total holding or rising in mode 1, or the tested
        // change at zero or above, on a bar that closes up or level.
        FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
        IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
        IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
        IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
        IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
        IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
        IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
        IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
        IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
        IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
        IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
        IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
        IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
        IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
        IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
        IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
        IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
        IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
        IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, 
        IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
        IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
        double.NaN
        ))))))))))))))))))))) ;
        AA3.Name = "AA3";
        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


        // AA4 is the fourth case, with the flag up and the close down; together the four cover
        // every bar where the selected test and the close comparison both give a result.
        FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
        IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
        IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
        IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
        IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
        IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
        IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
        IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
        IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
        IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
        IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
        IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
        IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
        IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
        IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
        IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
        IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
        IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
        IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
        IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
        IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
        double.NaN
        ))))))))))))))))))))) ;
        AA4.Name = "AA4";
        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

       // DALDARA 22 colours by the pivot band from PLmn to PLmx. A close exactly on PLmn, below
       // PLmx, is gold.
       FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
        // Mode 22 with PLmn 99 and PLmx 101: a close of 98 above the previous close selects AA5, a
        // falling close of 102 selects AA8, and a rising close of 100 selects AA9.
        AA5.Name = "AA5";
        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

        FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
        AA6.Name = "AA6";
        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

        FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
        AA7.Name = "AA7";
        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

        FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
        AA8.Name = "AA8";
        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // When DD equals DD1, PLmn equals PLmx and the gold range is empty, so each close falls in
        // the red or blue pair.
        FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
        AA9.Name = "AA9";
        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

        FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
        AA10.Name = "AA10";
        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

//---------------------------------------------------------------------
        FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
        // Mode 23 repeats the three-way split against MnTK and MxTK: with Tenkan 110 and Kijun
        // 105, a close of 104 is red, 112 is blue and 107 is gold.
        AA11.Name = "AA11";
        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

        FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
        AA12.Name = "AA12";
        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

        FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
        AA13.Name = "AA13";
        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

        FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
        AA14.Name = "AA14";
        AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

        // The gold range needs MnTK below MxTK; on bars where Tenkan equals Kijun it is empty, as
        // in mode 22.
        FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
        AA15.Name = "AA15";
        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

        FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
        AA16.Name = "AA16";
        AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

        SETTEXTVISIBLE(AA1, false);SETTEXTVISIBLE(AA2, false);SETTEXTVISIBLE(AA3, false);SETTEXTVISIBLE(AA4, false);SETTEXTVISIBLE(AA5, false);SETTEXTVISIBLE(AA6, false);SETTEXTVISIBLE(AA7, false);SETTEXTVISIBLE(AA8, false);SETTEXTVISIBLE(AA9, false);
        SETTEXTVISIBLE(AA10, false);SETTEXTVISIBLE(AA11, false);SETTEXTVISIBLE(AA12, false);SETTEXTVISIBLE(AA13, false);SETTEXTVISIBLE(AA14, false);SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16, false);

    // The package holds 37 series, from the band through the fills and pivot lines to the sixteen
    // colouring series, in the order listed.
    return new FormulaPackage(
            new FormulaData[]
            {           MID,  
                        HL,           LL,      HL2,     LL2,
                        
                        Tenkan,        Kijun,         Chikou,      
                        SenkouA,       SenkouB,
                        // Fillrgn
                        c1, c2, c3, c4, c5, c6,

                        DD,         DD1,             WW,
                        LinePL1, LinePL2,
                        
                        AA1, AA2,  AA3, AA4,    AA5,   AA6,   AA7,                        AA8, 
                        AA9, AA10, AA11, AA12,  AA13, AA14,   AA15, AA16
               
                }, ""
            );
        }
        /// <summary>
        /// A fixed display name that does not change with any parameter.
        /// </summary>
        public override string LongName {
            get {
                return "Clouds";
            }
        }
        public override string Description {
            get {
                return "";
            }
        }

    }
}

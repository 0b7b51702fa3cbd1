/*
 * Builds a price overlay in one Run call: ATR-width bands around a twice-averaged typical price,
 * Ichimoku-style lines with shaded clouds, two lagged short averages with a shaded gap, and bar
 * colouring. Twenty two-pole Butterworth filters of the open-close midpoint, with periods 3 to 60
 * in steps of 3, each vote rising or falling by the sign of ROR over 2 bars, and the votes add up
 * to a score from 0 to 20. The DALDARA parameter chooses which signal colours the bars. Each
 * colour series holds STOCK on matching bars and NaN elsewhere. The constructor registers the
 * parameters that the fields are read from, and Run rebuilds every series in local variables from
 * the provider it is given.
 */
using System;
using JalveVel.Edge;using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
namespace VALLATRO.HK{
/// <summary>
/// Every series is local to Run, so between calls the class keeps only the parameter fields and the
/// DataProvider that Run assigns.
/// </summary>
[UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots: FormulaBase
{
    /// <summary>
    /// The parameter fields are filled from the AddParam entries by matching names, and DALDARA picks
    /// the bar-colour mode.
    /// </summary>
    public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
    /// <summary>
    /// Each AddParam passes a name, a default, a lower bound and an upper bound as strings, so BBN
    /// defaults to 60 within 10 to 100, and TenkanPeriod defaults to 9 within 0 to 100.
    /// </summary>
    public DALDARA_HK_OB20_MINOZO_Slope_Buttered_3_Thru_60_IC_ATR_Bands_PL_Dots()
    {
        // BBN sets only MID's averaging window; every later average in the band chain uses a fixed
        // length.
        AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
        AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
        AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
        AddParam("TenkanPeriod", "9", "0", "100",  "", FormulaParamType.Double);
        // KijunPeriod is used three ways in Run: as the Kijun window, as the REF offset for the
        // Senkou lines and Chikou, and doubled as the SenkouB window, so the default 26 gives
        // SenkouB a 52-bar high-low range.
        AddParam("KijunPeriod", "26", "0", "100",  "", FormulaParamType.Double);
        // Any value other than 0 turns the Chikou line on; at the default 0, Run fills Chikou with
        // NaN on every bar.
        AddParam("Chikou_Plt", "0", "0", "1",  "", FormulaParamType.Double);
        // DALDARA runs from 0 to 23: 1 is the combined score, 2 to 21 are the single filters, 22 is
        // the PL dots and 23 is Tenkan/Kijun. A value of 0 leaves every bar uncoloured.
        AddParam("DALDARA", "2", "0", "23",  "", FormulaParamType.Double);
        }
public override FormulaPackage Run(IDataProvider DP)
    {
            // Stored before any series is built, so the price series and indicator calls below are
            // computed after it points at this run's provider.
            DataProvider = DP;
            //Bands
            FormulaData MID = REF( MA((H+L+C)/3,BBN),1);
            // MID is the BBN-bar average of the typical price (H+L+C)/3, passed through REF with
            // 1. It is not in the returned package and only feeds Base.
            MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base averages MID again over a fixed 60 bars, whatever BBN is, and it becomes the
            // centre that all eight bands are built around.
            FormulaData Base = MA(MID, 60);
            Base.Name="Base";
            FormulaData A = 1 * ATR(10);
            A.Name="A";
            // TR, the 60-bar average of the 10-bar ATR, is the single width unit for every band,
            // so the bands widen and narrow together.
            FormulaData TR = MA(A, 60);
            TR.Name="TR";
            // Each band is Base plus or minus a fixed multiple of TR, mirrored about Base. With
            // Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4
            // are 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + 6.85 * TR;
            UB4.Name="UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4,false);
            FormulaData UB3 = Base + 4.25 * (TR);
            UB3.Name="UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3,false);
            FormulaData UB2 = Base + 2.618 * (TR);
            UB2.Name="UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2,false);
            FormulaData UB1 = Base + 1.618 * (TR);
            UB1.Name="UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1,false);
            // Cen plots the Base values as the centre line, under its own name and attributes.
            FormulaData Cen = Base.Clone();
            Cen.Name="Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen,false);
            FormulaData LB1 = Base - 1.618 * TR;
            LB1.Name="LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1,false);
            FormulaData LB2 = Base - 2.618 * TR;
            LB2.Name="LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2,false);

            FormulaData LB3 = Base - 4.25 * TR;
            LB3.Name="LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3,false);

            FormulaData LB4 = Base - 6.85 * TR;
            LB4.Name="LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4,false);

            //Ichimoku
            FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. With a 9-bar high of 110 and a low of 100, it is 105. Kijun repeats the
            // calculation over KIJUNPERIOD bars.
            Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
            Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
            // With Chikou_Plt set to 1, the line takes the close passed through REF with minus
            // KIJUNPERIOD, which is the opposite sign to the Senkou offsets below.
            FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and the upper of Tenkan and Kijun on each bar; the
            // Greenny and Browny fills compare them with the cloud edges.
            FormulaData MnTK = MIN(Tenkan,Kijun);
            MnTK.Name="MnTK";
            FormulaData MxTK = MAX(Tenkan,Kijun);
            MxTK.Name="MxTK";
            FormulaData BLTK =(Tenkan>=Kijun);
            BLTK.Name="BLTK";
            FormulaData BRTK =(Tenkan<Kijun);
            BRTK.Name="BRTK";
            // SenkouA averages Tenkan and Kijun, and SenkouB is the midpoint of the 2*KIJUNPERIOD
            // high-low range. Both go through REF with a positive KIJUNPERIOD offset, the same
            // sign convention that MID uses with 1.
            FormulaData SenkouA = REF((Tenkan+Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper cloud edges on each bar, whichever Senkou
            // line happens to be on top.
            FormulaData MnSAB = MIN(SenkouA,SenkouB);
            MnSAB.Name="MnSAB";
            FormulaData MxSAB = MAX(SenkouA,SenkouB);
            MxSAB.Name="MxSAB";
            FormulaData BLSAB =(SenkouA>=SenkouB);
            BLSAB.Name="BLSAB";
            FormulaData BRSAB =(SenkouA<SenkouB);
            BRSAB.Name="BRSAB";

            // Greenny shades from MnTK down to MxSAB only where both Tenkan and Kijun sit above
            // the whole cloud, and Browny is the mirror case below it. Where the Tenkan-Kijun pair
            // overlaps the cloud, neither fill appears.
            FormulaData Greenny =FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
            Greenny.SetAttrs("Brush#307FFF00");
            FormulaData Browny =FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
            Browny.SetAttrs("Brush#30F4A460");
            // Blacky and Redny shade between the two Senkou lines according to which one is
            // higher; on bars where they are equal, neither condition holds and the cloud is left
            // unshaded.
            FormulaData Blacky =FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
            Blacky.SetAttrs("Brush#300000FF");
            FormulaData Redny =FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
            Redny.SetAttrs("Brush#30FF0000");
            // Blue and Orange apply the same rule to the Tenkan-Kijun gap, so equal values leave
            // that gap unshaded as well.
            FormulaData Blue =FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
            Blue.SetAttrs("Brush#3500FFFF");
            FormulaData Orange =FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
            Orange.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);

            //PL Dots
            FormulaData DD = REF(MA((H+L+C)/3,3),1);
            // DD is a 3-bar average of the typical price passed through REF with 1, and DD1
            // applies REF with 1 again to DD, so the pair compares consecutive values of one
            // average. WD is the 15-bar version with the same single REF.
            DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD,1);
            DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H+L+C)/3,15),1);
            WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the two dots on each bar and form the band that DALDARA 22 tests
            // the close against: DD 101 and DD1 100 give PLmx 101 and PLmn 100.
            FormulaData PLmx = MAX(DD,DD1);
            PLmx.Name="PLmx"; 
            FormulaData PLmn = MIN(DD,DD1);
            PLmn.Name="PLmn"; 
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);
            // Lime shades the gap when DD is above DD1, and Maroon shades it when DD is below; an
            // unchanged DD leaves no fill.
            FormulaData Lime =FILLRGN(DD>DD1,DD,DD1);
            Lime.SetAttrs("Brush#5000FF00");
            FormulaData Maroon =FILLRGN(DD<DD1,DD,DD1);
            Maroon.SetAttrs("Brush#80008000");
            
            //Buttered
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
            // Each Bn filters the open-close midpoint with period 3n, so B1 uses 3, B10 uses 30
            // and B20 uses 60. Changing a period here also changes which filter a given DALDARA
            // value reads.
            B1.Name="B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,6);
            B2.Name="B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);
            B3.Name="B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
            B4.Name="B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
            B5.Name="B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,18);
            B6.Name="B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,21);
            B7.Name="B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
            B8.Name="B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,27);
            B9.Name="B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
            B10.Name="B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,33);
            B11.Name="B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
            B12.Name="B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,39);
            B13.Name="B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,42);
            B14.Name="B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
            B15.Name="B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
            B16.Name="B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,51);
            B17.Name="B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,54);
            B18.Name="B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,57);
            B19.Name="B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
            B20.Name="B20";
            // Each slope is ROR of its filter with 2. Nothing downstream uses its size; only
            // whether it is below zero matters.
            FormulaData slope1 = ROR(B1,2);
            slope1.Name="SLOPE1";
            FormulaData slope2 = ROR(B2,2);
            slope2.Name="SLOPE2";
            FormulaData slope3 = ROR(B3,2);
            slope3.Name="SLOPE3";
            FormulaData slope4 = ROR(B4,2);
            slope4.Name="SLOPE4";
            FormulaData slope5 = ROR(B5,2);
            slope5.Name="SLOPE5";
            FormulaData slope6 = ROR(B6,2);
            slope6.Name="SLOPE6";
            FormulaData slope7 = ROR(B7,2);
            slope7.Name="SLOPE7";
            FormulaData slope8 = ROR(B8,2);
            slope8.Name="SLOPE8";
            FormulaData slope9 = ROR(B9,2);
            slope9.Name="SLOPE9";
            FormulaData slope10 = ROR(B10,2);
            slope10.Name="SLOPE10";
            FormulaData slope11 = ROR(B11,2);
            slope11.Name="SLOPE11";
            FormulaData slope12 = ROR(B12,2);
            slope12.Name="SLOPE12";
            FormulaData slope13 = ROR(B13,2);
            slope13.Name="SLOPE13";
            FormulaData slope14 = ROR(B14,2);
            slope14.Name="SLOPE14";
            FormulaData slope15 = ROR(B15,2);
            slope15.Name="SLOPE15";
            FormulaData slope16 = ROR(B16,2);
            slope16.Name="SLOPE16";
            FormulaData slope17 = ROR(B17,2);
            slope17.Name="SLOPE17";
            FormulaData slope18 = ROR(B18,2);
            slope18.Name="SLOPE18";
            FormulaData slope19 = ROR(B19,2);
            slope19.Name="SLOPE19";
            FormulaData slope20 = ROR(B20,2);
            slope20.Name="SLOPE20";
            // A1 to A20 turn a slope into 1 when it is zero or above and 0 when it is negative, so
            // -0.003 gives 0 and exactly 0 gives 1. These flags serve both as the single-filter
            // tests for DALDARA 2 to 21 and as the terms of Total.
            FormulaData A1 = IF(slope1 >= 0, 1, 0);
            A1.Name="A1";
            FormulaData A2 = IF(slope2 >= 0, 1, 0);
            A2.Name="A2";
            FormulaData A3 = IF(slope3 >= 0, 1, 0);
            A3.Name="A3";
            FormulaData A4 = IF(slope4 >= 0, 1, 0);
            A4.Name="A4";
            FormulaData A5 = IF(slope5 >= 0, 1, 0);
            A5.Name="A5";
            FormulaData A6 = IF(slope6 >= 0, 1, 0);
            A6.Name="A6";
            FormulaData A7 = IF(slope7 >= 0, 1, 0);
            A7.Name="A7";
            FormulaData A8 = IF(slope8 >= 0, 1, 0);
            A8.Name="A8";
            FormulaData A9 = IF(slope9 >= 0, 1, 0);
            A9.Name="A9";
            FormulaData A10 = IF(slope10 >= 0, 1, 0);
            A10.Name="A10";
            FormulaData A11 = IF(slope11 >= 0, 1, 0);
            A11.Name="A11";
            FormulaData A12 = IF(slope12 >= 0, 1, 0);
            A12.Name="A12";
            FormulaData A13 = IF(slope13 >= 0, 1, 0);
            A13.Name="A13";
            FormulaData A14 = IF(slope14 >= 0, 1, 0);
            A14.Name="A14";
            FormulaData A15 = IF(slope15 >= 0, 1, 0);
            A15.Name="A15";
            FormulaData A16 = IF(slope16 >= 0, 1, 0);
            A16.Name="A16";
            FormulaData A17 = IF(slope17 >= 0, 1, 0);
            A17.Name="A17";
            FormulaData A18 = IF(slope18 >= 0, 1, 0);
            A18.Name="A18";
            FormulaData A19 = IF(slope19 >= 0, 1, 0);
            A19.Name="A19";
            FormulaData A20 = IF(slope20 >= 0, 1, 0);
            A20.Name="A20";
            // Counts how many of the twenty filters have a non-negative slope, so Total ranges
            // from 0 to 20. For example, 14 rising filters give 14, and DALDARA 1 reads a drop from 15
            // to 14 as falling.
            FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total,5);
            TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Closeup includes an unchanged close and CloseDn requires a strictly lower one. A
            // close of 50 after 50 therefore lands in the Closeup series AA1, AA3, AA5, AA7, AA9,
            // AA11, AA13 and AA15.
            FormulaData Closeup = (CLOSE >= REF(CLOSE,1));
            Closeup.Name="Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
            CloseDn.Name="CloseDn";

            // Close-up bars whose selected trend is falling. DALDARA 1 uses the combined score Total
            // dropping from the prior bar; DALDARA 2 to 21 use A1 to A20, so DALDARA n reads filter n-1
            // (DALDARA 2 is the 3-bar filter, DALDARA 21 the 60-bar one). Any other DALDARA value yields NaN,
            // so this series paints nothing.
            FormulaData aa1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                                                            IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // The DALDARA values in the nested IFs are all distinct, so at most one branch can
            // fire on a bar. With DALDARA 5, only the A4 test applies: if the 12-bar filter's
            // slope is negative and the close did not drop, the bar is drawn with AA1's
            // attributes.
            aa1.Name="AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 takes the falling-trend bars whose close dropped. For DALDARA 1, a Total of 9
            // after 11 on a bar that closed lower than the bar before lands here.
            FormulaData aa2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
                                                                                    IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            aa2.Name="AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Rising-trend counterpart of AA1. The tests use >= and == 1, so a flat Total or a
            // zero slope counts as rising, and every bar with data falls into exactly one of AA1
            // to AA4 when DALDARA is 1 to 21.
            FormulaData aa3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                                                                                        IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            aa3.Name="AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Rising trend with a down close. Keep the DALDARA-to-filter mapping identical across AA1
            // to AA4, or a bar can be painted twice or not at all.
            FormulaData aa4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
                                                                                        IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            aa4.Name="AA4";
            // When DALDARA is 22 or 23, AA1 to AA4 all stay NaN, because none of their branches
            // test those values; the colour then comes only from AA5 to AA10 or from AA11 to AA16.
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by position against the PL dot band PLmn to PLmx. A close exactly
            // on PLmn, below PLmx, is gold.
            FormulaData aa5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // AA5 and AA6 take closes strictly below PLmn, AA7 and AA8 take closes at or above
            // PLmx, and AA9 and AA10 take the range between. With PLmn 100 and PLmx 101, closes of
            // 99.9, 101 and 100.5 fall into those three zones in turn. When DD equals DD1 the
            // middle zone is empty, so every such bar is red or blue.
            aa5.Name="AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            aa6.Name="AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            aa7.Name="AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            aa8.Name="AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            aa9.Name="AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            aa10.Name="AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-zone scheme against Tenkan and Kijun. A close exactly
            // on MIN(Tenkan,Kijun), below MAX(Tenkan,Kijun), is gold.
            FormulaData aa11 = IF(DALDARA == 23 & CLOSE < MIN(Tenkan, Kijun) & Closeup, STOCK, double.NaN);
            // MIN and MAX of Tenkan and Kijun are computed again here, with the same values as
            // MnTK and MxTK. With Tenkan 105 and Kijun 102, a close of 103 is gold, 101 is red and
            // 105 is blue; when Tenkan equals Kijun, no bar can be gold.
            aa11.Name="AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa12 = IF(DALDARA == 23 & CLOSE < MIN(Tenkan, Kijun) & CloseDn, STOCK, double.NaN);
            aa12.Name="AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa13 = IF(DALDARA == 23 & CLOSE >= MAX(Tenkan, Kijun) & Closeup, STOCK, double.NaN);
            aa13.Name="AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa14 = IF(DALDARA == 23 & CLOSE >= MAX(Tenkan, Kijun) & CloseDn, STOCK, double.NaN);
            aa14.Name="AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa15 = IF(DALDARA == 23 & CLOSE >= MIN(Tenkan, Kijun) & CLOSE < MAX(Tenkan, Kijun) & Closeup, STOCK, double.NaN);
            aa15.Name="AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa16 = IF(DALDARA == 23 & CLOSE >= MIN(Tenkan, Kijun) & CLOSE < MAX(Tenkan, Kijun) & CloseDn, STOCK, double.NaN);
            aa16.Name="AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // SETTEXTVISIBLE with false is applied to all sixteen colour series, just as it was to
            // each returned line above.
            SETTEXTVISIBLE(aa1,false);            
            SETTEXTVISIBLE(aa2,false);            
            SETTEXTVISIBLE(aa3,false);           
            SETTEXTVISIBLE(aa4,false);            
            SETTEXTVISIBLE(aa5,false);           
            SETTEXTVISIBLE(aa6,false);           
            SETTEXTVISIBLE(aa7,false);
            SETTEXTVISIBLE(aa8,false);            
            SETTEXTVISIBLE(aa9,false);           
            SETTEXTVISIBLE(aa10,false);           
            SETTEXTVISIBLE(aa11,false);            
            SETTEXTVISIBLE(aa12,false);           
            SETTEXTVISIBLE(aa13,false);           
            SETTEXTVISIBLE(aa14,false);           
            SETTEXTVISIBLE(aa15,false);            
            SETTEXTVISIBLE(aa16,false);

         // The package holds 41 series: nine bands, five Ichimoku lines, six fills, three PL
         // lines, two PL fills and sixteen colour series. Intermediates such as MID, Base, TR, the
         // filters, slopes, flags, Total, PLmx and PLmn feed these but are not in it. All sixteen
         // colour series are returned whatever DALDARA is, and DALDARA only decides which of them
         // hold values other than NaN.
         return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Greenny, Browny, Blacky, Redny, Blue, Orange,
                 DD, DD1, WD, Lime, Maroon,
                 aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16}, "");

    }
    /// <summary>
    /// LongName returns "Clouds", not the class name, and Description returns an empty string.
    /// </summary>
    public override String LongName => "Clouds";
	public override String Description => "";
    }
}

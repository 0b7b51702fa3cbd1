/*
 * Builds a chart study from the bars of a data provider: bands spaced by average true range around
 * a doubly smoothed typical-price average, Ichimoku-style lines with shaded regions between them,
 * a short pivot pair of averages, and coloured price bars. Run computes every series in one pass,
 * each from those before it, and returns the drawable ones as a FormulaPackage. The registered
 * parameters set the lookbacks, whether Chikou shows, and the DALDARA mode. The mode picks which
 * rule colours the bars: a score that votes on the trend of a range-position value over twenty
 * window lengths, the pivot pair, or Tenkan and Kijun.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Coffee_5_Thru_100_IC_ATR_Bands_PL_Dots: FormulaBase
    {
        /// <summary>
        /// Averaging length for MID, the typical-price average the bands are built on.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback of the Tenkan midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback of Kijun and the bar shift of both Senkou lines; SenkouB also looks back twice
        /// this many bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero blanks every Chikou value; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        public double DALDARA;
        /// <summary>
        /// Registers the seven parameters, each with a default, a low and a high, so BBN defaults
        /// to 60 within 10 to 100.
        /// </summary>
        public DALDARA_HK_OB20_Coffee_5_Thru_100_IC_ATR_Bands_PL_Dots ()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Simple);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Simple);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Simple);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Simple);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Simple);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Simple);
            // DALDARA runs from 0 to 23. Values 1 to 21 colour bars by the votes, 22 by the DD/DD1
            // pivot, and 23 by Tenkan/Kijun. The value 0 colours no bars.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Simple);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any series is read, so that H, L, C and the functions below work on the
            // bars of DP.
            this.DataProvider = DP;
            // REF by 1 shifts the average back one bar, so a bar's own prices never enter its MID
            // value.
            FormulaData MID=REF(MA((H+L+C)/3,BBN),1);
            MID.Name="MID";
            MID.SetAttrs("Width3,ColorBlue");
            ;
            // Base smooths MID over another 60 bars and is the centre every band is measured from.
            FormulaData Base=MA(MID,60);
            Base.Name="Base";
            ;
            FormulaData A=1*ATR(10);
            A.Name="A";
            // TR is the 60-bar average of the 10-bar ATR, so the band width changes slowly.
            FormulaData TR=MA(A,60);
            TR.Name="TR";
            // Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR; with Base 100
            // and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands
            // mirror these below 100.
            FormulaData UB4=Base+6.85*TR;
            UB4.Name="UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4,false);
            FormulaData UB3=Base+4.25*TR;
            UB3.Name="UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3,false);
            FormulaData UB2=Base+2.618*TR;
            UB2.Name="UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2,false);
            FormulaData UB1=Base+1.618*TR;
            UB1.Name="UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1,false);
            // Cen repeats Base as the plotted centre line with its own name and style.
            FormulaData Cen=Base.Clone();
            Cen.Name="Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen,false);
            FormulaData LB1=Base-1.618*TR;
            LB1.Name="LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1,false);
            FormulaData LB2=Base-2.618*TR;
            LB2.Name="LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2,false);
            FormulaData LB3=Base-4.25*TR;
            LB3.Name="LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3,false);
            FormulaData LB4=Base-6.85*TR;
            LB4.Name="LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4,false);
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // lookbacks; a 9-bar high of 110 and low of 100 give a Tenkan of 105.
            FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
            Tenkan.Name="Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
            Kijun.Name="Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The offset here is the negative of KIJUNPERIOD, the opposite direction to every
            // other REF in Run, so each bar shows the close KIJUNPERIOD bars away from it.
            FormulaData Chikou=IF((CHIKOU_PLT==0),double.NaN,REF(C,- KIJUNPERIOD));
            Chikou.Name="Chikou";
            Chikou.SetAttrs("ColorBlack");
            ;
            ;
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun, used by the TK fills and
            // by DALDARA 23.
            FormulaData MnTK=MIN(Tenkan,Kijun);
            MnTK.Name="MnTK";
            ;
            FormulaData MxTK=MAX(Tenkan,Kijun);
            MxTK.Name="MxTK";
            (Tenkan>=Kijun).Name="BLTK";
            (Tenkan<Kijun).Name="BRTK";
            ;
            ;
            ;
            ;
            // With the default 26, SenkouA at a bar is the Tenkan and Kijun mean from 26 bars
            // earlier, and SenkouB is the 52-bar high and low midpoint from 26 bars earlier.
            FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            SenkouA.Name="SenkouA";
            SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenkouB.Name="SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB=MIN(SenkouA,SenkouB);
            MnSAB.Name="MnSAB";
            FormulaData MxSAB=MAX(SenkouA,SenkouB);
            MxSAB.Name="MxSAB";
            (SenkouA>=SenkouB).Name="BLSAB";
            (SenkouA<SenkouB).Name="BRSAB";
            // The TK fills draw only when both Tenkan and Kijun lie wholly above or wholly below
            // both Senkou lines; where the two pairs overlap, neither fills.
            FormulaData TK_CLOUD_BLUE=FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
            TK_CLOUD_BLUE.SetAttrs("Brush#307FFF00");
            FormulaData TK_CLOUD_RED=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
            TK_CLOUD_RED.SetAttrs("Brush#30F4A460");
            // These fill between the Senkou lines with a colour set by which one is higher; on
            // bars where they are equal, neither fills.
            FormulaData SA_CLOUD_BLUE=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
            SA_CLOUD_BLUE.SetAttrs("Brush#300000FF");
            FormulaData SA_CLOUD_RED=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
            SA_CLOUD_RED.SetAttrs("Brush#30FF0000");
            // Fills between Tenkan and Kijun by which one leads, with no fill where they are
            // equal.
            FormulaData K_CLOUD_BLUE=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
            K_CLOUD_BLUE.SetAttrs("Brush#3500FFFF");
            FormulaData K_CLOUD_RED=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
            K_CLOUD_RED.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);
            ;
            // DD is the previous bar's 3-bar typical-price average and DD1 is DD one bar earlier,
            // so the two form a pair of consecutive values.
            FormulaData DD=REF(MA((H+L+C)/3,3),1);
            DD.Name="DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1=REF(DD,1);
            DD1.Name="DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD=REF(MA((H+L+C)/3,15),1);
            WD.Name="WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the edges of that pair for the DALDARA 22 colouring.
            FormulaData PLmx=MAX(DD,DD1);
            PLmx.Name="PLmx";
            FormulaData PLmn=MIN(DD,DD1);
            PLmn.Name="PLmn";
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);
            // Fills between DD and DD1 by the direction DD moved; a flat DD gives no fill.
            FormulaData DP_GREEN=FILLRGN(DD>DD1,DD,DD1);
            DP_GREEN.SetAttrs("Brush#5000FF00");
            FormulaData DP_RED=FILLRGN(DD<DD1,DD,DD1);
            DP_RED.SetAttrs("Brush#80008000");
            ;
            // The range spans this bar's high and low and the close 10 bars back, so it always
            // contains the current close.
            FormulaData MaxHigh=MAX(REF(CLOSE,10),HIGH);
            MaxHigh.Name="MaxHigh";
            FormulaData MinLow=MIN(REF(CLOSE,10),LOW);
            MinLow.Name="MinLow";
            FormulaData Range=MaxHigh-MinLow;
            Range.Name="Range";
            // Swaps a zero range for 0.0001 to avoid dividing by zero; the numerator is then zero
            // too, so Coffee becomes 0.
            FormulaData Divisor=IF(Range==0,0.0001,Range);
            Divisor.Name="Divisor";
            // Coffee equals (2*CLOSE - MinLow - MaxHigh)/Range and runs from -1 to 1; a close 10
            // bars back of 100 with H 105, L 98 and C 104 gives (6-1)/7, about 0.714.
            FormulaData Coffee=(CLOSE-MinLow-(MaxHigh-CLOSE))/Divisor;
            Coffee.Name="Coffee";
            ;
            // Each vote is 1 when the weighted average of Coffee over its window is above zero,
            // and 0 otherwise, including at exactly zero; windows run from 5 to 100 bars in steps
            // of 5.
            FormulaData A1=IF(WMA(Coffee,5)>0,1,0);
            A1.Name="A1";
            FormulaData A2=IF(WMA(Coffee,10)>0,1,0);
            A2.Name="A2";
            FormulaData A3=IF(WMA(Coffee,15)>0,1,0);
            A3.Name="A3";
            FormulaData A4=IF(WMA(Coffee,20)>0,1,0);
            A4.Name="A4";
            FormulaData A5=IF(WMA(Coffee,25)>0,1,0);
            A5.Name="A5";
            FormulaData A6=IF(WMA(Coffee,30)>0,1,0);
            A6.Name="A6";
            FormulaData A7=IF(WMA(Coffee,35)>0,1,0);
            A7.Name="A7";
            FormulaData A8=IF(WMA(Coffee,40)>0,1,0);
            A8.Name="A8";
            FormulaData A9=IF(WMA(Coffee,45)>0,1,0);
            A9.Name="A9";
            FormulaData A10=IF(WMA(Coffee,50)>0,1,0);
            A10.Name="A10";
            FormulaData A11=IF(WMA(Coffee,55)>0,1,0);
            A11.Name="A11";
            FormulaData A12=IF(WMA(Coffee,60)>0,1,0);
            A12.Name="A12";
            FormulaData A13=IF(WMA(Coffee,65)>0,1,0);
            A13.Name="A13";
            FormulaData A14=IF(WMA(Coffee,70)>0,1,0);
            A14.Name="A14";
            FormulaData A15=IF(WMA(Coffee,75)>0,1,0);
            A15.Name="A15";
            FormulaData A16=IF(WMA(Coffee,80)>0,1,0);
            A16.Name="A16";
            FormulaData A17=IF(WMA(Coffee,85)>0,1,0);
            A17.Name="A17";
            FormulaData A18=IF(WMA(Coffee,90)>0,1,0);
            A18.Name="A18";
            FormulaData A19=IF(WMA(Coffee,95)>0,1,0);
            A19.Name="A19";
            FormulaData A20=IF(WMA(Coffee,100)>0,1,0);
            A20.Name="A20";
            // Total counts the positive votes and runs from 0 to 20; TotalA is its 5-bar average.
            FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name="Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA=MA(Total,5);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            ;
            // Closeup and CloseDn split the bars between them, and a close equal to the previous
            // one counts as up.
            FormulaData Closeup=CLOSE>=REF(CLOSE,1);
            Closeup.Name="Closeup";
            FormulaData CloseDn=CLOSE<REF(CLOSE,1);
            CloseDn.Name="CloseDn";
            ;
            // Pick one colour per bar by DALDARA: 1 compares Total with the previous bar, 2 to 21 read
            // the single vote A(DALDARA-1), so DALDARA 2 uses A1 and DALDARA 21 uses A20. AA1 to AA4 are empty
            // for DALDARA 0, 22 and 23, and for those values only AA5 to AA16 can draw.
            FormulaData AA1=IF(DALDARA==1&Total<REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==0&Closeup,STOCK,IF(DALDARA==3&A2==0&Closeup,STOCK,IF(DALDARA==4&A3==0&Closeup,STOCK,IF(DALDARA==5&A4==0&Closeup,STOCK,IF(DALDARA==6&A5==0&Closeup,STOCK,IF(DALDARA==7&A6==0&Closeup,STOCK,IF(DALDARA==8&A7==0&Closeup,STOCK,IF(DALDARA==9&A8==0&Closeup,STOCK,IF(DALDARA==10&A9==0&Closeup,STOCK,IF(DALDARA==11&A10==0&Closeup,STOCK,IF(DALDARA==12&A11==0&Closeup,STOCK,IF(DALDARA==13&A12==0&Closeup,STOCK,IF(DALDARA==14&A13==0&Closeup,STOCK,IF(DALDARA==15&A14==0&Closeup,STOCK,IF(DALDARA==16&A15==0&Closeup,STOCK,IF(DALDARA==17&A16==0&Closeup,STOCK,IF(DALDARA==18&A17==0&Closeup,STOCK,IF(DALDARA==19&A18==0&Closeup,STOCK,IF(DALDARA==20&A19==0&Closeup,STOCK,IF(DALDARA==21&A20==0&Closeup,STOCK,double.NaN)))))))))))))))))))));
            AA1.Name="AA1";
            // Up-close bars draw with a white body and down-close bars with a solid one, the same
            // for every colour pair below.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA1 and AA2 take the bars where the chosen vote is 0 or, for DALDARA 1, where Total
            // fell below the previous bar; AA2 is the down-close half.
            FormulaData AA2=IF(DALDARA==1&Total<REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==0&CloseDn,STOCK,IF(DALDARA==3&A2==0&CloseDn,STOCK,IF(DALDARA==4&A3==0&CloseDn,STOCK,IF(DALDARA==5&A4==0&CloseDn,STOCK,IF(DALDARA==6&A5==0&CloseDn,STOCK,IF(DALDARA==7&A6==0&CloseDn,STOCK,IF(DALDARA==8&A7==0&CloseDn,STOCK,IF(DALDARA==9&A8==0&CloseDn,STOCK,IF(DALDARA==10&A9==0&CloseDn,STOCK,IF(DALDARA==11&A10==0&CloseDn,STOCK,IF(DALDARA==12&A11==0&CloseDn,STOCK,IF(DALDARA==13&A12==0&CloseDn,STOCK,IF(DALDARA==14&A13==0&CloseDn,STOCK,IF(DALDARA==15&A14==0&CloseDn,STOCK,IF(DALDARA==16&A15==0&CloseDn,STOCK,IF(DALDARA==17&A16==0&CloseDn,STOCK,IF(DALDARA==18&A17==0&CloseDn,STOCK,IF(DALDARA==19&A18==0&CloseDn,STOCK,IF(DALDARA==20&A19==0&CloseDn,STOCK,IF(DALDARA==21&A20==0&CloseDn,STOCK,double.NaN)))))))))))))))))))));
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the bars where the vote is 1 or Total did not fall, so an unchanged
            // Total is blue; DALDARA 5 reads A4, the 20-bar vote.
            FormulaData AA3=IF(DALDARA==1&Total>=REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==1&Closeup,STOCK,IF(DALDARA==3&A2==1&Closeup,STOCK,IF(DALDARA==4&A3==1&Closeup,STOCK,IF(DALDARA==5&A4==1&Closeup,STOCK,IF(DALDARA==6&A5==1&Closeup,STOCK,IF(DALDARA==7&A6==1&Closeup,STOCK,IF(DALDARA==8&A7==1&Closeup,STOCK,IF(DALDARA==9&A8==1&Closeup,STOCK,IF(DALDARA==10&A9==1&Closeup,STOCK,IF(DALDARA==11&A10==1&Closeup,STOCK,IF(DALDARA==12&A11==1&Closeup,STOCK,IF(DALDARA==13&A12==1&Closeup,STOCK,IF(DALDARA==14&A13==1&Closeup,STOCK,IF(DALDARA==15&A14==1&Closeup,STOCK,IF(DALDARA==16&A15==1&Closeup,STOCK,IF(DALDARA==17&A16==1&Closeup,STOCK,IF(DALDARA==18&A17==1&Closeup,STOCK,IF(DALDARA==19&A18==1&Closeup,STOCK,IF(DALDARA==20&A19==1&Closeup,STOCK,IF(DALDARA==21&A20==1&Closeup,STOCK,double.NaN)))))))))))))))))))));
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4=IF(DALDARA==1&Total>=REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==1&CloseDn,STOCK,IF(DALDARA==3&A2==1&CloseDn,STOCK,IF(DALDARA==4&A3==1&CloseDn,STOCK,IF(DALDARA==5&A4==1&CloseDn,STOCK,IF(DALDARA==6&A5==1&CloseDn,STOCK,IF(DALDARA==7&A6==1&CloseDn,STOCK,IF(DALDARA==8&A7==1&CloseDn,STOCK,IF(DALDARA==9&A8==1&CloseDn,STOCK,IF(DALDARA==10&A9==1&CloseDn,STOCK,IF(DALDARA==11&A10==1&CloseDn,STOCK,IF(DALDARA==12&A11==1&CloseDn,STOCK,IF(DALDARA==13&A12==1&CloseDn,STOCK,IF(DALDARA==14&A13==1&CloseDn,STOCK,IF(DALDARA==15&A14==1&CloseDn,STOCK,IF(DALDARA==16&A15==1&CloseDn,STOCK,IF(DALDARA==17&A16==1&CloseDn,STOCK,IF(DALDARA==18&A17==1&CloseDn,STOCK,IF(DALDARA==19&A18==1&CloseDn,STOCK,IF(DALDARA==20&A19==1&CloseDn,STOCK,IF(DALDARA==21&A20==1&CloseDn,STOCK,double.NaN)))))))))))))))))))));
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // In DALDARA 22 a close exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx, a
            // close at that level falls under the >= PLmx test.
            FormulaData AA5=IF(DALDARA==22&CLOSE<PLmn&Closeup,STOCK,double.NaN);
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With DD 10.2 and DD1 10.0, PLmn is 10.0 and PLmx 10.2, so a close of 9.9 is red,
            // 10.2 or above is blue, and 10.1 is gold.
            FormulaData AA6=IF(DALDARA==22&CLOSE<PLmn&CloseDn,STOCK,double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7=IF(DALDARA==22&CLOSE>=PLmx&Closeup,STOCK,double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8=IF(DALDARA==22&CLOSE>=PLmx&CloseDn,STOCK,double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // The gold pair covers closes from PLmn up to just below PLmx, the gap left by the red
            // and blue tests.
            FormulaData AA9=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10=IF(DALDARA==22&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-way split as DALDARA 22, with Tenkan and Kijun as the edges
            // in place of DD and DD1. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11=IF(DALDARA==23&CLOSE<MnTK&Closeup,STOCK,double.NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // With Tenkan 105 and Kijun 103, a close under 103 is red, 105 or above is blue, and
            // from 103 to below 105 is gold.
            FormulaData AA12=IF(DALDARA==23&CLOSE<MnTK&CloseDn,STOCK,double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13=IF(DALDARA==23&CLOSE>=MxTK&Closeup,STOCK,double.NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14=IF(DALDARA==23&CLOSE>=MxTK&CloseDn,STOCK,double.NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,double.NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16=IF(DALDARA==23&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,double.NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            ;
            // Hides the value text of the sixteen coloured bar series.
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
            // The order here is the order of the returned series; MID, Base, TR and Total feed the
            // listed series but are not returned.
            FormulaData[] formulaDataArray1=new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,TK_CLOUD_BLUE,TK_CLOUD_RED,SA_CLOUD_BLUE,SA_CLOUD_RED,K_CLOUD_BLUE,K_CLOUD_RED,DD,DD1,WD,DP_GREEN,DP_RED,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16};
            // Passes an empty string as the package text.
            string s=string.Format("");
            return new FormulaPackage(formulaDataArray1,s);
        }
        /// <summary>
        /// Display name of the study.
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
    }
}

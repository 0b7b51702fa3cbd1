/*
 * Builds a price-chart overlay from high, low, close and volume. It draws ATR-scaled bands around
 * a smoothed typical price, Ichimoku-style lines with shaded regions, and a lagged short
 * typical-price pair with its own fill. It also computes twenty volume-zone scores whose 0/1
 * signs, chosen by the DALDARA mode, set the colour of each price bar. The constructor registers
 * seven parameters that Run reads back through the public fields. Run then builds every series in
 * one pass, each from ones made above it, and returns them in a single package.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_VZO_4_Thru_80_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {


        /// <summary>
        /// Period for the typical-price average that feeds MID; the constructor registers it with
        /// default 60 and range 10..100.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Registered with default 1 and range 0.8..3.
        /// </summary>
        public double P1;

        /// <summary>
        /// Registered with default 2 and range 1.8..4.
        /// </summary>
        public double P2;

        /// <summary>
        /// Look-back for the Tenkan high/low midpoint; default 9, and the registered minimum of 0
        /// allows a zero-length window.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Look-back for the Kijun midpoint; it also sets the shift of both Senkou spans and of
        /// Chikou, and doubled it gives the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Acts as a switch: 0, the default, makes Chikou NaN on every bar, and any other value
        /// plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// Selects the bar-painting mode from 0 to 23: 1..21 use the volume scores, 22 uses the DD
        /// pair, 23 uses Tenkan/Kijun, and 0 paints nothing.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the parameters in the column order named by the comment below; each AddParam
        /// passes an empty step value and the Double type.
        /// </summary>
        public DALDARA_HK_OB20_VZO_4_Thru_80_IC_ATR_Bands_PL_Dots() : base (){
            //Defaults"| Name | Default Value| Minimal Value| Maximum Value| Step Value";
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // The 0..23 range here matches the modes handled in Run; values outside it produce no
            // painted bars.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
            
        }
        public override string LongName{
            get{
                // Display name returned to the host; Description below returns an empty string.
                return "Clouds";
            }
        }
        public override string Description{
            get{
                return "";
            }
        }
        /// <summary>
        /// Runs once per call and keeps no series between calls; only DataProvider and the
        /// parameter fields hold state.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP){
            DataProvider = DP;
            
            // The typical price (H+L+C)/3 averaged over BBN bars and passed through REF with
            // offset 1, so each bar uses the average as of the bar before.
            FormulaData Mid = REF(MA(((H + L + C)/3), BBN), 1);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");


            // Base smooths MID again over a fixed 60 bars, whatever BBN is; every band line below
            // is centred on Base.
            FormulaData Base = MA(Mid, 60);
            Base.Name = "Base";
            
            // The 10-period ATR; multiplying by 1 leaves the values as ATR returns them.
            FormulaData A =  1 * ATR(10);
            A.Name = "A";
            
            // TR, the 60-bar average of that ATR, is the width unit for all eight bands.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
           
            
            // Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1..UB4
            // are 103.236, 105.236, 108.5 and 113.7, and LB1..LB4 mirror them at 96.764, 94.764,
            // 91.5 and 86.3.
            FormulaData B1 =  Base + 6.85 * TR;
            B1.Name = "UB4";
            B1.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(B1,false);
            
            FormulaData B2 =  Base + 4.25 * TR;
            B2.Name = "UB3";
            B2.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(B2,false);

            FormulaData B3 =  Base + 2.618 * TR;
            B3.Name = "UB2";
            B3.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(B3,false);

            FormulaData B4 =  Base + 1.618 * TR;
            B4.Name = "UB1";
            B4.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(B4,false);


            // The centre line is a clone of Base, so naming and styling it as Cen leaves Base
            // itself untouched.
            FormulaData B5 =  Base.Clone();
            B5.Name = "Cen";
            B5.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(B5,false);

            // The lower bands use the same four multipliers as the upper ones, so each upper/lower
            // pair is symmetric around Base.
            FormulaData B6 =  Base - 1.618 * TR;
            B6.Name = "LB1";
            B6.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(B6,false);

            FormulaData B7 = Base - 2.618 * TR;
            B7.Name = "LB2";
            B7.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(B7,false);

            FormulaData B8 = Base - 4.25 * TR;
            B8.Name = "LB3";
            B8.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(B8,false);

            // The outermost lower band; along with the other band lines its value text is hidden
            // while the line is drawn.
            FormulaData B9 = Base - 6.85 * TR;
            B9.Name = "LB4";
            B9.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(B9,false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high of
            // 110 and low of 100 gives 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // The same midpoint taken over KIJUNPERIOD bars; with defaults this window is longer
            // than Tenkan's, so Kijun reacts more slowly.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // Negating KIJUNPERIOD gives REF an offset in the opposite direction from the Senkou
            // spans below, which use +KIJUNPERIOD.
            FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            //Cloud
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            // MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar; they bound
            // the Cloud and Cloud2 fills and mode 23's bands.
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK =  (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK =  (Tenkan <  Kijun);
            BRTK.Name = "BRTK";
            
            // The Tenkan/Kijun average, taken KIJUNPERIOD bars back through REF.
            FormulaData SenkouA =   REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // The high/low midpoint over twice KIJUNPERIOD (52 bars at the default of 26), shifted
            // by KIJUNPERIOD like SenkouA.
            FormulaData SenkouB =  REF(
                                    ( HHV(H, 2 * KIJUNPERIOD) 
                                    + LLV(L, 2 * KIJUNPERIOD)) / 2
                                    , KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            
            // MnSAB and MxSAB are the lower and upper edges of the span pair, used to test whether
            // Tenkan and Kijun sit wholly above or below it.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB =  (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB =  (SenkouA <  SenkouB);
            BRSAB.Name = "BRSAB";
            
            

            // Filled only where even the lower of Tenkan/Kijun is above the top span, so both
            // lines clear the whole span pair.
            FormulaData Cloud = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            Cloud.SetAttrs("Brush#307FFF00");

            // The opposite case: filled only where even the higher of Tenkan/Kijun is below the
            // bottom span.
            FormulaData Cloud2 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            Cloud2.SetAttrs("Brush#30F4A460");
            
            // Cloud3 and Cloud4 shade between the spans with one brush each, picked by which span
            // is higher; on bars where they are equal, neither is filled.
            FormulaData Cloud3 = FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB);
            Cloud3.SetAttrs("Brush#300000FF");

            FormulaData Cloud4 = FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
            Cloud4.SetAttrs("Brush#30FF0000");

            // Cloud5 and Cloud6 do the same between Tenkan and Kijun, with no fill on bars where
            // the two are equal.
            FormulaData Cloud5 = FILLRGN((Tenkan > Kijun),Tenkan,Kijun);
            Cloud5.SetAttrs("Brush#3500FFFF");

            FormulaData Cloud6 = FILLRGN((Kijun > Tenkan),Tenkan,Kijun);
            Cloud6.SetAttrs("Brush#30FF00FF");

            // Hides the value text of the Ichimoku lines while leaving the lines themselves in the
            // package.
            SETTEXTVISIBLE(Tenkan,false);
            SETTEXTVISIBLE(Kijun,false);
            SETTEXTVISIBLE(Chikou,false);
            SETTEXTVISIBLE(SenkouA,false);
            SETTEXTVISIBLE(SenkouB,false);
            
            //C Line
            FormulaData DD = REF(MA(((H+L+C)/3),3), 1);
            // DD is the 3-bar typical-price average taken one bar back.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD from one bar further back, so comparing the two shows whether the short
            // average rose or fell.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            
                        
            // A slower 15-bar typical-price average with the same one-bar REF offset, named WD.
            FormulaData B10 =  REF(MA(((H+L+C)/3),15), 1);
            B10.Name = "WD";
            B10.SetAttrs("Width3,ColorRed");
            
            // PLmx and PLmn order the DD pair by size. With DD 101 and DD1 99 they are 101 and 99,
            // the bounds that mode 22 tests the close against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(B10,false);

            // PLT shades between DD and DD1 where DD is above, and PLT1 where it is below; neither
            // fills bars where they are equal.
            FormulaData PLT = FILLRGN((DD > DD1),DD,DD1);
            PLT.SetAttrs("Brush#5000FF00");

            FormulaData PLT1=FILLRGN((DD < DD1),DD,DD1);
            PLT1.SetAttrs("Brush#80008000");
            
            // Signed volume: +V when the close beats the prior close, -V otherwise, so a close
            // equal to the prior one counts as negative.
            FormulaData R = IF((C > REF(C, 1)), V, -V);
            R.Name = "R";
            // Ratio of the EMA of signed volume to the EMA of raw volume, times 100. If every bar
            // in the window closed higher it is 100, if every bar closed lower it is -100, and
            // mixes fall in between.
            FormulaData VZO1 = 100*(EMA(R,4)/EMA(V,4));
            VZO1.Name = "VZO1";
            FormulaData VZO2 = 100*(EMA(R,8)/EMA(V,8));
            VZO2.Name = "VZO2";
            FormulaData VZO3 = 100*(EMA(R,12)/EMA(V,12));
            VZO3.Name = "VZO3";
            FormulaData VZO4 = 100*(EMA(R,16)/EMA(V,16));
            VZO4.Name = "VZO4";
            FormulaData VZO5 = 100*(EMA(R,20)/EMA(V,20));
            VZO5.Name = "VZO5";
            FormulaData VZO6 = 100*(EMA(R,24)/EMA(V,24));
            VZO6.Name = "VZO6";
            FormulaData VZO7 = 100*(EMA(R,28)/EMA(V,28));
            VZO7.Name = "VZO7";
            FormulaData VZO8 = 100*(EMA(R,32)/EMA(V,32));
            VZO8.Name = "VZO8";
            FormulaData VZO9 = 100*(EMA(R,36)/EMA(V,36));
            VZO9.Name = "VZO9";


            // VZO10 to VZO20 continue the same formula, so the twenty periods run from 4 to 80 in
            // steps of 4.
            FormulaData  VZO10 = 100*(EMA(R,40)/EMA(V,40));
            VZO10.Name = "VZO10";
            FormulaData  VZO11 = 100*(EMA(R,44)/EMA(V,44));
            VZO11.Name = "VZO11";
            FormulaData  VZO12= 100*(EMA(R,48)/EMA(V,48));
            VZO12.Name = "VZO12";
            FormulaData  VZO13 = 100*(EMA(R,52)/EMA(V,52));
            VZO13.Name = "VZO13";  
            FormulaData  VZO14 = 100*(EMA(R,56)/EMA(V,56));
            VZO14.Name = "VZO14";
            FormulaData  VZO15 = 100*(EMA(R,60)/EMA(V,60));
            VZO15.Name = "VZO15";
            FormulaData  VZO16 = 100*(EMA(R,64)/EMA(V,64));
            VZO16.Name = "VZO16";
            FormulaData  VZO17 = 100*(EMA(R,68)/EMA(V,68));
            VZO17.Name = "VZO17";
            FormulaData  VZO18 = 100*(EMA(R,72)/EMA(V,72));
            VZO18.Name = "VZO18";
            FormulaData  VZO19 = 100*(EMA(R,76)/EMA(V,76));
            VZO19.Name = "VZO19";
            FormulaData  VZO20= 100*(EMA(R,80)/EMA(V,80));
            VZO20.Name = "VZO20";




            //ARAY
            FormulaData A1 = IF(VZO1 >= 0, 1, 0);
            // Each A flag turns one VZO into 1 when it is zero or above and 0 when below; A1
            // matches the 4-bar period and A20 the 80-bar one.
            A1.Name = "A1";
            FormulaData A2 = IF(VZO2 >= 0, 1,0);
            A2.Name = "A2";
            FormulaData A3 =IF(VZO3 >= 0, 1,0);
            A3.Name = "A3";
            FormulaData A4=IF(VZO4 >= 0, 1,0);
            A4.Name = "A4";
            FormulaData A5=IF(VZO5 >= 0, 1,0);
            A5.Name = "A5";
            FormulaData A6=IF(VZO6 >= 0, 1,0);
            A6.Name = "A6";
            FormulaData A7=IF(VZO7 >= 0, 1,0);
            A7.Name = "A7";
            FormulaData A8 = IF(VZO8 >= 0, 1,0);
            A8.Name = "A8";
            FormulaData A9 = IF(VZO9 >= 0, 1,0);
            A9.Name = "A9";
            FormulaData A10=IF(VZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(VZO11 >= 0, 1,0);
            A11.Name = "A11";
            FormulaData A12 = IF(VZO12 >= 0, 1,0);
            A12.Name = "A12";
            FormulaData A13  = IF(VZO13 >= 0, 1,0);
            A13.Name = "A13";
            FormulaData A14 = IF(VZO14 >= 0, 1,0);
            A14.Name = "A14";
            FormulaData A15 = IF(VZO15 >= 0, 1,0);
            A15.Name = "A15";
            FormulaData A16 = IF(VZO16 >= 0, 1,0);
            A16.Name = "A16";
            FormulaData A17 = IF(VZO17 >= 0, 1,0);
            A17.Name = "A17";
            FormulaData A18 = IF(VZO18 >= 0, 1,0);
            A18.Name = "A18";
            FormulaData A19 = IF(VZO19 >= 0, 1,0);
            A19.Name = "A19";
            FormulaData A20 = IF(VZO20 >= 0, 1,0);
            A20.Name = "A20";
            
            //ARSUMA
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // The count of non-negative scores, 0..20. If VZO1..VZO12 are at or above zero and the
            // rest are below, Total is 12.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // A 5-bar average of Total, styled red.
            FormulaData Total1 =  MA(Total,5);
            Total1.Name = "TotalA";
            Total1.SetAttrs("Width3,ColorRed");
            
           
           
           //DALDARA System
           //Variables
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            // Closeup counts an unchanged close as up, while R above counts it as down volume; the
            // two tests are used for different jobs.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            
            // Mode 1 compares the 0..20 up-count with the prior bar; modes 2..21 read a single
            // score, mode N using A(N-1), so mode 2 is the 4-bar oscillator and mode 21 the 80-bar
            // one. Any other DALDARA value falls through every branch to NaN, so no bar is painted by
            // AA1.
            FormulaData DALDARA1 = IF(DALDARA==1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & A1 ==0 & Closeup, STOCK, IF(DALDARA==3 & A2 ==0 & Closeup, STOCK,IF(DALDARA==4 & A3 ==0 & Closeup, STOCK,IF(DALDARA==5 & A4 ==0 & Closeup, STOCK,IF(DALDARA==6 & A5 ==0 & Closeup, STOCK,IF(DALDARA==7 & A6 ==0 & Closeup, STOCK,IF(DALDARA==8 & A7 ==0 & Closeup, STOCK,IF(DALDARA==9 & A8 ==0 & Closeup, STOCK,IF(DALDARA==10 & A9 ==0 & Closeup, STOCK,IF(DALDARA==11 & A10 ==0 & Closeup, STOCK,IF(DALDARA==12 & A11 ==0 & Closeup, STOCK,IF(DALDARA==13 & A12 ==0 & Closeup, STOCK,IF(DALDARA==14 & A13 ==0 & Closeup, STOCK,IF(DALDARA==15 & A14 ==0 & Closeup, STOCK,IF(DALDARA==16 & A15 ==0 & Closeup, STOCK, IF(DALDARA==17 & A16 ==0 & Closeup, STOCK,IF(DALDARA==18 & A17 ==0 & Closeup, STOCK,IF(DALDARA==19 & A18 ==0 & Closeup, STOCK,IF(DALDARA==20 & A19 ==0 & Closeup, STOCK,IF(DALDARA==21 & A20 ==0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // In mode 1, a Total of 12 after 14 with a higher or equal close paints AA1; the same
            // drop with a lower close paints AA2.
            DALDARA1.Name = "AA1";
            DALDARA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            // Same conditions as AA1 but on a lower close, so within one mode AA1 and AA2 never
            // both fire on a bar.
            FormulaData DALDARA2 = IF(DALDARA==1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1 ==0 & CloseDn, STOCK, IF(DALDARA==3 & A2 ==0 & CloseDn, STOCK,IF(DALDARA==4 & A3 ==0 & CloseDn, STOCK,IF(DALDARA==5 & A4 ==0 & CloseDn, STOCK,IF(DALDARA==6 & A5 ==0 & CloseDn, STOCK,IF(DALDARA==7 & A6 ==0 & CloseDn, STOCK,IF(DALDARA==8 & A7 ==0 & CloseDn, STOCK,IF(DALDARA==9 & A8 ==0 & CloseDn, STOCK,IF(DALDARA==10 & A9 ==0 & CloseDn, STOCK,IF(DALDARA==11 & A10 ==0 & CloseDn, STOCK,IF(DALDARA==12 & A11 ==0 & CloseDn, STOCK,IF(DALDARA==13 & A12 ==0 & CloseDn, STOCK,IF(DALDARA==14 & A13 ==0 & CloseDn, STOCK,IF(DALDARA==15 & A14 ==0 & CloseDn, STOCK,IF(DALDARA==16 & A15 ==0 & CloseDn, STOCK, IF(DALDARA==17 & A16 ==0 & CloseDn, STOCK,IF(DALDARA==18 & A17 ==0 & CloseDn, STOCK,IF(DALDARA==19 & A18 ==0 & CloseDn, STOCK,IF(DALDARA==20 & A19 ==0 & CloseDn, STOCK,IF(DALDARA==21 & A20 ==0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            DALDARA2.Name = "AA2";
            DALDARA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mirror of AA1 for the up side: mode 1 fires when Total held or rose, modes 2..21
            // when the chosen score is 1. Together AA1..AA4 split every bar into exactly one of
            // four colours while DALDARA is 1..21.
            FormulaData DALDARA3 = IF(DALDARA==1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & A1 ==1 & Closeup, STOCK, IF(DALDARA==3 & A2 ==1 & Closeup, STOCK,IF(DALDARA==4 & A3 ==1 & Closeup, STOCK,IF(DALDARA==5 & A4 ==1 & Closeup, STOCK,IF(DALDARA==6 & A5 ==1 & Closeup, STOCK,IF(DALDARA==7 & A6 ==1 & Closeup, STOCK,IF(DALDARA==8 & A7 ==1 & Closeup, STOCK,IF(DALDARA==9 & A8 ==1 & Closeup, STOCK,IF(DALDARA==10 & A9 ==1 & Closeup, STOCK,IF(DALDARA==11 & A10 ==1 & Closeup, STOCK,IF(DALDARA==12 & A11 ==1 & Closeup, STOCK,IF(DALDARA==13 & A12 ==1 & Closeup, STOCK,IF(DALDARA==14 & A13 ==1 & Closeup, STOCK,IF(DALDARA==15 & A14 ==1 & Closeup, STOCK,IF(DALDARA==16 & A15 ==1 & Closeup, STOCK, IF(DALDARA==17 & A16 ==1 & Closeup, STOCK,IF(DALDARA==18 & A17 ==1 & Closeup, STOCK,IF(DALDARA==19 & A18 ==1 & Closeup, STOCK,IF(DALDARA==20 & A19 ==1 & Closeup, STOCK,IF(DALDARA==21 & A20 ==1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            DALDARA3.Name = "AA3";
            DALDARA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // The lower-close counterpart of AA3. For mode 5, a bar with A4 equal to 1 and a
            // falling close paints here.
            FormulaData DALDARA4 = IF(DALDARA==1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1 ==1 & CloseDn, STOCK, IF(DALDARA==3 & A2 ==1 & CloseDn, STOCK,IF(DALDARA==4 & A3 ==1 & CloseDn, STOCK,IF(DALDARA==5 & A4 ==1 & CloseDn, STOCK,IF(DALDARA==6 & A5 ==1 & CloseDn, STOCK,IF(DALDARA==7 & A6 ==1 & CloseDn, STOCK,IF(DALDARA==8 & A7 ==1 & CloseDn, STOCK,IF(DALDARA==9 & A8 ==1 & CloseDn, STOCK,IF(DALDARA==10 & A9 ==1 & CloseDn, STOCK,IF(DALDARA==11 & A10 ==1 & CloseDn, STOCK,IF(DALDARA==12 & A11 ==1 & CloseDn, STOCK,IF(DALDARA==13 & A12 ==1 & CloseDn, STOCK,IF(DALDARA==14 & A13 ==1 & CloseDn, STOCK,IF(DALDARA==15 & A14 ==1 & CloseDn, STOCK,IF(DALDARA==16 & A15 ==1 & CloseDn, STOCK, IF(DALDARA==17 & A16 ==1 & CloseDn, STOCK,IF(DALDARA==18 & A17 ==1 & CloseDn, STOCK,IF(DALDARA==19 & A18 ==1 & CloseDn, STOCK,IF(DALDARA==20 & A19 ==1 & CloseDn, STOCK,IF(DALDARA==21 & A20 ==1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            DALDARA4.Name = "AA4";
            DALDARA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Modes 22 and 23 bypass the volume scores and paint by where the close sits against a
            // pair of lines; at DALDARA 0 every AA series is NaN and the bars are left uncoloured.
            FormulaData DALDARA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Mode 22, close below both DD and DD1: red, split into AA5 and AA6 by whether the
            // close rose or fell.
            DALDARA5.Name = "AA5";
            DALDARA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData DALDARA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            DALDARA6.Name = "AA6";
            DALDARA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            // Mode 22, close at or above the larger of DD and DD1: blue. With PLmx 101, a close of
            // 101 lands here.
            FormulaData DALDARA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            DALDARA7.Name = "AA7";
            DALDARA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData DALDARA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            DALDARA8.Name = "AA8";
            DALDARA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // A close exactly on PLmn, below PLmx, is gold, while a close equal to PLmx goes to
            // the blue AA7/AA8 branch.
            FormulaData DALDARA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            // With PLmn 99 and PLmx 101, a close of 100 or 99 is gold, 98 is red, and 101 is blue.
            DALDARA9.Name = "AA9";
            DALDARA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData DALDARA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            DALDARA10.Name = "AA10";
            DALDARA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 23 uses the same three bands as mode 22, but bounded by MnTK and MxTK instead
            // of the DD pair.
            FormulaData DALDARA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            DALDARA11.Name = "AA11";
            DALDARA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData DALDARA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            DALDARA12.Name = "AA12";
            DALDARA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Close at or above the higher of Tenkan and Kijun paints blue, split into AA13 and
            // AA14 by close direction.
            FormulaData DALDARA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            DALDARA13.Name = "AA13";
            DALDARA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData DALDARA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            DALDARA14.Name = "AA14";
            DALDARA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // As with mode 22, a close exactly on MnTK, below MxTK, is gold.
            FormulaData DALDARA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            DALDARA15.Name = "AA15";
            DALDARA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData DALDARA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            DALDARA16.Name = "AA16";
            DALDARA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            
            // Hides the value text for all sixteen paint series so that only their bar colours are
            // drawn.
            SETTEXTVISIBLE(DALDARA1,false);
            SETTEXTVISIBLE(DALDARA2,false);
            SETTEXTVISIBLE(DALDARA3,false);
            SETTEXTVISIBLE(DALDARA4,false);
            SETTEXTVISIBLE(DALDARA5,false);
            SETTEXTVISIBLE(DALDARA6,false);
            SETTEXTVISIBLE(DALDARA7,false);
            SETTEXTVISIBLE(DALDARA8,false);
            SETTEXTVISIBLE(DALDARA9,false);
            SETTEXTVISIBLE(DALDARA10,false);
            SETTEXTVISIBLE(DALDARA11,false);
            SETTEXTVISIBLE(DALDARA12,false);
            SETTEXTVISIBLE(DALDARA13,false);
            SETTEXTVISIBLE(DALDARA14,false);
            SETTEXTVISIBLE(DALDARA15,false);
            SETTEXTVISIBLE(DALDARA16,false);
           
            // The package lists the bands, the Ichimoku lines and fills, the DD pair with WD and
            // its fills, the twenty A flags and the sixteen AA series, in that order, with an
            // empty string as the second argument.
            return new FormulaPackage(
                new FormulaData[] { B1, B2, B3, B4, B5, B6, B7, B8, B9, 
                    Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6, DD, DD1,B10,
                    PLT, PLT1,
                    A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, DALDARA1, DALDARA2, DALDARA3, DALDARA4, DALDARA5, DALDARA6, DALDARA7, DALDARA8, DALDARA9, DALDARA10, DALDARA11, DALDARA12, DALDARA13, DALDARA14, DALDARA15, DALDARA16
                    }, ""
                );
        }
    }
}

/*
 * Draws a price-overlay study in three layers from one pass over the bar data. The first layer is
 * a set of fixed-multiple volatility bands around a twice-smoothed typical price. The second is an
 * Ichimoku-style set of Tenkan, Kijun, Chikou and two Senkou lines with shaded fills. The third
 * recolours bars according to the DALDARA parameter, choosing among twenty money-flow sign flags
 * (periods 3 to 60), a short typical-price pivot pair, or the Tenkan/Kijun pair. All drawn series
 * are collected into one FormulaPackage in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Chaikin_Money_Flow_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Averaging period of the typical-price line MID that the bands are built from. The
        /// constructor registers BBN with default 60 and range 10 to 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback in bars for the Tenkan high/low midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. It is also the shift used for Chikou and both Senkou lines, and half
        /// the lookback of SenkouB, so changing it moves four other series at once.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run compares this with exactly 0. At 0 the Chikou line is NaN on every bar; any other
        /// value, fractions included, shows it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Read only by the AA1 to AA16 recolouring chains, which test it with ==. A value that is
        /// not a whole number from 1 to 23 matches no branch and leaves every recoloured series
        /// NaN.
        /// </summary>
        public double DALDARA;

       /// <summary>
       /// Registers seven ranged parameters. Each entry gives the name, default, minimum and
       /// maximum in that order.
       /// </summary>
       public DALDARA_HK_OB20_Chaikin_Money_Flow_3_Thru_60_IC_ATR_Bands_PL_Dots()
       {
            AddParam("BBN","60","10","100","",FormulaParamType.RangedValue);  
            AddParam("P1","1",".8","3","",FormulaParamType.RangedValue);  
            AddParam("P2","2","1.8","4","",FormulaParamType.RangedValue);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.RangedValue);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.RangedValue);
            // Chikou_Plt defaults to 0, so the Chikou line starts hidden.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.RangedValue);
            // DALDARA ranges from 0 to 23. See the colouring chains for what each value selects.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.RangedValue);
        }

        /// <summary>
        /// Builds every output series afresh from DP on each call. All series are locals, so the
        /// only state kept is DataProvider and the parameter fields. DataProvider is set before any
        /// series is built, because the price and volume series below come from it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // MID is the BBN-bar moving average of the typical price (H+L+C)/3, moved back one
            // bar. At bar t it therefore reflects only bars up to t-1, whatever bar t's own prices
            // are.
            FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
             MID.Name="MID";
            MID.SetAttrs("Width3,ColorBlue");        
            // Base averages MID again over a fixed 60 bars, independent of BBN. Every band is
            // offset from it. With the default BBN of 60 it draws on about 120 bars of history.
            FormulaData Base  = MA(MID,60);   
            Base.Name="Base";

            // tmpA is the 10-bar ATR; the 1.0 factor leaves it unchanged.
            FormulaData tmpA = 1.0*ATR(10);
            tmpA.Name="A";
            // TR averages that ATR over 60 bars. It gives the slow-moving width unit that all
            // eight bands are multiples of.
            FormulaData TR = MA(tmpA,60);   
            TR.Name="TR";


             // Upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 times TR, with colours
             // alternating gray and orange outward. Example: Base 100 and TR 2 give UB4 113.7, UB3
             // 108.5, UB2 105.236 and UB1 103.236.
             FormulaData UB4 = Base + 6.85*TR;
             UB4.Name="UB4";
            UB4.SetAttrs("width2,colorGray");
             SETTEXTVISIBLE(UB4, false);
             
             
            FormulaData UB3 = Base + 4.25*TR;    
             UB3.Name="UB3";
            UB3.SetAttrs("width2,ColorOrange");
             SETTEXTVISIBLE(UB3, false);
             
             
            FormulaData UB2 = Base + 2.618*TR;    
             UB2.Name="UB2";
            UB2.SetAttrs("width2,ColorGray");
             SETTEXTVISIBLE(UB2, false);
             
            
            FormulaData UB1 = Base + 1.618*TR;    
             UB1.Name="UB1";
            UB1.SetAttrs("width2,ColorOrange");
             SETTEXTVISIBLE(UB1, false);
             


            // Cen is a separate copy of Base, so the Cen name and drawing attributes set here do
            // not touch the Base series the bands are built from.
            FormulaData Cen = Base.Clone();  
             Cen.Name="Cen";
            Cen.SetAttrs("Width3,ColorBlue");
             SETTEXTVISIBLE(Cen, false);


            // Lower bands mirror the upper ones. With Base 100 and TR 2 they give LB1 96.764, LB2
            // 94.764, LB3 91.5 and LB4 86.3.
            FormulaData LB1 = Base - 1.618*TR;    
             LB1.Name="LB1";
            LB1.SetAttrs("width2,ColorOrange");
             SETTEXTVISIBLE(LB1, false);
            
             
            FormulaData LB2 = Base - 2.618*TR;    
             LB2.Name="LB2";
            LB2.SetAttrs("width2,ColorGray");
             SETTEXTVISIBLE(LB2, false);
             
             
            FormulaData LB3 = Base - 4.25*TR;    
             LB3.Name="LB3";
            LB3.SetAttrs("width2,ColorOrange");
             SETTEXTVISIBLE(LB3, false);
             
             
            FormulaData LB4 = Base - 6.85*TR;    
             LB4.Name="LB4";
            LB4.SetAttrs("width2,ColorGray");
             SETTEXTVISIBLE(LB4, false);
             
             
// The Tenkan-sen and Kijun-sen (flat purple/pink line)              
             
 FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2.0F;
 // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. With the
 // default 9, a 9-bar range of 95 to 105 gives 100.
 Tenkan.Name = "Tenkan";
 Tenkan.SetAttrs("ColorCyan");
             
             // Kijun is the same midpoint over KIJUNPERIOD bars, 26 by default. It reacts more
             // slowly than Tenkan whenever the Tenkan period is the shorter one.
             FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2.0F;
             Kijun.Name = "Kijun";
             Kijun.SetAttrs("ColorMagenta");


//the Chikou_Plt (delayed close line).
 FormulaData Chikou = IF(CHIKOU_PLT==0,NaN,REF(C,-KIJUNPERIOD));
 // Chikou is NaN everywhere when CHIKOU_PLT is 0. Otherwise REF with the negated Kijun period
 // reads the close on the opposite side of the bars REF(...,1) reads. With 26, bar t shows the
 // close from 26 bars after it.
 Chikou.Name = "Chikou";
 Chikou.SetAttrs("ColorBlack");
 
//the Kumo (Span A and Span B lines plus fill) 

             FormulaData MnTK = MIN(Tenkan,Kijun);
             // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. The A1 and
             // A2 fills compare them with the cloud edges.
             MnTK.Name = "MnTK";

             FormulaData MxTK = MAX(Tenkan,Kijun);
             MxTK.Name = "MxTK";

             
                 (Tenkan >= Kijun).Name = "BLTK";
             
                 (Tenkan < Kijun).Name = "BRTK";


 // SenkouA is the Tenkan/Kijun average taken from KIJUNPERIOD bars earlier. With the defaults, bar
 // t shows the value computed at bar t-26.
 FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0F,KIJUNPERIOD);    
 SenkouA.Name = "SenkouA";
 SenkouA.SetAttrs("colorBlue");

 // SenkouB is the midpoint of the high/low range over twice the Kijun period (52 bars by default),
 // also taken from KIJUNPERIOD bars earlier. With the defaults it therefore draws on 78 bars of
 // history.
 FormulaData SenkouB = REF((HHV(H,KIJUNPERIOD*2.0F)+LLV(L,KIJUNPERIOD*2.0F))/2.0F,KIJUNPERIOD);
 SenkouB.Name = "SenkouB";
 SenkouB.SetAttrs("Colorred");

FormulaData MnSAB = MIN(SenkouA,SenkouB);
// MnSAB and MxSAB are the lower and upper edges of the cloud between the two Senkou lines. Only
// the A1 and A2 fills read them.
MnSAB.Name = "MnSAB"; 
 

FormulaData MxSAB = MAX(SenkouA,SenkouB);
MxSAB.Name = "MxSAB"; 



     (SenkouA >= SenkouB).Name = "BLSAB"; 

     (SenkouA < SenkouB).Name = "BRSAB"; 
 
                               
 

FormulaData A1 = FILLRGN(MnTK > MxSAB,MnTK,MxSAB);
             A1.SetAttrs("Brush#307FFF00");
        
// A2 is the mirror case: both lines below the cloud, filled from the upper of the pair up to the
// cloud bottom.
FormulaData A2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
             A2.SetAttrs("Brush#30F4A460"); 
        
 
// A3 and A4 shade the cloud itself according to which Senkou line is on top. When the two are
// equal, neither condition holds and that bar is unshaded.
FormulaData A3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
A3.SetAttrs("Brush#300000FF");


FormulaData A4 = FILLRGN(SenkouB > SenkouA,SenkouA, SenkouB);
A4.SetAttrs("Brush#30FF0000");

// A5 and A6 do the same for the band between Tenkan and Kijun, again leaving bars with equal
// values unshaded.
FormulaData A5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
A5.SetAttrs("Brush#3500FFFF");

FormulaData A6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
A6.SetAttrs("Brush#30FF00FF"); 

 // Turns off text display for the Ichimoku lines; the band series are muted one by one where they
 // are built.
 SETTEXTVISIBLE(Tenkan, false);
 SETTEXTVISIBLE(Kijun, false);
 SETTEXTVISIBLE(Chikou, false);
 SETTEXTVISIBLE(SenkouA, false);
 SETTEXTVISIBLE(SenkouB, false);


 // DD is the 3-bar typical price average shifted back one bar, and DD1 is DD one bar further back.
 // Their max and min form the pivot pair used by DALDARA 22.
 FormulaData DD = REF(MA((H+L+C)/3,3),1);
 // DD and DD1 are drawn with the same width and colour, so the A9 and A10 fills between them are
 // what tells them apart on the chart.
 DD.Name="DD";
 DD.SetAttrs("Width2,ColorDarkGreen");
 FormulaData DD1 = REF(DD, 1);
 DD1.Name="DD1";
 DD1.SetAttrs("Width2,ColorDarkGreen");


 // WD is a 15-bar version of DD, also shifted back one bar. It is drawn, but none of the
 // recolouring chains reads it.
 FormulaData WD = REF(MA((H+L+C)/3,15),1);
 WD.Name="WD";
 WD.SetAttrs("Width3,ColorRed");



// The name PLmx, not the variable name A7, is what the DALDARA 22 comments refer to. A7 here is
// unrelated to the money-flow series named "A7".
FormulaData A7 = MAX(DD,DD1);
// PLmx and PLmn define three DALDARA 22 zones: below PLmn, from PLmn up to but not including PLmx,
// and at or above PLmx. Since PLmn never exceeds PLmx the zones never overlap, and when DD equals
// DD1 the middle zone is empty.
A7.Name="PLmx";

FormulaData A8 = MIN(DD, DD1);
A8.Name="PLmn";



 SETTEXTVISIBLE(DD, false);
 SETTEXTVISIBLE(DD1, false);
 SETTEXTVISIBLE(WD, false);



// A9 and A10 shade between DD and DD1 with different brushes for a rising or falling DD. Bars
// where they are equal get neither.
FormulaData A9 = FILLRGN(DD > DD1, DD,DD1);
A9.SetAttrs("Brush#5000FF00");


FormulaData A10 = FILLRGN(DD < DD1,DD,DD1);
A10.SetAttrs("Brush#80008000");
 

       // D is the bar's high-low range. AD is the Chaikin money-flow volume: the close's position
       // in that range, scaled from -1 at the low to +1 at the high, times volume. Example: H 10,
       // L 8, C 9.5 and volume 1000 give ((1.5-0.5)/2)*1000 = 500.
       FormulaData DALDARA0_41_Point = HIGH-LOW; 
       DALDARA0_41_Point.Name = "D" ;
       // A bar with zero range would divide by zero, so it contributes 0 money flow instead.
       FormulaData DALDARA0_411_Point = IF(DALDARA0_41_Point==0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / DALDARA0_41_Point * VOL);
       DALDARA0_411_Point.Name = "AD";
       // MV1 to MV20 are volume averages over 3, 6 and so on up to 60 bars, each period being
       // three times its index. MVk is the denominator for flag Ak.
       FormulaData DALDARA0_415_Point = MA(VOL,3);
       DALDARA0_415_Point.Name = "MV1" ;
       FormulaData DALDARA0_415_Point1 = MA(VOL,6);
       DALDARA0_415_Point1.Name = "MV2" ;
       FormulaData DALDARA0_415_Point2 = MA(VOL,9);
       DALDARA0_415_Point2.Name = "MV3" ;
       FormulaData DALDARA0_415_Point3 = MA(VOL,12);
       DALDARA0_415_Point3.Name = "MV4" ;
       FormulaData DALDARA0_415_Point4 = MA(VOL,15);
       DALDARA0_415_Point4.Name = "MV5" ;
       FormulaData DALDARA0_415_Point5 = MA(VOL,18);
       DALDARA0_415_Point5.Name = "MV6" ;
       FormulaData DALDARA0_415_Point6 = MA(VOL,21);
       DALDARA0_415_Point6.Name = "MV7" ;
       FormulaData DALDARA0_415_Point7 = MA(VOL,24);
       DALDARA0_415_Point7.Name = "MV8" ;
       FormulaData DALDARA0_415_Point8 = MA(VOL,27);
       DALDARA0_415_Point8.Name = "MV9" ;
       FormulaData DALDARA0_415_Point9 = MA(VOL,30);
       DALDARA0_415_Point9.Name = "MV10" ;
       FormulaData DALDARA0_415_Point10 = MA(VOL,33);
       DALDARA0_415_Point10.Name = "MV11" ;
       FormulaData DALDARA0_415_Point11 = MA(VOL,36);
       DALDARA0_415_Point11.Name = "MV12" ;
       FormulaData DALDARA0_415_Point12 = MA(VOL,39);
       DALDARA0_415_Point12.Name = "MV13" ;
       FormulaData DALDARA0_415_Point13 = MA(VOL,42);
       DALDARA0_415_Point13.Name = "MV14" ;
       FormulaData DALDARA0_415_Point14 = MA(VOL,45);
       DALDARA0_415_Point14.Name = "MV15" ;
       FormulaData DALDARA0_415_Point15 = MA(VOL,48);
       DALDARA0_415_Point15.Name = "MV16" ;
       FormulaData DALDARA0_415_Point16 = MA(VOL,51);
       DALDARA0_415_Point16.Name = "MV17" ;
       FormulaData DALDARA0_415_Point17 = MA(VOL,54);
       DALDARA0_415_Point17.Name = "MV18" ;
       FormulaData DALDARA0_415_Point18 = MA(VOL,57);
       DALDARA0_415_Point18.Name = "MV19" ;
       FormulaData DALDARA0_415_Point19 = MA(VOL,60);
       DALDARA0_415_Point19.Name = "MV20" ; // All the way to MV20 for these is "60"
       // A1 to A20 are 0/1 flags. Ak is 1 when the average money flow over 3k bars, divided by
       // MVk, is zero or positive, and 0 when it is negative. A zero volume average makes the
       // ratio 0, so the flag becomes 1 instead of dividing by zero. Example: A7 uses 21 bars, so
       // MA(AD,21) of -50 against MV7 of 1000 gives -0.05 and A7 is 0.
       FormulaData DALDARA0_4111_Point = IF(IF(DALDARA0_415_Point==0, 0, MA(DALDARA0_411_Point,3) / DALDARA0_415_Point) >= 0, 1, 0);	
       DALDARA0_4111_Point.Name = "A1";
       FormulaData DALDARA0_4112_Point = IF(IF(DALDARA0_415_Point1 ==0, 0, MA(DALDARA0_411_Point, 6) / DALDARA0_415_Point1)>= 0, 1, 0);
       DALDARA0_4112_Point.Name = "A2";
       FormulaData DALDARA0_4113_Point = IF(IF(DALDARA0_415_Point2 ==0, 0, MA(DALDARA0_411_Point, 9) / DALDARA0_415_Point2)>= 0, 1, 0);
       DALDARA0_4113_Point.Name = "A3";
       FormulaData DALDARA0_4114_Point = IF(IF(DALDARA0_415_Point3 ==0, 0, MA(DALDARA0_411_Point,12) / DALDARA0_415_Point3)>= 0, 1, 0);
       DALDARA0_4114_Point.Name = "A4";
       FormulaData DALDARA0_4115_Point = IF(IF(DALDARA0_415_Point4 ==0, 0, MA(DALDARA0_411_Point,15) / DALDARA0_415_Point4)>= 0, 1, 0);
       DALDARA0_4115_Point.Name = "A5";
       FormulaData DALDARA0_4116_Point = IF(IF(DALDARA0_415_Point5 ==0, 0, MA(DALDARA0_411_Point,18) / DALDARA0_415_Point5)>= 0, 1, 0);
       DALDARA0_4116_Point.Name = "A6";
       FormulaData DALDARA0_4117_Point = IF(IF(DALDARA0_415_Point6 ==0, 0, MA(DALDARA0_411_Point,21) / DALDARA0_415_Point6)>= 0, 1, 0);
       DALDARA0_4117_Point.Name = "A7";
       FormulaData DALDARA0_4118_Point = IF(IF(DALDARA0_415_Point7 ==0, 0, MA(DALDARA0_411_Point,24) / DALDARA0_415_Point7)>= 0, 1, 0);
       DALDARA0_4118_Point.Name = "A8";
       FormulaData DALDARA0_4119_Point = IF(IF(DALDARA0_415_Point8 ==0, 0, MA(DALDARA0_411_Point,27) / DALDARA0_415_Point8)>= 0, 1, 0);
       DALDARA0_4119_Point.Name = "A9";
       FormulaData DALDARA0_41110_Point = IF(IF(DALDARA0_415_Point9 ==0, 0, MA(DALDARA0_411_Point,30) / DALDARA0_415_Point9)>= 0, 1, 0);
       DALDARA0_41110_Point.Name = "A10";
       FormulaData DALDARA0_41111_Point = IF(IF(DALDARA0_415_Point10==0, 0, MA(DALDARA0_411_Point,33) / DALDARA0_415_Point10)>=0, 1, 0);
       DALDARA0_41111_Point.Name = "A11";
       FormulaData DALDARA0_41112_Point = IF(IF(DALDARA0_415_Point11==0, 0, MA(DALDARA0_411_Point,36) / DALDARA0_415_Point11)>=0, 1, 0);
       DALDARA0_41112_Point.Name = "A12";
       FormulaData DALDARA0_41113_Point = IF(IF(DALDARA0_415_Point12==0, 0, MA(DALDARA0_411_Point,39) / DALDARA0_415_Point12)>=0, 1, 0);
       DALDARA0_41113_Point.Name = "A13";
       FormulaData DALDARA0_41114_Point = IF(IF(DALDARA0_415_Point13==0, 0, MA(DALDARA0_411_Point,42) / DALDARA0_415_Point13)>=0, 1, 0);
       DALDARA0_41114_Point.Name = "A14";
       FormulaData DALDARA0_41115_Point = IF(IF(DALDARA0_415_Point14==0, 0, MA(DALDARA0_411_Point,45) / DALDARA0_415_Point14)>=0, 1, 0);
       DALDARA0_41115_Point.Name = "A15";
       FormulaData DALDARA0_41116_Point = IF(IF(DALDARA0_415_Point15==0, 0, MA(DALDARA0_411_Point,48) / DALDARA0_415_Point15)>=0, 1, 0);
       DALDARA0_41116_Point.Name = "A16";
       FormulaData DALDARA0_41117_Point = IF(IF(DALDARA0_415_Point16==0, 0, MA(DALDARA0_411_Point,51) / DALDARA0_415_Point16)>=0, 1, 0);
       DALDARA0_41117_Point.Name = "A17";
       FormulaData DALDARA0_41118_Point = IF(IF(DALDARA0_415_Point17==0, 0, MA(DALDARA0_411_Point,54) / DALDARA0_415_Point17)>=0, 1, 0);
       DALDARA0_41118_Point.Name = "A18";
       FormulaData DALDARA0_41119_Point = IF(IF(DALDARA0_415_Point18==0, 0, MA(DALDARA0_411_Point,57) / DALDARA0_415_Point18)>=0, 1, 0);
       DALDARA0_41119_Point.Name = "A19";
       FormulaData DALDARA0_41120_Point = IF(IF(DALDARA0_415_Point19==0, 0, MA(DALDARA0_411_Point,60) / DALDARA0_415_Point19)>=0, 1, 0);
       DALDARA0_41120_Point.Name = "A20"; // Base of 60 for 20 values
        
       // Total counts how many of the twenty periods have non-negative money flow, so it runs from
       // 0 to 20. DALDARA 1 colours bars by whether Total fell from the previous bar; for example,
       // 14 at bar t-1 and 12 at bar t counts as falling.
       FormulaData DALDARA0_41168_Point = (DALDARA0_4111_Point + DALDARA0_4112_Point + DALDARA0_4113_Point + DALDARA0_4114_Point + DALDARA0_4115_Point + DALDARA0_4116_Point + DALDARA0_4117_Point + DALDARA0_4118_Point + DALDARA0_4119_Point + DALDARA0_41110_Point + DALDARA0_41111_Point + 
       DALDARA0_41112_Point + DALDARA0_41113_Point + DALDARA0_41114_Point + DALDARA0_41115_Point + DALDARA0_41116_Point + DALDARA0_41117_Point + DALDARA0_41118_Point + DALDARA0_41119_Point + DALDARA0_41120_Point);
       DALDARA0_41168_Point.Name = "Total";
       DALDARA0_41168_Point.SetAttrs("Width3,ColorBlack");
       FormulaData DALDARA0_41169_Point = MA(DALDARA0_41168_Point, 5);
       DALDARA0_41169_Point.Name = "TotalA";
       DALDARA0_41169_Point.SetAttrs("Width3,ColorRed");
       
// Chaikin Money Flow for Close > Close[1]
       FormulaData DALDARA0_41170_Point = CLOSE >= REF(CLOSE, 1);
       // Closeup uses >=, so a bar closing unchanged counts as up. CloseDn below uses strict <, so
       // any bar with a numeric prior close falls on exactly one side.
       DALDARA0_41170_Point.Name = "Closeup"; 
// CMF Close < Close[1]       
       FormulaData DALDARA0_41171_Point = CLOSE <  REF(CLOSE,  1);      
       DALDARA0_41171_Point.Name = "CloseDn"; 
// Chaikin Money Flow for Close > Close[1]       
       FormulaData DALDARA0_41172_Point = IF(DALDARA == 1 & DALDARA0_41168_Point<REF(DALDARA0_41168_Point, 1)&DALDARA0_41170_Point, STOCK,
        IF(DALDARA==2&DALDARA0_4111_Point==0&DALDARA0_41170_Point, STOCK, 
         IF(DALDARA==3&DALDARA0_4112_Point==0&DALDARA0_41170_Point, STOCK, 
         IF(DALDARA==4&DALDARA0_4113_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==5&DALDARA0_4114_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==6&DALDARA0_4115_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==7&DALDARA0_4116_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==8&DALDARA0_4117_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==9&DALDARA0_4118_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==10&DALDARA0_4119_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==11&DALDARA0_41110_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==12&DALDARA0_41111_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==13&DALDARA0_41112_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==14&DALDARA0_41113_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==15&DALDARA0_41114_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==16&DALDARA0_41115_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==17&DALDARA0_41116_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==18&DALDARA0_41117_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==19&DALDARA0_41118_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==20&DALDARA0_41119_Point==0&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==21&DALDARA0_41120_Point==0&DALDARA0_41170_Point, STOCK,
         NaN)))))))))))))))))))));
       // AA1 passes the bar data (STOCK) through on up closes when the selected signal is bearish;
       // in every other case it is NaN. The signal is Total falling for DALDARA 1, or flag
       // A(DALDARA-1) equal to 0 for DALDARA 2 to 21. So DALDARA 2 reads the 3-bar flag, 5 reads
       // A4 (the 12-bar flag) and 21 reads the 60-bar flag.
       DALDARA0_41172_Point.Name = "AA1";
       DALDARA0_41172_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");  


       // This is the same chain as AA1 but for down closes. The four chains AA1 to AA4 split every
       // bar by money-flow sign and close direction, so for a given DALDARA from 1 to 21 at most one
       // of them is non-NaN.
       FormulaData DALDARA0_41173_Point = IF(DALDARA==1&DALDARA0_41168_Point<REF(DALDARA0_41168_Point, 1)&DALDARA0_41171_Point, STOCK,
        IF(DALDARA==2&DALDARA0_4111_Point==0&DALDARA0_41171_Point, STOCK, 
         IF(DALDARA==3&DALDARA0_4112_Point==0&DALDARA0_41171_Point, STOCK, 
         IF(DALDARA==4&DALDARA0_4113_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==5&DALDARA0_4114_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==6&DALDARA0_4115_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==7&DALDARA0_4116_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==8&DALDARA0_4117_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==9&DALDARA0_4118_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==10&DALDARA0_4119_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==11&DALDARA0_41110_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==12&DALDARA0_41111_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==13&DALDARA0_41112_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==14&DALDARA0_41113_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==15&DALDARA0_41114_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==16&DALDARA0_41115_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==17&DALDARA0_41116_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==18&DALDARA0_41117_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==19&DALDARA0_41118_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==20&DALDARA0_41119_Point==0&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==21&DALDARA0_41120_Point==0&DALDARA0_41171_Point, STOCK,
         NaN)))))))))))))))))))));
       DALDARA0_41173_Point.Name = "AA2";
       // AA1 has a white body and AA2 a filled dark red one, both outlined dark red. Body fill
       // shows close direction, and outline colour shows the money-flow side; AA3 and AA4 repeat
       // this in blue.
       DALDARA0_41173_Point.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");  
       
//        Chaikin Money Flow Close > Close[1]
       FormulaData DALDARA0_41174_Point = IF(DALDARA==1&DALDARA0_41168_Point>=REF(DALDARA0_41168_Point, 1)&DALDARA0_41170_Point, STOCK,
        IF(DALDARA==2&DALDARA0_4111_Point==1&DALDARA0_41170_Point, STOCK, 
         IF(DALDARA==3&DALDARA0_4112_Point==1&DALDARA0_41170_Point, STOCK, 
         IF(DALDARA==4&DALDARA0_4113_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==5&DALDARA0_4114_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==6&DALDARA0_4115_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==7&DALDARA0_4116_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==8&DALDARA0_4117_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==9&DALDARA0_4118_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==10&DALDARA0_4119_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==11&DALDARA0_41110_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==12&DALDARA0_41111_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==13&DALDARA0_41112_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==14&DALDARA0_41113_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==15&DALDARA0_41114_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==16&DALDARA0_41115_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==17&DALDARA0_41116_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==18&DALDARA0_41117_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==19&DALDARA0_41118_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==20&DALDARA0_41119_Point==1&DALDARA0_41170_Point, STOCK,
         IF(DALDARA==21&DALDARA0_41120_Point==1&DALDARA0_41170_Point, STOCK,
         NaN)))))))))))))))))))));
       // AA3 is the bullish counterpart of AA1 on up closes. Its signal is Total at or above its
       // previous value for DALDARA 1, or the selected flag equal to 1 for DALDARA 2 to 21.
       DALDARA0_41174_Point.Name = "AA3";
       DALDARA0_41174_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");  
       
       // AA4 is the bullish signal on a down close, drawn with a solid blue body.
       FormulaData DALDARA0_41175_Point = IF(DALDARA==1&DALDARA0_41168_Point>=REF(DALDARA0_41168_Point, 1)&DALDARA0_41171_Point, STOCK,
        IF(DALDARA==2&DALDARA0_4111_Point==1&DALDARA0_41171_Point, STOCK, 
         IF(DALDARA==3&DALDARA0_4112_Point==1&DALDARA0_41171_Point, STOCK, 
         IF(DALDARA==4&DALDARA0_4113_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==5&DALDARA0_4114_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==6&DALDARA0_4115_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==7&DALDARA0_4116_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==8&DALDARA0_4117_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==9&DALDARA0_4118_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==10&DALDARA0_4119_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==11&DALDARA0_41110_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==12&DALDARA0_41111_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==13&DALDARA0_41112_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==14&DALDARA0_41113_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==15&DALDARA0_41114_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==16&DALDARA0_41115_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==17&DALDARA0_41116_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==18&DALDARA0_41117_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==19&DALDARA0_41118_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==20&DALDARA0_41119_Point==1&DALDARA0_41171_Point, STOCK,
         IF(DALDARA==21&DALDARA0_41120_Point==1&DALDARA0_41171_Point, STOCK,
         NaN)))))))))))))))))))));
       DALDARA0_41175_Point.Name = "AA4";
       DALDARA0_41175_Point.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");  
// Close < PLmn & Close >= Close[1]
       FormulaData DALDARA0_41176_Point = IF(DALDARA==22&CLOSE < A8&DALDARA0_41170_Point, STOCK, NaN);
       // DALDARA 22 ignores money flow and colours bars by where the close sits against the pivot
       // pair. AA5 and AA6 are the below-PLmn zone in red, split by close direction as before.
       // Example: DD 50, DD1 48 and a close of 47 on a down close select AA6.
       DALDARA0_41176_Point.Name = "AA5";
       DALDARA0_41176_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Close < PLmn & Close < Close[1]       
       FormulaData DALDARA0_41177_Point = IF(DALDARA==22&CLOSE < A8&DALDARA0_41171_Point, STOCK, NaN);
       DALDARA0_41177_Point.Name = "AA6";
       DALDARA0_41177_Point.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Close >= PLmx & Close >= Close[1]       
       FormulaData DALDARA0_41178_Point = IF(DALDARA==22&CLOSE >= A7&DALDARA0_41170_Point, STOCK, NaN);
       // AA7 and AA8 are the at-or-above-PLmx zone in blue. With the same pivots, a close of
       // exactly 50 lands here, not in the neutral zone.
       DALDARA0_41178_Point.Name = "AA7";
       DALDARA0_41178_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Close >= PLmx & Close < Close[1]       
       FormulaData DALDARA0_41179_Point = IF(DALDARA==22&CLOSE >= A7 &DALDARA0_41171_Point, STOCK, NaN);
       DALDARA0_41179_Point.Name = "AA8";
       DALDARA0_41179_Point.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Close > PLmn & Close < PLmx (Neutral Zone)       
       FormulaData DALDARA0_41180_Point = IF(DALDARA==22&CLOSE >= A8 &CLOSE < A7&DALDARA0_41170_Point, STOCK, NaN);
       // AA9 and AA10 are the gold middle zone, covering closes from PLmn up to just under PLmx. A
       // close of 49 with the pivots above lands here.
       DALDARA0_41180_Point.Name = "AA9"; 
       DALDARA0_41180_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
// Close > PLmn & Close < PLmx (Neutral Zone)       
       FormulaData DALDARA0_41181_Point = IF(DALDARA==22&CLOSE >= A8 &CLOSE < A7&DALDARA0_41171_Point, STOCK, NaN);
       DALDARA0_41181_Point.Name = "AA10";
       DALDARA0_41181_Point.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Close < MIN(Tenkan,Kijun) & Close >= Close[1]       
       FormulaData DALDARA0_41182_Point = IF(DALDARA==23&CLOSE < MIN(Tenkan,Kijun)&DALDARA0_41170_Point, STOCK, NaN);
       // DALDARA 23 repeats the three-zone scheme with the lower and upper of Tenkan and Kijun in
       // place of the pivots; these are the same values MnTK and MxTK hold. Example: Tenkan 102,
       // Kijun 100 and a close of 101 on an up close select AA15.
       DALDARA0_41182_Point.Name = "AA11";
       DALDARA0_41182_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Close < MIN(Tenkan,Kijun) & Close < Close[1]       
       FormulaData DALDARA0_41183_Point = IF(DALDARA==23&CLOSE < MIN(Tenkan,Kijun)&DALDARA0_41171_Point, STOCK, NaN);
       DALDARA0_41183_Point.Name = "AA12";
       DALDARA0_41183_Point.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Close >= MAX(Tenkan,Kijun) & Close >= Close[1]       
       FormulaData DALDARA0_41184_Point = IF(DALDARA==23&CLOSE >= MAX(Tenkan,Kijun)&DALDARA0_41170_Point, STOCK, NaN);
       DALDARA0_41184_Point.Name = "AA13";
       DALDARA0_41184_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Close >= MAX(Tenkan,Kijun) & Close < Close[1]      
       FormulaData DALDARA0_41185_Point = IF(DALDARA==23&CLOSE >= MAX(Tenkan,Kijun)&DALDARA0_41171_Point, STOCK, NaN);
       DALDARA0_41185_Point.Name = "AA14";
       DALDARA0_41185_Point.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Close between Tenkan and Kijun & Close >= Close[1]       
       FormulaData DALDARA0_41186_Point = IF(DALDARA==23&CLOSE >= MIN(Tenkan,Kijun)&CLOSE < MAX(Tenkan,Kijun)&DALDARA0_41170_Point, STOCK, NaN);
       // A close equal to the lower line counts as between, and a close equal to the upper line
       // counts as above, matching the >= and < tests of the DALDARA 22 zones.
       DALDARA0_41186_Point.Name = "AA15";
       DALDARA0_41186_Point.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
// Close between Tenkan and Kijun & Close < Close[1]       
       FormulaData DALDARA0_41187_Point = IF(DALDARA==23&CLOSE >= MIN(Tenkan,Kijun)&CLOSE < MAX(Tenkan,Kijun)&DALDARA0_41171_Point, STOCK, NaN);
       DALDARA0_41187_Point.Name = "AA16";
       DALDARA0_41187_Point.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// -------- Muted text display for Chaikin Money Flow ----------
       SETTEXTVISIBLE(DALDARA0_41172_Point, false);
       SETTEXTVISIBLE(DALDARA0_41173_Point, false);
       SETTEXTVISIBLE(DALDARA0_41174_Point, false);
       SETTEXTVISIBLE(DALDARA0_41175_Point, false);
       SETTEXTVISIBLE(DALDARA0_41176_Point, false);
       SETTEXTVISIBLE(DALDARA0_41177_Point, false);
       SETTEXTVISIBLE(DALDARA0_41178_Point, false);
       SETTEXTVISIBLE(DALDARA0_41179_Point, false);
       SETTEXTVISIBLE(DALDARA0_41180_Point, false);
       SETTEXTVISIBLE(DALDARA0_41181_Point, false);
       SETTEXTVISIBLE(DALDARA0_41182_Point, false);
       SETTEXTVISIBLE(DALDARA0_41183_Point, false);
       SETTEXTVISIBLE(DALDARA0_41184_Point, false);
       SETTEXTVISIBLE(DALDARA0_41185_Point, false);
       SETTEXTVISIBLE(DALDARA0_41186_Point, false);
       SETTEXTVISIBLE(DALDARA0_41187_Point, false);

            // The package lists the bands, the Ichimoku lines and fills, the DD and WD lines and
            // fills, then AA1 to AA16. MID, Base, TR, Total, the flags and the pivot pair feed
            // these series but are not in the package themselves.
            return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,
            A1,A2,A3,A4,A5,A6,DD, DD1, WD, A9, A10, DALDARA0_41172_Point, DALDARA0_41173_Point,
            DALDARA0_41174_Point,DALDARA0_41175_Point,DALDARA0_41176_Point,DALDARA0_41177_Point,DALDARA0_41178_Point,DALDARA0_41179_Point,DALDARA0_41180_Point,
            DALDARA0_41181_Point,DALDARA0_41182_Point,DALDARA0_41183_Point,DALDARA0_41184_Point,DALDARA0_41185_Point,DALDARA0_41186_Point,DALDARA0_41187_Point}, "");
        }


        /// <summary>
        /// Display name reported through LongName, separate from the class name.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }


        public override string Description { get { return ""; } }

    }

}

/*
 * Builds a chart indicator from one price and volume data provider. Run stores the provider,
 * derives every series as a whole-series expression, and returns a chosen subset as a
 * FormulaPackage for the host to draw. The output layers a shifted typical-price band set and a
 * seven-line volatility ladder. The ladder's side is picked by a score that ranks the close
 * against four Ichimoku lines. It also carries a short typical-price ribbon, twenty volume zone
 * oscillator flags and bar-colour series that the DALDARA setting switches between. Series are
 * built in order because later expressions take earlier ones as inputs, and the variable Total is
 * rebound midway from the ranking score to the oscillator count.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_VZO_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Settings read inside Run. The constructor registers a matching parameter for each one,
        /// and Run uses them as already holding the chosen values.
        /// </summary>
        public Double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Each AddParam call gives a name, a default, a minimum and a maximum as strings. For
        /// example, the band length BBN starts at 60 and may range from 10 to 100, and the two band
        /// multipliers default to 1 and 2.
        /// </summary>
        public DALDARA_HK_OB20_VZO_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {

            AddParam("BBN", "60","10","100");
            AddParam("Pz1", "1", ".8", "3");
		    AddParam("Pz2", "2", "1.8", "4");    
 
		    AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Chikou_Plt works as a switch: 0 leaves the trailing close series NaN on every bar,
            // and 1 fills it.
            AddParam("Chikou_Plt", "0","0","1");
 
                        // DALDARA accepts 0 to 23. Values 1–21 select the VZO-based colouring, 22 the
                        // price-line colouring and 23 the Tenkan/Kijun colouring.
                        AddParam("DALDARA", "2", "0","23");


        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, before any series below is derived.
            DataProvider = DP;
         
      // The mid line is the BBN-bar average of typical price (H+L+C)/3, taken from the previous
      // bar, so the current bar's prices do not move it.
      var BBmidln=REF(MA((H + L + C) / 3,BBN),1);  BBmidln.Name="MID"; BBmidln.SetAttrs("Width3,ColorBlue");// Mid Line
      // The band offsets use the population standard deviation of the close over BBN bars on the
      // current bar, unlike the shifted mid line. Example: mid 100, deviation 2, PZ1 1 and PZ2 2
      // give HL 102, LL 98, HL2 104 and LL2 96.
      var BBLn111=  BBmidln+PZ1*STDP(CLOSE,BBN);BBLn111.Name="HL"; BBLn111.SetAttrs("Width2,ColorBlack");// Line 1
      var BBLn222=  BBmidln - PZ1 * STDP(CLOSE,BBN); BBLn222.Name="LL"; BBLn222.SetAttrs("Width2,ColorBlack");// Line -1
      var BBLn333=  BBmidln+PZ2*STDP(CLOSE,BBN); BBLn333.Name="HL2"; BBLn333.SetAttrs("Width2,ColorBlack");// Line 2
      var BBLn444=  BBmidln - PZ2 * STDP(CLOSE,BBN); BBLn444.Name="LL2"; BBLn444.SetAttrs("Width2,ColorBlack");// Line -2

     // Text is switched off for the five band lines, and the lines themselves are still returned
     // below.
     SETTEXTVISIBLE(BBmidln, false);
     SETTEXTVISIBLE(BBLn111, false);
     SETTEXTVISIBLE(BBLn222, false);
     SETTEXTVISIBLE(BBLn333, false);
     SETTEXTVISIBLE(BBLn444, false);  
    

      // --- Ichimoku ---

//Tenkan = (Highest High (H) + Lowest Low (L)) / 2, lag_period = "9"
var ITenkan =((HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2);ITenkan.Name="Tenkan";  ITenkan.SetAttrs("ColorCyan"); // Fast
// Kijun = (Highest High (H) + Lowest Low (L)) / 2, lag_period = "26"
var IKijun =((HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2);IKijun.Name="Kijun"; IKijun.SetAttrs("ColorMagenta"); //Slow

// With CHIKOU_PLT at 0 every bar is NaN. Otherwise the close KIJUNPERIOD bars away is read through
// a negative REF offset.
var IChiku = IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD  ));IChiku.Name="Chikou"; IChiku.SetAttrs("ColorBlack"); //Trailing Line/Close Shifted back KP Periods

// Senkou A = (Tenkan + Kijun) / 2, shifted by KijunPeriod
var ISenLine= REF(((ITenkan+IKijun)/2),KIJUNPERIOD);ISenLine.Name="SenkouA"; ISenLine.SetAttrs("colorBlue");
// Senkou B = (Highest High (H) + Lowest Low (L)) / 2 over 2 * KijunPeriod, shifted by KijunPeriod
var ISenPct= REF(((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2),KIJUNPERIOD);ISenPct.Name="SenkouB"; ISenPct.SetAttrs("Colorred");

// Lower and upper edges of the Tenkan/Kijun band. Only the DALDARA 23 colouring reads them.
var mnTK = MIN(ITenkan, IKijun);mnTK.Name="MnTK";
var mxTK = MAX(ITenkan, IKijun);mxTK.Name="MxTK";
(ITenkan >= IKijun).Name="BLTK";
(ITenkan < IKijun).Name="BRTK";


 // The five series ranked below are SMA1 close, SMA2 Tenkan, SMA3 Kijun, SMA4 Senkou A and SMA5
 // Senkou B.
 var SMA1= CLOSE;
 var SMA2= ITenkan.Clone();
 var SMA3= IKijun.Clone();
 var SMA4= ISenLine.Clone();
 var SMA5= ISenPct.Clone();
 SMA1.Name="SMA1";
 SMA2.Name="SMA2";
 SMA3.Name="SMA3";
 SMA4.Name="SMA4";
 SMA5.Name="SMA5";


 // Each condition tests one strict ordering of the five series and yields its score, or 0 when the
 // ordering fails. The full bullish stack, close > Tenkan > Kijun > Senkou A > Senkou B, scores
 // 10. For example, 105, 104, 103, 102, 101 gives P10 = 10.
 var i10a= IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5 , 10,0);i10a.Name="P10";
 // Each nine-point ordering differs from the full stack by one swap of neighbours. Here Senkou B
 // sits above Senkou A; the others swap Tenkan/Kijun, close/Tenkan and Kijun/Senkou A.
 var i9a= IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 , 9,0);i9a.Name="Con9A";
 var i9b= IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 , 9,0);i9b.Name="Con9B";
 var i9c= IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 , 9,0);i9c.Name="Con9C";
 var i9d= IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 , 9,0);i9d.Name="Con9D";
 // Two different strict orderings cannot both hold on one bar, so at most one distinct condition
 // in a group fires. Because every test uses strict >, a bar where any two series are equal
 // matches none of them.
 var i9 = i9a+i9b+i9c+i9d;i9.Name="P9";

 // Each eight-point ordering is two separate neighbour swaps away from the full stack. For
 // example, close > Kijun > Tenkan > Senkou B > Senkou A swaps both pairs.
 var i8a= IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 , 8,0);i8a.Name="Con8A";
 var i8b= IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 , 8,0);i8b.Name="Con8B";
 var i8c= IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 , 8,0);i8c.Name="Con8C";
 var i8 = i8a+i8b+i8c;i8.Name="P8";


 var i7a= IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 , 7,0);i7a.Name="Con7A";
 var i7b= IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 , 7,0);i7b.Name="Con7B";
 var i7c= IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 , 7,0);i7c.Name="Con7C";
 var i7d= IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 , 7,0);i7d.Name="Con7D";
 var i7e= IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 , 7,0);i7e.Name="Con7E";
 var i7f= IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 , 7,0);i7f.Name="Con7F";
 var i7 = i7a+i7b+i7c+i7d+i7e+i7f;i7.Name="P7";


 var i6a= IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 , 6,0);i6a.Name="Con6A";
 var i6b= IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 , 6,0);i6b.Name="Con6B";
 var i6c= IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 , 6,0);i6c.Name="Con6C";
 var i6d= IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 , 6,0);i6d.Name="Con6D";
 var i6e= IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 , 6,0);i6e.Name="Con6E";
 var i6f= IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 , 6,0);i6f.Name="Con6F";
 var i6g= IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 , 6,0);i6g.Name="Con6G";
 var i6= i6a+i6b+i6c+i6d+i6e+i6f+i6g;i6.Name="P6";


 var i5a= IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 , 5,0);i5a.Name="Con5A";
 var i5b= IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 , 5,0);i5b.Name="Con5B";
 var i5c= IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3 , 5,0);i5c.Name="Con5C";
 var i5d= IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 , 5,0);i5d.Name="Con5D";
 var i5e= IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 , 5,0);i5e.Name="Con5E";
 var i5f= IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5 , 5,0);i5f.Name="Con5F";
 var i5= i5a+i5b+i5c+i5d+i5e+i5f;i5.Name="P5";


 var i4a= IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 , 4,0);i4a.Name="Con4A";
 var i4b= IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 , 4,0);i4b.Name="Con4B";
 var i4c= IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 , 4,0);i4c.Name="Con4C";
 var i4d= IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 , 4,0);i4d.Name="Con4D";
 var i4= i4a+i4b+i4c+i4d;i4.Name="P4";


 var i3a= IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 , 3,0);i3a.Name="Con3A";
 var i3b= IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 , 3,0);i3b.Name="Con3B";
 var i3c= IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 , 3,0);i3c.Name="Con3C";
 var i3d= IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 , 3,0);i3d.Name="Con3D";
 var i3e= IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 , 3,0);i3e.Name="Con3E";
 var i3f= IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 , 3,0);i3f.Name="Con3F";
 var i3g= IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 , 3,0);i3g.Name="Con3G";
 var i3h= IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 , 3,0);i3h.Name="Con3H";
 var i3i= IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 , 3,0);i3i.Name="Con3I";
 var i3j= IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 , 3,0);i3j.Name="Con3J";
 var i3= i3a+i3b+i3c+i3d+i3e+i3f+i3g+i3h+i3i+i3j;i3.Name="P3";


 var i2a= IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 , 2,0);i2a.Name="Con2A";
 var i2b= IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 , 2,0);i2b.Name="Con2B";
 var i2c= IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 , 2,0);i2c.Name="Con2C";
 var i2d= IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 , 2,0);i2d.Name="Con2D";
 var i2e= IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 , 2,0);i2e.Name="Con2E";
 var i2f= IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 , 2,0);i2f.Name="Con2F";
 var i2= i2a+i2b+i2c+i2d+i2e+i2f;i2.Name="P2";


 var i1a= IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 , 1,0);i1a.Name="Con1A";
 var i1b= IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 , 1,0);i1b.Name="Con1B";
 var i1c= IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 , 1,0);i1c.Name="Con1C";
 var i1d= IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 , 1,0);i1d.Name="Con1D";
 var i1e= IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 , 1,0);i1e.Name="Con1E";
 var i1f= IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 , 1,0);i1f.Name="Con1F";
 var i1g= IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 , 1,0);i1g.Name="Con1G";
 var i1h= IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 , 1,0);i1h.Name="Con1H";
 var i1i= IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 , 1,0);i1i.Name="Con1I";
 var i1j= IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 , 1,0);i1j.Name="Con1J";
 var i1= i1a+i1b+i1c+i1d+i1e+i1f+i1g+i1h+i1i+i1j;i1.Name="P1";


 // Negative groups follow the same scheme with scores from -1 down to -10. The -10 case is the
 // fully reversed stack, Senkou B > Senkou A > Kijun > Tenkan > close.
 var im1a= IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 , -1,0);im1a.Name="ConM1A";
 var im1b= IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 , -1,0);im1b.Name="ConM1B";
 var im1c= IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 , -1,0);im1c.Name="ConM1C";
 var im1d= IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 , -1,0);im1d.Name="ConM1D";
 var im1e= IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 , -1,0);im1e.Name="ConM1E";
 var im1f= IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 , -1,0);im1f.Name="ConM1F";
 var im1g= IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 , -1,0);im1g.Name="ConM1G";
 var im1h= IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 , -1,0);im1h.Name="ConM1H";
 var im1i= IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 , -1,0);im1i.Name="ConM1I";
 var im1j= IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 , -1,0);im1j.Name="ConM1J";
 var im1= im1a+im1b+im1c+im1d+im1e+im1f+im1g+im1h+im1i+im1j;im1.Name="M1";


 var im2a= IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 , -2,0);im2a.Name="ConM2A";
 var im2b= IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 , -2,0);im2b.Name="ConM2B";
 var im2c= IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 , -2,0);im2c.Name="ConM2C";
 var im2d= IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 , -2,0);im2d.Name="ConM2D";
 var im2e= IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 , -2,0);im2e.Name="ConM2E";
 var im2f= IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 , -2,0);im2f.Name="ConM2F";
 var im2= im2a+im2b+im2c+im2d+im2e+im2f;im2.Name="M2";


 var im3a= IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 , -3,0);im3a.Name="ConM3A";
 var im3b= IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 , -3,0);im3b.Name="ConM3B";
 var im3c= IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 , -3,0);im3c.Name="ConM3C";
 var im3d= IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 , -3,0);im3d.Name="ConM3D";
 var im3e= IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 , -3,0);im3e.Name="ConM3E";
 var im3f= IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 , -3,0);im3f.Name="ConM3F";
 var im3g= IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 , -3,0);im3g.Name="ConM3G";
 var im3h= IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 , -3,0);im3h.Name="ConM3H";
 var im3i= IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 , -3,0);im3i.Name="ConM3I";
 var im3j= IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 , -3,0);im3j.Name="ConM3J";
 var im3= im3a+im3b+im3c+im3d+im3e+im3f+im3g+im3h+im3i+im3j;im3.Name="M3";


 var im4a= IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 , -4,0);im4a.Name="ConM4A";
 var im4b= IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 , -4,0);im4b.Name="ConM4B";
 var im4c= IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 , -4,0);im4c.Name="ConM4C";
 var im4d= IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 , -4,0);im4d.Name="ConM4D";
 var im4= im4a+im4b+im4c+im4d;im4.Name="M4";


 var im5a= IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 , -5,0);im5a.Name="ConM5A";
 var im5b= IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 , -5,0);im5b.Name="ConM5B";
 var im5c= IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 , -5,0);im5c.Name="ConM5C";
 var im5d= IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 , -5,0);im5d.Name="ConM5D";
 var im5e= IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3 , -5,0);im5e.Name="ConM5E";
 var im5f= IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1 , -5,0);im5f.Name="ConM5F";
 var im5= im5a+im5b+im5c+im5d+im5e+im5f;im5.Name="M5";


 var im6a= IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 , -6,0);im6a.Name="ConM6A";
 var im6b= IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 , -6,0);im6b.Name="ConM6B";
 var im6c= IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 , -6,0);im6c.Name="ConM6C";
 var im6d= IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 , -6,0);im6d.Name="ConM6D";
 var im6e= IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 , -6,0);im6e.Name="ConM6E";
 var im6f= IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 , -6,0);im6f.Name="ConM6F";
 var im6g= IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 , -6,0);im6g.Name="ConM6G";
 var im6= im6a+im6b+im6c+im6d+im6e+im6f+im6g;im6.Name="M6";


 var im7a= IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 , -7,0);im7a.Name="ConM7A";
 var im7b= IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 , -7,0);im7b.Name="ConM7B";
 var im7c= IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 , -7,0);im7c.Name="ConM7C";
 var im7d= IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 , -7,0);im7d.Name="ConM7D";
 var im7e= IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 , -7,0);im7e.Name="ConM7E";
 var im7f= IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 , -7,0);im7f.Name="ConM7F";
 var im7= im7a+im7b+im7c+im7d+im7e+im7f;im7.Name="M7";


 var im8a= IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 , -8,0);im8a.Name="ConM8A";
 var im8b= IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 , -8,0);im8b.Name="ConM8B";
 var im8c= IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 , -8,0);im8c.Name="ConM8C";
 var im8= im8a+im8b+im8c;im8.Name="M8";


 var im9a= IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 , -9,0);im9a.Name="ConM9A";
 var im9b= IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 , -9,0);im9b.Name="ConM9B";
 var im9c= IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 , -9,0);im9c.Name="ConM9C";
 var im9d= IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 , -9,0);im9d.Name="ConM9D";
 var im9= im9a+im9b+im9c+im9d;im9.Name="M9";


 // Example: close 101, Tenkan 102, Kijun 103, Senkou A 104 and Senkou B 105 give M10 = -10.
 var im10= IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1 , -10,0);im10.Name="M10";

 // Total adds every group, so it carries the score of the ordering that holds on the bar and 0 if
 // no listed ordering holds. With the full-stack example it is 10.
 var Total = i10a+i9+i8+i7+i6+i5+i4+i3+i2+i1+im10+im9+im8+im7+im6+im5+im4+im3+im2+im1; Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
 var Btotal = REF(Total,1); Btotal.Name="RT";Btotal.SetAttrs("width2,ColorBlue");
 // For each bar, the two-bar range is the highest high minus the lowest low over that bar and the
 // one before. AVTR averages that range over 20 bars, and SD is the standard deviation of the same
 // range over 20 bars.
 var ATR=MA(HHV(H,2)-LLV(L,2),20);ATR.Name="AVTR";
 var SD=STD(HHV(H,2)-LLV(L,2),20);SD.Name="SD";
 // Long-side levels take the 20-bar highest of high minus AVTR with an SD offset. Short-side
 // levels take the 20-bar lowest of low plus AVTR. Level 7 lies furthest from price and level 1
 // nearest. Example with constant high 110, low 100, AVTR 4 and SD 1: BLV7 103, BLV4 106 and BLV1
 // 109; BrV7 107, BrV4 104 and BrV1 101.
 var BLV7=HHV(H-ATR-3*SD,20);BLV7.Name="BLV7";
 var BrV7=LLV(L+ATR+3*SD,20);BrV7.Name="BrV7";
 var BLV6=HHV(H-ATR-2*SD,20);BLV6.Name="BLV6";
 var BrV6=LLV(L+ATR+2*SD,20);BrV6.Name="BrV6";
 var BLV5=HHV(H-ATR-SD,20);BLV5.Name="BLV5";
 var BrV5=LLV(L+ATR+SD,20);BrV5.Name="BrV5";
 var BLV4=HHV(H-ATR,20);BLV4.Name="BLV4";
 var BrV4=LLV(L+ATR,20);BrV4.Name="BrV4";
 var BLV3=HHV(H-ATR+SD,20);BLV3.Name="BLV3";
 var BrV3=LLV(L+ATR-SD,20);BrV3.Name="BrV3";
 var BLV2=HHV(H-ATR+2*SD,20);BLV2.Name="BLV2";
 var BrV2=LLV(L+ATR-2*SD,20);BrV2.Name="BrV2";
 var BLV1=HHV(H-ATR+3*SD,20);BLV1.Name="BLV1";
 var BrV1=LLV(L+ATR-3*SD,20);BrV1.Name="BrV1";



 // A ranking score of 0 or more selects the long-side level, and a negative score selects the
 // short side. These IF calls receive the ranking-score series, so rebinding the Total variable to
 // the VZO count further down does not change them.
 var vmx= IF(Total>=0, BLV7,BrV7);vmx.Name="Val7";vmx.SetAttrs("ColorBlack");
 var vlo= IF(Total>=0, BLV6,BrV6);vlo.Name="Val6";vlo.SetAttrs("ColorBlue");
 var vcc= IF(Total>=0, BLV5,BrV5);vcc.Name="Val5";vcc.SetAttrs("ColorCyan");
 var vop= IF(Total>=0, BLV4,BrV4);vop.Name="Val4";vop.SetAttrs("ColorRed");
 var vlo2=IF(Total>=0, BLV3,BrV3);vlo2.Name="Val3";vlo2.SetAttrs("ColorGreen");
 var vcc2=IF(Total>=0, BLV2,BrV2);vcc2.Name="Val2";vcc2.SetAttrs("ColorLime");
 var vop2=IF(Total>=0, BLV1,BrV1);vop2.Name="Val1";vop2.SetAttrs("ColorGold");

 // The six fills shade the gaps between neighbouring Val lines, from Val1/Val2 out to Val6/Val7.
 // The first argument, 1, makes the fill condition hold on every bar.
 var r=FILLRGN(1,vop2,vcc2);r.SetAttrs("Brush#45FFD700");
 var g=FILLRGN(1,vcc2,vlo2);g.SetAttrs("Brush#55ADFF2F"); 
 var b=FILLRGN(1,vlo2,vop); b.SetAttrs("Brush#35008000");
 var p=FILLRGN(1,vop,vcc);   p.SetAttrs("Brush#30FF0000");
 var o=FILLRGN(1,vcc,vlo);  o.SetAttrs("Brush#2000FFFF");
 var rr=FILLRGN(1,vlo,vmx); rr.SetAttrs("Brush#30D3D3D3");

      
    SETTEXTVISIBLE(vmx, false);
    SETTEXTVISIBLE(vlo, false);
    SETTEXTVISIBLE(vcc, false);
    SETTEXTVISIBLE(vop, false);
    SETTEXTVISIBLE(vlo2, false);
    SETTEXTVISIBLE(vcc2, false);
    SETTEXTVISIBLE(vop2, false);



// Plot 3  Price line
var DD=REF(MA((H+L+C)/3,3),1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
// DD1 is DD one bar earlier, so comparing DD with DD1 shows whether the shifted three-bar average
// rose or fell.
var DD1=REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");

// A slower 15-bar typical-price average, also taken from the previous bar.
var WD=REF(MA((H+L+C)/3,15),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");

// Upper and lower edges of the DD/DD1 ribbon, read only by the DALDARA 22 colouring. Example: DD
// 101 and DD1 99 give PLmx 101 and PLmn 99.
var PLmx = MAX(DD,DD1);PLmx.Name="PLmx";
var PLmn = MIN(DD,DD1); PLmn.Name="PLmn";

    SETTEXTVISIBLE(DD, false);
    SETTEXTVISIBLE(DD1, false);
    SETTEXTVISIBLE(WD, false);


 //Plot4  Price line fill
  var dn1 = FILLRGN((DD > DD1), DD, DD1);dn1.SetAttrs("Brush#5000FF00");
  // The two fills shade the ribbon by direction. Where DD equals DD1, neither condition holds and
  // nothing is filled.
  var up2 = FILLRGN((DD < DD1), DD, DD1);up2.SetAttrs("Brush#80008000");



// Plot 5  Volume zone oscillators
         var R=IF(C>REF(C,1),V,-V); R.Name="R";
		 // R carries the bar's volume as a positive value when the close is above the previous
		 // close and as a negative value otherwise, so an unchanged close counts as negative. Each
		 // VZO divides an EMA of R by an EMA of volume over the same period, 3 to 60 in steps of
		 // 3. Since the size of R equals V, the result stays between -100 and 100 for non-negative
		 // volume. It reaches 100 only when every weighted bar closed up.
		 var VZO1=100*(EMA(R,3)/EMA(V,3)); VZO1.Name="VZO1";
		 var VZO2=100*(EMA(R,6)/EMA(V,6)); VZO2.Name="VZO2";
		 var VZO3=100*(EMA(R,9)/EMA(V,9)); VZO3.Name="VZO3";
		 var VZO4=100*(EMA(R,12)/EMA(V,12)); VZO4.Name="VZO4";
		 var VZO5=100*(EMA(R,15)/EMA(V,15)); VZO5.Name="VZO5";
		 var VZO6=100*(EMA(R,18)/EMA(V,18)); VZO6.Name="VZO6";
		 var VZO7=100*(EMA(R,21)/EMA(V,21)); VZO7.Name="VZO7";
		 var VZO8=100*(EMA(R,24)/EMA(V,24)); VZO8.Name="VZO8";
		 var VZO9=100*(EMA(R,27)/EMA(V,27)); VZO9.Name="VZO9";
		 var VZO10=100*(EMA(R,30)/EMA(V,30)); VZO10.Name="VZO10";
         var VZO11=100*(EMA(R,33)/EMA(V,33)); VZO11.Name="VZO11";
		 var VZO12=100*(EMA(R,36)/EMA(V,36)); VZO12.Name="VZO12";
		 var VZO13=100*(EMA(R,39)/EMA(V,39)); VZO13.Name="VZO13";
		 var VZO14=100*(EMA(R,42)/EMA(V,42)); VZO14.Name="VZO14";
		 var VZO15=100*(EMA(R,45)/EMA(V,45)); VZO15.Name="VZO15";
		 var VZO16=100*(EMA(R,48)/EMA(V,48)); VZO16.Name="VZO16";
		 var VZO17=100*(EMA(R,51)/EMA(V,51)); VZO17.Name="VZO17";
		 var VZO18=100*(EMA(R,54)/EMA(V,54)); VZO18.Name="VZO18";
		 var VZO19=100*(EMA(R,57)/EMA(V,57)); VZO19.Name="VZO19";
		 var VZO20=100*(EMA(R,60)/EMA(V,60)); VZO20.Name="VZO20";

// Each flag is 1 when its oscillator is zero or above and 0 when it is below. The flags drive the
// DALDARA 2 to 21 colouring and are also returned as series.
var VZO1a= IF(VZO1>=0,1,0); VZO1a.Name="A1";
var VZO2a= IF(VZO2>=0,1,0); VZO2a.Name="A2";
var VZO3a= IF(VZO3>=0,1,0); VZO3a.Name="A3";
var VZO4a= IF(VZO4>=0,1,0); VZO4a.Name="A4";
var VZO5a= IF(VZO5>=0,1,0); VZO5a.Name="A5";
var VZO6a= IF(VZO6>=0,1,0); VZO6a.Name="A6";
var VZO7a= IF(VZO7>=0,1,0); VZO7a.Name="A7";
var VZO8a= IF(VZO8>=0,1,0); VZO8a.Name="A8";
var VZO9a= IF(VZO9>=0,1,0); VZO9a.Name="A9";
var VZO10a= IF(VZO10>=0,1,0); VZO10a.Name="A10";
var VZO11a= IF(VZO11>=0,1,0); VZO11a.Name="A11";
var VZO12a= IF(VZO12>=0,1,0); VZO12a.Name="A12";
var VZO13a= IF(VZO13>=0,1,0); VZO13a.Name="A13";
var VZO14a= IF(VZO14>=0,1,0); VZO14a.Name="A14";
var VZO15a= IF(VZO15>=0,1,0); VZO15a.Name="A15";
var VZO16a= IF(VZO16>=0,1,0); VZO16a.Name="A16";
var VZO17a= IF(VZO17>=0,1,0); VZO17a.Name="A17";
var VZO18a= IF(VZO18>=0,1,0); VZO18a.Name="A18";
var VZO19a= IF(VZO19>=0,1,0); VZO19a.Name="A19";
var VZO20a= IF(VZO20>=0,1,0); VZO20a.Name="A20";

// Count of non-negative VZO values (Max 20, Min 0)


  Total = (VZO1a+ VZO2a+ VZO3a+ VZO4a+ VZO5a+ VZO6a+ VZO7a+ VZO8a+ VZO9a+ VZO10a+VZO11a+ VZO12a+ VZO13a+ VZO14a+ VZO15a+ VZO16a+ VZO17a+ VZO18a+ VZO19a+ VZO20a);Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");

// From the reassignment just above, Total is the count of non-negative oscillators, from 0 to 20,
// not the ranking score. DALDARA 1 compares this count with its value on the previous bar.
var TtlA= MA(Total,5);TtlA.Name="TotalA";TtlA.SetAttrs("Width3,ColorRed");

// Bar colour change
var Closeup=CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup"; // Declare bar close is not lower than previous bar
var CloseDn=CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";   // Declare bar close is lower than previous bar


    // DALDARA chooses the colouring rule. A value of 1 compares the VZO count with the previous bar. A
    // value of n from 2 to 21 tests the sign of VZO(n-1), whose EMA period is 3*(n-1); for
    // example, DALDARA 5 uses VZO4 with period 12. Any other DALDARA, including 0, falls through to NaN
    // and leaves bars uncoloured by this series. This series covers a falling or negative reading
    // with an up close.
    var plt2= IF(DALDARA==1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & VZO1a==0 & Closeup , STOCK, IF(DALDARA==3 & VZO2a==0 & Closeup , STOCK, IF(DALDARA==4 & VZO3a==0 & Closeup , STOCK, IF(DALDARA==5 & VZO4a==0 & Closeup , STOCK, IF(DALDARA==6 & VZO5a==0 & Closeup , STOCK, IF(DALDARA==7 & VZO6a==0 & Closeup , STOCK, IF(DALDARA==8 & VZO7a==0 & Closeup , STOCK, IF(DALDARA==9 & VZO8a==0 & Closeup , STOCK, IF(DALDARA==10 & VZO9a==0 & Closeup , STOCK, IF(DALDARA==11 & VZO10a==0 & Closeup , STOCK, IF(DALDARA==12 & VZO11a==0 & Closeup , STOCK, IF(DALDARA==13 & VZO12a==0 & Closeup , STOCK, IF(DALDARA==14 & VZO13a==0 & Closeup , STOCK, IF(DALDARA==15 & VZO14a==0 & Closeup , STOCK, IF(DALDARA==16 & VZO15a==0 & Closeup , STOCK, IF(DALDARA==17 & VZO16a==0 & Closeup , STOCK, IF(DALDARA==18 & VZO17a==0 & Closeup , STOCK, IF(DALDARA==19 & VZO18a==0 & Closeup , STOCK, IF(DALDARA==20 & VZO19a==0 & Closeup , STOCK, IF(DALDARA==21 & VZO20a==0 & Closeup , STOCK,double.NaN ))))) ))))) ))))) ))))) );plt2.Name="AA1";plt2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

  // This is the AA1 selection for a down close. For any DALDARA from 1 to 21, the four series AA1
  // to AA4 give at most one STOCK value per bar. They give exactly one where every input has a
  // value, because the count tests, the flag tests and the close tests are each complementary.
  var plt3= IF(DALDARA==1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & VZO1a==0 & CloseDn , STOCK, IF(DALDARA==3 & VZO2a==0 & CloseDn , STOCK, IF(DALDARA==4 & VZO3a==0 & CloseDn , STOCK, IF(DALDARA==5 & VZO4a==0 & CloseDn , STOCK, IF(DALDARA==6 & VZO5a==0 & CloseDn , STOCK, IF(DALDARA==7 & VZO6a==0 & CloseDn , STOCK, IF(DALDARA==8 & VZO7a==0 & CloseDn , STOCK, IF(DALDARA==9 & VZO8a==0 & CloseDn , STOCK, IF(DALDARA==10 & VZO9a==0 & CloseDn , STOCK, IF(DALDARA==11 & VZO10a==0 & CloseDn , STOCK, IF(DALDARA==12 & VZO11a==0 & CloseDn , STOCK, IF(DALDARA==13 & VZO12a==0 & CloseDn , STOCK, IF(DALDARA==14 & VZO13a==0 & CloseDn , STOCK, IF(DALDARA==15 & VZO14a==0 & CloseDn , STOCK, IF(DALDARA==16 & VZO15a==0 & CloseDn , STOCK, IF(DALDARA==17 & VZO16a==0 & CloseDn , STOCK, IF(DALDARA==18 & VZO17a==0 & CloseDn , STOCK, IF(DALDARA==19 & VZO18a==0 & CloseDn , STOCK, IF(DALDARA==20 & VZO19a==0 & CloseDn , STOCK, IF(DALDARA==21 & VZO20a==0 & CloseDn , STOCK,double.NaN ))))) ))))) ))))) ))))) );plt3.Name="AA2";plt3.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

  // Covers a rising-or-equal count, or a non-negative oscillator, with an up close; an unchanged
  // count is treated as rising. Example with DALDARA 1: a count of 15 after 15 with an up close
  // lands here, while 14 after 15 lands in AA1.
  var plt4= IF(DALDARA==1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA==2 & VZO1a==1 & Closeup , STOCK, IF(DALDARA==3 & VZO2a==1 & Closeup , STOCK, IF(DALDARA==4 & VZO3a==1 & Closeup , STOCK, IF(DALDARA==5 & VZO4a==1 & Closeup , STOCK, IF(DALDARA==6 & VZO5a==1 & Closeup , STOCK, IF(DALDARA==7 & VZO6a==1 & Closeup , STOCK, IF(DALDARA==8 & VZO7a==1 & Closeup , STOCK, IF(DALDARA==9 & VZO8a==1 & Closeup , STOCK, IF(DALDARA==10 & VZO9a==1 & Closeup , STOCK, IF(DALDARA==11 & VZO10a==1 & Closeup , STOCK, IF(DALDARA==12 & VZO11a==1 & Closeup , STOCK, IF(DALDARA==13 & VZO12a==1 & Closeup , STOCK, IF(DALDARA==14 & VZO13a==1 & Closeup , STOCK, IF(DALDARA==15 & VZO14a==1 & Closeup , STOCK, IF(DALDARA==16 & VZO15a==1 & Closeup , STOCK, IF(DALDARA==17 & VZO16a==1 & Closeup , STOCK, IF(DALDARA==18 & VZO17a==1 & Closeup , STOCK, IF(DALDARA==19 & VZO18a==1 & Closeup , STOCK, IF(DALDARA==20 & VZO19a==1 & Closeup , STOCK, IF(DALDARA==21 & VZO20a==1 & Closeup , STOCK,double.NaN ))))) ))))) ))))) ))))) );plt4.Name="AA3"; plt4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

  // Covers a rising-or-equal count, or a non-negative oscillator, with a down close. Down-close
  // series use a filled brush in the line colour, while the up-close series use a white brush.
  var plt5= IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA==2 & VZO1a==1 & CloseDn , STOCK, IF(DALDARA==3 & VZO2a==1 & CloseDn , STOCK, IF(DALDARA==4 & VZO3a==1 & CloseDn , STOCK, IF(DALDARA==5 & VZO4a==1 & CloseDn , STOCK, IF(DALDARA==6 & VZO5a==1 & CloseDn , STOCK, IF(DALDARA==7 & VZO6a==1 & CloseDn , STOCK, IF(DALDARA==8 & VZO7a==1 & CloseDn , STOCK, IF(DALDARA==9 & VZO8a==1 & CloseDn , STOCK, IF(DALDARA==10 & VZO9a==1 & CloseDn , STOCK, IF(DALDARA==11 & VZO10a==1 & CloseDn , STOCK, IF(DALDARA==12 & VZO11a==1 & CloseDn , STOCK, IF(DALDARA==13 & VZO12a==1 & CloseDn , STOCK, IF(DALDARA==14 & VZO13a==1 & CloseDn , STOCK, IF(DALDARA==15 & VZO14a==1 & CloseDn , STOCK, IF(DALDARA==16 & VZO15a==1 & CloseDn , STOCK, IF(DALDARA==17 & VZO16a==1 & CloseDn , STOCK, IF(DALDARA==18 & VZO17a==1 & CloseDn , STOCK, IF(DALDARA==19 & VZO18a==1 & CloseDn , STOCK, IF(DALDARA==20 & VZO19a==1 & CloseDn , STOCK, IF(DALDARA==21 & VZO20a==1 & CloseDn , STOCK,double.NaN ))))) ))))) ))))) ))))) );plt5.Name="AA4"; plt5.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

  // With DALDARA 22, bars are coloured by the close's position against the DD/DD1 ribbon: below PLmn
  // is red, at or above PLmx is blue, and between (or on PLmn) is gold.
  var plt6= IF(DALDARA==22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);plt6.Name="AA5";plt6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
  // Down-close partner of AA5: the same red zone below PLmn, drawn with a filled red brush.
  var plt7= IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);plt7.Name="AA6";plt7.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

  // At or above the ribbon top PLmx. With DD 101 and DD1 99, a close of 101 is blue, 100 is gold
  // and 98 is red.
  var plt8= IF(DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);plt8.Name="AA7";plt8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
  var plt9= IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);plt9.Name="AA8";plt9.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

 // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, a close at that value
 // counts as above.
 var pltA= IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);pltA.Name="AA9";pltA.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
 var pltB= IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);pltB.Name="AA10";pltB.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


  // DALDARA 23 applies the same three-way split to the band between Tenkan and Kijun (mnTK/mxTK), with
  // the same handling of a close that lands exactly on an edge.
  var pltC= IF(DALDARA==23 & CLOSE < mnTK & Closeup, STOCK, double.NaN);pltC.Name="AA11";pltC.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
  // Unlike PLmn and PLmx, mnTK and mxTK come from unshifted Tenkan and Kijun values. Example:
  // Tenkan 50 and Kijun 48 give mnTK 48 and mxTK 50, so a close of 47 is red, 49 is gold and 50 is
  // blue.
  var pltD= IF(DALDARA==23 & CLOSE < mnTK & CloseDn, STOCK, double.NaN);pltD.Name="AA12";pltD.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

  var pltE= IF(DALDARA==23 & CLOSE >= mxTK & Closeup, STOCK, double.NaN);pltE.Name="AA13";pltE.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
  var pltF= IF(DALDARA==23 & CLOSE >= mxTK & CloseDn, STOCK, double.NaN);pltF.Name="AA14";pltF.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

 // These are gold bars inside the Tenkan/Kijun band. When Tenkan equals Kijun the band is empty,
 // and every close falls into red or blue.
 var pltG= IF(DALDARA==23 & CLOSE >= mnTK & CLOSE < mxTK & Closeup, STOCK, double.NaN);pltG.Name="AA15";pltG.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
 var pltH= IF(DALDARA==23 & CLOSE >= mnTK & CLOSE < mxTK & CloseDn, STOCK, double.NaN);pltH.Name="AA16";pltH.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");




    // Text is switched off for all sixteen bar-colour series.
    SETTEXTVISIBLE(plt2, false);
    SETTEXTVISIBLE(plt3, false);
    SETTEXTVISIBLE(plt4, false);
    SETTEXTVISIBLE(plt5, false);
    SETTEXTVISIBLE(plt6, false);
    SETTEXTVISIBLE(plt7, false);
    SETTEXTVISIBLE(plt8, false);
    SETTEXTVISIBLE(plt9, false);
    SETTEXTVISIBLE(pltA, false);
    SETTEXTVISIBLE(pltB, false);
    SETTEXTVISIBLE(pltC, false);
    SETTEXTVISIBLE(pltD, false);
    SETTEXTVISIBLE(pltE, false);
    SETTEXTVISIBLE(pltF, false);
    SETTEXTVISIBLE(pltG, false);
    SETTEXTVISIBLE(pltH, false);


            // Only these series reach the host: the band lines, the seven Val lines and their six
            // fills, the DD/DD1/WD lines with the ribbon fills, the twenty VZO flags and the
            // sixteen bar-colour series. The Ichimoku lines, the ranking score and the raw VZO
            // values feed them but are not returned themselves.
            return new FormulaPackage(new FormulaData[]
            {
                BBmidln, BBLn111, BBLn222, BBLn333, BBLn444,
                vmx, vlo, vcc, vop, vlo2, vcc2, vop2,
                r, g, b, p, o, rr,
                DD, DD1, WD, dn1, up2,
                VZO1a, VZO2a, VZO3a, VZO4a, VZO5a, VZO6a, VZO7a, VZO8a, VZO9a, VZO10a, VZO11a, VZO12a, VZO13a, VZO14a, VZO15a, VZO16a, VZO17a, VZO18a, VZO19a, VZO20a,
                plt2, plt3, plt4, plt5, plt6, plt7, plt8, plt9, pltA, pltB ,pltC, pltD, pltE, pltF ,pltG,pltH     }, "");

        }


        /// <summary>
        /// Display name reported for this indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }



}

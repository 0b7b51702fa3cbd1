/*
 * Builds a CCI-style breadth score from the typical price. Ten deviation ratios are measured over
 * 10 to 100 bars, in steps of 10. Each ratio is reduced to a 1/0 flag for being zero or above, and
 * the flags are summed and scaled to 0–100. The returned Event marks the bars where this score
 * crosses above the fixed level of 50. A 3-bar average of the score and eleven horizontal band
 * levels are also computed and given style attributes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class  HK_Oracle_Bands_CCI_10_Thru_100_XA50 : FormulaBase
    {
         public HK_Oracle_Bands_CCI_10_Thru_100_XA50(){}
         public  override FormulaPackage Run(IDataProvider DP){ this.DataProvider = DP;
           // As the ratio (110 − 0) / 11 gives a spacing of 10, the bands run 100, 90, down to 0.
           var width = ((FormulaData)11);
           width.Name = ("width");
           var lowest = ((FormulaData)0);
           lowest.Name = ("lowest");
           var highest = ((FormulaData)110);
           highest.Name = ("highest");
           var BandWidth = ((highest - lowest) / width);
           BandWidth.Name = ("BandWidth");
           var band1 = (highest - BandWidth);
           band1.Name = ("band1");
         band1.SetAttrs("Width2,ColorBlack");
           var band2 = (band1 - BandWidth);
           band2.Name = ("band2");
         band2.SetAttrs("Width2,ColorBlack");
           var band3 = (band2 - BandWidth);
           band3.Name = ("band3");
         band3.SetAttrs("Width2,ColorBlack");
           var band4 = (band3 - BandWidth);
           band4.Name = ("band4");
         band4.SetAttrs("Width2,ColorBlack");
           var band5 = (band4 - BandWidth);
           band5.Name = ("band5");
         band5.SetAttrs("Width2,ColorBlack");
           var band6 = (band5 - BandWidth);
           band6.Name = ("band6");
         band6.SetAttrs("Width2,ColorBlack");
           var band7 = (band6 - BandWidth);
           band7.Name = ("band7");
         band7.SetAttrs("Width2,ColorBlack");
           var band8 = (band7 - BandWidth);
           band8.Name = ("band8");
         band8.SetAttrs("Width2,ColorBlack");
           var band9 = (band8 - BandWidth);
           band9.Name = ("band9");
         band9.SetAttrs("Width2,ColorBlack");
           var band10 = (band9 - BandWidth);
           band10.Name = ("band10");
         band10.SetAttrs("Width2,ColorBlack");
           var band11 = (band10 - BandWidth);
           band11.Name = ("band11");
         band11.SetAttrs("Width2,ColorBlack");
         // Typical price is the mean of high, low and close. For example, 12, 8 and 10 give 10.
         var TYP = (((HIGH + LOW) + CLOSE) / (3));
           TYP.Name = ("TYP");

           // The ratio is (TYP − average) divided by 0.015 times the average deviation over the
           // same 10 bars. Since that divisor is never negative, the flag follows the sign of TYP
           // − average whenever the deviation is positive. The later flags repeat this with
           // periods 20 through 100.
           var A5 = IF((((TYP - MA(TYP,10))) / (((double)0.015 * AVEDEV(TYP,10)))>=0),1,0);
           A5.Name = ("A5");

           var A10 = IF((((TYP - MA(TYP,20))) / (((double)0.015 * AVEDEV(TYP,20)))>=0),1,0);
           A10.Name = ("A10");

           var A15 = IF((((TYP - MA(TYP,30))) / (((double)0.015 * AVEDEV(TYP,30)))>=0),1,0);
           A15.Name = ("A15");

           var A20 = IF((((TYP - MA(TYP,40))) / (((double)0.015 * AVEDEV(TYP,40)))>=0),1,0);
           A20.Name = ("A20");

           var A25 = IF((((TYP - MA(TYP,50))) / (((double)0.015 * AVEDEV(TYP,50)))>=0),1,0);
           A25.Name = ("A25");

           var A30 = IF((((TYP - MA(TYP,60))) / (((double)0.015 * AVEDEV(TYP,60)))>=0),1,0);
           A30.Name = ("A30");

           var A35 = IF((((TYP - MA(TYP,70))) / (((double)0.015 * AVEDEV(TYP,70)))>=0),1,0);
           A35.Name = ("A35");

           var A40 = IF((((TYP - MA(TYP,80))) / (((double)0.015 * AVEDEV(TYP,80)))>=0),1,0);
           A40.Name = ("A40");

           var A45 = IF((((TYP - MA(TYP,90))) / (((double)0.015 * AVEDEV(TYP,90)))>=0),1,0);
           A45.Name = ("A45");

           var A50 = IF((((TYP - MA(TYP,100))) / (((double)0.015 * AVEDEV(TYP,100)))>=0),1,0);
           A50.Name = ("A50");

         // The score moves in steps of 10 from 0 to 100. For example, six flags set gives 60.
         var Total = (((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10;
           Total.Name = ("Total");
         Total.SetAttrs("Width2,ColorBlack");
         var TotalA = MA(Total,3);
           TotalA.Name = ("TotalA");
         TotalA.SetAttrs("Width2,ColorRed");

           // The test is against the constant 50, not TotalA. On this scale, 50 is the point where
           // five of the ten periods are flagged.
           var Event = CROSSABOVE(Total,50);
           Event.Name = ("Event");
         Event.SetAttrs("width2,colorGreen");


     return new FormulaPackage(new FormulaData[]{Event},"");
         }//EndRun
            public  override string LongName => "Event";
    public override string Description => "";
    }
}

/*
 * Builds one event series from ten volume zone oscillators with periods 13 to 130 in steps of 13.
 * Each oscillator counts as one vote when it is nonnegative, and the votes are scaled to a Total
 * from 0 to 100. The returned Event marks where Total crosses above the fixed level 50, so it
 * reacts to a majority of oscillators turning nonnegative. Only Event goes into the
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_13_Thru_130_XA50 : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {   
            // DataProvider is assigned before any price or volume series is read. R signs each
            // bar's volume: it is positive when the close rises above the prior close and negative
            // on an equal or lower close.
            this.DataProvider = DP;var R = IF((this.C > REF(this.C, 1)), this.V, -this.V);R.Name="R"; 
// Each oscillator divides the EMA of signed volume by the EMA of plain volume and scales the
// result by 100, which keeps it within -100 to 100 when volume is nonnegative.
var VZO5 = 100 * (EMA(R, 13) / EMA(this.V, 13));VZO5.Name="VZO5"; 
var VZO10 = 100 * (EMA(R, 26) / EMA(this.V, 26));VZO10.Name="VZO10"; 
var VZO15 = 100 * (EMA(R, 39) / EMA(this.V, 39));VZO15.Name="VZO15"; 
var VZO20 = 100 * (EMA(R, 52) / EMA(this.V, 52));VZO20.Name="VZO20"; 
var VZO25 = 100 * (EMA(R, 65) / EMA(this.V, 65));VZO25.Name="VZO25"; 
var VZO30 = 100 * (EMA(R, 78) / EMA(this.V, 78));VZO30.Name="VZO30"; 
var VZO35 = 100 * (EMA(R, 91) / EMA(this.V, 91));VZO35.Name="VZO35"; 
var VZO40 = 100 * (EMA(R, 104) / EMA(this.V, 104));VZO40.Name="VZO40"; 
var VZO45 = 100 * (EMA(R, 117) / EMA(this.V, 117));VZO45.Name="VZO45"; 
var VZO50 = 100 * (EMA(R, 130) / EMA(this.V, 130));VZO50.Name="VZO50"; 
var width = (FormulaData)11;width.Name="width"; 
var lowest = (FormulaData)0;lowest.Name="lowest"; 
var highest = (FormulaData)110;highest.Name="highest"; 
// 110 divided by 11 gives a step of 10, so the bands fall from 100 at band1 to 0 at band11.
var BandWidth = (highest - lowest) / width;BandWidth.Name="BandWidth"; 
var band1 = highest - BandWidth;band1.Name="band1";band1.SetAttrs("Width2,ColorBlack"); 
var band2 = band1 - BandWidth;band2.Name="band2";band2.SetAttrs("Width2,ColorBlack"); 
var band3 = band2 - BandWidth;band3.Name="band3";band3.SetAttrs("Width2,ColorBlack"); 
var band4 = band3 - BandWidth;band4.Name="band4";band4.SetAttrs("Width2,ColorBlack"); 
var band5 = band4 - BandWidth;band5.Name="band5";band5.SetAttrs("Width2,ColorBlack"); 
var band6 = band5 - BandWidth;band6.Name="band6";band6.SetAttrs("Width2,ColorBlack"); 
var band7 = band6 - BandWidth;band7.Name="band7";band7.SetAttrs("Width2,ColorBlack"); 
var band8 = band7 - BandWidth;band8.Name="band8";band8.SetAttrs("Width2,ColorBlack"); 
var band9 = band8 - BandWidth;band9.Name="band9";band9.SetAttrs("Width2,ColorBlack"); 
var band10 = band9 - BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack"); 
var band11 = band10 - BandWidth;band11.Name="band11";band11.SetAttrs("Width2,ColorBlack"); 
var TYP = (this.HIGH+this.LOW+this.CLOSE)/ 3;TYP.Name="TYP"; 
// A flag is 1 for an oscillator reading of zero or more and 0 for any negative reading.
var A5 = IF((VZO5 >= 0), 1, 0);A5.Name="A5"; 
var A10 = IF((VZO10 >= 0), 1, 0);A10.Name="A10"; 
var A15 = IF((VZO15 >= 0), 1, 0);A15.Name="A15"; 
var A20 = IF((VZO20 >= 0), 1, 0);A20.Name="A20"; 
var A25 = IF((VZO25 >= 0), 1, 0);A25.Name="A25"; 
var A30 = IF((VZO30 >= 0), 1, 0);A30.Name="A30"; 
var A35 = IF((VZO35 >= 0), 1, 0);A35.Name="A35"; 
var A40 = IF((VZO40 >= 0), 1, 0);A40.Name="A40"; 
var A45 = IF((VZO45 >= 0), 1, 0);A45.Name="A45"; 
var A50 = IF((VZO50 >= 0), 1, 0);A50.Name="A50"; 
// Total is ten times the count of nonnegative oscillators, so it only takes multiples of 10
// between 0 and 100.
var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack"); 
var TotalA = MA(Total,3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed"); 
// Because Total moves in steps of 10, crossing above 50 means reaching at least 60, that is, six
// or more of the ten oscillators nonnegative.
var Event = CROSSABOVE(Total,50);Event.Name="Event";Event.SetAttrs("width2,ColorGreen"); 

            var Results = new []{Event};

            return new FormulaPackage(Results, "");
                
        }

        public override string LongName => "Event";

        public override string Description => "";

    }

}

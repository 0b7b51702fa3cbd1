/*
 * Counts on each bar how many of ten lookbacks, from 5 to 50 bars in steps of 5, pass a sign test
 * built from range, volume and close change. It scales that count to a 0 to 100 score, Total, and
 * marks bars where Total crosses above TotalA, its own 3-bar average. Run first stores the
 * provider, then derives fixed band levels, builds the ten flags, sums and smooths them, and
 * returns only the crossing series Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50_LANDANIX() : base()
        {
            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any formula line, so that H, L, C, V and the series
            // functions below read the data passed in.
            this.DataProvider = DP;

FormulaData width=11; width.Name = "width";
FormulaData lowest=0; lowest.Name = "lowest";
FormulaData highest=110; highest.Name = "highest";
// BandWidth is (110 - 0) / 11 = 10, so band1 is 100 and each later band is 10 lower, reaching 0 at
// band11.
var BandWidth=(highest-lowest)/width; BandWidth.Name = "BandWidth";
var band1=highest-BandWidth; band1.Name = "band1";  band1.SetAttrs("Width2,ColorBlack");
var band2=band1-BandWidth; band2.Name = "band2";  band2.SetAttrs("Width2,ColorBlack");
var band3=band2-BandWidth; band3.Name = "band3";  band3.SetAttrs("Width2,ColorBlack");
var band4=band3-BandWidth; band4.Name = "band4";  band4.SetAttrs("Width2,ColorBlack");
var band5=band4-BandWidth; band5.Name = "band5";  band5.SetAttrs("Width2,ColorBlack");
var band6=band5-BandWidth; band6.Name = "band6";  band6.SetAttrs("Width2,ColorBlack");
var band7=band6-BandWidth; band7.Name = "band7";  band7.SetAttrs("Width2,ColorBlack");
var band8=band7-BandWidth; band8.Name = "band8";  band8.SetAttrs("Width2,ColorBlack");
var band9=band8-BandWidth; band9.Name = "band9";  band9.SetAttrs("Width2,ColorBlack");
var band10=band9-BandWidth; band10.Name = "band10";  band10.SetAttrs("Width2,ColorBlack");
var band11=band10-BandWidth; band11.Name = "band11";  band11.SetAttrs("Width2,ColorBlack");
// The flag is 1 when range over its 5-bar EMA, divided by volume over its 5-bar EMA, times the
// 5-bar close change is zero or more, else 0. With both ratios positive, the sign comes from C -
// REF(C,5), so a close at or above the close 5 bars back gives 1. The next nine lines repeat this
// for 10 through 50 bars.
var A5=IF(((H-L)/EMA(H-L,5)/(V/EMA(V,5))*(C-REF(C,5))>=0),1,0); A5.Name = "A5";
var A10=IF(((H-L)/EMA(H-L,10)/(V/EMA(V,10))*(C-REF(C,10))>=0),1,0); A10.Name = "A10";
var A15=IF(((H-L)/EMA(H-L,15)/(V/EMA(V,15))*(C-REF(C,15))>=0),1,0); A15.Name = "A15";
var A20=IF(((H-L)/EMA(H-L,20)/(V/EMA(V,20))*(C-REF(C,20))>=0),1,0); A20.Name = "A20";
var A25=IF(((H-L)/EMA(H-L,25)/(V/EMA(V,25))*(C-REF(C,25))>=0),1,0); A25.Name = "A25";
var A30=IF(((H-L)/EMA(H-L,30)/(V/EMA(V,30))*(C-REF(C,30))>=0),1,0); A30.Name = "A30";
var A35=IF(((H-L)/EMA(H-L,35)/(V/EMA(V,35))*(C-REF(C,35))>=0),1,0); A35.Name = "A35";
var A40=IF(((H-L)/EMA(H-L,40)/(V/EMA(V,40))*(C-REF(C,40))>=0),1,0); A40.Name = "A40";
var A45=IF(((H-L)/EMA(H-L,45)/(V/EMA(V,45))*(C-REF(C,45))>=0),1,0); A45.Name = "A45";
var A50=IF(((H-L)/EMA(H-L,50)/(V/EMA(V,50))*(C-REF(C,50))>=0),1,0); A50.Name = "A50";
// Ten 0/1 flags times 10 give 0 to 100 in steps of 10; for example, seven flags set gives 70.
var Total=((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10); Total.Name = "Total";  Total.SetAttrs("Width2,ColorBlack");
var TotalA=MA(Total,3); TotalA.Name = "TotalA";  TotalA.SetAttrs("Width2,ColorRed");
// Event marks bars where Total moves above TotalA, which catches a score rising faster than its
// recent average.
var Event=CROSSABOVE(Total,TotalA); Event.Name = "Event";  Event.SetAttrs("Width2,ColorGreen"); 
            
            // Only Event is packaged for output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
       
        /// <summary>
        /// The display name matches the name given to the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}

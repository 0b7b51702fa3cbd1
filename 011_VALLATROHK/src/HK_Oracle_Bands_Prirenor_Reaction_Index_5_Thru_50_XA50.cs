/*
 * Builds the same ten-lookback score as the crossing-over-average variant, but triggers on a fixed
 * level. Each flag is 0 or 1 from a sign test over range, volume and close change. The flags sum
 * to Total on a 0 to 100 scale, and the returned Event marks Total crossing above 50. Run stores
 * the provider, derives band levels 100 down to 0, builds the flags, and packages only Event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_5_Thru_50_XA50() : base()
        {
            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first so that the price and volume series used below come
            // from the data given to Run.
            this.DataProvider = DP;

FormulaData width=11; width.Name = "width";
FormulaData lowest=0; lowest.Name = "lowest";
FormulaData highest=110; highest.Name = "highest";
// (110 - 0) / 11 gives a step of 10, so band1 through band11 run 100, 90 and so on down to 0.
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
// Each A line is 1 when range relative to its n-bar EMA, divided by volume relative to its n-bar
// EMA, times C - REF(C,n) is zero or more. With positive ratios, this reduces to the close being
// at or above its value n bars earlier. n runs from 5 to 50 across the ten lines.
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
// Total is the flag count times 10; for example, four flags set gives 40 and six gives 60.
var Total=((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10); Total.Name = "Total";  Total.SetAttrs("Width2,ColorBlack");
var TotalA=MA(Total,3); TotalA.Name = "TotalA";  TotalA.SetAttrs("Width2,ColorRed");
// Event tests Total against the constant 50 rather than TotalA. Because Total moves in steps of
// 10, being above 50 means six or more of the ten lookbacks pass.
var Event=CROSSABOVE(Total,50); Event.Name = "Event";  Event.SetAttrs("Width2,ColorGreen"); 
            
            // The package holds Event alone.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
       
        /// <summary>
        /// LongName matches the returned series name, and Description is empty.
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

/*
 * Turns price bars into one crossing series. For ten lookbacks from 13 to 130 bars, it tests
 * whether a range-and-volume-weighted price change is zero or more. It turns the count of passing
 * lookbacks into a score from 0 to 100, smooths that score over three bars, and marks where the
 * score crosses below the smoothed line. Run builds every step as a whole series in a single pass.
 * Eleven evenly spaced levels are also computed and styled, but the returned package holds only
 * the crossing series.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_13_Thru_130_XBS : FormulaBase  
    {        
        /// <summary>
        /// The constructor sets nothing, so each Run depends only on the provider it is given.
        /// </summary>
        public HK_Oracle_Bands_Prirenor_Reaction_Index_13_Thru_130_XBS()
        {

        }

        public override  FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the instance before any formula below is built from the inherited H, L, C
            // and V series.
            this.DataProvider = DP;
            
            FormulaData width=11;
            width.Name="width";
            FormulaData lowest=0;
            lowest.Name="lowest";
            FormulaData highest=110;
            highest.Name="highest";
            // With highest 110, lowest 0 and width 11, each step is 110 / 11 = 10, so band1
            // through band11 run 100, 90, 80, down to 0.
            FormulaData BandWidth=(highest-lowest)/width;
            BandWidth.Name="BandWidth";
            FormulaData band1=highest-BandWidth;
            band1.Name="band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-BandWidth;
            band2.Name="band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-BandWidth;
            band3.Name="band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-BandWidth;
            band4.Name="band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-BandWidth;
            band5.Name="band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-BandWidth;
            band6.Name="band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-BandWidth;
            band7.Name="band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-BandWidth;
            band8.Name="band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-BandWidth;
            band9.Name="band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-BandWidth;
            band10.Name="band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-BandWidth;
            band11.Name="band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when (bar range over its n-bar EMA), divided by (volume over its
            // n-bar EMA), times the close change from n bars back is zero or more, and 0
            // otherwise. While range, volume and their averages are positive, the sign follows the
            // close change, and an unchanged close still scores 1. Here n steps by 13 from 13 to
            // 130.
            FormulaData A5=IF(((((H-L)/EMA((H-L),13))/(V/EMA(V,13))*(C-REF(C,13)))>=0),1,0);
            A5.Name="A5";
            FormulaData A10=IF(((((H-L)/EMA((H-L),26))/(V/EMA(V,26))*(C-REF(C,26)))>=0),1,0);
            A10.Name="A10";
            FormulaData A15=IF(((((H-L)/EMA((H-L),39))/(V/EMA(V,39))*(C-REF(C,39)))>=0),1,0);
            A15.Name="A15";
            FormulaData A20=IF(((((H-L)/EMA((H-L),52))/(V/EMA(V,52))*(C-REF(C,52)))>=0),1,0);
            A20.Name="A20";
            FormulaData A25=IF(((((H-L)/EMA((H-L),65))/(V/EMA(V,65))*(C-REF(C,65)))>=0),1,0);
            A25.Name="A25";
            FormulaData A30=IF(((((H-L)/EMA((H-L),78))/(V/EMA(V,78))*(C-REF(C,78)))>=0),1,0);
            A30.Name="A30";
            FormulaData A35=IF(((((H-L)/EMA((H-L),91))/(V/EMA(V,91))*(C-REF(C,91)))>=0),1,0);
            A35.Name="A35";
            FormulaData A40=IF(((((H-L)/EMA((H-L),104))/(V/EMA(V,104))*(C-REF(C,104)))>=0),1,0);
            A40.Name="A40";
            FormulaData A45=IF(((((H-L)/EMA((H-L),117))/(V/EMA(V,117))*(C-REF(C,117)))>=0),1,0);
            A45.Name="A45";
            FormulaData A50=IF(((((H-L)/EMA((H-L),130))/(V/EMA(V,130))*(C-REF(C,130)))>=0),1,0);
            A50.Name="A50";
            // Ten flags times 10 give a score from 0 to 100 in steps of 10; for example, seven
            // passing lookbacks give 70.
            FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score; scores of 70, 80 and 90 average to 80.
            FormulaData TotalA=MA(Total,3);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where the score drops through its own three-bar average, for example
            // Total going to 70 while TotalA is 80 after being above it on the prior bar.
            FormulaData Event=CROSSBELOW(Total,TotalA);
            Event.Name="Event";
            Event.SetAttrs("width2,colorRed");
            // Only Event is packaged, so the flags, bands, Total and TotalA serve as intermediate
            // values and are not returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");


        }
        public override string LongName
        {
            get
            {
                // Matches the Name given to the returned series.
                return "Event";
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

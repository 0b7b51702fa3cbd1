/*
 * Builds a crossing series from price bars for lookbacks of 3 to 30 bars. Ten flags test whether a
 * range-and-volume-weighted close change is zero or more, and their count is scaled to a score of
 * 0 to 100. The result marks where that score rises through the fixed level 50. A three-bar
 * average of the score and eleven levels spaced 10 apart are also computed and styled. Only the
 * crossing series is returned, from a single Run call.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30_XA50 : FormulaBase  
    {        
        /// <summary>
        /// The constructor holds no setup; all values come from the provider given to Run.
        /// </summary>
        public HK_Oracle_Bands_Prirenor_Reaction_Index_3_Thru_30_XA50()
        {

        }

        public override  FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any formula reads the inherited H, L, C and V series.
            this.DataProvider = DP;
            
            FormulaData width=11;
            width.Name="width";
            FormulaData lowest=0;
            lowest.Name="lowest";
            FormulaData highest=110;
            highest.Name="highest";
            // Step of 110 / 11 = 10, giving band1 at 100 down to band11 at 0.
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
            // Each flag is 1 when (range over its n-bar EMA) divided by (volume over its n-bar
            // EMA), times the close change over n bars, is zero or more. With positive ranges and
            // volumes the close change alone sets the sign, so an unchanged close counts.
            // Lookbacks step by 3 from 3 to 30.
            FormulaData A5=IF(((((H-L)/EMA((H-L),3))/(V/EMA(V,3))*(C-REF(C,3)))>=0),1,0);
            A5.Name="A5";
            FormulaData A10=IF(((((H-L)/EMA((H-L),6))/(V/EMA(V,6))*(C-REF(C,6)))>=0),1,0);
            A10.Name="A10";
            FormulaData A15=IF(((((H-L)/EMA((H-L),9))/(V/EMA(V,9))*(C-REF(C,9)))>=0),1,0);
            A15.Name="A15";
            FormulaData A20=IF(((((H-L)/EMA((H-L),12))/(V/EMA(V,12))*(C-REF(C,12)))>=0),1,0);
            A20.Name="A20";
            FormulaData A25=IF(((((H-L)/EMA((H-L),15))/(V/EMA(V,15))*(C-REF(C,15)))>=0),1,0);
            A25.Name="A25";
            FormulaData A30=IF(((((H-L)/EMA((H-L),18))/(V/EMA(V,18))*(C-REF(C,18)))>=0),1,0);
            A30.Name="A30";
            FormulaData A35=IF(((((H-L)/EMA((H-L),21))/(V/EMA(V,21))*(C-REF(C,21)))>=0),1,0);
            A35.Name="A35";
            FormulaData A40=IF(((((H-L)/EMA((H-L),24))/(V/EMA(V,24))*(C-REF(C,24)))>=0),1,0);
            A40.Name="A40";
            FormulaData A45=IF(((((H-L)/EMA((H-L),27))/(V/EMA(V,27))*(C-REF(C,27)))>=0),1,0);
            A45.Name="A45";
            FormulaData A50=IF(((((H-L)/EMA((H-L),30))/(V/EMA(V,30))*(C-REF(C,30)))>=0),1,0);
            A50.Name="A50";
            // Score in multiples of 10 from 0 to 100; for example, six passing flags give 60.
            FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar average of the score; for example, 40, 50 and 60 give 50.
            FormulaData TotalA=MA(Total,3);
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Compares the score with the fixed level 50 rather than with TotalA. Because Total
            // only takes multiples of 10, it lands exactly on 50 when five of the ten flags pass.
            FormulaData Event=CROSSABOVE(Total,50);
            Event.Name="Event";
            Event.SetAttrs("Width2,ColorGreen");            
            // Event is the only series placed in the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName
        {
            get
            {
                // Matches the Name of the returned series.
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

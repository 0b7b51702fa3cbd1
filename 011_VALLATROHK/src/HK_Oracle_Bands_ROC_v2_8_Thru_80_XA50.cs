/*
 * Builds the same ten-series momentum breadth score as the 8-to-80-bar variant, but tests it
 * against a fixed level. The percent change from the close 8, 16, … 80 bars back is compared with
 * its moving average over half that lookback. A series scores 1 when it is at or above that
 * average. Ten times the sum of the scores becomes Total, which runs from 0 to 100. Event marks
 * the bars where Total crosses above 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_8_Thru_80_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v2_8_Thru_80_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {    
            DataProvider = DP;
            
			// Percent change against the close 8 bars back; a close of 104 against an earlier 100
			// gives 4.
			FormulaData ROC5 = (CLOSE-REF(CLOSE,8))/REF(CLOSE,8)*100;
			ROC5.Name="ROC5";
			
			// Each average spans half its lookback: 8→4, 16→8, 80→40.
			FormulaData ROCMA5 = MA(ROC5,4);
			ROCMA5.Name="ROCMA5";

			FormulaData ROC10 = (CLOSE-REF(CLOSE,16))/REF(CLOSE,16)*100;
			ROC10.Name="ROC10";
			
			FormulaData ROCMA10 = MA(ROC10,8);
			ROCMA10.Name="ROCMA10";
			
			FormulaData ROC15 = (CLOSE-REF(CLOSE,24))/REF(CLOSE,24)*100;
			ROC15.Name="ROC15";
			
			FormulaData ROCMA15 = MA(ROC15,12);
			ROCMA15.Name="ROCMA15";
			
			FormulaData ROC20 = (CLOSE-REF(CLOSE,32))/REF(CLOSE,32)*100;
			ROC20.Name="ROC20";
			
			FormulaData ROCMA20 = MA(ROC20,16);
			ROCMA20.Name="ROCMA20";
			
			FormulaData ROC25 = (CLOSE-REF(CLOSE,40))/REF(CLOSE,40)*100;
			ROC25.Name="ROC25";
			
			FormulaData ROCMA25 = MA(ROC25,20);
			ROCMA25.Name="ROCMA25";
			
			FormulaData ROC30=  (CLOSE-REF(CLOSE,48))/REF(CLOSE,48)*100;
			ROC30.Name="ROC30";
			
			FormulaData ROCMA30 = MA(ROC30,24);
			ROCMA30.Name="ROCMA30";
			
			FormulaData ROC35=  (CLOSE-REF(CLOSE,56))/REF(CLOSE,56)*100;
			ROC35.Name="ROC35";
			
			FormulaData ROCMA35 = MA(ROC35,28);
			ROCMA35.Name="ROCMA35";
			
			FormulaData ROC40=  (CLOSE-REF(CLOSE,64))/REF(CLOSE,64)*100;
			ROC40.Name="ROC40";
			
			FormulaData ROCMA40 = MA(ROC40,32);
			ROCMA40.Name="ROCMA40";
			
			FormulaData ROC45=  (CLOSE-REF(CLOSE,72))/REF(CLOSE,72)*100;
			ROC45.Name="ROC45";
			
			FormulaData ROCMA45 = MA(ROC45,36);
			ROCMA45.Name="ROCMA45";
			
			FormulaData ROC50=  (CLOSE-REF(CLOSE,80))/REF(CLOSE,80)*100;
			ROC50.Name="ROC50";
			
			FormulaData ROCMA50 = MA(ROC50,40);
			ROCMA50.Name="ROCMA50";
			
			// A value of 1 means the ROC is at or above its smoothed value.
			FormulaData A5 = IF(ROC5>=ROCMA5,1,0);
			A5.Name="A5";
			
			FormulaData A10 = IF(ROC10>=ROCMA10,1,0);
			A10.Name="A10";
			
			FormulaData A15 = IF(ROC15>=ROCMA15,1,0);
			A15.Name="A15";
			
			FormulaData A20 = IF(ROC20>=ROCMA20,1,0);
			A20.Name="A20";
			
			FormulaData A25 = IF(ROC25>=ROCMA25,1,0);
			A25.Name="A25";
			
			FormulaData A30 = IF(ROC30>=ROCMA30,1,0);
			A30.Name="A30";
        	
			FormulaData A35 = IF(ROC35>=ROCMA35,1,0);
			A35.Name="A35";
			
			FormulaData A40 = IF(ROC40>=ROCMA40,1,0);
			A40.Name="A40";
			
			FormulaData A45 = IF(ROC45>=ROCMA45,1,0);
			A45.Name="A45";
			
			FormulaData A50 = IF(ROC50>=ROCMA50,1,0);
			A50.Name="A50";
			
			// Total takes only multiples of 10, so it can sit exactly on the level of 50 that
			// Event uses; six flags set gives 60.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData TotalA = MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Event tests Total against the constant 50 rather than against TotalA, so it marks
			// bars where more than half of the series are above their averages.
			FormulaData Event = CROSSABOVE(Total,50);
			Event.Name="Event";
			Event.SetAttrs("ColorGreen");

            // The package holds only Event.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}

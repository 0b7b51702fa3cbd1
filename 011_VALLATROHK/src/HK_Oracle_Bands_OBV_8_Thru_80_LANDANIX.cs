/*
 * Marks bars where a volume-breadth score rises above its own 3-bar average. Signed volume is
 * accumulated into an OBV line, which is compared with ten simple averages of itself spanning 8 to
 * 80 bars in steps of 8. Ten times the number of averages that OBV meets or beats becomes the
 * score. Only the green cross-above series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_8_Thru_80_LANDANIX:FormulaBase 
    {
        public HK_Oracle_Bands_OBV_8_Thru_80_LANDANIX(){}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            #region Calculations

            // Volume counts positive on a higher close, negative on a lower close and zero on an
            // unchanged close. SUM with period 0 builds the cumulative OBV line from these values.
            FormulaData OBV=(SUM(IF(CLOSE>REF(CLOSE,1),VOL,IF(CLOSE<REF(CLOSE,1),-VOL,0)),0));
            OBV.Name="OBV";
            OBV.SetAttrs("Width2");
            // M5 averages 8 bars and M50 averages 80, so the name suffix is not the period.
            FormulaData M5 = (MA(OBV,8));
            M5.Name="M5";
            FormulaData M10 = (MA(OBV,16));
            M10.Name="M10";
            FormulaData M15 = (MA(OBV,24));
            M15.Name="M15";
            FormulaData M20 = (MA(OBV,32));
            M20.Name="M20";
            FormulaData M25 = (MA(OBV,40));
            M25.Name="M25";
            FormulaData M30 = (MA(OBV,48));
            M30.Name="M30";
            FormulaData M35= (MA(OBV,56));
            M35.Name="M35";
            FormulaData M40 = (MA(OBV,64));
            M40.Name="M40";
            FormulaData M45 = (MA(OBV,72));
            M45.Name="M45";
            FormulaData M50 = (MA(OBV,80));
            M50.Name="M50";
            // Because the test is >=, OBV equal to an average still scores 1.
            FormulaData A5 = IF(OBV>=M5,  1, 0);
            A5.Name="A5";
            FormulaData A10 = IF(OBV>=M10,  1, 0);
            A10.Name="A10";
            FormulaData A15 = IF(OBV>=M15,  1, 0);
            A15.Name="A15";
            FormulaData A20 = IF(OBV>=M20,  1, 0);
            A20.Name="A20";
            FormulaData A25 = IF(OBV>=M25,  1, 0);
            A25.Name="A25";
            FormulaData A30 = IF(OBV>=M30,  1, 0);
            A30.Name="A30";
            FormulaData A35 = IF(OBV>=M35,  1, 0);
            A35.Name="A35";
            FormulaData A40 = IF(OBV>=M40,  1, 0);
            A40.Name="A40";
            FormulaData A45 = IF(OBV>=M45,  1, 0);
            A45.Name="A45";
            FormulaData A50 = IF(OBV>=M50,  1, 0);
            A50.Name="A50";
            // Total can only be a multiple of 10 from 0 to 100.
            FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total,3); 
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Example: Totals of 30, 20, 20, 60 put TotalA near 23.3 and then 33.3. Total climbs
            // from below TotalA to above it, so the event fires on the 60 bar.
            FormulaData SD=CROSSABOVE(Total,TotalA);SD.Name="Event";
            SD.SetAttrs("ColorGreen");
            #endregion

            return new FormulaPackage(
                new FormulaData[]{SD}
            );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}

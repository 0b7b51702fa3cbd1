/*
 * Marks bars where a volume-breadth score falls below its own 3-bar average. Signed volume is
 * accumulated into an OBV line, which is compared with ten simple averages of itself spanning 7 to
 * 70 bars in steps of 7. Ten times the number of averages that OBV meets or beats becomes the
 * score. Only the red cross-below series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_7_Thru_70_XBS:FormulaBase 
    {
        public HK_Oracle_Bands_OBV_7_Thru_70_XBS(){}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            #region Calculations

            // Up closes add the bar's volume, down closes subtract it and unchanged closes add 0.
            // SUM with period 0 accumulates these into the running line that every later step
            // reads.
            FormulaData OBV=(SUM(IF(CLOSE>REF(CLOSE,1),VOL,IF(CLOSE<REF(CLOSE,1),-VOL,0)),0));
            OBV.Name="OBV";
            OBV.SetAttrs("Width2");
            // The names run M5 to M50 while the periods run 7 to 70, so M50 averages 70 bars.
            FormulaData M5 = (MA(OBV,7));
            M5.Name="M5";
            FormulaData M10 = (MA(OBV,14));
            M10.Name="M10";
            FormulaData M15 = (MA(OBV,21));
            M15.Name="M15";
            FormulaData M20 = (MA(OBV,28));
            M20.Name="M20";
            FormulaData M25 = (MA(OBV,35));
            M25.Name="M25";
            FormulaData M30 = (MA(OBV,42));
            M30.Name="M30";
            FormulaData M35= (MA(OBV,49));
            M35.Name="M35";
            FormulaData M40 = (MA(OBV,56));
            M40.Name="M40";
            FormulaData M45 = (MA(OBV,63));
            M45.Name="M45";
            FormulaData M50 = (MA(OBV,70));
            M50.Name="M50";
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
            // Each flag adds 10, so Total stays between 0 and 100. OBV at or above seven averages,
            // ties included, gives 70.
            FormulaData Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
            Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total,3); 
            TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Example: Totals of 70, 80, 80, 40 put TotalA near 76.7 and then 66.7. Total moves
            // from above TotalA to below it, so the event fires on the 40 bar.
            FormulaData SD=CROSSBELOW(Total,TotalA);SD.Name="Event";
            SD.SetAttrs("ColorRed");
            #endregion

            return new FormulaPackage(
                new FormulaData[]{SD}
            );
        }
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}

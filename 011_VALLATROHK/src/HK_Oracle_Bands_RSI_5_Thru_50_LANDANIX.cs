/*
 * Computes a breadth score from ten RSI readings of the close, with periods 5 through 50 in steps
 * of 5, and flags the bars where that score crosses above its own 3-bar MA. Each RSI becomes a 1
 * at or above 50 and a 0 below it. The flags are summed and scaled into Total, and Total is
 * smoothed into TotalA. Only the cross series is returned, named Event and coloured green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_RSI_5_Thru_50_LANDANIX : FormulaBase
	{

	  public override FormulaPackage Run(IDataProvider DP)
	  {
	    // Assigned before any CLOSE reference below, so every series in Run is built on this
	    // provider's bars.
	    DataProvider = DP;

	    // Here each variable name matches its period, from 5 up to 50.
	    FormulaData PlotRSI5      = RSI(CLOSE, 5);   PlotRSI5.Name      = "PlotRSI5";
	    FormulaData PlotRSI10     = RSI(CLOSE, 10);  PlotRSI10.Name     = "PlotRSI10";
	    FormulaData PlotRSI15     = RSI(CLOSE, 15);  PlotRSI15.Name     = "PlotRSI15";
	    FormulaData PlotRSI20     = RSI(CLOSE, 20);  PlotRSI20.Name     = "PlotRSI20";
	    FormulaData PlotRSI25     = RSI(CLOSE, 25);  PlotRSI25.Name     = "PlotRSI25";
	    FormulaData PlotRSI30     = RSI(CLOSE, 30);  PlotRSI30.Name     = "PlotRSI30";
	    FormulaData PlotRSI35     = RSI(CLOSE, 35);  PlotRSI35.Name     = "PlotRSI35";
	    FormulaData PlotRSI40     = RSI(CLOSE, 40);  PlotRSI40.Name     = "PlotRSI40";
	    FormulaData PlotRSI45     = RSI(CLOSE, 45);  PlotRSI45.Name     = "PlotRSI45";
	    FormulaData PlotRSI50     = RSI(CLOSE, 50);  PlotRSI50.Name     = "PlotRSI50";
	  
	    // The comparison is inclusive, so a reading of exactly 50 is counted as 1.
	    FormulaData A5            =  IF(PlotRSI5 >= 50,1,0);                A5.Name      = "A5";
	    FormulaData A10           =  IF(PlotRSI10 >= 50,1,0);               A10.Name     = "A10";
	    FormulaData A15           =  IF(PlotRSI15 >= 50,1,0);               A15.Name     = "A15";
	    FormulaData A20           =  IF(PlotRSI20 >= 50,1,0);               A20.Name     = "A20";
	    FormulaData A25           =  IF(PlotRSI25 >= 50,1,0);               A25.Name     = "A25";
	    FormulaData A30           =  IF(PlotRSI30 >= 50,1,0);               A30.Name     = "A30";
	    FormulaData A35           =  IF(PlotRSI35 >= 50,1,0);               A35.Name     = "A35";
	    FormulaData A40           =  IF(PlotRSI40 >= 50,1,0);               A40.Name     = "A40";
	    FormulaData A45           =  IF(PlotRSI45 >= 50,1,0);               A45.Name     = "A45";
	    FormulaData A50           =  IF(PlotRSI50 >= 50,1,0);               A50.Name     = "A50";
	  
	    // Ten flags times 10 keeps Total between 0 and 100 in steps of 10; for example, six flags
	    // set give 60.
	    FormulaData Total           = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
	                                                         Total.Name    = "Total";
	                                                         Total.SetAttrs("Width2,ColorBlack");
	                                               
	    // TotalA is Total passed through MA over 3 bars, and it is the line the upward cross is
	    // measured against.
	    FormulaData TotalA          = MA(Total, 3);
	                                                         TotalA.SetAttrs("Width2,ColorRed");
	                                                         TotalA.Name   = "TotalA";
	                                                   
	    // Total and TotalA only feed this cross; the package carries just Event.
	    FormulaData Xcross           = CROSSABOVE(Total, TotalA);
	                                                         Xcross.Name     = "Event";
	                                                         Xcross.SetAttrs("ColorGreen");
	  
		  return new FormulaPackage(new FormulaData[] { Xcross }, "");
    }


    /// <summary>
    /// The displayed long name matches the Event series name.
    /// </summary>
    public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}

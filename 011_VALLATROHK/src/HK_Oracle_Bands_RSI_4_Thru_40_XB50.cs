/*
 * Computes a breadth score from ten RSI readings of the close, with periods 4 through 40 in steps
 * of 4, and flags the bars where that score crosses below the fixed level 50. Each RSI becomes a 1
 * when it is at or above 50 and a 0 otherwise. The flags are summed and scaled into Total, and the
 * returned package holds only the cross series, named Event and coloured red.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_RSI_4_Thru_40_XB50 : FormulaBase
	{

	  public override FormulaPackage Run(IDataProvider DP)
	  {
	    // Assigned before any CLOSE reference below, so every series in Run is built on this
	    // provider's bars.
	    DataProvider = DP;

	    // The variable names keep a 5-to-50 label, but the periods passed here are 4, 8, 12 and so
	    // on up to 40, so go by the second argument.
	    FormulaData PlotRSI5      = RSI(CLOSE, 4);   PlotRSI5.Name      = "PlotRSI5";
	    FormulaData PlotRSI10     = RSI(CLOSE, 8);  PlotRSI10.Name     = "PlotRSI10";
	    FormulaData PlotRSI15     = RSI(CLOSE, 12);  PlotRSI15.Name     = "PlotRSI15";
	    FormulaData PlotRSI20     = RSI(CLOSE, 16);  PlotRSI20.Name     = "PlotRSI20";
	    FormulaData PlotRSI25     = RSI(CLOSE, 20);  PlotRSI25.Name     = "PlotRSI25";
	    FormulaData PlotRSI30     = RSI(CLOSE, 24);  PlotRSI30.Name     = "PlotRSI30";
	    FormulaData PlotRSI35     = RSI(CLOSE, 28);  PlotRSI35.Name     = "PlotRSI35";
	    FormulaData PlotRSI40     = RSI(CLOSE, 32);  PlotRSI40.Name     = "PlotRSI40";
	    FormulaData PlotRSI45     = RSI(CLOSE, 36);  PlotRSI45.Name     = "PlotRSI45";
	    FormulaData PlotRSI50     = RSI(CLOSE, 40);  PlotRSI50.Name     = "PlotRSI50";
	  
	    // The comparison is inclusive, so an RSI of exactly 50 still counts as 1.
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
	  
	    // Total runs from 0 to 100 in steps of 10; for example, four flags set give 40 and five
	    // give exactly 50.
	    FormulaData Total           = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
	                                                         Total.Name    = "Total";
	                                                         Total.SetAttrs("Width2,ColorBlack");
	                                               
	    FormulaData TotalA          = MA(Total, 3);
	                                                         TotalA.SetAttrs("Width2,ColorRed");
	                                                         TotalA.Name   = "TotalA";
	                                                   
	    // The event compares Total with the constant 50 rather than with a moving line, so a drop
	    // such as 60 to 40 passes through that level; because Total moves in steps of 10, it can
	    // also rest exactly on 50.
	    FormulaData Xcross           = CROSSBELOW(Total, 50);
	                                                         Xcross.Name     = "Event";
	                                                         Xcross.SetAttrs("ColorRed");
	  
		  return new FormulaPackage(new FormulaData[] { Xcross }, "");
    }


    /// <summary>
    /// The displayed long name matches the Event series name.
    /// </summary>
    public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }
	}
}

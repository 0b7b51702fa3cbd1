/*
 * Turns price bars into a signal from a 0–100 breadth score. The score counts how many of ten
 * Commodity Channel Index lookbacks, at 12 to 120 bars, are at or above zero. Unlike a
 * fixed-threshold check, the returned series flags bars where the score crosses below its own
 * three-bar moving average. All series are built in sequence inside Run, and each expression
 * depends on series declared above it. Fixed band levels from 100 down to 0 are also computed with
 * plot attributes, but only the signal is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



namespace VALLATRO.HK
{
	/// <summary>
	/// Category attribute used by the host to group this formula under "HK".
	/// </summary>
	[UserCategoryAttribute( "HK" )]
	public class HK_Oracle_Bands_CCI_12_Thru_120_XBS : FormulaBase
	{
		public HK_Oracle_Bands_CCI_12_Thru_120_XBS()
		{
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Attached to the base class first, so the price series read below come from this
			// provider.
			this.DataProvider = DP;

            FormulaData width;
            { FormulaData fd = 11; width = fd;  fd.Name = "width"; }
            FormulaData lowest;
            { FormulaData fd = 0; lowest = fd;  fd.Name = "lowest"; }
            FormulaData highest;
            { FormulaData fd = 110; highest = fd;  fd.Name = "highest"; }
            FormulaData BandWidth;
            { FormulaData fd = (highest - lowest)/width; BandWidth = fd;  fd.Name = "BandWidth"; }
            FormulaData band1;
            { FormulaData fd = highest - BandWidth; band1 = fd;  fd.Name = "band1"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band2;
            { FormulaData fd = band1 - BandWidth; band2 = fd;  fd.Name = "band2"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band3;
            { FormulaData fd = band2 - BandWidth; band3 = fd;  fd.Name = "band3"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band4;
            { FormulaData fd = band3 - BandWidth; band4 = fd;  fd.Name = "band4"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band5;
            { FormulaData fd = band4 - BandWidth; band5 = fd;  fd.Name = "band5"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band6;
            { FormulaData fd = band5 - BandWidth; band6 = fd;  fd.Name = "band6"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band7;
            { FormulaData fd = band6 - BandWidth; band7 = fd;  fd.Name = "band7"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band8;
            { FormulaData fd = band7 - BandWidth; band8 = fd;  fd.Name = "band8"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band9;
            { FormulaData fd = band8 - BandWidth; band9 = fd;  fd.Name = "band9"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band10;
            { FormulaData fd = band9 - BandWidth; band10 = fd;  fd.Name = "band10"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData band11;
            { FormulaData fd = band10 - BandWidth; band11 = fd;  fd.Name = "band11"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData TYP;
            { FormulaData fd = (HIGH + LOW + CLOSE)/3; TYP = fd;  fd.Name = "TYP"; }
            FormulaData A5;
            { FormulaData fd = IF((((TYP - MA(TYP,12))/(0.015*AVEDEV(TYP,12))) >= 0),1,0); A5 = fd;  fd.Name = "A5"; }
            FormulaData A10;
            { FormulaData fd = IF((((TYP - MA(TYP,24))/(0.015*AVEDEV(TYP,24))) >= 0),1,0); A10 = fd;  fd.Name = "A10"; }
            FormulaData A15;
            { FormulaData fd = IF((((TYP - MA(TYP,36))/(0.015*AVEDEV(TYP,36))) >= 0),1,0); A15 = fd;  fd.Name = "A15"; }
            FormulaData A20;
            { FormulaData fd = IF((((TYP - MA(TYP,48))/(0.015*AVEDEV(TYP,48))) >= 0),1,0); A20 = fd;  fd.Name = "A20"; }
            FormulaData A25;
            { FormulaData fd = IF((((TYP - MA(TYP,60))/(0.015*AVEDEV(TYP,60))) >= 0),1,0); A25 = fd;  fd.Name = "A25"; }
            FormulaData A30;
            { FormulaData fd = IF((((TYP - MA(TYP,72))/(0.015*AVEDEV(TYP,72))) >= 0),1,0); A30 = fd;  fd.Name = "A30"; }
            FormulaData A35;
            { FormulaData fd = IF((((TYP - MA(TYP,84))/(0.015*AVEDEV(TYP,84))) >= 0),1,0); A35 = fd;  fd.Name = "A35"; }
            FormulaData A40;
            { FormulaData fd = IF((((TYP - MA(TYP,96))/(0.015*AVEDEV(TYP,96))) >= 0),1,0); A40 = fd;  fd.Name = "A40"; }
            FormulaData A45;
            { FormulaData fd = IF((((TYP - MA(TYP,108))/(0.015*AVEDEV(TYP,108))) >= 0),1,0); A45 = fd;  fd.Name = "A45"; }
            FormulaData A50;
            { FormulaData fd = IF((((TYP - MA(TYP,120))/(0.015*AVEDEV(TYP,120))) >= 0),1,0); A50 = fd;  fd.Name = "A50"; }
            FormulaData Total;
            { FormulaData fd = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total = fd;  fd.Name = "Total"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData TotalA;
            { FormulaData fd = MA(Total,3); TotalA = fd;  fd.Name = "TotalA"; fd.SetAttrs( "Width2,ColorRed" ); }
            FormulaData Event;
            { FormulaData fd = CROSSBELOW(Total,TotalA); Event = fd;  fd.Name = "Event"; fd.SetAttrs( "width2,colorRed" ); }

            // The package carries only Event, so the bands, votes and scores stay local to this
            // call.
            return new FormulaPackage(new []{Event}, "");
		
		}

		public override string LongName
		{
			// Display name shared with the returned series.
			get { return "Event"; }
		}

		public override string Description
		{
			get { return "" ; }
		}
	}
}

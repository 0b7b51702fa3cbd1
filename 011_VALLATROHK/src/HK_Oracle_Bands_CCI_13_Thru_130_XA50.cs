/*
 * Builds a signal series that flags a breadth score rising through 50. The score comes from
 * Commodity Channel Index votes over ten lookbacks spaced 13 bars apart, from 13 to 130. Each
 * lookback contributes 1 when its CCI is at or above zero. The count is scaled by 10 into a 0–100
 * value, and the returned series marks bars where that value crosses above 50. Run evaluates the
 * blocks top to bottom, and later series reuse earlier ones, so reordering them would reference
 * undeclared values. Horizontal bands and a three-bar average of the score are also built with
 * plot attributes.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



namespace VALLATRO.HK
{
	/// <summary>
	/// Groups the formula under "HK" in the host.
	/// </summary>
	[UserCategoryAttribute( "HK" )]
	public class HK_Oracle_Bands_CCI_13_Thru_130_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_CCI_13_Thru_130_XA50()
		{
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any expression touching HIGH, LOW or CLOSE is built.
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
            { FormulaData fd = IF((((TYP - MA(TYP,13))/(0.015*AVEDEV(TYP,13))) >= 0),1,0); A5 = fd;  fd.Name = "A5"; }
            FormulaData A10;
            { FormulaData fd = IF((((TYP - MA(TYP,26))/(0.015*AVEDEV(TYP,26))) >= 0),1,0); A10 = fd;  fd.Name = "A10"; }
            FormulaData A15;
            { FormulaData fd = IF((((TYP - MA(TYP,39))/(0.015*AVEDEV(TYP,39))) >= 0),1,0); A15 = fd;  fd.Name = "A15"; }
            FormulaData A20;
            { FormulaData fd = IF((((TYP - MA(TYP,52))/(0.015*AVEDEV(TYP,52))) >= 0),1,0); A20 = fd;  fd.Name = "A20"; }
            FormulaData A25;
            { FormulaData fd = IF((((TYP - MA(TYP,65))/(0.015*AVEDEV(TYP,65))) >= 0),1,0); A25 = fd;  fd.Name = "A25"; }
            FormulaData A30;
            { FormulaData fd = IF((((TYP - MA(TYP,78))/(0.015*AVEDEV(TYP,78))) >= 0),1,0); A30 = fd;  fd.Name = "A30"; }
            FormulaData A35;
            { FormulaData fd = IF((((TYP - MA(TYP,91))/(0.015*AVEDEV(TYP,91))) >= 0),1,0); A35 = fd;  fd.Name = "A35"; }
            FormulaData A40;
            { FormulaData fd = IF((((TYP - MA(TYP,104))/(0.015*AVEDEV(TYP,104))) >= 0),1,0); A40 = fd;  fd.Name = "A40"; }
            FormulaData A45;
            { FormulaData fd = IF((((TYP - MA(TYP,117))/(0.015*AVEDEV(TYP,117))) >= 0),1,0); A45 = fd;  fd.Name = "A45"; }
            FormulaData A50;
            { FormulaData fd = IF((((TYP - MA(TYP,130))/(0.015*AVEDEV(TYP,130))) >= 0),1,0); A50 = fd;  fd.Name = "A50"; }
            FormulaData Total;
            { FormulaData fd = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total = fd;  fd.Name = "Total"; fd.SetAttrs( "Width2,ColorBlack" ); }
            FormulaData TotalA;
            { FormulaData fd = MA(Total,3); TotalA = fd;  fd.Name = "TotalA"; fd.SetAttrs( "Width2,ColorRed" ); }
            FormulaData Event;
            { FormulaData fd = CROSSABOVE(Total,50); Event = fd;  fd.Name = "Event"; fd.SetAttrs( "width2,ColorGreen" ); }

            // Event is the only series returned to the host.
            return new FormulaPackage(new []{Event}, "");
		
		}

		public override string LongName
		{
			// Host display name, matching the returned series.
			get { return "Event"; }
		}

		public override string Description
		{
			get { return "" ; }
		}
	}
}

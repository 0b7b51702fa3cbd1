/*
 * Emits one event series. Two BUTTERWORTHFILTER_2POLE series over the bar midpoint (OPEN+CLOSE)/2,
 * with periods N1 and N2, become slopes through RORPCT with 2 times 252, and CROSSABOVE of the
 * first slope against the second is returned. The filter and slope steps match the first two of
 * HK_Guppy_MMA_Buttered_Slope. It differs from the Short study only in using CROSSABOVE and the
 * cyan attribute.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_MMA_Buttered_Slope_Long: FormulaBase
	{
		/// <summary>
		/// N1 sets the first filter's period and N2 the second's; if both are set equal, the two
		/// slopes come from identical inputs.
		/// </summary>
		public double N1;
		public double N2;
public HK_Guppy_MMA_Buttered_Slope_Long()
		{
AddParam("N1", "3", "2", "100", "", FormulaParamType.normal);
AddParam("N2", "30", "3", "100", "", FormulaParamType.normal);
		}
		/// <summary>
		/// Only F37 reaches the package; the filters and slopes are intermediates, and their names
		/// and attributes just label them.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP)
		{
			this.DataProvider = DP;
FormulaData F0=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N1);F0.Name="A1";F0.SetAttrs("width2,ColorCyan");
FormulaData F1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N2);F1.Name="A2";F1.SetAttrs("width2,ColorCyan");
FormulaData F6=RORPCT(F0, 2)*252;F6.Name="SA1";F6.SetAttrs("Width2,ColorCyan");
FormulaData F7=RORPCT(F1, 2)*252;F7.Name="SA2";F7.SetAttrs("Width2,ColorCyan");
// The argument order puts the N1 slope first and the N2 slope second.
FormulaData F37=CROSSABOVE(F6,F7);F37.Name="Event";F37.SetAttrs("Width2,ColorCyan");


return new FormulaPackage(new FormulaData[]{F37},"");
		}
		/// <summary>
		/// Matches the Name given to the returned series.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		/// <summary>
		/// Fixed text listing filters and fill pairs; Run never reads it.
		/// </summary>
		public override string Description
		{
			get
			{
				return @"A1: ButterworthFilter_2Pole((Open+Close)/2,N1),width2,ColorCyan;
A2: ButterworthFilter_2Pole((Open+Close)/2,N2),width2,ColorCyan;
A3: ButterworthFilter_2Pole((Open+Close)/2,N3),width2,ColorCyan;
A4: ButterworthFilter_2Pole((Open+Close)/2,N4),width2,ColorCyan;
A5: ButterworthFilter_2Pole((Open+Close)/2,N5),width2,ColorCyan;
A6: ButterworthFilter_2Pole((Open+Close)/2,N6),width2,ColorCyan;
B1: ButterworthFilter_2Pole((Open+Close)/2,N7),width2,ColorBlue;
B2: ButterworthFilter_2Pole((Open+Close)/2,N8),width2,ColorBlue;
B3: ButterworthFilter_2Pole((Open+Close)/2,N9),width2,ColorBlue;
B4: ButterworthFilter_2Pole((Open+Close)/2,N10),width2,ColorBlue;
B5: ButterworthFilter_2Pole((Open+Close)/2,N11),width2,ColorBlue;
B6: ButterworthFilter_2Pole((Open+Close)/2,N12),width2,ColorBlue;

FILLRGN(A1>A2,A1,A2),Brush#5000FFFF;
FILLRGN(A1<A2,A1,A2),Brush#50FF00FF;
FILLRGN(A2>A3,A2,A3),Brush#5000FFFF;
FILLRGN(A2<A3,A2,A3),Brush#50FF00FF;
FILLRGN(A3>A4,A3,A4),Brush#5000FFFF;
FILLRGN(A3<A4,A3,A4),Brush#50FF00FF;
FILLRGN(A4>A5,A4,A5),Brush#5000FFFF;
FILLRGN(A4<A5,A4,A5),Brush#50FF00FF;
FILLRGN(A5>A6,A5,A6),Brush#5000FFFF;
FILLRGN(A5<A6,A5,A6),Brush#50FF00FF;

FILLRGN(B1>B2,B1,B2),Brush#500000FF;
FILLRGN(B1<B2,B1,B2),Brush#50FF0000;
FILLRGN(B2>B3,B2,B3),Brush#500000FF;
FILLRGN(B2<B3,B2,B3),Brush#50FF0000;
FILLRGN(B3>B4,B3,B4),Brush#500000FF;
FILLRGN(B3<B4,B3,B4),Brush#50FF0000;
FILLRGN(B4>B5,B4,B5),Brush#500000FF;
FILLRGN(B4<B5,B4,B5),Brush#50FF0000;
FILLRGN(B5>B6,B5,B6),Brush#500000FF;
FILLRGN(B5<B6,B5,B6),Brush#50FF0000;
";
			}
		}
	}
}

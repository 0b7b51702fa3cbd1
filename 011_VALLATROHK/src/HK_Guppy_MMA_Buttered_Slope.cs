/*
 * Builds a chart study from the bar midpoint (OPEN+CLOSE)/2. Twelve BUTTERWORTHFILTER_2POLE series
 * are made: A1–A6 with periods N1–N6 and the cyan attribute, and B1–B6 with N7–N12 and the blue
 * attribute. Each is passed through RORPCT with 2 and multiplied by 252 to give SA1–SA6 and
 * SB1–SB6. Within each group of six, each slope is compared bar by bar with the next one, and
 * FILLRGN shades between them with one brush when it is above and another when it is below. Run
 * returns only the scaled series and the fills, so the filtered lines are inputs and are never
 * plotted.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Holds the twelve period fields that Run reads; with the constructor's numbers rising from 3
	/// to 60, the A group gets the smaller periods and the B group the larger ones.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Guppy_MMA_Buttered_Slope: FormulaBase
	{
		/// <summary>
		/// N1–N6 drive A1–A6 and N7–N12 drive B1–B6; Run uses them as given, with no check that
		/// they rise from one to the next.
		/// </summary>
		public double N1;
		public double N10;
		public double N11;
		public double N12;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
/// <summary>
/// The declarations are sorted as text, so N10–N12 come before N2; Run reads the fields directly,
/// not by declaration position.
/// </summary>
public HK_Guppy_MMA_Buttered_Slope()
		{
AddParam("N1", "3", "2", "100", "", FormulaParamType.normal);
AddParam("N10", "45", "35", "200", "", FormulaParamType.normal);
AddParam("N11", "50", "40", "200", "", FormulaParamType.normal);
AddParam("n12", "60", "50", "200", "", FormulaParamType.normal);
AddParam("N2", "5", "3", "100", "", FormulaParamType.normal);
AddParam("N3", "8", "4", "100", "", FormulaParamType.normal);
AddParam("N4", "10", "5", "100", "", FormulaParamType.normal);
AddParam("N5", "12", "5", "100", "", FormulaParamType.normal);
AddParam("N6", "15", "6", "100", "", FormulaParamType.normal);
AddParam("N7", "30", "20", "200", "", FormulaParamType.normal);
AddParam("N8", "35", "25", "200", "", FormulaParamType.normal);
AddParam("N9", "40", "30", "200", "", FormulaParamType.normal);
		}
		/// <summary>
		/// The provider is assigned before any price series is touched. Series are then built in
		/// dependency order: filters, then slopes from the filters, then fills from the slopes.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP)
		{
			this.DataProvider = DP;
// Every filter gets the same input, the midpoint of open and close; a bar with open 10 and close
// 12 feeds 11.
FormulaData F0=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N1);F0.Name="A1";F0.SetAttrs("width2,ColorCyan");
FormulaData F1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N2);F1.Name="A2";F1.SetAttrs("width2,ColorCyan");
FormulaData F2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N3);F2.Name="A3";F2.SetAttrs("width2,ColorCyan");
FormulaData F3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N4);F3.Name="A4";F3.SetAttrs("width2,ColorCyan");
FormulaData F4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N5);F4.Name="A5";F4.SetAttrs("width2,ColorCyan");
FormulaData F5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N6);F5.Name="A6";F5.SetAttrs("width2,ColorCyan");
FormulaData F6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N7);F6.Name="B1";F6.SetAttrs("width2,ColorBlue");
FormulaData F7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N8);F7.Name="B2";F7.SetAttrs("width2,ColorBlue");
FormulaData F8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N9);F8.Name="B3";F8.SetAttrs("width2,ColorBlue");
FormulaData F9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N10);F9.Name="B4";F9.SetAttrs("width2,ColorBlue");
FormulaData F10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N11);F10.Name="B5";F10.SetAttrs("width2,ColorBlue");
FormulaData F11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, N12);F11.Name="B6";F11.SetAttrs("width2,ColorBlue");
// Each slope is RORPCT of the matching filter with 2, times 252; if RORPCT yields 0.1 on a bar,
// SA1 is 25.2 there. SA series keep the cyan attribute of their A sources and SB series the blue
// one.
FormulaData F12=RORPCT(F0, 2)*252;F12.Name="SA1";F12.SetAttrs("Width2,ColorCyan");
FormulaData F13=RORPCT(F1, 2)*252;F13.Name="SA2";F13.SetAttrs("Width2,ColorCyan");
FormulaData F14=RORPCT(F2, 2)*252;F14.Name="SA3";F14.SetAttrs("Width2,ColorCyan");
FormulaData F15=RORPCT(F3, 2)*252;F15.Name="SA4";F15.SetAttrs("Width2,ColorCyan");
FormulaData F16=RORPCT(F4, 2)*252;F16.Name="SA5";F16.SetAttrs("Width2,ColorCyan");
FormulaData F17=RORPCT(F5, 2)*252;F17.Name="SA6";F17.SetAttrs("Width2,ColorCyan");
FormulaData F18=RORPCT(F6, 2)*252;F18.Name="SB1";F18.SetAttrs("Width2,ColorBlue");
FormulaData F19=RORPCT(F7, 2)*252;F19.Name="SB2";F19.SetAttrs("Width2,ColorBlue");
FormulaData F20=RORPCT(F8, 2)*252;F20.Name="SB3";F20.SetAttrs("Width2,ColorBlue");
FormulaData F21=RORPCT(F9, 2)*252;F21.Name="SB4";F21.SetAttrs("Width2,ColorBlue");
FormulaData F22=RORPCT(F10, 2)*252;F22.Name="SB5";F22.SetAttrs("Width2,ColorBlue");
FormulaData F23=RORPCT(F11, 2)*252;F23.Name="SB6";F23.SetAttrs("Width2,ColorBlue");
// Each pair uses strict > and <, so on bars where the two slopes are equal neither condition
// holds. There are five adjacent pairs per group, each with two fills, giving twenty fills in
// total.
FormulaData F24=FILLRGN(F12 > F13, F12, F13);F24.SetAttrs("Brush#5000FFFF");
FormulaData F25=FILLRGN(F12 < F13, F12, F13);F25.SetAttrs("Brush#50FF00FF");
FormulaData F26=FILLRGN(F13 > F14, F13, F14);F26.SetAttrs("Brush#5000FFFF");
FormulaData F27=FILLRGN(F13 < F14, F13, F14);F27.SetAttrs("Brush#50FF00FF");
FormulaData F28=FILLRGN(F14 > F15, F14, F15);F28.SetAttrs("Brush#5000FFFF");
FormulaData F29=FILLRGN(F14 < F15, F14, F15);F29.SetAttrs("Brush#50FF00FF");
FormulaData F30=FILLRGN(F15 > F16, F15, F16);F30.SetAttrs("Brush#5000FFFF");
FormulaData F31=FILLRGN(F15 < F16, F15, F16);F31.SetAttrs("Brush#50FF00FF");
FormulaData F32=FILLRGN(F16 > F17, F16, F17);F32.SetAttrs("Brush#5000FFFF");
FormulaData F33=FILLRGN(F16 < F17, F16, F17);F33.SetAttrs("Brush#50FF00FF");
// The B fills start again at SB1/SB2 with their own brush strings; no pair links SA6 with SB1, so
// the two groups are shaded independently.
FormulaData F34=FILLRGN(F18 > F19, F18, F19);F34.SetAttrs("Brush#500000FF");
FormulaData F35=FILLRGN(F18 < F19, F18, F19);F35.SetAttrs("Brush#50FF0000");
FormulaData F36=FILLRGN(F19 > F20, F19, F20);F36.SetAttrs("Brush#500000FF");
FormulaData F37=FILLRGN(F19 < F20, F19, F20);F37.SetAttrs("Brush#50FF0000");
FormulaData F38=FILLRGN(F20 > F21, F20, F21);F38.SetAttrs("Brush#500000FF");
FormulaData F39=FILLRGN(F20 < F21, F20, F21);F39.SetAttrs("Brush#50FF0000");
FormulaData F40=FILLRGN(F21 > F22, F21, F22);F40.SetAttrs("Brush#500000FF");
FormulaData F41=FILLRGN(F21 < F22, F21, F22);F41.SetAttrs("Brush#50FF0000");
FormulaData F42=FILLRGN(F22 > F23, F22, F23);F42.SetAttrs("Brush#500000FF");
FormulaData F43=FILLRGN(F22 < F23, F22, F23);F43.SetAttrs("Brush#50FF0000");



// Holds 32 series in order: slopes F12–F23, then fills F24–F43; F0–F11 are not included.
return new FormulaPackage(new FormulaData[]{F12,F13,F14,F15,F16,F17,F18,F19,F20,F21,F22,F23,F24,F25,F26,F27,F28,F29,F30,F31,F32,F33,F34,F35,F36,F37,F38,F39,F40,F41,F42,F43},"");
		}
		/// <summary>
		/// Empty here, while the Long and Short studies return "Event".
		/// </summary>
		public override string LongName
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// Fixed text listing the filter definitions and the fill pairs with their brushes; Run
		/// never reads it, so editing Run leaves this text unchanged.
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

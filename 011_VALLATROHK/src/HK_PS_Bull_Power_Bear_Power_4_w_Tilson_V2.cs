/*
 * Builds a chart formula that ranks four smoothed averages of the open/close midpoint and combines
 * that rank with trough and peak patterns in the distance of the low and high from an EMA of the
 * close. The output is long and short signal series, each with a shaded fill. The constructor
 * registers five length parameters. Run derives every series from the data provider in one pass
 * and returns only the two signals and their fills. TD, the T lines and the other intermediate
 * series are named but not returned.
 */
using VALLATRO.HK;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
//<info:general_data>
//<info:pattern_name>HK_PS_Bull_Power_Bear_Power_(4)_w_Tilson_V2</info:pattern_name>
//<info:description><![CDATA[]]></info:description>
//<info:code_id></info:code_id>
//<info:code_version></info:code_version>
//<info:compile_date></info:compile_date>
//<info:category></info:category>
//<info:power_level></info:power_level>
//<info:tags></info:tags>
//<info:references></info:references>
//<info:long_name>System</info:long_name>
//<info:image_name>icon6</info:image_name>
//<info:language>c#</info:language>
//<info:type>library</info:type>
// <parameters>
// 	<parameter name="BPN" type="int" default="13" min="0" max="100"/>
// 	<parameter name="N1" type="int" default="3" min="0" max="100"/>
// 	<parameter name="N2" type="int" default="4" min="0" max="200"/>
// 	<parameter name="N3" type="int" default="5" min="0" max="300"/>
// 	<parameter name="N4" type="int" default="6" min="0" max="400"/>
// </parameters>
//</info:general_data>
	[UserCategoryAttribute("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4_w_Tilson_V2 : FormulaBase {

		/// <summary>
		/// Lengths read by Run: BPN for the close EMA behind both power measures, and N1 to N4 for
		/// the four smoothing chains behind T1 to T4.
		/// </summary>
		public double BPN;
		public double N1;
		public double N2;
		public double N3;
		public double N4;
	
		/// <summary>
		/// Each AddParam gives a name, default, minimum and maximum as text, matching the parameter
		/// block in the header.
		/// </summary>
		public HK_PS_Bull_Power_Bear_Power_4_w_Tilson_V2() {
			// Constructor for declaring parameters
			AddParam("BPN", "13", "0", "100", "");
			AddParam("N1", "3", "0", "100", "");
			AddParam("N2", "4", "0", "200", "");
			AddParam("N3", "5", "0", "300", "");
			AddParam("N4", "6", "0", "400", "");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;

			//Calculations
			///Open Close median price:
			FormulaData A1 = (O+C)/2;
			A1.Name="A1";
			// Six chained EMA's from the Open Close median per length
			FormulaData e1 = EMA(A1, N1);
			e1.Name="e1";
			FormulaData e2 = EMA(e1, N1);
			e2.Name="e2";
			FormulaData e3 = EMA(e2, N1);
			e3.Name="e3";
			FormulaData e4 = EMA(e3, N1);
			e4.Name="e4";
			FormulaData e5 = EMA(e4, N1);
			e5.Name="e5";
			FormulaData e6 = EMA(e5, N1);
			e6.Name="e6";
			// The same six-stage chain is repeated with N2, N3 and N4; each stage smooths the one
			// before it, so e3 to e6 are the third to sixth passes over A1.
			FormulaData e1a = EMA(A1, N2);
			e1a.Name="e1a";
			FormulaData e2a = EMA(e1a, N2);
			e2a.Name="e2a";
			FormulaData e3a = EMA(e2a, N2);
			e3a.Name="e3a";
			FormulaData e4a = EMA(e3a, N2);
			e4a.Name="e4a";
			FormulaData e5a = EMA(e4a, N2);
			e5a.Name="e5a";
			FormulaData e6a = EMA(e5a, N2);
			e6a.Name="e6a";
			FormulaData e1b = EMA(A1, N3);
			e1b.Name="e1b";
			FormulaData e2b = EMA(e1b, N3);
			e2b.Name="e2b";
			FormulaData e3b = EMA(e2b, N3);
			e3b.Name="e3b";
			FormulaData e4b = EMA(e3b, N3);
			e4b.Name="e4b";
			FormulaData e5b = EMA(e4b, N3);
			e5b.Name="e5b";
			FormulaData e6b = EMA(e5b, N3);
			e6b.Name="e6b";
			FormulaData e1c = EMA(A1, N4);
			e1c.Name="e1c";
			FormulaData e2c = EMA(e1c, N4);
			e2c.Name="e2c";
			FormulaData e3c = EMA(e2c, N4);
			e3c.Name="e3c";
			FormulaData e4c = EMA(e3c, N4);
			e4c.Name="e4c";
			FormulaData e5c = EMA(e4c, N4);
			e5c.Name="e5c";
			FormulaData e6c = EMA(e5c, N4);
			e6c.Name="e6c";
			//contstants
			FormulaData c1 = -0.236029032;
			c1.Name="c1";
			FormulaData c2 = 1.853859096;
			c2.Name="c2";
			FormulaData c3 = -4.853631096;
			c3.Name="c3";
			FormulaData c4 = 4.235801032;
			c4.Name="c4";
			// Each T line weights only passes three to six of one chain: T4 uses the N4 chain and
			// T1 uses the N1 chain.
			FormulaData T4 = c1*e6c+c2*e5c+c3*e4c+c4*e3c;
			T4.Name="T4";
			T4.SetAttrs("Width2,ColorBlue");
			FormulaData T3 = c1*e6b+c2*e5b+c3*e4b+c4*e3b;
			T3.Name="T3";
			T3.SetAttrs("Width2,ColorCyan");
			FormulaData T2 = c1*e6a+c2*e5a+c3*e4a+c4*e3a;
			T2.Name="T2";
			T2.SetAttrs("Width2,ColorRed");
			FormulaData T1 = c1*e6+c2*e5+c3*e4+c4*e3;
			T1.Name="T1";
			T1.SetAttrs("Width2,ColorGreen");

			// SMA1 to SMA4 are plain copies of T1 to T4 with no further averaging, so the rank
			// tests below compare the T lines directly.
			FormulaData SMA1 = T1.Clone();
			SMA1.Name="SMA1";
			FormulaData SMA2 = T2.Clone();
			SMA2.Name="SMA2";
			FormulaData SMA3 = T3.Clone();
			SMA3.Name="SMA3";
			FormulaData SMA4 = T4.Clone();
			SMA4.Name="SMA4";

            // Each IF tests one strict descending order of the four lines. The orders are all
            // distinct, so at most one term is nonzero on a bar. T1 > T2 > T3 > T4 scores 5, and
            // any single swap of adjacent lines from that order scores 4.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,5,0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,4,0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,4,0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,4,0);
			Con4C.Name = "Con4C";
			FormulaData P4 = Con4A+Con4B+Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,3,0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,2,0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,2,0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,2,0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,2,0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,1,0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,1,0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A+Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			/////////////////// MINUS ////////////////////
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-5,0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-4,0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-4,0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-4,0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A+ConM4B+ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-3,0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-2,0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-2,0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-2,0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-2,0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-1,0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-1,0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A+ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// TD is the single matching score, from -5 to 5. It is 0 on any tie, because every
			// test is strict. It is also 0 for the two orders T2 > T4 > T1 > T3 and T3 > T1 > T4 >
			// T2, which no condition covers.
			FormulaData TD = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
			TD.Name = "TD";
			TD.SetAttrs("ColorBlack");
			
			// bear1 is true when the low minus the BPN EMA of the close rose this bar after
			// falling the bar before, a trough one bar back; bull1 is the mirror, a peak in the
			// high minus that EMA. In C#, comparisons bind tighter than &, so each side is a whole
			// comparison.
			FormulaData bear1 = L - EMA(C,BPN)>REF(L - EMA(C,BPN),1)&REF(L - EMA(C,BPN),1)<REF(L - EMA(C,BPN),2);
			bear1.Name = "bear1";
			FormulaData bull1 = H - EMA(C,BPN)<REF(H - EMA(C,BPN),1)&REF(H - EMA(C,BPN),1)>REF(H - EMA(C,BPN),2);
			bull1.Name = "bull1";
			
			// These are the previous bar's values, the trough and peak levels that bear1 and bull1
			// detect.
			FormulaData Val1 = REF(L - EMA(C,BPN),1);
			Val1.Name = "Val1";
			FormulaData Val2 = REF(H - EMA(C,BPN),1);
			Val2.Name = "Val2";
			// A compares Val1 taken at the latest bear1 (third argument 1) with Val1 at the bear1
			// before it. It requires a higher trough and a bear1 more recent than the last bull1.
			// B is the mirror: a lower peak, with bull1 more recent.
			FormulaData A = VALUEWHEN(Val1,bear1,1)>VALUEWHEN(Val1,bear1,2)&BARSSINCE(bear1)<BARSSINCE(bull1);
			A.Name = "A";
			FormulaData B = VALUEWHEN(Val2,bull1,1)<VALUEWHEN(Val2,bull1,2)&BARSSINCE(bear1)>BARSSINCE(bull1);
			B.Name = "B";
			
			// Long needs A to have fired more recently than B and a positive TD on the same bar.
			// Short needs the reverse and a negative TD, so a TD of 0 or equal bar counts give
			// neither.
			FormulaData Long = BARSSINCE(A) < BARSSINCE(B)& TD>0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(A) > BARSSINCE(B)& TD<0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			
			// Shades from 0 up to Long on bars where Long is above 0; _SFILL does the same for
			// Short.
			FormulaData _LFILL = FILLRGN(Long>0,0,Long);
			_LFILL.SetAttrs("Brush#50008000");
			FormulaData _SFILL = FILLRGN(Short>0,0,Short);
			_SFILL.SetAttrs("Brush#50800000");
			//Output parsing
			return new FormulaPackage(new FormulaData[]{
				Long,
				Short,
				_LFILL,
				_SFILL}, "");
		}

		/// <summary>
		/// Fixed display name, the same text as the long_name entry in the header.
		/// </summary>
		public override string LongName {
			get {
                return  "System";
			}
		}

		/// <summary>
		/// Empty, like the description entry in the header.
		/// </summary>
		public override string Description{
			get {
				return "";
			}
		}
	}
}

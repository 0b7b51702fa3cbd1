/*
 * Computes an oscillator from the close and marks where it crosses a fixed grid of levels, for
 * charting. Run takes the square root of N1 times the close, subtracts the square root of N1 times
 * a PRD-bar MA of the close, scales the difference by 180 and smooths it with a 2-bar MA. It tests
 * that series against 17 levels spaced 22.5 apart from -180 to 180, in both directions, and turns
 * each test into a dot series. It then adds an 18-bar band and two shaded regions, and returns
 * everything in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_Gann_SQ_9 : FormulaBase
	{
		/// <summary>
		/// Multiplier applied to both the close and its average before the square roots. With N1 at
		/// 0 both roots are 0, so the oscillator is flat at 0.
		/// </summary>
		public double N1;
		/// <summary>
		/// Bar count of the average in step1. The close is compared against this average.
		/// </summary>
		public double PRD;

		/// <summary>
		/// Registers the two integer inputs under the names "N1" and "Prd".
		/// </summary>
		public HK_Gann_SQ_9()
		{
			this.AddParam("N1", "1", "1", "10", "", FormulaParamType.INTEGER);
			this.AddParam("Prd", "9", "1", "9", "", FormulaParamType.INTEGER);
		}
		/// <summary>
		/// Builds every series from DP. The order below matters, because the crosses, dots, band
		/// and fills all read _Temp_P.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// Sets DataProvider before this line on purpose, since C and MA read their bars from
			// it.
			FormulaData step1 = MA(C, this.PRD);
			step1.Name="Step1";
			// Both sides get the same N1 factor, so for positive N1 the sign of step6 follows
			// whether the close is above or below step1.
			FormulaData step2 = ((FormulaData)(this.N1) * C);
			step2.Name="Step2";
			FormulaData step3 = (step1 * (FormulaData)(this.N1));
			step3.Name="Step3";
			FormulaData step4 = SQRT(step2);
			step4.Name="Step4";
			FormulaData step5 = SQRT(step3);
			step5.Name="Step5";
			// Worked example with N1 = 1, C = 100 and step1 = 81: step4 = 10 and step5 = 9, so
			// step6 = 1.
			FormulaData step6 = (step4 - step5);
			step6.Name="Step6";
			// Multiplying by 360 and dividing by 2 scales by 180, so the example's step6 of 1
			// becomes 180. A close under its average gives a negative value.
			FormulaData step7 = (step6 * (FormulaData)(360.0) / (FormulaData)(2.0));
			step7.Name="Step7";
			// The 2-bar smoothing gives _Temp_P, the only intermediate series that is returned.
			// step1 to step7 are named but not part of the package.
			FormulaData _Temp_P=MA(step7, 2);
			_Temp_P.Name="Step8";
			_Temp_P.SetAttrs("ColorStick");
			// Up crosses pass _Temp_P first and the level second. The 17 levels run from -180 to
			// 180 in steps of 22.5, and CH_UPk uses level -180 + 22.5·(k-1).
			FormulaData crossUp1 = CROSS(_Temp_P, (FormulaData)(-180.0));
			crossUp1.Name="CH_UP1";
			FormulaData crossUp2 = CROSS(_Temp_P, (FormulaData)(-157.5));
			crossUp2.Name="CH_UP2";
			FormulaData crossUp3 = CROSS(_Temp_P, (FormulaData)(-135.0));
			crossUp3.Name="CH_UP3";
			FormulaData crossUp4 = CROSS(_Temp_P, (FormulaData)(-112.5));
			crossUp4.Name="CH_UP4";
			FormulaData crossUp5 = CROSS(_Temp_P, (FormulaData)(-90.0));
			crossUp5.Name="CH_UP5";
			FormulaData crossUp6 = CROSS(_Temp_P, (FormulaData)(-67.5));
			crossUp6.Name="CH_UP6";
			FormulaData crossUp7 = CROSS(_Temp_P, (FormulaData)(-45.0));
			crossUp7.Name="CH_UP7";
			FormulaData crossUp8 = CROSS(_Temp_P, (FormulaData)(-22.5));
			crossUp8.Name="CH_UP8";
			FormulaData crossUp9 = CROSS(_Temp_P, (FormulaData)(0.0));
			crossUp9.Name="CH_UP9";
			FormulaData crossUp10 = CROSS(_Temp_P, (FormulaData)(22.5));
			crossUp10.Name="CH_UP10";
			FormulaData crossUp11 = CROSS(_Temp_P, (FormulaData)(45.0));
			crossUp11.Name="CH_UP11";
			FormulaData crossUp12 = CROSS(_Temp_P, (FormulaData)(67.5));
			crossUp12.Name="CH_UP12";
			FormulaData crossUp13 = CROSS(_Temp_P, (FormulaData)(90.0));
			crossUp13.Name="CH_UP13";
			FormulaData crossUp14 = CROSS(_Temp_P, (FormulaData)(112.5));
			crossUp14.Name="CH_UP14";
			FormulaData crossUp15 = CROSS(_Temp_P, (FormulaData)(135.0));
			crossUp15.Name="CH_UP15";
			FormulaData crossUp16 = CROSS(_Temp_P, (FormulaData)(157.5));
			crossUp16.Name="CH_UP16";
			FormulaData crossUp17 = CROSS(_Temp_P, (FormulaData)(180.0));
			crossUp17.Name="CH_UP17";
			// Down crosses swap the argument order, with the level first. CH_DNk walks the same
			// grid from the top, so CH_DNk uses level 180 - 22.5·(k-1) and CH_DN9 sits at 0.
			FormulaData crossDown1 = CROSS((FormulaData)(180.0), _Temp_P);
			crossDown1.Name="CH_DN1";
			FormulaData crossDown2 = CROSS((FormulaData)(157.5), _Temp_P);
			crossDown2.Name="CH_DN2";
			FormulaData crossDown3 = CROSS((FormulaData)(135.0), _Temp_P);
			crossDown3.Name="CH_DN3";
			FormulaData crossDown4 = CROSS((FormulaData)(112.5), _Temp_P);
			crossDown4.Name="CH_DN4";
			FormulaData crossDown5 = CROSS((FormulaData)(90.0), _Temp_P);
			crossDown5.Name="CH_DN5";
			FormulaData crossDown6 = CROSS((FormulaData)(67.5), _Temp_P);
			crossDown6.Name="CH_DN6";
			FormulaData crossDown7 = CROSS((FormulaData)(45.0), _Temp_P);
			crossDown7.Name="CH_DN7";
			FormulaData crossDown8 = CROSS((FormulaData)(22.5), _Temp_P);
			crossDown8.Name="CH_DN8";
			FormulaData crossDown9 = CROSS((FormulaData)(0.0), _Temp_P);
			crossDown9.Name="CH_DN9";
			FormulaData crossDown10 = CROSS((FormulaData)(-22.5), _Temp_P);
			crossDown10.Name="CH_DN10";
			FormulaData crossDown11 = CROSS((FormulaData)(-45.0), _Temp_P);
			crossDown11.Name="CH_DN11";
			FormulaData crossDown12 = CROSS((FormulaData)(-67.5), _Temp_P);
			crossDown12.Name="CH_DN12";
			FormulaData crossDown13 = CROSS((FormulaData)(-90.0), _Temp_P);
			crossDown13.Name="CH_DN13";
			FormulaData crossDown14 = CROSS((FormulaData)(-112.5), _Temp_P);
			crossDown14.Name="CH_DN14";
			FormulaData crossDown15 = CROSS((FormulaData)(-135.0), _Temp_P);
			crossDown15.Name="CH_DN15";
			FormulaData crossDown16 = CROSS((FormulaData)(-157.5), _Temp_P);
			crossDown16.Name="CH_DN16";
			FormulaData crossDown17 = CROSS((FormulaData)(-180.0), _Temp_P);
			crossDown17.Name="CH_DN17";
			// Each dot series holds a value only on bars where its cross is true and NaN on every
			// other bar. Up crosses at levels of 0 or below (CU1 to CU9) put the dot 22 under
			// _Temp_P. For example, if _Temp_P is 5 when CH_UP9 fires, CU9 is -17.
			FormulaData cu1 = IF(crossUp1, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu1.Name="CU1";
			cu1.SetAttrs("Pointdot,ColorBlue");
			// Hides the text for each dot series so only the point itself is drawn.
			SETTEXTVISIBLE(cu1, false);
			FormulaData cu2 = IF(crossUp2, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu2.Name="CU2";
			cu2.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu2, false);
			FormulaData cu3 = IF(crossUp3, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu3.Name="CU3";
			cu3.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu3, false);
			FormulaData cu4 = IF(crossUp4, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu4.Name="CU4";
			cu4.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu4, false);
			FormulaData cu5 = IF(crossUp5, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu5.Name="CU5";
			cu5.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu5, false);
			FormulaData cu6 = IF(crossUp6, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu6.Name="CU6";
			cu6.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu6, false);
			FormulaData cu7 = IF(crossUp7, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu7.Name="CU7";
			cu7.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu7, false);
			FormulaData cu8 = IF(crossUp8, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu8.Name="CU8";
			cu8.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu8, false);
			FormulaData cu9 = IF(crossUp9, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu9.Name="CU9";
			cu9.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu9, false);
			// From CU10 on the levels are positive, so the up-cross dot moves to 22 above _Temp_P
			// instead of below.
			FormulaData cu10 = IF(crossUp10, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu10.Name="CU10";
			cu10.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu10, false);
			FormulaData cu11 = IF(crossUp11, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu11.Name="CU11";
			cu11.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu11, false);
			FormulaData cu12 = IF(crossUp12, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu12.Name="CU12";
			cu12.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu12, false);
			FormulaData cu13 = IF(crossUp13, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu13.Name="CU13";
			cu13.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu13, false);
			FormulaData cu14 = IF(crossUp14, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu14.Name="CU14";
			cu14.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu14, false);
			FormulaData cu15 = IF(crossUp15, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu15.Name="CU15";
			cu15.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu15, false);
			FormulaData cu16 = IF(crossUp16, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu16.Name="CU16";
			cu16.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu16, false);
			FormulaData cu17 = IF(crossUp17, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cu17.Name="CU17";
			cu17.SetAttrs("Pointdot,ColorBlue");
			SETTEXTVISIBLE(cu17, false);
			// Down crosses mirror the up rule. For levels of 0 or above (CD1 to CD9) the dot goes
			// 22 above _Temp_P, in cyan rather than blue.
			FormulaData cd1 = IF(crossDown1, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd1.Name="CD1";
			cd1.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd1, false);
			FormulaData cd2 = IF(crossDown2, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd2.Name="CD2";
			cd2.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd2, false);
			FormulaData cd3 = IF(crossDown3, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd3.Name="CD3";
			cd3.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd3, false);
			FormulaData cd4 = IF(crossDown4, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd4.Name="CD4";
			cd4.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd4, false);
			FormulaData cd5 = IF(crossDown5, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd5.Name="CD5";
			cd5.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd5, false);
			FormulaData cd6 = IF(crossDown6, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd6.Name="CD6";
			cd6.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd6, false);
			FormulaData cd7 = IF(crossDown7, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd7.Name="CD7";
			cd7.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd7, false);
			FormulaData cd8 = IF(crossDown8, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd8.Name="CD8";
			cd8.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd8, false);
			FormulaData cd9 = IF(crossDown9, (_Temp_P + (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd9.Name="CD9";
			cd9.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd9, false);
			// For negative levels (CD10 to CD17) the down-cross dot goes 22 below _Temp_P.
			FormulaData cd10 = IF(crossDown10, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd10.Name="CD10";
			cd10.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd10, false);
			FormulaData cd11 = IF(crossDown11, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd11.Name="CD11";
			cd11.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd11, false);
			FormulaData cd12 = IF(crossDown12, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd12.Name="CD12";
			cd12.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd12, false);
			FormulaData cd13 = IF(crossDown13, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd13.Name="CD13";
			cd13.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd13, false);
			FormulaData cd14 = IF(crossDown14, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd14.Name="CD14";
			cd14.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd14, false);
			FormulaData cd15 = IF(crossDown15, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd15.Name="CD15";
			cd15.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd15, false);
			FormulaData cd16 = IF(crossDown16, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd16.Name="CD16";
			cd16.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd16, false);
			FormulaData cd17 = IF(crossDown17, (_Temp_P - (FormulaData)(22.0)), (FormulaData)(double.NaN));
			cd17.Name="CD17";
			cd17.SetAttrs("Pointdot,ColorCyan");
			SETTEXTVISIBLE(cd17, false);
			// UZ is the 18-bar MA of _Temp_P plus 1.3185 times its 18-bar STD, and LZ below
			// subtracts the same amount. For example, with an MA of 10 and a STD of 20, UZ = 36.37
			// and LZ = -16.37.
			FormulaData _Temp_UZ=(MA(_Temp_P, 18) + ((FormulaData)(1.3185) * STD(_Temp_P, 18)));
			_Temp_UZ.Name="UZ";
			_Temp_UZ.SetAttrs("Width2,ColorViolet");
			FormulaData _Temp_LZ=(MA(_Temp_P, 18) - ((FormulaData)(1.3185) * STD(_Temp_P, 18)));
			_Temp_LZ.Name="LZ";
			_Temp_LZ.SetAttrs("Width2,ColorViolet");
			// Shades between zero and _Temp_P on bars where _Temp_P is positive. The next fill
			// does the same for negative bars with a different brush, and on a bar at exactly 0
			// neither condition holds.
			FormulaData _Temp_5=FILLRGN((_Temp_P > (FormulaData)(0.0)), (FormulaData)(0.0), _Temp_P);
			_Temp_5.SetAttrs("Brush#50008000");
			FormulaData _Temp_6=FILLRGN((_Temp_P < (FormulaData)(0.0)), (FormulaData)(0.0), _Temp_P);
			_Temp_6.SetAttrs("Brush#50800000");
			// Draws reference lines at the same 17 levels the CROSS calls test. If a level is
			// changed here, the matching cross and dot series must change too.
			SETHLINE(new double[]{ 180.0,  157.5,  135.0,  112.5,  90.0,  67.5,  45.0,  22.5,  0.0,  -22.5,  -45.0,  -67.5,  -90.0,  -112.5,  -135.0,  -157.5,  -180.0 });
			// Returns 39 series in this order: _Temp_P, CU1 to CU17, CD1 to CD17, UZ, LZ and the
			// two fills. The CH_UP and CH_DN series are used only to build the dots.
			return new FormulaPackage(new FormulaData[] {
				_Temp_P,
				cu1,
				cu2,
				cu3,
				cu4,
				cu5,
				cu6,
				cu7,
				cu8,
				cu9,
				cu10,
				cu11,
				cu12,
				cu13,
				cu14,
				cu15,
				cu16,
				cu17,
				cd1,
				cd2,
				cd3,
				cd4,
				cd5,
				cd6,
				cd7,
				cd8,
				cd9,
				cd10,
				cd11,
				cd12,
				cd13,
				cd14,
				cd15,
				cd16,
				cd17,
				_Temp_UZ,
				_Temp_LZ,
				_Temp_5,
				_Temp_6
			}, @"");
		}
		/// <summary>
		/// Display name "OSC", with an empty description.
		/// </summary>
		public override string LongName
		{
			get { return "OSC"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}

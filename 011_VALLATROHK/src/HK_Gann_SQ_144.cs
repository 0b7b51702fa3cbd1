/*
 * Turns a price series into a degree-scaled oscillator and marks each time it crosses one of 33
 * fixed levels. Run scales the close and its PRD-bar moving average by N1, subtracts their square
 * roots, multiplies the gap by 180 and smooths it over two bars. Each level, spaced 22.5 apart
 * from -360 to 360, yields an upward and a downward crossing signal, and every signal becomes a
 * dot series set 22 units above or below the oscillator. An 18-bar band, fills on both sides of
 * zero and horizontal lines at the same levels complete the series that Run returns in one
 * package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO.HK;
namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the HK category; the base class supplies the close series, the
    /// series functions and the package type that Run uses.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Gann_SQ_144 : FormulaBase
	{
		/// <summary>
		/// Multiplier applied to both the close and its average before the square roots are taken;
		/// Run reads it and does not change it.
		/// </summary>
		public double N1;
		/// <summary>
		/// Number of bars in the moving average that the close is measured against.
		/// </summary>
		public double PRD;
		/// <summary>
		/// Registers two Double parameters, N1 and Prd, each with three numeric text values;
		/// registering them is the only setup done here.
		/// </summary>
		public HK_Gann_SQ_144()
		{
			base.AddParam("N1", "1", "1", "10", "", FormulaParamType.Double);
			base.AddParam("Prd", "144", "1", "144", "", FormulaParamType.Double);
		}
		/// <summary>
		/// Builds every series from the provider's data in one pass and returns them. The crossing
		/// signals and the intermediate steps are used only to build the returned series and are
		/// not in the package themselves.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base before base.C is read below, so all series in this run come from
			// DP.
			base.DataProvider = DP;
			// Step1: PRD-bar moving average of the close, the reference that the close is compared
			// with.
			FormulaData average = FormulaBase.MA(base.C, PRD);
			average.Name = "Step1";
			// Steps 2 and 3 scale the close and its average by the same N1, so both square roots
			// below see the same factor; with N1 = 1 they are the raw values.
			FormulaData scaledClose = N1 * base.C;
			scaledClose.Name = "Step2";
			FormulaData scaledAverage = average * N1;
			scaledAverage.Name = "Step3";
			// Steps 4 and 5 take square roots of the two scaled series; the difference in step 6
			// is positive when the close is above its average and negative when it is below.
			FormulaData rootClose = FormulaBase.SQRT(scaledClose);
			rootClose.Name = "Step4";
			FormulaData rootAverage = FormulaBase.SQRT(scaledAverage);
			rootAverage.Name = "Step5";
			FormulaData rootDifference = rootClose - rootAverage;
			rootDifference.Name = "Step6";
			// Multiplying by 360 and dividing by 2 gives the root gap times 180. With N1 = 1, a
			// close of 100 and an average of 81, the roots are 10 and 9, the gap is 1 and the
			// result is 180 degrees; with an average of 96 the gap is about 0.202, giving about
			// 36.4.
			FormulaData degrees = rootDifference * 360.0 / 2.0;
			degrees.Name = "Step7";
			// Two-bar moving average of the degree values, so degrees of 30 then 40 give 35. This
			// smoothed series is the oscillator that every crossing, band and fill below uses, and
			// it is the first series returned.
			FormulaData oscillator = FormulaBase.MA(degrees, 2.0);
			oscillator.Name = "Step8";
			// Sets the drawing attribute of the oscillator; its name stays Step8 in the package.
			oscillator.SetAttrs("ColorStick");
			// Upward crossing signals: with the oscillator first, CROSS is true on a bar where it
			// moves from below the level to above it. CH_UP1 to CH_UP33 use the levels -360 to 360
			// in steps of 22.5, so CH_UP k tests level -360 + 22.5 × (k - 1); for example, CH_UP17
			// tests zero.
			FormulaData chUp1 = FormulaBase.CROSS(oscillator, -360.0);
			chUp1.Name = "CH_UP1";
			FormulaData chUp2 = FormulaBase.CROSS(oscillator, -337.5);
			chUp2.Name = "CH_UP2";
			FormulaData chUp3 = FormulaBase.CROSS(oscillator, -315.0);
			chUp3.Name = "CH_UP3";
			FormulaData chUp4 = FormulaBase.CROSS(oscillator, -292.5);
			chUp4.Name = "CH_UP4";
			FormulaData chUp5 = FormulaBase.CROSS(oscillator, -270.0);
			chUp5.Name = "CH_UP5";
			FormulaData chUp6 = FormulaBase.CROSS(oscillator, -247.5);
			chUp6.Name = "CH_UP6";
			FormulaData chUp7 = FormulaBase.CROSS(oscillator, -225.0);
			chUp7.Name = "CH_UP7";
			FormulaData chUp8 = FormulaBase.CROSS(oscillator, -202.5);
			chUp8.Name = "CH_UP8";
			FormulaData chUp9 = FormulaBase.CROSS(oscillator, -180.0);
			chUp9.Name = "CH_UP9";
			FormulaData chUp10 = FormulaBase.CROSS(oscillator, -157.5);
			chUp10.Name = "CH_UP10";
			FormulaData chUp11 = FormulaBase.CROSS(oscillator, -135.0);
			chUp11.Name = "CH_UP11";
			FormulaData chUp12 = FormulaBase.CROSS(oscillator, -112.5);
			chUp12.Name = "CH_UP12";
			FormulaData chUp13 = FormulaBase.CROSS(oscillator, -90.0);
			chUp13.Name = "CH_UP13";
			FormulaData chUp14 = FormulaBase.CROSS(oscillator, -67.5);
			chUp14.Name = "CH_UP14";
			FormulaData chUp15 = FormulaBase.CROSS(oscillator, -45.0);
			chUp15.Name = "CH_UP15";
			FormulaData chUp16 = FormulaBase.CROSS(oscillator, -22.5);
			chUp16.Name = "CH_UP16";
			// CH_UP17 is the zero crossing and the last upward signal whose dot is drawn below the
			// oscillator.
			FormulaData chUp17 = FormulaBase.CROSS(oscillator, 0.0);
			chUp17.Name = "CH_UP17";
			// From CH_UP18 at 22.5 onward the levels are positive, which switches the dot
			// placement further down.
			FormulaData chUp18 = FormulaBase.CROSS(oscillator, 22.5);
			chUp18.Name = "CH_UP18";
			FormulaData chUp19 = FormulaBase.CROSS(oscillator, 45.0);
			chUp19.Name = "CH_UP19";
			FormulaData chUp20 = FormulaBase.CROSS(oscillator, 67.5);
			chUp20.Name = "CH_UP20";
			FormulaData chUp21 = FormulaBase.CROSS(oscillator, 90.0);
			chUp21.Name = "CH_UP21";
			FormulaData chUp22 = FormulaBase.CROSS(oscillator, 112.5);
			chUp22.Name = "CH_UP22";
			FormulaData chUp23 = FormulaBase.CROSS(oscillator, 135.0);
			chUp23.Name = "CH_UP23";
			FormulaData chUp24 = FormulaBase.CROSS(oscillator, 157.5);
			chUp24.Name = "CH_UP24";
			FormulaData chUp25 = FormulaBase.CROSS(oscillator, 180.0);
			chUp25.Name = "CH_UP25";
			FormulaData chUp26 = FormulaBase.CROSS(oscillator, 202.5);
			chUp26.Name = "CH_UP26";
			FormulaData chUp27 = FormulaBase.CROSS(oscillator, 225.0);
			chUp27.Name = "CH_UP27";
			FormulaData chUp28 = FormulaBase.CROSS(oscillator, 247.5);
			chUp28.Name = "CH_UP28";
			FormulaData chUp29 = FormulaBase.CROSS(oscillator, 270.0);
			chUp29.Name = "CH_UP29";
			FormulaData chUp30 = FormulaBase.CROSS(oscillator, 292.5);
			chUp30.Name = "CH_UP30";
			FormulaData chUp31 = FormulaBase.CROSS(oscillator, 315.0);
			chUp31.Name = "CH_UP31";
			FormulaData chUp32 = FormulaBase.CROSS(oscillator, 337.5);
			chUp32.Name = "CH_UP32";
			FormulaData chUp33 = FormulaBase.CROSS(oscillator, 360.0);
			chUp33.Name = "CH_UP33";
			// Downward crossing signals: with the level first, CROSS is true on a bar where the
			// oscillator falls from above the level to below it. The level order runs the other
			// way, CH_DN1 at 360 and CH_DN33 at -360, so CH_DN k and CH_UP (34 - k) share a level.
			FormulaData chDn1 = FormulaBase.CROSS(360.0, oscillator);
			chDn1.Name = "CH_DN1";
			FormulaData chDn2 = FormulaBase.CROSS(337.5, oscillator);
			chDn2.Name = "CH_DN2";
			FormulaData chDn3 = FormulaBase.CROSS(315.0, oscillator);
			chDn3.Name = "CH_DN3";
			FormulaData chDn4 = FormulaBase.CROSS(292.5, oscillator);
			chDn4.Name = "CH_DN4";
			FormulaData chDn5 = FormulaBase.CROSS(270.0, oscillator);
			chDn5.Name = "CH_DN5";
			FormulaData chDn6 = FormulaBase.CROSS(247.5, oscillator);
			chDn6.Name = "CH_DN6";
			FormulaData chDn7 = FormulaBase.CROSS(225.0, oscillator);
			chDn7.Name = "CH_DN7";
			FormulaData chDn8 = FormulaBase.CROSS(202.5, oscillator);
			chDn8.Name = "CH_DN8";
			FormulaData chDn9 = FormulaBase.CROSS(180.0, oscillator);
			chDn9.Name = "CH_DN9";
			FormulaData chDn10 = FormulaBase.CROSS(157.5, oscillator);
			chDn10.Name = "CH_DN10";
			FormulaData chDn11 = FormulaBase.CROSS(135.0, oscillator);
			chDn11.Name = "CH_DN11";
			FormulaData chDn12 = FormulaBase.CROSS(112.5, oscillator);
			chDn12.Name = "CH_DN12";
			FormulaData chDn13 = FormulaBase.CROSS(90.0, oscillator);
			chDn13.Name = "CH_DN13";
			FormulaData chDn14 = FormulaBase.CROSS(67.5, oscillator);
			chDn14.Name = "CH_DN14";
			FormulaData chDn15 = FormulaBase.CROSS(45.0, oscillator);
			chDn15.Name = "CH_DN15";
			FormulaData chDn16 = FormulaBase.CROSS(22.5, oscillator);
			chDn16.Name = "CH_DN16";
			// CH_DN17 is the zero crossing and the last downward signal whose dot is drawn above
			// the oscillator.
			FormulaData chDn17 = FormulaBase.CROSS(0.0, oscillator);
			chDn17.Name = "CH_DN17";
			FormulaData chDn18 = FormulaBase.CROSS(-22.5, oscillator);
			chDn18.Name = "CH_DN18";
			FormulaData chDn19 = FormulaBase.CROSS(-45.0, oscillator);
			chDn19.Name = "CH_DN19";
			FormulaData chDn20 = FormulaBase.CROSS(-67.5, oscillator);
			chDn20.Name = "CH_DN20";
			FormulaData chDn21 = FormulaBase.CROSS(-90.0, oscillator);
			chDn21.Name = "CH_DN21";
			FormulaData chDn22 = FormulaBase.CROSS(-112.5, oscillator);
			chDn22.Name = "CH_DN22";
			FormulaData chDn23 = FormulaBase.CROSS(-135.0, oscillator);
			chDn23.Name = "CH_DN23";
			FormulaData chDn24 = FormulaBase.CROSS(-157.5, oscillator);
			chDn24.Name = "CH_DN24";
			FormulaData chDn25 = FormulaBase.CROSS(-180.0, oscillator);
			chDn25.Name = "CH_DN25";
			FormulaData chDn26 = FormulaBase.CROSS(-202.5, oscillator);
			chDn26.Name = "CH_DN26";
			FormulaData chDn27 = FormulaBase.CROSS(-225.0, oscillator);
			chDn27.Name = "CH_DN27";
			FormulaData chDn28 = FormulaBase.CROSS(-247.5, oscillator);
			chDn28.Name = "CH_DN28";
			FormulaData chDn29 = FormulaBase.CROSS(-270.0, oscillator);
			chDn29.Name = "CH_DN29";
			FormulaData chDn30 = FormulaBase.CROSS(-292.5, oscillator);
			chDn30.Name = "CH_DN30";
			FormulaData chDn31 = FormulaBase.CROSS(-315.0, oscillator);
			chDn31.Name = "CH_DN31";
			FormulaData chDn32 = FormulaBase.CROSS(-337.5, oscillator);
			chDn32.Name = "CH_DN32";
			FormulaData chDn33 = FormulaBase.CROSS(-360.0, oscillator);
			chDn33.Name = "CH_DN33";
			// Each CU series holds the oscillator minus 22 on bars where its upward signal fires
			// and NaN elsewhere, so only crossing bars get a dot. For levels up to zero the dot
			// sits below the line: a rise from -30 to -10 crosses -22.5 (CH_UP16), and CU16 is -32
			// on that bar.
			FormulaData cu1 = FormulaBase.IF(chUp1, oscillator - 22.0, double.NaN);
			cu1.Name = "CU1";
			cu1.SetAttrs("Pointdot,ColorBlue");
			// Turns off the value text of this dot series; each CU and CD series gets the same
			// call after its attributes are set.
			base.SETTEXTVISIBLE(cu1, isVisible: false);
			FormulaData cu2 = FormulaBase.IF(chUp2, oscillator - 22.0, double.NaN);
			cu2.Name = "CU2";
			cu2.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu2, isVisible: false);
			FormulaData cu3 = FormulaBase.IF(chUp3, oscillator - 22.0, double.NaN);
			cu3.Name = "CU3";
			cu3.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu3, isVisible: false);
			FormulaData cu4 = FormulaBase.IF(chUp4, oscillator - 22.0, double.NaN);
			cu4.Name = "CU4";
			cu4.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu4, isVisible: false);
			FormulaData cu5 = FormulaBase.IF(chUp5, oscillator - 22.0, double.NaN);
			cu5.Name = "CU5";
			cu5.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu5, isVisible: false);
			FormulaData cu6 = FormulaBase.IF(chUp6, oscillator - 22.0, double.NaN);
			cu6.Name = "CU6";
			cu6.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu6, isVisible: false);
			FormulaData cu7 = FormulaBase.IF(chUp7, oscillator - 22.0, double.NaN);
			cu7.Name = "CU7";
			cu7.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu7, isVisible: false);
			FormulaData cu8 = FormulaBase.IF(chUp8, oscillator - 22.0, double.NaN);
			cu8.Name = "CU8";
			cu8.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu8, isVisible: false);
			FormulaData cu9 = FormulaBase.IF(chUp9, oscillator - 22.0, double.NaN);
			cu9.Name = "CU9";
			cu9.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu9, isVisible: false);
			FormulaData cu10 = FormulaBase.IF(chUp10, oscillator - 22.0, double.NaN);
			cu10.Name = "CU10";
			cu10.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu10, isVisible: false);
			FormulaData cu11 = FormulaBase.IF(chUp11, oscillator - 22.0, double.NaN);
			cu11.Name = "CU11";
			cu11.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu11, isVisible: false);
			FormulaData cu12 = FormulaBase.IF(chUp12, oscillator - 22.0, double.NaN);
			cu12.Name = "CU12";
			cu12.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu12, isVisible: false);
			FormulaData cu13 = FormulaBase.IF(chUp13, oscillator - 22.0, double.NaN);
			cu13.Name = "CU13";
			cu13.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu13, isVisible: false);
			FormulaData cu14 = FormulaBase.IF(chUp14, oscillator - 22.0, double.NaN);
			cu14.Name = "CU14";
			cu14.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu14, isVisible: false);
			FormulaData cu15 = FormulaBase.IF(chUp15, oscillator - 22.0, double.NaN);
			cu15.Name = "CU15";
			cu15.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu15, isVisible: false);
			FormulaData cu16 = FormulaBase.IF(chUp16, oscillator - 22.0, double.NaN);
			cu16.Name = "CU16";
			cu16.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu16, isVisible: false);
			FormulaData cu17 = FormulaBase.IF(chUp17, oscillator - 22.0, double.NaN);
			cu17.Name = "CU17";
			cu17.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu17, isVisible: false);
			// From level 22.5 upward, CU18 to CU33 place the dot 22 above the oscillator instead:
			// a rise from 15 to 25 fires CH_UP18, and CU18 is 47. Taken with the CD series, every
			// dot except those at level zero lands on the side of the line away from zero.
			FormulaData cu18 = FormulaBase.IF(chUp18, oscillator + 22.0, double.NaN);
			cu18.Name = "CU18";
			cu18.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu18, isVisible: false);
			FormulaData cu19 = FormulaBase.IF(chUp19, oscillator + 22.0, double.NaN);
			cu19.Name = "CU19";
			cu19.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu19, isVisible: false);
			FormulaData cu20 = FormulaBase.IF(chUp20, oscillator + 22.0, double.NaN);
			cu20.Name = "CU20";
			cu20.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu20, isVisible: false);
			FormulaData cu21 = FormulaBase.IF(chUp21, oscillator + 22.0, double.NaN);
			cu21.Name = "CU21";
			cu21.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu21, isVisible: false);
			FormulaData cu22 = FormulaBase.IF(chUp22, oscillator + 22.0, double.NaN);
			cu22.Name = "CU22";
			cu22.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu22, isVisible: false);
			FormulaData cu23 = FormulaBase.IF(chUp23, oscillator + 22.0, double.NaN);
			cu23.Name = "CU23";
			cu23.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu23, isVisible: false);
			FormulaData cu24 = FormulaBase.IF(chUp24, oscillator + 22.0, double.NaN);
			cu24.Name = "CU24";
			cu24.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu24, isVisible: false);
			FormulaData cu25 = FormulaBase.IF(chUp25, oscillator + 22.0, double.NaN);
			cu25.Name = "CU25";
			cu25.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu25, isVisible: false);
			FormulaData cu26 = FormulaBase.IF(chUp26, oscillator + 22.0, double.NaN);
			cu26.Name = "CU26";
			cu26.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu26, isVisible: false);
			FormulaData cu27 = FormulaBase.IF(chUp27, oscillator + 22.0, double.NaN);
			cu27.Name = "CU27";
			cu27.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu27, isVisible: false);
			FormulaData cu28 = FormulaBase.IF(chUp28, oscillator + 22.0, double.NaN);
			cu28.Name = "CU28";
			cu28.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu28, isVisible: false);
			FormulaData cu29 = FormulaBase.IF(chUp29, oscillator + 22.0, double.NaN);
			cu29.Name = "CU29";
			cu29.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu29, isVisible: false);
			FormulaData cu30 = FormulaBase.IF(chUp30, oscillator + 22.0, double.NaN);
			cu30.Name = "CU30";
			cu30.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu30, isVisible: false);
			FormulaData cu31 = FormulaBase.IF(chUp31, oscillator + 22.0, double.NaN);
			cu31.Name = "CU31";
			cu31.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu31, isVisible: false);
			FormulaData cu32 = FormulaBase.IF(chUp32, oscillator + 22.0, double.NaN);
			cu32.Name = "CU32";
			cu32.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu32, isVisible: false);
			FormulaData cu33 = FormulaBase.IF(chUp33, oscillator + 22.0, double.NaN);
			cu33.Name = "CU33";
			cu33.SetAttrs("Pointdot,ColorBlue");
			base.SETTEXTVISIBLE(cu33, isVisible: false);
			// The CD series mirror the CU ones with a different colour. For levels 360 down to
			// zero, CD1 to CD17 put the dot 22 above the oscillator: a fall from 100 to 80 crosses
			// 90 (CH_DN13), and CD13 is 102 on that bar.
			FormulaData cd1 = FormulaBase.IF(chDn1, oscillator + 22.0, double.NaN);
			cd1.Name = "CD1";
			cd1.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd1, isVisible: false);
			FormulaData cd2 = FormulaBase.IF(chDn2, oscillator + 22.0, double.NaN);
			cd2.Name = "CD2";
			cd2.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd2, isVisible: false);
			FormulaData cd3 = FormulaBase.IF(chDn3, oscillator + 22.0, double.NaN);
			cd3.Name = "CD3";
			cd3.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd3, isVisible: false);
			FormulaData cd4 = FormulaBase.IF(chDn4, oscillator + 22.0, double.NaN);
			cd4.Name = "CD4";
			cd4.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd4, isVisible: false);
			FormulaData cd5 = FormulaBase.IF(chDn5, oscillator + 22.0, double.NaN);
			cd5.Name = "CD5";
			cd5.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd5, isVisible: false);
			FormulaData cd6 = FormulaBase.IF(chDn6, oscillator + 22.0, double.NaN);
			cd6.Name = "CD6";
			cd6.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd6, isVisible: false);
			FormulaData cd7 = FormulaBase.IF(chDn7, oscillator + 22.0, double.NaN);
			cd7.Name = "CD7";
			cd7.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd7, isVisible: false);
			FormulaData cd8 = FormulaBase.IF(chDn8, oscillator + 22.0, double.NaN);
			cd8.Name = "CD8";
			cd8.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd8, isVisible: false);
			FormulaData cd9 = FormulaBase.IF(chDn9, oscillator + 22.0, double.NaN);
			cd9.Name = "CD9";
			cd9.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd9, isVisible: false);
			FormulaData cd10 = FormulaBase.IF(chDn10, oscillator + 22.0, double.NaN);
			cd10.Name = "CD10";
			cd10.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd10, isVisible: false);
			FormulaData cd11 = FormulaBase.IF(chDn11, oscillator + 22.0, double.NaN);
			cd11.Name = "CD11";
			cd11.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd11, isVisible: false);
			FormulaData cd12 = FormulaBase.IF(chDn12, oscillator + 22.0, double.NaN);
			cd12.Name = "CD12";
			cd12.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd12, isVisible: false);
			FormulaData cd13 = FormulaBase.IF(chDn13, oscillator + 22.0, double.NaN);
			cd13.Name = "CD13";
			cd13.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd13, isVisible: false);
			FormulaData cd14 = FormulaBase.IF(chDn14, oscillator + 22.0, double.NaN);
			cd14.Name = "CD14";
			cd14.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd14, isVisible: false);
			FormulaData cd15 = FormulaBase.IF(chDn15, oscillator + 22.0, double.NaN);
			cd15.Name = "CD15";
			cd15.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd15, isVisible: false);
			FormulaData cd16 = FormulaBase.IF(chDn16, oscillator + 22.0, double.NaN);
			cd16.Name = "CD16";
			cd16.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd16, isVisible: false);
			FormulaData cd17 = FormulaBase.IF(chDn17, oscillator + 22.0, double.NaN);
			cd17.Name = "CD17";
			cd17.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd17, isVisible: false);
			// For the negative levels, CD18 to CD33 put the dot 22 below the oscillator: a fall
			// from -40 to -50 crosses -45 (CH_DN19), and CD19 is -72.
			FormulaData cd18 = FormulaBase.IF(chDn18, oscillator - 22.0, double.NaN);
			cd18.Name = "CD18";
			cd18.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd18, isVisible: false);
			FormulaData cd19 = FormulaBase.IF(chDn19, oscillator - 22.0, double.NaN);
			cd19.Name = "CD19";
			cd19.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd19, isVisible: false);
			FormulaData cd20 = FormulaBase.IF(chDn20, oscillator - 22.0, double.NaN);
			cd20.Name = "CD20";
			cd20.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd20, isVisible: false);
			FormulaData cd21 = FormulaBase.IF(chDn21, oscillator - 22.0, double.NaN);
			cd21.Name = "CD21";
			cd21.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd21, isVisible: false);
			FormulaData cd22 = FormulaBase.IF(chDn22, oscillator - 22.0, double.NaN);
			cd22.Name = "CD22";
			cd22.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd22, isVisible: false);
			FormulaData cd23 = FormulaBase.IF(chDn23, oscillator - 22.0, double.NaN);
			cd23.Name = "CD23";
			cd23.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd23, isVisible: false);
			FormulaData cd24 = FormulaBase.IF(chDn24, oscillator - 22.0, double.NaN);
			cd24.Name = "CD24";
			cd24.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd24, isVisible: false);
			FormulaData cd25 = FormulaBase.IF(chDn25, oscillator - 22.0, double.NaN);
			cd25.Name = "CD25";
			cd25.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd25, isVisible: false);
			FormulaData cd26 = FormulaBase.IF(chDn26, oscillator - 22.0, double.NaN);
			cd26.Name = "CD26";
			cd26.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd26, isVisible: false);
			FormulaData cd27 = FormulaBase.IF(chDn27, oscillator - 22.0, double.NaN);
			cd27.Name = "CD27";
			cd27.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd27, isVisible: false);
			FormulaData cd28 = FormulaBase.IF(chDn28, oscillator - 22.0, double.NaN);
			cd28.Name = "CD28";
			cd28.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd28, isVisible: false);
			FormulaData cd29 = FormulaBase.IF(chDn29, oscillator - 22.0, double.NaN);
			cd29.Name = "CD29";
			cd29.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd29, isVisible: false);
			FormulaData cd30 = FormulaBase.IF(chDn30, oscillator - 22.0, double.NaN);
			cd30.Name = "CD30";
			cd30.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd30, isVisible: false);
			FormulaData cd31 = FormulaBase.IF(chDn31, oscillator - 22.0, double.NaN);
			cd31.Name = "CD31";
			cd31.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd31, isVisible: false);
			FormulaData cd32 = FormulaBase.IF(chDn32, oscillator - 22.0, double.NaN);
			cd32.Name = "CD32";
			cd32.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd32, isVisible: false);
			FormulaData cd33 = FormulaBase.IF(chDn33, oscillator - 22.0, double.NaN);
			cd33.Name = "CD33";
			cd33.SetAttrs("Pointdot,ColorCyan");
			base.SETTEXTVISIBLE(cd33, isVisible: false);
			// Upper band: the 18-bar mean of the oscillator plus 1.3185 times its 18-bar standard
			// deviation. A mean of 40 and a deviation of 20 put it at 66.37.
			FormulaData upperZone = FormulaBase.MA(oscillator, 18.0) + 1.3185 * FormulaBase.STD(oscillator, 18.0);
			upperZone.Name = "UZ";
			upperZone.SetAttrs("Width2,ColorViolet");
			// Lower band: the same mean minus the same multiple, 13.63 in that example, so the two
			// bands are symmetric around the mean.
			FormulaData lowerZone = FormulaBase.MA(oscillator, 18.0) - 1.3185 * FormulaBase.STD(oscillator, 18.0);
			lowerZone.Name = "LZ";
			lowerZone.SetAttrs("Width2,ColorViolet");
			// Fills between zero and the oscillator on bars where it is above zero. The strict
			// comparison leaves bars at exactly zero unfilled, here and in the fill below.
			FormulaData positiveFill = base.FILLRGN(oscillator > 0.0, 0.0, oscillator);
			positiveFill.SetAttrs("Brush#50008000");
			// Same fill for bars below zero, with its own brush; the two conditions exclude each
			// other, so no bar gets both fills.
			FormulaData negativeFill = base.FILLRGN(oscillator < 0.0, 0.0, oscillator);
			negativeFill.SetAttrs("Brush#50800000");
			// Reference lines at the same 33 levels that the crossing signals test, from 360 down
			// to -360.
			base.SETHLINE(360.0, 337.5, 315.0, 292.5, 270.0, 247.5, 225.0, 202.5, 180.0, 157.5, 135.0, 112.5, 90.0, 67.5, 45.0, 22.5, 0.0, -22.5, -45.0, -67.5, -90.0, -112.5, -135.0, -157.5, -180.0, -202.5, -225.0, -247.5, -270.0, -292.5, -315.0, -337.5, -360.0);
			// Package order: the oscillator, CU1 to CU33, CD1 to CD33, the two bands, then the two
			// fills, 71 series in all. The CH signals and Steps 1 to 7 are left out, and the two
			// fills carry no Name.
			return new FormulaPackage(new FormulaData[] { oscillator, cu1, cu2, cu3, cu4, cu5, cu6, cu7, cu8, cu9, cu10, cu11, cu12, cu13, cu14, cu15, cu16, cu17, cu18, cu19, cu20, cu21, cu22, cu23, cu24, cu25, cu26, cu27, cu28, cu29, cu30, cu31, cu32, cu33, cd1, cd2, cd3, cd4, cd5, cd6, cd7, cd8, cd9, cd10, cd11, cd12, cd13, cd14, cd15, cd16, cd17, cd18, cd19, cd20, cd21, cd22, cd23, cd24, cd25, cd26, cd27, cd28, cd29, cd30, cd31, cd32, cd33, upperZone, lowerZone, positiveFill, negativeFill }, "");
		}
		/// <summary>
		/// Short name reported for the formula; it does not depend on the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "OSC";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}

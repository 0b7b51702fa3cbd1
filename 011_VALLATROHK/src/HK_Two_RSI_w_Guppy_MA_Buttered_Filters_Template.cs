/*
 * Builds a chart formula that scores six trend stages over the close series. Each stage pairs a
 * fast and a slow RSI with one two-pole Butterworth filter of close. It turns the two comparisons
 * into a state of +1, 0 or -1, then a signal that marks changes from the prior bar. The
 * constructor registers the integer periods. Run then builds every series in one pass and returns
 * them all, from raw RSI lines down to the final signals.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge; // if using UserCategory

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Two_RSI_w_Guppy_MA_Buttered_Filters_Template: FormulaBase
    {
		/// <summary>
		/// Butterworth filter periods for stages 1 to 6 in order, with constructor defaults 3, 5,
		/// 8, 10, 12 and 15.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		/// <summary>
		/// RSI periods. In each stage the lower-numbered one is the fast side: R1/R2, R3/R4, up to
		/// R11/R12. Fields and parameters are listed in text order (R1, R10, R11, R12, R2...), not
		/// stage order.
		/// </summary>
		public double R1;
		public double R10;
		public double R11;
		public double R12;
		public double R2;
		public double R3;
		public double R4;
		public double R5;
		public double R6;
		public double R7;
		public double R8;
		public double R9;

        /// <summary>
        /// Each parameter gets a default and a range of 0 to 100. With the defaults, each slow RSI
        /// period is four times its fast one: 3/12, 5/20, 8/32, 10/40, 12/48 and 15/60.
        /// </summary>
        public HK_Two_RSI_w_Guppy_MA_Buttered_Filters_Template()
        {

			//******Parameters*******


			AddParam("N1", "3", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("N2", "5", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("N3", "8", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("N4", "10", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("N5", "12", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("N6", "15", "0", "100", "", FormulaParamType.INTEGER);


			AddParam("R1", "3", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R10", "48", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R11", "15", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R12", "60", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R2", "12", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R3", "5", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R4", "20", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R5", "8", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R6", "32", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R7", "10", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R8", "40", "0", "100", "", FormulaParamType.INTEGER);

			AddParam("R9", "12", "0", "100", "", FormulaParamType.INTEGER);

		}
		/// <summary>
		/// Every result is a series computed bar by bar, so each comparison and IF below works per
		/// bar rather than once.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, ahead of every CLOSE, RSI or filter call.
			DataProvider = DP;

			//******RSI Lines Definition
			var RSIA = RSI(CLOSE, R1);
			// Each series gets a Name that matches its variable, which labels it in the returned
			// package.
			RSIA.Name = "RSIA";

			var RSIB = RSI(CLOSE, R2);
			RSIB.Name = "RSIB";

			var RSIC = RSI(CLOSE, R3);
			RSIC.Name = "RSIC";

			var RSID = RSI(CLOSE, R4);
			RSID.Name = "RSID";

			var RSIE = RSI(CLOSE, R5);
			RSIE.Name = "RSIE";

			var RSIF = RSI(CLOSE, R6);
			RSIF.Name = "RSIF";

			var RSIG = RSI(CLOSE, R7);
			RSIG.Name = "RSIG";

			var RSIH = RSI(CLOSE, R8);
			RSIH.Name = "RSIH";

			var RSII = RSI(CLOSE, R9);
			RSII.Name = "RSII";

			var RSIJ = RSI(CLOSE, R10);
			RSIJ.Name = "RSIJ";

			var RSIK = RSI(CLOSE, R11);
			RSIK.Name = "RSIK";

			var RSIL = RSI(CLOSE, R12);
			RSIL.Name = "RSIL";

			//******Butter Filter 1 - 6 Definition
			var A1 = BUTTERWORTHFILTER_2POLE(CLOSE, N1);
			// A1 to A6 are the stage filters. Stage k compares close against Ak, so stages 1 to 6
			// use the filter periods N1 to N6.
			A1.Name="A1";

			var A2 = BUTTERWORTHFILTER_2POLE(CLOSE, N2);
			A2.Name="A2";

			var A3 = BUTTERWORTHFILTER_2POLE(CLOSE, N3);
			A3.Name="A3";

			var A4 = BUTTERWORTHFILTER_2POLE(CLOSE, N4);
			A4.Name="A4";
			
			var A5 = BUTTERWORTHFILTER_2POLE(CLOSE, N5);
			A5.Name="A5";

			var A6 = BUTTERWORTHFILTER_2POLE(CLOSE, N6);
			A6.Name="A6";

			//******Conditional Statements - Stage 1-6 with conditionals in place
			var Con1 = IF(RSIA >= RSIB, 1, 0);
			// Con1 is 1 when the fast RSI is at or above the slow one. Con2 is 1 when close is at
			// or above the filter. Ties count as 1.
			Con1.Name="Con1";
			var Con2 = IF(CLOSE>=A1, 1, 0);
			Con2.Name="Con2";

			var Con1B = IF(RSIC >= RSID, 1, 0);
			Con1B.Name="Con1B";
			var Con2B = IF(CLOSE>=A2, 1, 0);
			Con2B.Name="Con2B";

			var Con1C = IF(RSIE >= RSIF, 1, 0);
			Con1C.Name="Con1C";
			var Con2C = IF(CLOSE>=A3, 1, 0);
			Con2C.Name="Con2C";

			var Con1D = IF(RSIG >= RSIH, 1, 0);
			Con1D.Name="Con1D";
			var Con2D = IF(CLOSE>=A4, 1, 0);
			Con2D.Name="Con2D";

			var Con1E = IF(RSII >= RSIJ, 1, 0);
			Con1E.Name="Con1E";
			var Con2E = IF(CLOSE>=A5, 1, 0);
			Con2E.Name="Con2E";

			var Con1F = IF(RSIK >= RSIL, 1, 0);
			Con1F.Name="Con1F";
			var Con2F = IF(CLOSE>=A6, 1, 0);
			Con2F.Name="Con2F";


			//******Stage 1-6 conditional results
			var S1 = IF((Con1==1 & Con2==1), 1, IF((Con1==0 & Con2==0), -1, 0));
			// A stage is +1 when both conditions hold and -1 when neither does. A split vote gives
			// 0. For example, RSIA above RSIB but close below A1 gives Con1=1 and Con2=0, so S1=0.
			S1.Name="S1";

			var S2 = IF((Con1B==1 & Con2B==1), 1, IF((Con1B==0 & Con2B==0), -1, 0));
			S2.Name="S2";

			var S3 = IF((Con1C==1 & Con2C==1), 1, IF((Con1C==0 & Con2C==0), -1, 0));
			S3.Name="S3";

			var S4 = IF((Con1D==1 & Con2D==1), 1, IF((Con1D==0 & Con2D==0), -1, 0));
			S4.Name="S4";

			var S5 = IF((Con1E==1 & Con2E==1), 1, IF((Con1E==0 & Con2E==0), -1, 0));
			S5.Name="S5";

			var S6 = IF((Con1F==1 & Con2F==1), 1, IF((Con1F==0 & Con2F==0), -1, 0));
			S6.Name="S6";

			//******Lag conditional 1-6
			var R2S1 = REF(S1, 2);
			// The two- and one-bar lags of each stage state are only published as outputs. The
			// Signal formulas below take their own REF of the state and do not read these.
			R2S1.Name="R2S1";
			var R1S1 = REF(S1, 1);
			R1S1.Name="R1S1";

			var R2S2 = REF(S2, 2);
			R2S2.Name="R2S2";
			var R1S2 = REF(S2, 1);
			R1S2.Name="R1S2";

			var R2S3 = REF(S3, 2);
			R2S3.Name="R2S3";
			var R1S3 = REF(S3, 1);
			R1S3.Name="R1S3";

			var R2S4 = REF(S4, 2);
			R2S4.Name="R2S4";
			var R1S4 = REF(S4, 1);
			R1S4.Name="R1S4";

			var R2S5 = REF(S5, 2);
			R2S5.Name="R2S5";
			var R1S5 = REF(S5, 1);
			R1S5.Name="R1S5";

			var R2S6 = REF(S6, 2);
			R2S6.Name="R2S6";
			var R1S6 = REF(S6, 1);
			R1S6.Name="R1S6";

			//******Signal - stage 1-6 with lag conditionals
			var Signal1 = IF(S1 == 1 & NOT(REF(S1, 1) == 1), 2, 
						  IF(S1 == -1 & NOT(REF(S1, 1) == -1), -2,
						  IF(S1 == 0 & REF(S1,1) == 1, 1,
						  IF(S1 == 0 & REF(S1,1) == -1, -1, 0
						  ))));
			// Checks run in order. A state of +1 that was not +1 on the prior bar gives 2, and -1
			// that was not -1 gives -2. A drop to 0 from +1 gives 1, and a drop to 0 from -1 gives
			// -1. Anything else gives 0. For example, prior 0 then 1 gives 2, then staying at 1
			// gives 0. A direct flip from 1 to -1 gives -2.
			Signal1.Name="Signal1";

			var Signal2 = IF(S2 == 1 & NOT(REF(S2, 1) == 1), 2, 
						  IF(S2 == -1 & NOT(REF(S2, 1) == -1), -2,
						  IF(S2 == 0 & REF(S2,1) == 1, 1,
						  IF(S2 == 0 & REF(S2,1) == -1, -1, 0))));
			Signal2.Name="Signal2";
			
			var Signal3 = IF(S3 == 1 & NOT(REF(S3, 1) == 1), 2, 
						  IF(S3 == -1 & NOT(REF(S3, 1) == -1), -2,
						  IF(S3 == 0 & REF(S3,1) == 1, 1,
						  IF(S3 == 0 & REF(S3,1) == -1, -1, 0))));
			Signal3.Name="Signal3";

			var Signal4 = IF(S4 == 1 & NOT(REF(S4, 1) == 1), 2, 
						  IF(S4 == -1 & NOT(REF(S4, 1) == -1), -2,
						  IF(S4 == 0 & REF(S4,1) == 1, 1,
						  IF(S4 == 0 & REF(S4,1) == -1, -1, 0))));
			Signal4.Name="Signal4";

			var Signal5 = IF(S5 == 1 & NOT(REF(S5, 1) == 1), 2, 
						  IF(S5 == -1 & NOT(REF(S5, 1) == -1), -2,
						  IF(S5 == 0 & REF(S5,1) == 1, 1,
						  IF(S5 == 0 & REF(S5,1) == -1, -1, 0))));
			Signal5.Name="Signal5";

			var Signal6 = IF(S6 == 1 & NOT(REF(S6, 1) == 1), 2, 
						  IF(S6 == -1 & NOT(REF(S6, 1) == -1), -2,
						  IF(S6 == 0 & REF(S6,1) == 1, 1,
						  IF(S6 == 0 & REF(S6,1) == -1, -1, 0))));
			Signal6.Name="Signal6";




			//******Returning results
			return new FormulaPackage(new FormulaData[] { RSIA, RSIB, RSIC, RSID, RSIE, RSIF, RSIG, RSIH, RSII, RSIJ, RSIK, RSIL, A1, A2, A3, A4, A5, A6, Con1, Con2, Con1B, Con2B, Con1C, Con2C, Con1D, Con2D, Con1E, Con2E, Con1F, Con2F, S1, S2, S3, S4, S5, S6, R2S1, R1S1, R2S2, R1S2, R2S3, R1S3, R2S4, R1S4, R2S5, R1S5, R2S6, R1S6, Signal1, Signal2, Signal3, Signal4, Signal5, Signal6 }, "");
		}
		/// <summary>
		/// Display name shown for the formula; the description is left empty.
		/// </summary>
		public override string LongName { get { return "Template"; } }
		public override string Description { get { return ""; } }
	}
}

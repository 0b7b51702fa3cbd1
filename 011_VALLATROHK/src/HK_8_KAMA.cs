/*
 * Draws two sets of four KAMA lines on the open-close midpoint, one set using N1 and one using N2,
 * with larger second and third arguments on each line. Each adjacent pair in a set is shaded by
 * which line is on top.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge; 
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using static JalveVel.Edge.Scripting.FormulaBase;
	using VALLATRO;

	/// <summary>
	/// KAMA
	/// </summary>

	[UserCategory("HK")]
	public class HK_8_KAMA : FormulaBase
	{
		public override string LongName => "MA";
		public override string Description => "";

		/// <summary>
		/// Read in Run as the first KAMA argument for the A and B sets respectively.
		/// </summary>
		public double N1;
		public double N2;

		/// <summary>
		/// Registers N1 and N2 with defaults 10 and 15 and bounds 0 to 100.
		/// </summary>
		public HK_8_KAMA ()
		{
			AddParam("N1","10","0","100","",FormulaParamType.Double);
			AddParam("N2","15","0","100","",FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// (OPEN+CLOSE)/2 is the bar midpoint, so open 10 and close 12 give 11. The last two
			// arguments step by 2 and 4 across the lines: 2,4 then 4,8, 6,12 and 8,16.
			FormulaData KAMA1 = KAMA ((OPEN+CLOSE)/2, N1 , 2, 4);
			KAMA1.Name = "A1";
			KAMA1.SetAttrs("width2,ColorBlue");

			FormulaData KAMA2 = KAMA ((OPEN+CLOSE)/2, N1 , 4, 8);
			KAMA2.Name = "A2";
			KAMA2.SetAttrs("width2,ColorBlue");

			FormulaData KAMA3 = KAMA ((OPEN+CLOSE)/2, N1 , 6, 12);
			KAMA3.Name = "A3";
			KAMA3.SetAttrs("width2,ColorBlue");

			FormulaData KAMA4 = KAMA ((OPEN+CLOSE)/2, N1 , 8, 16);
			KAMA4.Name = "A4";
			KAMA4.SetAttrs("width2,ColorBlue");

			FormulaData KAMAA = KAMA ((OPEN+CLOSE)/2, N2 , 2, 4);
			KAMAA.Name = "B1";
			KAMAA.SetAttrs("width2,ColorRed");

			FormulaData KAMAB = KAMA ((OPEN+CLOSE)/2, N2 , 4, 8);
			KAMAB.Name = "B2";
			KAMAB.SetAttrs("width2,ColorRed");

			FormulaData KAMAC = KAMA ((OPEN+CLOSE)/2, N2 , 6, 12);
			KAMAC.Name = "B3";
			KAMAC.SetAttrs("width2,ColorRed");

			FormulaData KAMAD = KAMA ((OPEN+CLOSE)/2, N2 , 8, 16);
			KAMAD.Name = "B4";
			KAMAD.SetAttrs("width2,ColorRed");

			// Each adjacent pair gets two fills with opposite tests, so one brush shows when the
			// lower-argument line is above and the other when it is below. Equal values get
			// neither fill.
			FormulaData OSAB = FILLRGN(KAMA1>KAMA2,KAMA1,KAMA2);
			OSAB.SetAttrs("Brush#5000FFFF");

			FormulaData FRAB = FILLRGN(KAMA1<KAMA2,KAMA1,KAMA2);
			FRAB.SetAttrs("Brush#50FF00FF");

			FormulaData OSBC = FILLRGN(KAMA2>KAMA3,KAMA2,KAMA3);
			OSBC.SetAttrs("Brush#5000FFFF");

			FormulaData FRBC = FILLRGN(KAMA2<KAMA3,KAMA2,KAMA3);
			FRBC.SetAttrs("Brush#50FF00FF");

			FormulaData OSCD = FILLRGN(KAMA3>KAMA4,KAMA3,KAMA4);
			OSCD.SetAttrs("Brush#5000FFFF");

			FormulaData FRCD = FILLRGN(KAMA3<KAMA4,KAMA3,KAMA4);
			FRCD.SetAttrs("Brush#50FF00FF");

			FormulaData OSEF = FILLRGN(KAMAA>KAMAB,KAMAA,KAMAB);
			OSEF.SetAttrs("Brush#500000FF");

			FormulaData FREF = FILLRGN(KAMAA<KAMAB,KAMAA,KAMAB);
			FREF.SetAttrs("Brush#50FF0000");

			FormulaData OSFG = FILLRGN(KAMAB>KAMAC,KAMAB,KAMAC);
			OSFG.SetAttrs("Brush#500000FF");

			FormulaData FRFG = FILLRGN(KAMAB<KAMAC,KAMAB,KAMAC);
			FRFG.SetAttrs("Brush#50FF0000");

			FormulaData OSGH = FILLRGN(KAMAC>KAMAD,KAMAC,KAMAD);
			OSGH.SetAttrs("Brush#500000FF");

			FormulaData FRGH = FILLRGN(KAMAC<KAMAD,KAMAC,KAMAD);
			FRGH.SetAttrs("Brush#50FF0000");

			// Outputs the eight lines followed by the twelve fills.
			return new FormulaPackage (new FormulaData[]{KAMA1,KAMA2,KAMA3,KAMA4, KAMAA,KAMAB,KAMAC,KAMAD, OSAB,FRAB,OSBC,FRBC,OSCD,FRCD,OSEF,FREF,OSFG,FRFG,OSGH,FRGH}, "");
		}
	}
}

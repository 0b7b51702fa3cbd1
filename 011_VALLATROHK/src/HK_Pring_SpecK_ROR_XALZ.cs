/*
 * Run sets DataProvider and builds SpecK from twelve weighted MA-of-ROR terms over C. It forms a
 * band around MA(SpecK,34), then returns Zero with the CROSS of SpecK against the lower edge LZ.
 */
#region Using directives




using JalveVel.Edge;


using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;


#endregion

namespace VALLATRO.HK
{
	[UserCategory("HK")]

	public class HK_Pring_SpecK_ROR_XALZ : FormulaBase

	{

		/// <summary>
		/// These periods shape SpecKMA1 and SpecKMA2, which the returned event does not read.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;

    
		public HK_Pring_SpecK_ROR_XALZ()
		{
			this.AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
			this.AddParam("N2", "3", "3", "100", "", FormulaParamType.Integer);
			this.AddParam("N3", "3", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)

		{

			DataProvider = DP;

            // The weights run 1, 2, 3, 4 three times, summing to 30, and the whole sum is scaled
            // by 100/2485.
            FormulaData SpecK = (MA(ROR(this.C, 10), 10) + MA(ROR(this.C,15),10)*2 + MA(ROR(this.C,20),10)*3
                +MA(ROR(this.C,30),15)*4 + MA(ROR(this.C,50),50)+ MA(ROR(this.C,65),65)*2+MA(ROR(this.C,75),75)*3
                +MA(ROR(this.C,100),100)*4+MA(ROR(this.C,195),130)+MA(ROR(this.C,265),130)*2
                +MA(ROR(this.C,390),130)*3+MA(ROR(this.C,530),195)*4)*100/2485;

            SpecK.Name = "SpecK";
			SpecK.SetAttrs("ColorGreen");

            FormulaData zero = 0;

            zero.Name = "Zero";
            zero.SetAttrs("ColorBlack");

			FormulaData SpecKMA2 = MA(MA(SpecK,N2), N3);

            SpecKMA2.Name = "SpecKMA2";

			SpecKMA2.SetAttrs("ColorBlue");
						
			FormulaData SpecKMA1 = MA(SpecK,N1);

            SpecKMA1.Name = "SpecKMA1";

			SpecKMA1.SetAttrs("ColorRed");


			// UZ and LZ use the same period 34 and factor 1.3185, so they sit equally far above
			// and below MA(SpecK,34).
			FormulaData UZ = MA(SpecK,34) + 1.3185 * STD(SpecK, 34);

			UZ.Name = "UZ";

			UZ.SetAttrs("width2,ColorViolet");


			FormulaData LZ = MA(SpecK,34) - 1.3185 * STD(SpecK, 34);

			LZ.Name = "LZ";

			LZ.SetAttrs("width2,ColorViolet");


			// SpecK is passed first and LZ second, so swapping them changes the event.
			FormulaData TP = CROSS(SpecK,LZ);

			TP.Name = "Event";

			return new FormulaPackage(new FormulaData[] { zero, TP }, "");

		}

		public override string LongName

		{

			get

			{

				return "Event";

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

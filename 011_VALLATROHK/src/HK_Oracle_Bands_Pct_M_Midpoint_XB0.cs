/*
 * Marks the bars where the close stops being above the midpoint of its N-bar high-low range, using
 * the 0/1 series AB derived from the range score B.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory( "HK" )]
	public class HK_Oracle_Bands_Pct_M_Midpoint_XB0 : FormulaBase

	{
		public double N;

		public HK_Oracle_Bands_Pct_M_Midpoint_XB0() : base()
		{
			//--------- variables initialization code start

			base.AddParam( "N", "5", "5", "100", "", FormulaParamType.Integer );
		}

		public override FormulaPackage Run( IDataProvider DP )
		{
			//--------- code start

			DataProvider = DP;

			//--------- Formula.Fetch code start

                        FormulaData B = 100 * (((2 * C - HHV(H, N) - LLV(L, N)) / (HHV(H, N) - LLV(L, N))));
                        B.Name = "B";
                        B.SetAttrs("ColorGreen");
			FormulaData AB = IF((B > 0), 1, 0);
                        AB.Name = "AB";

			// With 0.50 as first argument, the cross fires when 0.50 rises above AB, that is when
			// AB steps from 1 to 0, so B was positive on the prior bar and is zero or negative
			// now.
			FormulaData Event = CROSS(0.50, AB);	
                        Event.Name="Event";

						return new FormulaPackage( new FormulaData[] { Event }, "" );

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

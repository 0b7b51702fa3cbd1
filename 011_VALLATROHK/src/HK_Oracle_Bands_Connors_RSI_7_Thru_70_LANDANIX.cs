using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Emits a single series that is nonzero on bars where the scaled count of composites at or
	/// above 50 crosses above its own three-bar average.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Connors_RSI_7_Thru_70_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_Connors_RSI_7_Thru_70_LANDANIX() { }

		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Price RSI lengths run from 7 to 70 in steps of 7. The paired streak lengths are 3,
			// then 7 to 63. The names do not match these lengths.
			FormulaData t0 = RSI ( C, 7 );
			t0.Name= "RSI5";
			FormulaData t1 = RSI ( STREAK ( C ), 3 );
			t1.Name= "RSISTREAK3";
			FormulaData t2 = RSI ( C, 14 );
			t2.Name= "RSI10";
			FormulaData t3 = RSI ( STREAK ( C ), 7 );
			t3.Name= "RSISTREAK5";
			FormulaData t4 = RSI ( C, 21 );
			t4.Name= "RSI15";
			FormulaData t5 = RSI ( STREAK ( C ), 14 );
			t5.Name= "RSISTREAK10";
			FormulaData t6 = RSI ( C, 28 );
			t6.Name= "RSI20";
			FormulaData t7 = RSI ( STREAK ( C ), 21 );
			t7.Name= "RSISTREAK15";
			FormulaData t8 = RSI ( C, 35 );
			t8.Name= "RSI25";
			FormulaData t9 = RSI ( STREAK ( C ), 28 );
			t9.Name= "RSISTREAK20";
			FormulaData t10 = RSI ( C, 42 );
			t10.Name= "RSI30";
			FormulaData t11 = RSI ( STREAK ( C ), 35 );
			t11.Name= "RSISTREAK25";
			FormulaData t12 = RSI ( C, 49 );
			t12.Name= "RSI35";
			FormulaData t13 = RSI ( STREAK ( C ), 42 );
			t13.Name= "RSISTREAK30";
			FormulaData t14 = RSI ( C, 56 );
			t14.Name= "RSI40";
			FormulaData t15 = RSI ( STREAK ( C ), 49 );
			t15.Name= "RSISTREAK35";
			FormulaData t16 = RSI ( C, 63 );
			t16.Name= "RSI45";
			FormulaData t17 = RSI ( STREAK ( C ), 56 );
			t17.Name= "RSISTREAK40";
			FormulaData t18 = RSI ( C, 70 );
			t18.Name= "RSI50";
			FormulaData t19 = RSI ( STREAK ( C ), 63 );
			t19.Name= "RSISTREAK45";
			FormulaData t20 = 100 * ( C - REF ( C, 1 ) ) / REF ( C, 1 );
			t20.Name= "PCTCHG";
			// Ranks today's percent change among the last 100 bars. All ten composites share this
			// value.
			FormulaData t21 = PCTRANK ( t20, 100 );
			t21.Name= "PRANK";
			// Every composite is an equal-weight mean of the two RSIs and the shared rank.
			FormulaData t22 = ( t0 + t1 + t21 ) / 3;
			t22.Name= "CONNORSRSI5";
			FormulaData t23 = ( t2 + t3 + t21 ) / 3;
			t23.Name= "CONNORSRSI10";
			FormulaData t24 = ( t4 + t5 + t21 ) / 3;
			t24.Name= "CONNORSRSI15";
			FormulaData t25 = ( t6 + t7 + t21 ) / 3;
			t25.Name= "CONNORSRSI20";
			FormulaData t26 = ( t8 + t9 + t21 ) / 3;
			t26.Name= "CONNORSRSI25";
			FormulaData t27 = ( t10 + t11 + t21 ) / 3;
			t27.Name= "CONNORSRSI30";
			FormulaData t28 = ( t12 + t13 + t21 ) / 3;
			t28.Name= "CONNORSRSI35";
			FormulaData t29 = ( t14 + t15 + t21 ) / 3;
			t29.Name= "CONNORSRSI40";
			FormulaData t30 = ( t16 + t17 + t21 ) / 3;
			t30.Name= "CONNORSRSI45";
			FormulaData t31 = ( t18 + t19 + t21 ) / 3;
			t31.Name= "CONNORSRSI50";
			// Uses >= so a composite exactly at 50 counts as up.
			FormulaData t32 = IF ( t22 >= 50, 1, 0 );
			t32.Name= "A5";
			FormulaData t33 = IF ( t23 >= 50, 1, 0 );
			t33.Name= "A10";
			FormulaData t34 = IF ( t24 >= 50, 1, 0 );
			t34.Name= "A15";
			FormulaData t35 = IF ( t25 >= 50, 1, 0 );
			t35.Name= "A20";
			FormulaData t36 = IF ( t26 >= 50, 1, 0 );
			t36.Name= "A25";
			FormulaData t37 = IF ( t27 >= 50, 1, 0 );
			t37.Name= "A30";
			FormulaData t38 = IF ( t28 >= 50, 1, 0 );
			t38.Name= "A35";
			FormulaData t39 = IF ( t29 >= 50, 1, 0 );
			t39.Name= "A40";
			FormulaData t40 = IF ( t30 >= 50, 1, 0 );
			t40.Name= "A45";
			FormulaData t41 = IF ( t31 >= 50, 1, 0 );
			t41.Name= "A50";
			// Ten flags times 10 give 0 to 100 in steps of 10. For example, 7 flags set gives 70.
			FormulaData t42 = ( t32 + t33 + t34 + t35 + t36 + t37 + t38 + t39 + t40 + t41 ) * 10;
			t42.Name= "Total";
			t42.SetAttrs( "width2,ColorBlack" );
			FormulaData t43 = MA ( t42, 3 );
			t43.Name= "TotalA";
			t43.SetAttrs( "Width2,ColorRed" );
			// The crossing depends on the average, which includes the current bar. For example,
			// Total going 40, 40, 70 gives an average of 50, and the cross fires because 70 is
			// above 50.
			FormulaData t44 = CROSSABOVE ( t42, t43 );
			t44.Name= "Event";
			t44.SetAttrs( "ColorGreen" );

			return new FormulaPackage(new FormulaData[]{t44}, "");
		}

		override public string LongName { get { return "Event"; } }
		override public string Description { get { return ""; } }
	}
}

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	/// <summary>
	/// The class lives in the LANDERA category. It stays a FormulaBase subclass so the engine can
	/// find it and call Run.
	/// </summary>
	[ JalveVel.Edge.UserCategory("HK") ]
	public class DALDARA_HK_Raghee_Horner_Grab_Candles_Buttered_Dual : FormulaBase
	{
		// parameter list
		public double L1	;
		/// <summary>
		/// L2 is the length of the long band, which is drawn thicker. The default of 64 against 8
		/// for L1 keeps it the slower of the two, but nothing enforces that order.
		/// </summary>
		public double L2	;
		/// <summary>
		/// DALDARA picks the candle colouring: 1 uses the short band only, 2 uses the long band only,
		/// and 3 uses both. At 0 every AA series is NaN on every bar, so no candle is recoloured
		/// and only the bands and fills are drawn.
		/// </summary>
		public double DALDARA	;

		#region Constructor
		public DALDARA_HK_Raghee_Horner_Grab_Candles_Buttered_Dual() 
			: base() 
		{
			// add parameters
			AddParam("L1","8","0","200","", FormulaParamType._1_100);
			AddParam("L2","64","0","200","", FormulaParamType._1_100);
			// The range is 0 to 3. The mode tests compare DALDARA with exact doubles, so only whole
			// values 1, 2 and 3 light any series.
			AddParam("DALDARA","1","0","3","", FormulaParamType._1_100);
		}
		#endregion


		#region Run
		/// <param name="DP">Data Provider</param>
		/// <returns>Formula Result Package</returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// bind to data provider
			DataProvider = DP;

			// Your formula start from here
			FormulaData
				HB	= BUTTERWORTHFILTER_2POLE( H , L1 )
				,
				CB	= BUTTERWORTHFILTER_2POLE( CLOSE , L1 )
				,
				LB	= BUTTERWORTHFILTER_2POLE( LOW , L1 )
				,
				HBb = BUTTERWORTHFILTER_2POLE( H , L2 )
				,
				CBb = BUTTERWORTHFILTER_2POLE( CLOSE , L2 )
				,
				LBb = BUTTERWORTHFILTER_2POLE( LOW , L2 )
				,
				Fill1	= FILLRGN(1,HB,LB)
				,
				Fill2	= FILLRGN(1,HBb,LBb)
				,
				Closeup	= CLOSE >= REF( CLOSE , 1 ) 
				,
				CloseDn	= CLOSE < REF( CLOSE , 1 ) 
				,
				Sys1	= IF( CLOSE > HB , 1 , IF( CLOSE < LB , -1 , 0 ) ) 
				,
				Sys2	= IF( CLOSE > HBb , 1 , IF( CLOSE < LBb , -1 , 0 ) ) 
				,
				AA1		= IF( (FormulaData)(DALDARA == 1) & Sys1 == -1 & Closeup , STOCK , double.NaN )
				,
				AA2		= IF( (FormulaData)(DALDARA == 1) & Sys1 == -1 & CloseDn , STOCK , double.NaN )
				,
				AA3		= IF( (FormulaData)(DALDARA == 1) & Sys1 == 1 & Closeup , STOCK , double.NaN )
				,
				AA4		= IF( (FormulaData)(DALDARA == 1) & Sys1 == 1 & CloseDn , STOCK , double.NaN )
				,
				AA5		= IF( (FormulaData)(DALDARA == 1) & Sys1 == 0 & Closeup , STOCK , double.NaN )
				,
				AA6		= IF( (FormulaData)(DALDARA == 1) & Sys1 == 0 & CloseDn , STOCK , double.NaN )
				,
				AA7		= IF( (FormulaData)(DALDARA == 2) & Sys2 == -1 & Closeup , STOCK , double.NaN )
				,
				AA8		= IF( (FormulaData)(DALDARA == 2) & Sys2 == -1 & CloseDn , STOCK , double.NaN )
				,
				AA9		= IF( (FormulaData)(DALDARA == 2) & Sys2 == 1 & Closeup , STOCK , double.NaN )
				,
				AA10	= IF( (FormulaData)(DALDARA == 2) & Sys2 == 1 & CloseDn , STOCK , double.NaN )
				,
				AA11	= IF( (FormulaData)(DALDARA == 2) & Sys2 == 0 & Closeup , STOCK , double.NaN )
				,
				AA12	= IF( (FormulaData)(DALDARA == 2) & Sys2 == 0 & CloseDn , STOCK , double.NaN )
				,
				AA13	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 1 & Sys2 == 1 & Closeup , STOCK , double.NaN )
				,
				AA14	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 1 & Sys2 == 1 & CloseDn , STOCK , double.NaN )
				,
				AA15	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 1 & Sys2 == 0 & Closeup , STOCK , double.NaN )
				,
				AA16	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 1 & Sys2 == 0 & CloseDn , STOCK , double.NaN )
				,
				AA17	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 1 & Sys2 == -1 & Closeup , STOCK , double.NaN )
				,
				AA18	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 1 & Sys2 == -1 & CloseDn , STOCK , double.NaN )
				,
				AA19	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 0 & Sys2 == 1 & Closeup , STOCK , double.NaN )
				,
				AA20	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 0 & Sys2 == 1 & CloseDn , STOCK , double.NaN )
				,
				AA21	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 0 & Sys2 == 0 & Closeup , STOCK , double.NaN )
				,
				AA22	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 0 & Sys2 == 0 & CloseDn , STOCK , double.NaN )
				,
				AA23	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 0 & Sys2 == -1 & Closeup , STOCK , double.NaN )
				,
				AA24	= IF( (FormulaData)(DALDARA == 3) & Sys1 == 0 & Sys2 == -1 & CloseDn , STOCK , double.NaN )
				,
				AA25	= IF( (FormulaData)(DALDARA == 3) & Sys1 == -1 & Sys2 == 1 & Closeup , STOCK , double.NaN )
				,
				AA26	= IF( (FormulaData)(DALDARA == 3) & Sys1 == -1 & Sys2 == 1 & CloseDn , STOCK , double.NaN )
				,
				AA27	= IF( (FormulaData)(DALDARA == 3) & Sys1 == -1 & Sys2 == 0 & Closeup , STOCK , double.NaN )
				,
				AA28	= IF( (FormulaData)(DALDARA == 3) & Sys1 == -1 & Sys2 == 0 & CloseDn , STOCK , double.NaN )
				,
				AA29	= IF( (FormulaData)(DALDARA == 3) & Sys1 == -1 & Sys2 == -1 & Closeup , STOCK , double.NaN )
				,
				AA30	= IF( (FormulaData)(DALDARA == 3) & Sys1 == -1 & Sys2 == -1 & CloseDn , STOCK , double.NaN )
				;

			// name variable
			HB.Name		= "HB";
			// Each name is the label the engine shows for that series. Keep it in step with the
			// variable when renaming.
			CB.Name		= "CB";
			LB.Name		= "LB";
			HBb.Name	= "HBb";
			CBb.Name	= "CBb";
			LBb.Name	= "LBb";
			Closeup.Name= "Closeup";
			CloseDn.Name= "CloseDn";
			Sys1.Name	= "Sys1";
			Sys2.Name	= "Sys2";
			// There are six AA series for DALDARA 1, six for DALDARA 2 and eighteen for DALDARA 3. For DALDARA 3,
			// three Sys1 states times three Sys2 states times up or down gives 3 × 3 × 2 = 18. In
			// each bar at most one AA series is not NaN, because the conditions exclude each
			// other.
			AA1.Name	= "AA1";
			AA2.Name	= "AA2";
			AA3.Name	= "AA3";
			AA4.Name	= "AA4";
			AA5.Name	= "AA5";
			AA6.Name	= "AA6";
			AA7.Name	= "AA7";
			AA8.Name	= "AA8";
			AA9.Name	= "AA9";
			AA10.Name	= "AA10";
			AA11.Name	= "AA11";
			AA12.Name	= "AA12";
			AA13.Name	= "AA13";
			AA14.Name	= "AA14";
			AA15.Name	= "AA15";
			AA16.Name	= "AA16";
			AA17.Name	= "AA17";
			AA18.Name	= "AA18";
			AA19.Name	= "AA19";
			AA20.Name	= "AA20";
			AA21.Name	= "AA21";
			AA22.Name	= "AA22";
			AA23.Name	= "AA23";
			AA24.Name	= "AA24";
			AA25.Name	= "AA25";
			AA26.Name	= "AA26";
			AA27.Name	= "AA27";
			AA28.Name	= "AA28";
			AA29.Name	= "AA29";
			AA30.Name	= "AA30";
			
			// set default attributes
			HB.SetAttrs("width2,ColorGreen");
			// The short band is drawn at width 2 and the long band at width 3, with the same
			// colours, so the two can be told apart.
			CB.SetAttrs("width2,ColorBlue");
			LB.SetAttrs("width2,ColorRed");
			HBb.SetAttrs("width3,ColorGreen");
			CBb.SetAttrs("width3,ColorBlue");
			LBb.SetAttrs("width3,ColorRed");
			// The two fills are shaded regions between each band's high and low lines. The brush
			// colours include a transparency byte so that candles stay visible through them.
			Fill1.SetAttrs("Brush#20008000");
			Fill2.SetAttrs("Brush#20800000");
			// Each pair follows one scheme. The odd-numbered series is an up close (Closeup, where
			// close is greater than or equal to the previous close) drawn hollow with a white
			// body. The even-numbered series is a down close, filled with the outline colour. A
			// bar whose close equals the previous close therefore counts as up.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// With DALDARA 3, the colour is set by the two band states. Agreement above both is Navy
			// and agreement below both is DarkRed. Any mix involving 0 or opposite signs gets its
			// own colour: Blue, Cyan, Gold, Magenta or Red.
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORNavy");
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHNavy,COLORNavy");
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORCyan");
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHCyan,COLORCyan");
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORMagenta");
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHMagenta,COLORMagenta");
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// set text visible
			SETTEXTVISIBLE( AA1 , false ) ;
			// Value text is hidden for every coloured series and band. Otherwise up to 36 values
			// would crowd the chart label. The fills have no value text to hide.
			SETTEXTVISIBLE( AA2 , false ) ;
			SETTEXTVISIBLE( AA3 , false ) ;
			SETTEXTVISIBLE( AA4 , false ) ;
			SETTEXTVISIBLE( AA5 , false ) ;
			SETTEXTVISIBLE( AA6 , false ) ;
			SETTEXTVISIBLE( AA7 , false ) ;
			SETTEXTVISIBLE( AA8 , false ) ;
			SETTEXTVISIBLE( AA9 , false ) ;
			SETTEXTVISIBLE( AA10 , false ) ;
			SETTEXTVISIBLE( AA11 , false ) ;
			SETTEXTVISIBLE( AA12 , false ) ;
			SETTEXTVISIBLE( AA13 , false ) ;
			SETTEXTVISIBLE( AA14 , false ) ;
			SETTEXTVISIBLE( AA15 , false ) ;
			SETTEXTVISIBLE( AA16 , false ) ;
			SETTEXTVISIBLE( AA17 , false ) ;
			SETTEXTVISIBLE( AA18 , false ) ;
			SETTEXTVISIBLE( AA19 , false ) ;
			SETTEXTVISIBLE( AA20 , false ) ;
			SETTEXTVISIBLE( AA21 , false ) ;
			SETTEXTVISIBLE( AA22 , false ) ;
			SETTEXTVISIBLE( AA23 , false ) ;
			SETTEXTVISIBLE( AA24 , false ) ;
			SETTEXTVISIBLE( AA25 , false ) ;
			SETTEXTVISIBLE( AA26 , false ) ;
			SETTEXTVISIBLE( AA27 , false ) ;
			SETTEXTVISIBLE( AA28 , false ) ;
			SETTEXTVISIBLE( AA29 , false ) ;
			SETTEXTVISIBLE( AA30 , false ) ;
			SETTEXTVISIBLE( HB , false ) ;
			SETTEXTVISIBLE( HBb , false ) ;
			SETTEXTVISIBLE( CB , false ) ;
			SETTEXTVISIBLE( CBb , false ) ;
			SETTEXTVISIBLE( LB , false ) ;
			SETTEXTVISIBLE( LBb , false ) ;

			// return back resulted formula package
			return new FormulaPackage(new FormulaData[] { HB , CB , LB , HBb , CBb , LBb , Fill1 , Fill2 , AA1 , AA2 , AA3 , AA4 , AA5 , AA6 , AA7 , AA8 , AA9 , AA10 , AA11 , AA12 , AA13 , AA14 , AA15 , AA16 , AA17 , AA18 , AA19 , AA20 , AA21 , AA22 , AA23 , AA24 , AA25 , AA26 , AA27 , AA28 , AA29 , AA30 }, "");
		}
		#endregion

		
		#region LongName
		/// <summary>
		/// This is the display name the engine shows for the indicator.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Price" ;
			}
		}
		#endregion


		#region Description
		/// <summary>
		/// The description is left empty, so the engine has no help text for it.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		#endregion
	}
}

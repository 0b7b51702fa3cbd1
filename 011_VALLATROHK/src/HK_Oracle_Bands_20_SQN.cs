using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
/// <summary>
/// Groups this formula under the LANDERA category.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_SQN : FormulaBase
{
	/// <summary>
	/// Registers the twenty lookback lengths with their defaults, limits and parameter type. The
	/// defaults run from 5 to 100 in steps of 5, with N1 = 5 and N20 = 100, while the maximum rises
	/// from 200 to 250 to 300 for the longer lengths. Registration follows name sort order (N1, N10
	/// to N19, N2, N20, N3 and so on), not numeric order. Each name must match a public field below
	/// with exactly the same spelling.
	/// </summary>
	public HK_Oracle_Bands_20_SQN() : base()
	{
			// The minimum of 0 admits a zero length. That length feeds the filter, the deviation
			// and the square root together.
			this.AddParam("N1" // parameter name
					, "5" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N10" // parameter name
					, "50" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N11" // parameter name
					, "55" // default value
					, "0" // min. value
					, "250" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N12" // parameter name
					, "60" // default value
					, "0" // min. value
					, "250" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N13" // parameter name
					, "65" // default value
					, "0" // min. value
					, "250" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N14" // parameter name
					, "70" // default value
					, "0" // min. value
					, "250" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N15" // parameter name
					, "75" // default value
					, "0" // min. value
					, "250" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N16" // parameter name
					, "80" // default value
					, "0" // min. value
					, "250" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N17" // parameter name
					, "85" // default value
					, "0" // min. value
					, "300" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N18" // parameter name
					, "90" // default value
					, "0" // min. value
					, "300" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N19" // parameter name
					, "95" // default value
					, "0" // min. value
					, "300" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N2" // parameter name
					, "10" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N20" // parameter name
					, "100" // default value
					, "0" // min. value
					, "300" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N3" // parameter name
					, "15" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N4" // parameter name
					, "20" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N5" // parameter name
					, "25" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N6" // parameter name
					, "30" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N7" // parameter name
					, "35" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N8" // parameter name
					, "40" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			this.AddParam("N9" // parameter name
					, "45" // default value
					, "0" // min. value
					, "200" // max.  value
					, "" // comments for this parameter
					, FormulaParamType.FP_NORMAL); // parameter type
			
			}
		
		/// <summary>
		/// These fields carry the lengths named in the constructor. They are doubles because the
		/// filter, STD and SQRT calls below take them directly.
		/// </summary>
		public double N1;
		public double N10;
		public double N11;
		public double N12;
		public double N13;
		public double N14;
		public double N15;
		public double N16;
		public double N17;
		public double N18;
		public double N19;
		public double N2;
		public double N20;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
	

	/// <summary>
	/// Builds every series for the current data, then returns only the bands for scales 20 down to
	/// 14. The remaining scores and ASQN are computed but not drawn.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		//初始化数据接口
		this.DataProvider = DP;
		//计算与绘图
		FormulaData CD = ((((((CLOSE)) / ((REF((CLOSE),1))))) - ((FormulaData)(1))));
		CD.Name = "CD";
		// Each length gets its own two-pole Butterworth smoothing of the return series. The same N
		// also sets the deviation window and the square-root factor for that scale.
		FormulaData Butt1 = BUTTERWORTHFILTER_2POLE(CD,N1);
		Butt1.Name = "Butt1";
		FormulaData Butt2 = BUTTERWORTHFILTER_2POLE(CD,N2);
		Butt2.Name = "Butt2";
		FormulaData Butt3 = BUTTERWORTHFILTER_2POLE(CD,N3);
		Butt3.Name = "Butt3";
		FormulaData Butt4 = BUTTERWORTHFILTER_2POLE(CD,N4);
		Butt4.Name = "Butt4";
		FormulaData Butt5 = BUTTERWORTHFILTER_2POLE(CD,N5);
		Butt5.Name = "Butt5";
		FormulaData Butt6 = BUTTERWORTHFILTER_2POLE(CD,N6);
		Butt6.Name = "Butt6";
		FormulaData Butt7 = BUTTERWORTHFILTER_2POLE(CD,N7);
		Butt7.Name = "Butt7";
		FormulaData Butt8 = BUTTERWORTHFILTER_2POLE(CD,N8);
		Butt8.Name = "Butt8";
		FormulaData Butt9 = BUTTERWORTHFILTER_2POLE(CD,N9);
		Butt9.Name = "Butt9";
		FormulaData Butt10 = BUTTERWORTHFILTER_2POLE(CD,N10);
		Butt10.Name = "Butt10";
		FormulaData Butt11 = BUTTERWORTHFILTER_2POLE(CD,N11);
		Butt11.Name = "Butt11";
		FormulaData Butt12 = BUTTERWORTHFILTER_2POLE(CD,N12);
		Butt12.Name = "Butt12";
		FormulaData Butt13 = BUTTERWORTHFILTER_2POLE(CD,N13);
		Butt13.Name = "Butt13";
		FormulaData Butt14 = BUTTERWORTHFILTER_2POLE(CD,N14);
		Butt14.Name = "Butt14";
		FormulaData Butt15 = BUTTERWORTHFILTER_2POLE(CD,N15);
		Butt15.Name = "Butt15";
		FormulaData Butt16 = BUTTERWORTHFILTER_2POLE(CD,N16);
		Butt16.Name = "Butt16";
		FormulaData Butt17 = BUTTERWORTHFILTER_2POLE(CD,N17);
		Butt17.Name = "Butt17";
		FormulaData Butt18 = BUTTERWORTHFILTER_2POLE(CD,N18);
		Butt18.Name = "Butt18";
		FormulaData Butt19 = BUTTERWORTHFILTER_2POLE(CD,N19);
		Butt19.Name = "Butt19";
		FormulaData Butt20 = BUTTERWORTHFILTER_2POLE(CD,N20);
		Butt20.Name = "Butt20";
		// Volatility of the raw, unsmoothed return over the same length as the matching filter. It
		// is the divisor of each score.
		FormulaData SDV1 = STD(CD,N1);
		SDV1.Name = "SDV1";
		FormulaData SDV2 = STD(CD,N2);
		SDV2.Name = "SDV2";
		FormulaData SDV3 = STD(CD,N3);
		SDV3.Name = "SDV3";
		FormulaData SDV4 = STD(CD,N4);
		SDV4.Name = "SDV4";
		FormulaData SDV5 = STD(CD,N5);
		SDV5.Name = "SDV5";
		FormulaData SDV6 = STD(CD,N6);
		SDV6.Name = "SDV6";
		FormulaData SDV7 = STD(CD,N7);
		SDV7.Name = "SDV7";
		FormulaData SDV8 = STD(CD,N8);
		SDV8.Name = "SDV8";
		FormulaData SDV9 = STD(CD,N9);
		SDV9.Name = "SDV9";
		FormulaData SDV10 = STD(CD,N10);
		SDV10.Name = "SDV10";
		FormulaData SDV11 = STD(CD,N11);
		SDV11.Name = "SDV11";
		FormulaData SDV12 = STD(CD,N12);
		SDV12.Name = "SDV12";
		FormulaData SDV13 = STD(CD,N13);
		SDV13.Name = "SDV13";
		FormulaData SDV14 = STD(CD,N14);
		SDV14.Name = "SDV14";
		FormulaData SDV15 = STD(CD,N15);
		SDV15.Name = "SDV15";
		FormulaData SDV16 = STD(CD,N16);
		SDV16.Name = "SDV16";
		FormulaData SDV17 = STD(CD,N17);
		SDV17.Name = "SDV17";
		FormulaData SDV18 = STD(CD,N18);
		SDV18.Name = "SDV18";
		FormulaData SDV19 = STD(CD,N19);
		SDV19.Name = "SDV19";
		FormulaData SDV20 = STD(CD,N20);
		SDV20.Name = "SDV20";
		// Depends only on the parameter, not on the bar data, so each SQn is the same on every
		// bar. For example, N4 = 20 gives about 4.47.
		FormulaData SQ1 = SQRT(N1);
		SQ1.Name = "SQ1";
		FormulaData SQ2 = SQRT(N2);
		SQ2.Name = "SQ2";
		FormulaData SQ3 = SQRT(N3);
		SQ3.Name = "SQ3";
		FormulaData SQ4 = SQRT(N4);
		SQ4.Name = "SQ4";
		FormulaData SQ5 = SQRT(N5);
		SQ5.Name = "SQ5";
		FormulaData SQ6 = SQRT(N6);
		SQ6.Name = "SQ6";
		FormulaData SQ7 = SQRT(N7);
		SQ7.Name = "SQ7";
		FormulaData SQ8 = SQRT(N8);
		SQ8.Name = "SQ8";
		FormulaData SQ9 = SQRT(N9);
		SQ9.Name = "SQ9";
		FormulaData SQ10 = SQRT(N10);
		SQ10.Name = "SQ10";
		FormulaData SQ11 = SQRT(N11);
		SQ11.Name = "SQ11";
		FormulaData SQ12 = SQRT(N12);
		SQ12.Name = "SQ12";
		FormulaData SQ13 = SQRT(N13);
		SQ13.Name = "SQ13";
		FormulaData SQ14 = SQRT(N14);
		SQ14.Name = "SQ14";
		FormulaData SQ15 = SQRT(N15);
		SQ15.Name = "SQ15";
		FormulaData SQ16 = SQRT(N16);
		SQ16.Name = "SQ16";
		FormulaData SQ17 = SQRT(N17);
		SQ17.Name = "SQ17";
		FormulaData SQ18 = SQRT(N18);
		SQ18.Name = "SQ18";
		FormulaData SQ19 = SQRT(N19);
		SQ19.Name = "SQ19";
		FormulaData SQ20 = SQRT(N20);
		SQ20.Name = "SQ20";
		// The score is the smoothed return times the square root of the lookback length, divided
		// by the return volatility over that same length. For example, Butt5 = 0.002, N5 = 25 (so
		// SQ5 = 5) and SDV5 = 0.01 give 0.002 * 5 / 0.01 = 1.0, which falls into level 1. Each
		// SQNn must use the Butt, SQ and SDV of the same index, or the scales get mixed.
		FormulaData SQN1 = ((((((Butt1)) * ((SQ1))))) / ((SDV1)));
		SQN1.Name = "SQN1";
		FormulaData SQN2 = ((((((Butt2)) * ((SQ2))))) / ((SDV2)));
		SQN2.Name = "SQN2";
		FormulaData SQN3 = ((((((Butt3)) * ((SQ3))))) / ((SDV3)));
		SQN3.Name = "SQN3";
		FormulaData SQN4 = ((((((Butt4)) * ((SQ4))))) / ((SDV4)));
		SQN4.Name = "SQN4";
		FormulaData SQN5 = ((((((Butt5)) * ((SQ5))))) / ((SDV5)));
		SQN5.Name = "SQN5";
		FormulaData SQN6 = ((((((Butt6)) * ((SQ6))))) / ((SDV6)));
		SQN6.Name = "SQN6";
		FormulaData SQN7 = ((((((Butt7)) * ((SQ7))))) / ((SDV7)));
		SQN7.Name = "SQN7";
		FormulaData SQN8 = ((((((Butt8)) * ((SQ8))))) / ((SDV8)));
		SQN8.Name = "SQN8";
		FormulaData SQN9 = ((((((Butt9)) * ((SQ9))))) / ((SDV9)));
		SQN9.Name = "SQN9";
		FormulaData SQN10 = ((((((Butt10)) * ((SQ10))))) / ((SDV10)));
		SQN10.Name = "SQN10";
		FormulaData SQN11 = ((((((Butt11)) * ((SQ11))))) / ((SDV11)));
		SQN11.Name = "SQN11";
		FormulaData SQN12 = ((((((Butt12)) * ((SQ12))))) / ((SDV12)));
		SQN12.Name = "SQN12";
		FormulaData SQN13 = ((((((Butt13)) * ((SQ13))))) / ((SDV13)));
		SQN13.Name = "SQN13";
		FormulaData SQN14 = ((((((Butt14)) * ((SQ14))))) / ((SDV14)));
		SQN14.Name = "SQN14";
		FormulaData SQN15 = ((((((Butt15)) * ((SQ15))))) / ((SDV15)));
		SQN15.Name = "SQN15";
		FormulaData SQN16 = ((((((Butt16)) * ((SQ16))))) / ((SDV16)));
		SQN16.Name = "SQN16";
		FormulaData SQN17 = ((((((Butt17)) * ((SQ17))))) / ((SDV17)));
		SQN17.Name = "SQN17";
		FormulaData SQN18 = ((((((Butt18)) * ((SQ18))))) / ((SDV18)));
		SQN18.Name = "SQN18";
		FormulaData SQN19 = ((((((Butt19)) * ((SQ19))))) / ((SDV19)));
		SQN19.Name = "SQN19";
		FormulaData SQN20 = ((((((Butt20)) * ((SQ20))))) / ((SDV20)));
		SQN20.Name = "SQN20";
		// Sorts SQN1 into five strength levels. Below -1.7 gives -2; from -1.7 up to but not
		// including -0.6 gives -1; from -0.6 to 0.6 inclusive gives 0; above 0.6 up to 1.7
		// inclusive gives 1; above 1.7 gives 2. So -0.6 scores 0 while -1.7 scores -1, and 0.6
		// scores 0 while 1.7 scores 1. Every later Cn block and Ac copy these cut points and
		// edges, so change them in all places together. A value that fails every test gets 3,
		// which matches none of the five flags below.
		FormulaData C1 = (IF((((SQN1)) < ((FormulaData)(-1.7))),(-2)
			,(IF((((SQN1) >= (FormulaData)(-1.7)) & ((SQN1) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN1) >= (FormulaData)(-0.6)) & ((SQN1) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN1) > (FormulaData)(0.6)) & ((SQN1) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN1)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C1.Name = "C1";
		// One 0/1 flag per level, from -2 (a) up to 2 (e). Each flag drives one coloured fill, so
		// on any bar at most one fill of a scale is active.
		FormulaData C1a = (IF((C1 == (FormulaData)(-2)),1,0));
		C1a.Name = "C1a";
		FormulaData C1b = (IF((C1 == (FormulaData)(-1)),1,0));
		C1b.Name = "C1b";
		FormulaData C1c = (IF((C1 == (FormulaData)(0)),1,0));
		C1c.Name = "C1c";
		FormulaData C1d = (IF((C1 == (FormulaData)(1)),1,0));
		C1d.Name = "C1d";
		FormulaData C1e = (IF((C1 == (FormulaData)(2)),1,0));
		C1e.Name = "C1e";
		FormulaData C2 = (IF((((((SQN2)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN2) >= (FormulaData)(-1.7)) & ((SQN2) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN2) >= (FormulaData)(-0.6)) & ((SQN2) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN2) > (FormulaData)(0.6)) & ((SQN2) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN2)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C2.Name = "C2";
		FormulaData C2a = (IF((C2 == (FormulaData)(-2)),1,0));
		C2a.Name = "C2a";
		FormulaData C2b = (IF((C2 == (FormulaData)(-1)),1,0));
		C2b.Name = "C2b";
		FormulaData C2c = (IF((C2 == (FormulaData)(0)),1,0));
		C2c.Name = "C2c";
		FormulaData C2d = (IF((C2 == (FormulaData)(1)),1,0));
		C2d.Name = "C2d";
		FormulaData C2e = (IF((C2 == (FormulaData)(2)),1,0));
		C2e.Name = "C2e";
		FormulaData C3 = (IF((((((SQN3)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN3) >= (FormulaData)(-1.7)) & ((SQN3) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN3) >= (FormulaData)(-0.6)) & ((SQN3) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN3) > (FormulaData)(0.6)) & ((SQN3) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN3)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C3.Name = "C3";
		FormulaData C3a = (IF((C3 == (FormulaData)(-2)),1,0));
		C3a.Name = "C3a";
		FormulaData C3b = (IF((C3 == (FormulaData)(-1)),1,0));
		C3b.Name = "C3b";
		FormulaData C3c = (IF((C3 == (FormulaData)(0)),1,0));
		C3c.Name = "C3c";
		FormulaData C3d = (IF((C3 == (FormulaData)(1)),1,0));
		C3d.Name = "C3d";
		FormulaData C3e = (IF((C3 == (FormulaData)(2)),1,0));
		C3e.Name = "C3e";
		FormulaData C4 = (IF((((((SQN4)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN4) >= (FormulaData)(-1.7)) & ((SQN4) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN4) >= (FormulaData)(-0.6)) & ((SQN4) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN4) > (FormulaData)(0.6)) & ((SQN4) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN4)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C4.Name = "C4";
		FormulaData C4a = (IF((C4 == (FormulaData)(-2)),1,0));
		C4a.Name = "C4a";
		FormulaData C4b = (IF((C4 == (FormulaData)(-1)),1,0));
		C4b.Name = "C4b";
		FormulaData C4c = (IF((C4 == (FormulaData)(0)),1,0));
		C4c.Name = "C4c";
		FormulaData C4d = (IF((C4 == (FormulaData)(1)),1,0));
		C4d.Name = "C4d";
		FormulaData C4e = (IF((C4 == (FormulaData)(2)),1,0));
		C4e.Name = "C4e";
		FormulaData C5 = (IF((((((SQN5)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN5) >= (FormulaData)(-1.7)) & ((SQN5) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN5) >= (FormulaData)(-0.6)) & ((SQN5) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN5) > (FormulaData)(0.6)) & ((SQN5) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN5)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C5.Name = "C5";
		FormulaData C5a = (IF((C5 == (FormulaData)(-2)),1,0));
		C5a.Name = "C5a";
		FormulaData C5b = (IF((C5 == (FormulaData)(-1)),1,0));
		C5b.Name = "C5b";
		FormulaData C5c = (IF((C5 == (FormulaData)(0)),1,0));
		C5c.Name = "C5c";
		FormulaData C5d = (IF((C5 == (FormulaData)(1)),1,0));
		C5d.Name = "C5d";
		FormulaData C5e = (IF((C5 == (FormulaData)(2)),1,0));
		C5e.Name = "C5e";
		FormulaData C6 = (IF((((((SQN6)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN6) >= (FormulaData)(-1.7)) & ((SQN6) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN6) >= (FormulaData)(-0.6)) & ((SQN6) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN6) > (FormulaData)(0.6)) & ((SQN6) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN6)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C6.Name = "C6";
		FormulaData C6a = (IF((C6 == (FormulaData)(-2)),1,0));
		C6a.Name = "C6a";
		FormulaData C6b = (IF((C6 == (FormulaData)(-1)),1,0));
		C6b.Name = "C6b";
		FormulaData C6c = (IF((C6 == (FormulaData)(0)),1,0));
		C6c.Name = "C6c";
		FormulaData C6d = (IF((C6 == (FormulaData)(1)),1,0));
		C6d.Name = "C6d";
		FormulaData C6e = (IF((C6 == (FormulaData)(2)),1,0));
		C6e.Name = "C6e";
		FormulaData C7 = (IF((((((SQN7)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN7) >= (FormulaData)(-1.7)) & ((SQN7) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN7) >= (FormulaData)(-0.6)) & ((SQN7) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN7) > (FormulaData)(0.6)) & ((SQN7) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN7)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C7.Name = "C7";
		FormulaData C7a = (IF((C7 == (FormulaData)(-2)),1,0));
		C7a.Name = "C7a";
		FormulaData C7b = (IF((C7 == (FormulaData)(-1)),1,0));
		C7b.Name = "C7b";
		FormulaData C7c = (IF((C7 == (FormulaData)(0)),1,0));
		C7c.Name = "C7c";
		FormulaData C7d = (IF((C7 == (FormulaData)(1)),1,0));
		C7d.Name = "C7d";
		FormulaData C7e = (IF((C7 == (FormulaData)(2)),1,0));
		C7e.Name = "C7e";
		FormulaData C8 = (IF((((((SQN8)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN8) >= (FormulaData)(-1.7)) & ((SQN8) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN8) >= (FormulaData)(-0.6)) & ((SQN8) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN8) > (FormulaData)(0.6)) & ((SQN8) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN8)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C8.Name = "C8";
		FormulaData C8a = (IF((C8 == (FormulaData)(-2)),1,0));
		C8a.Name = "C8a";
		FormulaData C8b = (IF((C8 == (FormulaData)(-1)),1,0));
		C8b.Name = "C8b";
		FormulaData C8c = (IF((C8 == (FormulaData)(0)),1,0));
		C8c.Name = "C8c";
		FormulaData C8d = (IF((C8 == (FormulaData)(1)),1,0));
		C8d.Name = "C8d";
		FormulaData C8e = (IF((C8 == (FormulaData)(2)),1,0));
		C8e.Name = "C8e";
		FormulaData C9 = (IF((((((SQN9)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN9) >= (FormulaData)(-1.7)) & ((SQN9) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN9) >= (FormulaData)(-0.6)) & ((SQN9) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN9) > (FormulaData)(0.6)) & ((SQN9) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN9)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C9.Name = "C9";
		FormulaData C9a = (IF((C9 == (FormulaData)(-2)),1,0));
		C9a.Name = "C9a";
		FormulaData C9b = (IF((C9 == (FormulaData)(-1)),1,0));
		C9b.Name = "C9b";
		FormulaData C9c = (IF((C9 == (FormulaData)(0)),1,0));
		C9c.Name = "C9c";
		FormulaData C9d = (IF((C9 == (FormulaData)(1)),1,0));
		C9d.Name = "C9d";
		FormulaData C9e = (IF((C9 == (FormulaData)(2)),1,0));
		C9e.Name = "C9e";
		FormulaData C10 = (IF((((((SQN10)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN10) >= (FormulaData)(-1.7)) & ((SQN10) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN10) >= (FormulaData)(-0.6)) & ((SQN10) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN10) > (FormulaData)(0.6)) & ((SQN10) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN10)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C10.Name = "C10";
		FormulaData C10a = (IF((C10 == (FormulaData)(-2)),1,0));
		C10a.Name = "C10a";
		FormulaData C10b = (IF((C10 == (FormulaData)(-1)),1,0));
		C10b.Name = "C10b";
		FormulaData C10c = (IF((C10 == (FormulaData)(0)),1,0));
		C10c.Name = "C10c";
		FormulaData C10d = (IF((C10 == (FormulaData)(1)),1,0));
		C10d.Name = "C10d";
		FormulaData C10e = (IF((C10 == (FormulaData)(2)),1,0));
		C10e.Name = "C10e";
		FormulaData C11 = (IF((((((SQN11)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN11) >= (FormulaData)(-1.7)) & ((SQN11) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN11) >= (FormulaData)(-0.6)) & ((SQN11) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN11) > (FormulaData)(0.6)) & ((SQN11) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN11)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C11.Name = "C11";
		FormulaData C11a = (IF((C11 == (FormulaData)(-2)),1,0));
		C11a.Name = "C11a";
		FormulaData C11b = (IF((C11 == (FormulaData)(-1)),1,0));
		C11b.Name = "C11b";
		FormulaData C11c = (IF((C11 == (FormulaData)(0)),1,0));
		C11c.Name = "C11c";
		FormulaData C11d = (IF((C11 == (FormulaData)(1)),1,0));
		C11d.Name = "C11d";
		FormulaData C11e = (IF((C11 == (FormulaData)(2)),1,0));
		C11e.Name = "C11e";
		FormulaData C12 = (IF((((((SQN12)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN12) >= (FormulaData)(-1.7)) & ((SQN12) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN12) >= (FormulaData)(-0.6)) & ((SQN12) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN12) > (FormulaData)(0.6)) & ((SQN12) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN12)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C12.Name = "C12";
		FormulaData C12a = (IF((C12 == (FormulaData)(-2)),1,0));
		C12a.Name = "C12a";
		FormulaData C12b = (IF((C12 == (FormulaData)(-1)),1,0));
		C12b.Name = "C12b";
		FormulaData C12c = (IF((C12 == (FormulaData)(0)),1,0));
		C12c.Name = "C12c";
		FormulaData C12d = (IF((C12 == (FormulaData)(1)),1,0));
		C12d.Name = "C12d";
		FormulaData C12e = (IF((C12 == (FormulaData)(2)),1,0));
		C12e.Name = "C12e";
		FormulaData C13 = (IF((((((SQN13)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN13) >= (FormulaData)(-1.7)) & ((SQN13) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN13) >= (FormulaData)(-0.6)) & ((SQN13) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN13) > (FormulaData)(0.6)) & ((SQN13) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN13)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C13.Name = "C13";
		FormulaData C13a = (IF((C13 == (FormulaData)(-2)),1,0));
		C13a.Name = "C13a";
		FormulaData C13b = (IF((C13 == (FormulaData)(-1)),1,0));
		C13b.Name = "C13b";
		FormulaData C13c = (IF((C13 == (FormulaData)(0)),1,0));
		C13c.Name = "C13c";
		FormulaData C13d = (IF((C13 == (FormulaData)(1)),1,0));
		C13d.Name = "C13d";
		FormulaData C13e = (IF((C13 == (FormulaData)(2)),1,0));
		C13e.Name = "C13e";
		FormulaData C14 = (IF((((((SQN14)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN14) >= (FormulaData)(-1.7)) & ((SQN14) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN14) >= (FormulaData)(-0.6)) & ((SQN14) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN14) > (FormulaData)(0.6)) & ((SQN14) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN14)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C14.Name = "C14";
		FormulaData C14a = (IF((C14 == (FormulaData)(-2)),1,0));
		C14a.Name = "C14a";
		FormulaData C14b = (IF((C14 == (FormulaData)(-1)),1,0));
		C14b.Name = "C14b";
		FormulaData C14c = (IF((C14 == (FormulaData)(0)),1,0));
		C14c.Name = "C14c";
		FormulaData C14d = (IF((C14 == (FormulaData)(1)),1,0));
		C14d.Name = "C14d";
		FormulaData C14e = (IF((C14 == (FormulaData)(2)),1,0));
		C14e.Name = "C14e";
		FormulaData C15 = (IF((((((SQN15)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN15) >= (FormulaData)(-1.7)) & ((SQN15) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN15) >= (FormulaData)(-0.6)) & ((SQN15) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN15) > (FormulaData)(0.6)) & ((SQN15) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN15)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C15.Name = "C15";
		FormulaData C15a = (IF((C15 == (FormulaData)(-2)),1,0));
		C15a.Name = "C15a";
		FormulaData C15b = (IF((C15 == (FormulaData)(-1)),1,0));
		C15b.Name = "C15b";
		FormulaData C15c = (IF((C15 == (FormulaData)(0)),1,0));
		C15c.Name = "C15c";
		FormulaData C15d = (IF((C15 == (FormulaData)(1)),1,0));
		C15d.Name = "C15d";
		FormulaData C15e = (IF((C15 == (FormulaData)(2)),1,0));
		C15e.Name = "C15e";
		FormulaData C16 = (IF((((((SQN16)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN16) >= (FormulaData)(-1.7)) & ((SQN16) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN16) >= (FormulaData)(-0.6)) & ((SQN16) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN16) > (FormulaData)(0.6)) & ((SQN16) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN16)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C16.Name = "C16";
		FormulaData C16a = (IF((C16 == (FormulaData)(-2)),1,0));
		C16a.Name = "C16a";
		FormulaData C16b = (IF((C16 == (FormulaData)(-1)),1,0));
		C16b.Name = "C16b";
		FormulaData C16c = (IF((C16 == (FormulaData)(0)),1,0));
		C16c.Name = "C16c";
		FormulaData C16d = (IF((C16 == (FormulaData)(1)),1,0));
		C16d.Name = "C16d";
		FormulaData C16e = (IF((C16 == (FormulaData)(2)),1,0));
		C16e.Name = "C16e";
		FormulaData C17 = (IF((((((SQN17)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN17) >= (FormulaData)(-1.7)) & ((SQN17) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN17) >= (FormulaData)(-0.6)) & ((SQN17) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN17) > (FormulaData)(0.6)) & ((SQN17) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN17)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C17.Name = "C17";
		FormulaData C17a = (IF((C17 == (FormulaData)(-2)),1,0));
		C17a.Name = "C17a";
		FormulaData C17b = (IF((C17 == (FormulaData)(-1)),1,0));
		C17b.Name = "C17b";
		FormulaData C17c = (IF((C17 == (FormulaData)(0)),1,0));
		C17c.Name = "C17c";
		FormulaData C17d = (IF((C17 == (FormulaData)(1)),1,0));
		C17d.Name = "C17d";
		FormulaData C17e = (IF((C17 == (FormulaData)(2)),1,0));
		C17e.Name = "C17e";
		FormulaData C18 = (IF((((((SQN18)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN18) >= (FormulaData)(-1.7)) & ((SQN18) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN18) >= (FormulaData)(-0.6)) & ((SQN18) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN18) > (FormulaData)(0.6)) & ((SQN18) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN18)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C18.Name = "C18";
		FormulaData C18a = (IF((C18 == (FormulaData)(-2)),1,0));
		C18a.Name = "C18a";
		FormulaData C18b = (IF((C18 == (FormulaData)(-1)),1,0));
		C18b.Name = "C18b";
		FormulaData C18c = (IF((C18 == (FormulaData)(0)),1,0));
		C18c.Name = "C18c";
		FormulaData C18d = (IF((C18 == (FormulaData)(1)),1,0));
		C18d.Name = "C18d";
		FormulaData C18e = (IF((C18 == (FormulaData)(2)),1,0));
		C18e.Name = "C18e";
		FormulaData C19 = (IF((((((SQN19)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN19) >= (FormulaData)(-1.7)) & ((SQN19) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN19) >= (FormulaData)(-0.6)) & ((SQN19) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN19) > (FormulaData)(0.6)) & ((SQN19) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN19)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C19.Name = "C19";
		FormulaData C19a = (IF((C19 == (FormulaData)(-2)),1,0));
		C19a.Name = "C19a";
		FormulaData C19b = (IF((C19 == (FormulaData)(-1)),1,0));
		C19b.Name = "C19b";
		FormulaData C19c = (IF((C19 == (FormulaData)(0)),1,0));
		C19c.Name = "C19c";
		FormulaData C19d = (IF((C19 == (FormulaData)(1)),1,0));
		C19d.Name = "C19d";
		FormulaData C19e = (IF((C19 == (FormulaData)(2)),1,0));
		C19e.Name = "C19e";
		FormulaData C20 = (IF((((((SQN20)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((SQN20) >= (FormulaData)(-1.7)) & ((SQN20) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((SQN20) >= (FormulaData)(-0.6)) & ((SQN20) <= (FormulaData)(0.6)))
					,0
					,(IF((((SQN20) > (FormulaData)(0.6)) & ((SQN20) <= (FormulaData)(1.7)))
						,1
						,(IF((((SQN20)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		C20.Name = "C20";
		FormulaData C20a = (IF((C20 == (FormulaData)(-2)),1,0));
		C20a.Name = "C20a";
		FormulaData C20b = (IF((C20 == (FormulaData)(-1)),1,0));
		C20b.Name = "C20b";
		FormulaData C20c = (IF((C20 == (FormulaData)(0)),1,0));
		C20c.Name = "C20c";
		FormulaData C20d = (IF((C20 == (FormulaData)(1)),1,0));
		C20d.Name = "C20d";
		FormulaData C20e = (IF((C20 == (FormulaData)(2)),1,0));
		C20e.Name = "C20e";
		// Plain mean of all twenty scores. The divisor 20 must match the number of terms added.
		FormulaData ASQN = ((((SQN1) + (SQN2) + (SQN3) + (SQN4) + (SQN5) + (SQN6) + (SQN7) + (SQN8) + (SQN9) + (SQN10) + (SQN11) + (SQN12) + (SQN13) + (SQN14) + (SQN15) + (SQN16) + (SQN17) + (SQN18) + (SQN19) + (SQN20))) / ((FormulaData)(20)));
		ASQN.Name = "ASQN";
		// Same five-level mapping as the Cn blocks, applied to the averaged score.
		FormulaData Ac = (IF((((((ASQN)) < ((FormulaData)(-1.7))))),(-2)
			,(IF((((ASQN) >= (FormulaData)(-1.7)) & ((ASQN) < (FormulaData)(-0.6)))
				,(-1)
				,(IF((((ASQN) >= (FormulaData)(-0.6)) & ((ASQN) <= (FormulaData)(0.6)))
					,0
					,(IF((((ASQN) > (FormulaData)(0.6)) & ((ASQN) <= (FormulaData)(1.7)))
						,1
						,(IF((((ASQN)) > ((FormulaData)(1.7)))
							,2
							,3
							))
						))
					))
				))
			)
		);
		Ac.Name = "Ac";
		// Fixed layout values: 21 bands spanning 0 to 42 on the chart's own scale.
		FormulaData width = (FormulaData)(21);
		width.Name = "width";
		FormulaData lowest = (FormulaData)(0);
		lowest.Name = "lowest";
		FormulaData highest = (FormulaData)(42);
		highest.Name = "highest";
		// Splits the range from lowest to highest into width equal bands: (42 - 0) / 21 = 2 units
		// each. Each bandN is BandWidth below the one before it, so band1 = 40, band2 = 38, and so
		// on down to band21 = 0 and band22 = -2. Changing highest, lowest or width moves every
		// track.
		FormulaData BandWidth = ((((highest) - ((lowest)))) / ((width)));
		BandWidth.Name = "BandWidth";
		FormulaData band1 = ((highest) - ((BandWidth)));
		band1.Name = "band1";
		FormulaData band2 = (((band1) - ((BandWidth))));
		band2.Name = "band2";
		FormulaData band3 = (((band2) - ((BandWidth))));
		band3.Name = "band3";
		FormulaData band4 = (((band3) - ((BandWidth))));
		band4.Name = "band4";
		FormulaData band5 = (((band4) - ((BandWidth))));
		band5.Name = "band5";
		FormulaData band6 = (((band5) - ((BandWidth))));
		band6.Name = "band6";
		FormulaData band7 = (((band6) - ((BandWidth))));
		band7.Name = "band7";
		FormulaData band8 = (((band7) - ((BandWidth))));
		band8.Name = "band8";
		FormulaData band9 = (((band8) - ((BandWidth))));
		band9.Name = "band9";
		FormulaData band10 = (((band9) - ((BandWidth))));
		band10.Name = "band10";
		FormulaData band11 = (((band10) - ((BandWidth))));
		band11.Name = "band11";
		FormulaData band12 = (((band11) - ((BandWidth))));
		band12.Name = "band12";
		FormulaData band13 = (((band12) - ((BandWidth))));
		band13.Name = "band13";
		FormulaData band14 = (((band13) - ((BandWidth))));
		band14.Name = "band14";
		FormulaData band15 = (((band14) - ((BandWidth))));
		band15.Name = "band15";
		FormulaData band16 = (((band15) - ((BandWidth))));
		band16.Name = "band16";
		FormulaData band17 = (((band16) - ((BandWidth))));
		band17.Name = "band17";
		FormulaData band18 = (((band17) - ((BandWidth))));
		band18.Name = "band18";
		FormulaData band19 = (((band18) - ((BandWidth))));
		band19.Name = "band19";
		FormulaData band20 = (((band19) - ((BandWidth))));
		band20.Name = "band20";
		FormulaData band21 = (((band20) - ((BandWidth))));
		band21.Name = "band21";
		FormulaData band22 = (((band21) - ((BandWidth))));
		band22.Name = "band22";
		// Scale 20 sits between band1 and band2 (40 and 38). When C20 is below 3, track1 is the
		// upper edge; otherwise the two edges swap. The two tracks are drawn as black outlines
		// around the fill.
		FormulaData track1_AR20 = (IF((C20 < (FormulaData)(3)),band1,band2));
		track1_AR20.Name = "track1_AR20";
		track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = (IF((C20 < (FormulaData)(3)),band2,band1));
		track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");
		// Fills between the two tracks only on bars where the flag is set. The brushes are ARGB
		// hex: red for -2, firebrick for -1, yellow for 0, green for 1 and lime for 2. The other
		// scales below reuse the same colour order, so keep them in step.
		FormulaData C20aF = (FILLRGN((C20a == (FormulaData)(1)),track1_AR20,track2_AR20));
		C20aF.SetAttrs("Brush#FFFF0000");
		FormulaData C20bF = (FILLRGN((C20b == (FormulaData)(1)),track1_AR20,track2_AR20));
		C20bF.SetAttrs("Brush#FFB22222");
		FormulaData C20cF = (FILLRGN((C20c == (FormulaData)(1)),track1_AR20,track2_AR20));
		C20cF.SetAttrs("Brush#FFFFFF00");
		FormulaData C20dF = (FILLRGN((C20d == (FormulaData)(1)),track1_AR20,track2_AR20));
		C20dF.SetAttrs("Brush#FF008000");
		FormulaData C20eF = (FILLRGN((C20e == (FormulaData)(1)),track1_AR20,track2_AR20));
		C20eF.SetAttrs("Brush#FF00FF00");
		// Each following scale moves one band lower: scale 19 uses band2 and band3, scale 18 uses
		// band3 and band4, and so on down to scale 14 with band7 and band8 (28 and 26). Each
		// scale's index and its band pair must move together, or strips will overlap.
		FormulaData track1_AR19 = (IF((C19 < (FormulaData)(3)),band2,band3));
		track1_AR19.Name = "track1_AR19";
		track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19 = (IF((C19 < (FormulaData)(3)),band3,band2));
		track2_AR19.Name = "track2_AR19";
		track2_AR19.SetAttrs("width2,ColorBlack");
		FormulaData C19aF = (FILLRGN((C19a == (FormulaData)(1)),track1_AR19,track2_AR19));
		C19aF.SetAttrs("Brush#FFFF0000");
		FormulaData C19bF = (FILLRGN((C19b == (FormulaData)(1)),track1_AR19,track2_AR19));
		C19bF.SetAttrs("Brush#FFB22222");
		FormulaData C19cF = (FILLRGN((C19c == (FormulaData)(1)),track1_AR19,track2_AR19));
		C19cF.SetAttrs("Brush#FFFFFF00");
		FormulaData C19dF = (FILLRGN((C19d == (FormulaData)(1)),track1_AR19,track2_AR19));
		C19dF.SetAttrs("Brush#FF008000");
		FormulaData C19eF = (FILLRGN((C19e == (FormulaData)(1)),track1_AR19,track2_AR19));
		C19eF.SetAttrs("Brush#FF00FF00");
		FormulaData track1_AR18 = (IF((C18 < (FormulaData)(3)),band3,band4));
		track1_AR18.Name = "track1_AR18";
		track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18 = (IF((C18 < (FormulaData)(3)),band4,band3));
		track2_AR18.Name = "track2_AR18";
		track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData C18aF = (FILLRGN((C18a == (FormulaData)(1)),track1_AR18,track2_AR18));
		C18aF.SetAttrs("Brush#FFFF0000");
		FormulaData C18bF = (FILLRGN((C18b == (FormulaData)(1)),track1_AR18,track2_AR18));
		C18bF.SetAttrs("Brush#FFB22222");
		FormulaData C18cF = (FILLRGN((C18c == (FormulaData)(1)),track1_AR18,track2_AR18));
		C18cF.SetAttrs("Brush#FFFFFF00");
		FormulaData C18dF = (FILLRGN((C18d == (FormulaData)(1)),track1_AR18,track2_AR18));
		C18dF.SetAttrs("Brush#FF008000");
		FormulaData C18eF = (FILLRGN((C18e == (FormulaData)(1)),track1_AR18,track2_AR18));
		C18eF.SetAttrs("Brush#FF00FF00");
		FormulaData track1_AR17 = (IF((C17 < (FormulaData)(3)),band4,band5));
		track1_AR17.Name = "track1_AR17";
		track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17 = (IF((C17 < (FormulaData)(3)),band5,band4));
		track2_AR17.Name = "track2_AR17";
		track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData C17aF = (FILLRGN((C17a == (FormulaData)(1)),track1_AR17,track2_AR17));
		C17aF.SetAttrs("Brush#FFFF0000");
		FormulaData C17bF = (FILLRGN((C17b == (FormulaData)(1)),track1_AR17,track2_AR17));
		C17bF.SetAttrs("Brush#FFB22222");
		FormulaData C17cF = (FILLRGN((C17c == (FormulaData)(1)),track1_AR17,track2_AR17));
		C17cF.SetAttrs("Brush#FFFFFF00");
		FormulaData C17dF = (FILLRGN((C17d == (FormulaData)(1)),track1_AR17,track2_AR17));
		C17dF.SetAttrs("Brush#FF008000");
		FormulaData C17eF = (FILLRGN((C17e == (FormulaData)(1)),track1_AR17,track2_AR17));
		C17eF.SetAttrs("Brush#FF00FF00");
		FormulaData track1_AR16 = (IF((C16 < (FormulaData)(3)),band5,band6));
		track1_AR16.Name = "track1_AR16";
		track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16 = (IF((C16 < (FormulaData)(3)),band6,band5));
		track2_AR16.Name = "track2_AR16";
		track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData C16aF = (FILLRGN((C16a == (FormulaData)(1)),track1_AR16,track2_AR16));
		C16aF.SetAttrs("Brush#FFFF0000");
		FormulaData C16bF = (FILLRGN((C16b == (FormulaData)(1)),track1_AR16,track2_AR16));
		C16bF.SetAttrs("Brush#FFB22222");
		FormulaData C16cF = (FILLRGN((C16c == (FormulaData)(1)),track1_AR16,track2_AR16));
		C16cF.SetAttrs("Brush#FFFFFF00");
		FormulaData C16dF = (FILLRGN((C16d == (FormulaData)(1)),track1_AR16,track2_AR16));
		C16dF.SetAttrs("Brush#FF008000");
		FormulaData C16eF = (FILLRGN((C16e == (FormulaData)(1)),track1_AR16,track2_AR16));
		C16eF.SetAttrs("Brush#FF00FF00");
		FormulaData track1_AR15 = (IF((C15 < (FormulaData)(3)),band6,band7));
		track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = (IF((C15 < (FormulaData)(3)),band7,band6));
		track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData C15aF = (FILLRGN((C15a == (FormulaData)(1)),track1_AR15,track2_AR15));
		C15aF.SetAttrs("Brush#FFFF0000");
		FormulaData C15bF = (FILLRGN((C15b == (FormulaData)(1)),track1_AR15,track2_AR15));
		C15bF.SetAttrs("Brush#FFB22222");
		FormulaData C15cF = (FILLRGN((C15c == (FormulaData)(1)),track1_AR15,track2_AR15));
		C15cF.SetAttrs("Brush#FFFFFF00");
		FormulaData C15dF = (FILLRGN((C15d == (FormulaData)(1)),track1_AR15,track2_AR15));
		C15dF.SetAttrs("Brush#FF008000");
		FormulaData C15eF = (FILLRGN((C15e == (FormulaData)(1)),track1_AR15,track2_AR15));
		C15eF.SetAttrs("Brush#FF00FF00");
		FormulaData track1_AR14 = (IF((C14 < (FormulaData)(3)),band7,band8));
		track1_AR14.Name = "track1_AR14";
		track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14 = (IF((C14 < (FormulaData)(3)),band8,band7));
		track2_AR14.Name = "track2_AR14";
		track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData C14aF = (FILLRGN((C14a == (FormulaData)(1)),track1_AR14,track2_AR14));
		C14aF.SetAttrs("Brush#FFFF0000");
		FormulaData C14bF = (FILLRGN((C14b == (FormulaData)(1)),track1_AR14,track2_AR14));
		C14bF.SetAttrs("Brush#FFB22222");
		FormulaData C14cF = (FILLRGN((C14c == (FormulaData)(1)),track1_AR14,track2_AR14));
		C14cF.SetAttrs("Brush#FFFFFF00");
		FormulaData C14dF = (FILLRGN((C14d == (FormulaData)(1)),track1_AR14,track2_AR14));
		C14dF.SetAttrs("Brush#FF008000");
		FormulaData C14eF = (FILLRGN((C14e == (FormulaData)(1)),track1_AR14,track2_AR14));
		C14eF.SetAttrs("Brush#FF00FF00");
		

		// The output order is the drawing order: for each scale, its two tracks and then its five
		// fills, from scale 20 down to 14. The trailing empty string is passed through to
		// FormulaPackage unchanged.
		return new FormulaPackage(new FormulaData[]{track1_AR20,track2_AR20,C20aF,C20bF,C20cF,C20dF,C20eF,track1_AR19,track2_AR19,C19aF,C19bF,C19cF,C19dF,C19eF,track1_AR18,track2_AR18,C18aF,C18bF,C18cF,C18dF,C18eF,track1_AR17,track2_AR17,C17aF,C17bF,C17cF,C17dF,C17eF,track1_AR16,track2_AR16,C16aF,C16bF,C16cF,C16dF,C16eF,track1_AR15,track2_AR15,C15aF,C15bF,C15cF,C15dF,C15eF,track1_AR14,track2_AR14,C14aF,C14bF,C14cF,C14dF,C14eF},"");
	}



	/// <summary>
	/// Text shown as the formula's full name, for example in formula-entry and drag-and-drop menus.
	/// </summary>
	public override string LongName
	{
		get {return "Bands"; }//公式全名，用于输入公式、拖放函数等二级菜单
	}
 
	public override string Description
	{
		get { return ""; }
	}

}
}

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator that draws twenty stacked on/off bands, one per EMA period from 3 to 60 in steps
	/// of 3, plus one bottom band for the bar-to-bar direction of their combined count.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")] public class HK_Oracle_Bands_20_Force_Index_3_Thru_60_Bands : FormulaBase
	{
		public HK_Oracle_Bands_20_Force_Index_3_Thru_60_Bands()
		{
		}
		/// <summary>
		/// Builds every series from the price and volume data in DP and returns only the band edges
		/// and fills. The bands use fixed levels from 0 down to -2 up to 42, so they do not follow
		/// price scale.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first so the V, C, REF, EMA and MA calls below read from this provider.
			DataProvider = DP;
			// start of RAW
			FormulaData RAW_50008 = V * (C - REF(C, 1));
			RAW_50008.Name = "RAW";
			// end of RAW
			// start of A1
			FormulaData A1_50070 = (IF((EMA(RAW_50008, 3)) >= 0, 1, 0));
			A1_50070.Name = "A1";
			// end of A1
			// start of A2
			FormulaData A2_50171 = (IF((EMA(RAW_50008, 6)) >= 0, 1, 0));
			A2_50171.Name = "A2";
			// end of A2
			// start of A3
			FormulaData A3_50274 = (IF((EMA(RAW_50008, 9)) >= 0, 1, 0));
			A3_50274.Name = "A3";
			// end of A3
			// start of A4
			FormulaData A4_50377 = (IF((EMA(RAW_50008, 12)) >= 0, 1, 0));
			A4_50377.Name = "A4";
			// end of A4
			// start of A5
			FormulaData A5_50480 = (IF((EMA(RAW_50008, 15)) >= 0, 1, 0));
			A5_50480.Name = "A5";
			// end of A5
			// start of A6
			FormulaData A6_50583 = (IF((EMA(RAW_50008, 18)) >= 0, 1, 0));
			A6_50583.Name = "A6";
			// end of A6
			// start of A7
			FormulaData A7_50686 = (IF((EMA(RAW_50008, 21)) >= 0, 1, 0));
			A7_50686.Name = "A7";
			// end of A7
			// start of A8
			FormulaData A8_50789 = (IF((EMA(RAW_50008, 24)) >= 0, 1, 0));
			A8_50789.Name = "A8";
			// end of A8
			// start of A9
			FormulaData A9_50892 = (IF((EMA(RAW_50008, 27)) >= 0, 1, 0));
			A9_50892.Name = "A9";
			// end of A9
			// start of A10
			FormulaData A10_50995 = (IF((EMA(RAW_50008, 30)) >= 0, 1, 0));
			A10_50995.Name = "A10";
			// end of A10
			// start of A11
			FormulaData A11_51098 = (IF((EMA(RAW_50008, 33)) >= 0, 1, 0));
			A11_51098.Name = "A11";
			// end of A11
			// start of A12
			FormulaData A12_51201 = (IF((EMA(RAW_50008, 36)) >= 0, 1, 0));
			A12_51201.Name = "A12";
			// end of A12
			// start of A13
			FormulaData A13_51305 = (IF((EMA(RAW_50008, 39)) >= 0, 1, 0));
			A13_51305.Name = "A13";
			// end of A13
			// start of A14
			FormulaData A14_51409 = (IF((EMA(RAW_50008, 42)) >= 0, 1, 0));
			A14_51409.Name = "A14";
			// end of A14
			// start of A15
			FormulaData A15_51513 = (IF((EMA(RAW_50008, 45)) >= 0, 1, 0));
			A15_51513.Name = "A15";
			// end of A15
			// start of A16
			FormulaData A16_51618 = (IF((EMA(RAW_50008, 48)) >= 0, 1, 0));
			A16_51618.Name = "A16";
			// end of A16
			// start of A17
			FormulaData A17_51723 = (IF((EMA(RAW_50008, 51)) >= 0, 1, 0));
			A17_51723.Name = "A17";
			// end of A17
			// start of A18
			FormulaData A18_51828 = (IF((EMA(RAW_50008, 54)) >= 0, 1, 0));
			A18_51828.Name = "A18";
			// end of A18
			// start of A19
			FormulaData A19_51935 = (IF((EMA(RAW_50008, 57)) >= 0, 1, 0));
			A19_51935.Name = "A19";
			// end of A19
			// start of A20
			FormulaData A20_52044 = (IF((EMA(RAW_50008, 60)) >= 0, 1, 0));
			A20_52044.Name = "A20";
			// end of A20
			// start of Total
			FormulaData Total_52156 = A1_50070 + A2_50171 +
  A3_50274 +
  A4_50377 +
  A5_50480 +
  A6_50583 +
  A7_50686 +
  A8_50789 +
  A9_50892 +
  A10_50995 +
  A11_51098 +
  A12_51201 +
  A13_51305 +
  A14_51409 +
  A15_51513 +
  A16_51618 +
  A17_51723 +
  A18_51828 +
  A19_51935 +
  A20_52044;
			Total_52156.Name = "Total";
			// Styling only. Total is not returned, so it is never drawn.
			Total_52156.SetAttrs("Width3,ColorBlack");
			// end of Total
			// start of TotalA
			FormulaData TotalA_52794 = (MA(Total_52156, 5));
			TotalA_52794.Name = "TotalA";
			TotalA_52794.SetAttrs("Width3,ColorRed");
			// end of TotalA
			// start of width
			FormulaData width_53588 = (FormulaData)21;
			width_53588.Name = "width";
			// end of width
			// start of lowest
			FormulaData lowest_53663 = (FormulaData)0;
			lowest_53663.Name = "lowest";
			// end of lowest
			// start of highest
			FormulaData highest_53739 = (FormulaData)42;
			highest_53739.Name = "highest";
			// end of highest
			// start of BandWidth
			FormulaData BandWidth_53877 = (highest_53739 - lowest_53663) / width_53588;
			BandWidth_53877.Name = "BandWidth";
			// end of BandWidth
			// start of band1
			FormulaData band1_53997 = highest_53739 - BandWidth_53877;
			band1_53997.Name = "band1";
			// end of band1
			// start of band2
			FormulaData band2_54136 = band1_53997 - BandWidth_53877;
			band2_54136.Name = "band2";
			// end of band2
			// start of band3
			FormulaData band3_54275 = band2_54136 - BandWidth_53877;
			band3_54275.Name = "band3";
			// end of band3
			// start of band4
			FormulaData band4_54414 = band3_54275 - BandWidth_53877;
			band4_54414.Name = "band4";
			// end of band4
			// start of band5
			FormulaData band5_54553 = band4_54414 - BandWidth_53877;
			band5_54553.Name = "band5";
			// end of band5
			// start of band6
			FormulaData band6_54692 = band5_54553 - BandWidth_53877;
			band6_54692.Name = "band6";
			// end of band6
			// start of band7
			FormulaData band7_54831 = band6_54692 - BandWidth_53877;
			band7_54831.Name = "band7";
			// end of band7
			// start of band8
			FormulaData band8_54970 = band7_54831 - BandWidth_53877;
			band8_54970.Name = "band8";
			// end of band8
			// start of band9
			FormulaData band9_55109 = band8_54970 - BandWidth_53877;
			band9_55109.Name = "band9";
			// end of band9
			// start of band10
			FormulaData band10_55249 = band9_55109 - BandWidth_53877;
			band10_55249.Name = "band10";
			// end of band10
			// start of band11
			FormulaData band11_55390 = band10_55249 - BandWidth_53877;
			band11_55390.Name = "band11";
			// end of band11
			// start of band12
			FormulaData band12_55530 = band11_55390 - BandWidth_53877;
			band12_55530.Name = "band12";
			// end of band12
			// start of band13
			FormulaData band13_55673 = band12_55530 - BandWidth_53877;
			band13_55673.Name = "band13";
			// end of band13
			// start of band14
			FormulaData band14_55813 = band13_55673 - BandWidth_53877;
			band14_55813.Name = "band14";
			// end of band14
			// start of band15
			FormulaData band15_55956 = band14_55813 - BandWidth_53877;
			band15_55956.Name = "band15";
			// end of band15
			// start of band16
			FormulaData band16_56099 = band15_55956 - BandWidth_53877;
			band16_56099.Name = "band16";
			// end of band16
			// start of band17
			FormulaData band17_56240 = band16_56099 - BandWidth_53877;
			band17_56240.Name = "band17";
			// end of band17
			// start of band18
			FormulaData band18_56381 = band17_56240 - BandWidth_53877;
			band18_56381.Name = "band18";
			// end of band18
			// start of band19
			FormulaData band19_56524 = band18_56381 - BandWidth_53877;
			band19_56524.Name = "band19";
			// end of band19
			// start of band20
			FormulaData band20_56667 = band19_56524 - BandWidth_53877;
			band20_56667.Name = "band20";
			// end of band20
			// start of band21
			FormulaData band21_56812 = band20_56667 - BandWidth_53877;
			band21_56812.Name = "band21";
			// end of band21
			// start of band22
			FormulaData band22_56957 = band21_56812 - BandWidth_53877;
			band22_56957.Name = "band22";
			// end of band22
			// start of track1_AR20
			FormulaData track1_AR20_56997 = (IF(A20_52044 == 1, band1_53997, band2_54136));
			track1_AR20_56997.Name = "track1_AR20";
			track1_AR20_56997.SetAttrs("width2,ColorBlack");
			// end of track1_AR20
			// start of track2_AR20
			FormulaData track2_AR20_57109 = (IF(A20_52044 == 1, band2_54136, band1_53997));
			track2_AR20_57109.Name = "track2_AR20";
			track2_AR20_57109.SetAttrs("width2,ColorBlack");
			// end of track2_AR20
			// start of FILLRGN_A20bb1_57222
			FormulaData FILLRGN_A20bb1_57222 = FILLRGN(A20_52044 == 1, track1_AR20_56997, track2_AR20_57109);
			FILLRGN_A20bb1_57222.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A20bb1
			// start of FILLRGN_A20br1_57283
			FormulaData FILLRGN_A20br1_57283 = FILLRGN(A20_52044 == 0, track1_AR20_56997, track2_AR20_57109);
			FILLRGN_A20br1_57283.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A20br1
			// start of track1_AR19
			FormulaData track1_AR19_57361 = (IF(A19_51935 == 1, band2_54136, band3_54275));
			track1_AR19_57361.Name = "track1_AR19";
			track1_AR19_57361.SetAttrs("width2,ColorBlack");
			// end of track1_AR19
			// start of track2_AR19
			FormulaData track2_AR19_57475 = (IF(A19_51935 == 1, band3_54275, band2_54136));
			track2_AR19_57475.Name = "track2_AR19";
			track2_AR19_57475.SetAttrs("width2,ColorBlack");
			// end of track2_AR19
			// start of FILLRGN_A19bb1_57589
			FormulaData FILLRGN_A19bb1_57589 = FILLRGN(A19_51935 == 1, track1_AR19_57361, track2_AR19_57475);
			FILLRGN_A19bb1_57589.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A19bb1
			// start of FILLRGN_A19br1_57640
			FormulaData FILLRGN_A19br1_57640 = FILLRGN(A19_51935 == 0, track1_AR19_57361, track2_AR19_57475);
			FILLRGN_A19br1_57640.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A19br1
			// start of track1_AR18
			FormulaData track1_AR18_57714 = (IF(A18_51828 == 1, band3_54275, band4_54414));
			track1_AR18_57714.Name = "track1_AR18";
			track1_AR18_57714.SetAttrs("width2,ColorBlack");
			// end of track1_AR18
			// start of track2_AR18
			FormulaData track2_AR18_57826 = (IF(A18_51828 == 1, band4_54414, band3_54275));
			track2_AR18_57826.Name = "track2_AR18";
			track2_AR18_57826.SetAttrs("width2,ColorBlack");
			// end of track2_AR18
			// start of FILLRGN_A18bb1_57938
			FormulaData FILLRGN_A18bb1_57938 = FILLRGN(A18_51828 == 1, track1_AR18_57714, track2_AR18_57826);
			FILLRGN_A18bb1_57938.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A18bb1
			// start of FILLRGN_A18br1_57988
			FormulaData FILLRGN_A18br1_57988 = FILLRGN(A18_51828 == 0, track1_AR18_57714, track2_AR18_57826);
			FILLRGN_A18br1_57988.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A18br1
			// start of track1_AR17
			FormulaData track1_AR17_58060 = (IF(A17_51723 == 1, band4_54414, band5_54553));
			track1_AR17_58060.Name = "track1_AR17";
			track1_AR17_58060.SetAttrs("width2,ColorBlack");
			// end of track1_AR17
			// start of track2_AR17
			FormulaData track2_AR17_58172 = (IF(A17_51723 == 1, band5_54553, band4_54414));
			track2_AR17_58172.Name = "track2_AR17";
			track2_AR17_58172.SetAttrs("width2,ColorBlack");
			// end of track2_AR17
			// start of FILLRGN_A17bb1_58284
			FormulaData FILLRGN_A17bb1_58284 = FILLRGN(A17_51723 == 1, track1_AR17_58060, track2_AR17_58172);
			FILLRGN_A17bb1_58284.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A17bb1
			// start of FILLRGN_A17br1_58334
			FormulaData FILLRGN_A17br1_58334 = FILLRGN(A17_51723 == 0, track1_AR17_58060, track2_AR17_58172);
			FILLRGN_A17br1_58334.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A17br1
			// start of track1_AR16
			FormulaData track1_AR16_58406 = (IF(A16_51618 == 1, band5_54553, band6_54692));
			track1_AR16_58406.Name = "track1_AR16";
			track1_AR16_58406.SetAttrs("width2,ColorBlack");
			// end of track1_AR16
			// start of track2_AR16
			FormulaData track2_AR16_58518 = (IF(A16_51618 == 1, band6_54692, band5_54553));
			track2_AR16_58518.Name = "track2_AR16";
			track2_AR16_58518.SetAttrs("width2,ColorBlack");
			// end of track2_AR16
			// start of FILLRGN_A16bb1_58630
			FormulaData FILLRGN_A16bb1_58630 = FILLRGN(A16_51618 == 1, track1_AR16_58406, track2_AR16_58518);
			FILLRGN_A16bb1_58630.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A16bb1
			// start of FILLRGN_A16br1_58680
			FormulaData FILLRGN_A16br1_58680 = FILLRGN(A16_51618 == 0, track1_AR16_58406, track2_AR16_58518);
			FILLRGN_A16br1_58680.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A16br1
			// start of track1_AR15
			FormulaData track1_AR15_58752 = (IF(A15_51513 == 1, band6_54692, band7_54831));
			track1_AR15_58752.Name = "track1_AR15";
			track1_AR15_58752.SetAttrs("width2,ColorBlack");
			// end of track1_AR15
			// start of track2_AR15
			FormulaData track2_AR15_58864 = (IF(A15_51513 == 1, band7_54831, band6_54692));
			track2_AR15_58864.Name = "track2_AR15";
			track2_AR15_58864.SetAttrs("width2,ColorBlack");
			// end of track2_AR15
			// start of FILLRGN_A15bb1_58976
			FormulaData FILLRGN_A15bb1_58976 = FILLRGN(A15_51513 == 1, track1_AR15_58752, track2_AR15_58864);
			FILLRGN_A15bb1_58976.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A15bb1
			// start of FILLRGN_A15br1_59026
			FormulaData FILLRGN_A15br1_59026 = FILLRGN(A15_51513 == 0, track1_AR15_58752, track2_AR15_58864);
			FILLRGN_A15br1_59026.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A15br1
			// start of track1_AR14
			FormulaData track1_AR14_59098 = (IF(A14_51409 == 1, band7_54831, band8_54970));
			track1_AR14_59098.Name = "track1_AR14";
			track1_AR14_59098.SetAttrs("width2,ColorBlack");
			// end of track1_AR14
			// start of track2_AR14
			FormulaData track2_AR14_59210 = (IF(A14_51409 == 1, band8_54970, band7_54831));
			track2_AR14_59210.Name = "track2_AR14";
			track2_AR14_59210.SetAttrs("width2,ColorBlack");
			// end of track2_AR14
			// start of FILLRGN_A14bb1_59322
			FormulaData FILLRGN_A14bb1_59322 = FILLRGN(A14_51409 == 1, track1_AR14_59098, track2_AR14_59210);
			FILLRGN_A14bb1_59322.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A14bb1
			// start of FILLRGN_A14br1_59372
			FormulaData FILLRGN_A14br1_59372 = FILLRGN(A14_51409 == 0, track1_AR14_59098, track2_AR14_59210);
			FILLRGN_A14br1_59372.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A14br1
			// start of track1_AR13
			FormulaData track1_AR13_59444 = (IF(A13_51305 == 1, band8_54970, band9_55109));
			track1_AR13_59444.Name = "track1_AR13";
			track1_AR13_59444.SetAttrs("width2,ColorBlack");
			// end of track1_AR13
			// start of track2_AR13
			FormulaData track2_AR13_59557 = (IF(A13_51305 == 1, band9_55109, band8_54970));
			track2_AR13_59557.Name = "track2_AR13";
			track2_AR13_59557.SetAttrs("width2,ColorBlack");
			// end of track2_AR13
			// start of FILLRGN_A13bb1_59670
			FormulaData FILLRGN_A13bb1_59670 = FILLRGN(A13_51305 == 1, track1_AR13_59444, track2_AR13_59557);
			FILLRGN_A13bb1_59670.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A13bb1
			// start of FILLRGN_A13br1_59720
			FormulaData FILLRGN_A13br1_59720 = FILLRGN(A13_51305 == 0, track1_AR13_59444, track2_AR13_59557);
			FILLRGN_A13br1_59720.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A13br1
			// start of track1_AR12
			FormulaData track1_AR12_59793 = (IF(A12_51201 == 1, band9_55109, band10_55249));
			track1_AR12_59793.Name = "track1_AR12";
			track1_AR12_59793.SetAttrs("width2,ColorBlack");
			// end of track1_AR12
			// start of track2_AR12
			FormulaData track2_AR12_59906 = (IF(A12_51201 == 1, band10_55249, band9_55109));
			track2_AR12_59906.Name = "track2_AR12";
			track2_AR12_59906.SetAttrs("width2,ColorBlack");
			// end of track2_AR12
			// start of FILLRGN_A12bb1_60019
			FormulaData FILLRGN_A12bb1_60019 = FILLRGN(A12_51201 == 1, track1_AR12_59793, track2_AR12_59906);
			FILLRGN_A12bb1_60019.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A12bb1
			// start of FILLRGN_A12br1_60070
			FormulaData FILLRGN_A12br1_60070 = FILLRGN(A12_51201 == 0, track1_AR12_59793, track2_AR12_59906);
			FILLRGN_A12br1_60070.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A12br1
			// start of track1_AR11
			FormulaData track1_AR11_60144 = (IF(A11_51098 == 1, band10_55249, band11_55390));
			track1_AR11_60144.Name = "track1_AR11";
			track1_AR11_60144.SetAttrs("width2,ColorBlack");
			// end of track1_AR11
			// start of track2_AR11
			FormulaData track2_AR11_60258 = (IF(A11_51098 == 1, band11_55390, band10_55249));
			track2_AR11_60258.Name = "track2_AR11";
			track2_AR11_60258.SetAttrs("width2,ColorBlack");
			// end of track2_AR11
			// start of FILLRGN_A11bb1_60372
			FormulaData FILLRGN_A11bb1_60372 = FILLRGN(A11_51098 == 1, track1_AR11_60144, track2_AR11_60258);
			FILLRGN_A11bb1_60372.SetAttrs("ExtendLR,Brush#FF0000FF");
			// end of FILLRGN_A11bb1
			// start of FILLRGN_A11br1_60423
			FormulaData FILLRGN_A11br1_60423 = FILLRGN(A11_51098 == 0, track1_AR11_60144, track2_AR11_60258);
			FILLRGN_A11br1_60423.SetAttrs("ExtendLR,Brush#FFFF0000");
			// end of FILLRGN_A11br1
			// start of track1_AR10
			FormulaData track1_AR10_60498 = (IF(A10_50995 == 1, band11_55390, band12_55530));
			track1_AR10_60498.Name = "track1_AR10";
			track1_AR10_60498.SetAttrs("width2,ColorBlack");
			// end of track1_AR10
			// start of track2_AR10
			FormulaData track2_AR10_60612 = (IF(A10_50995 == 1, band12_55530, band11_55390));
			track2_AR10_60612.Name = "track2_AR10";
			track2_AR10_60612.SetAttrs("width2,ColorBlack");
			// end of track2_AR10
			// start of FILLRGN_A10bb1_60726
			FormulaData FILLRGN_A10bb1_60726 = FILLRGN(A10_50995 == 1, track1_AR10_60498, track2_AR10_60612);
			// From A10 down to A1 the fills use a second pair of brushes, which sets the shorter
			// periods apart from A20 to A11.
			FILLRGN_A10bb1_60726.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A10bb1
			// start of FILLRGN_A10br1_60777
			FormulaData FILLRGN_A10br1_60777 = FILLRGN(A10_50995 == 0, track1_AR10_60498, track2_AR10_60612);
			FILLRGN_A10br1_60777.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A10br1
			// start of track1_AR9
			FormulaData track1_AR9_60852 = (IF(A9_50892 == 1, band12_55530, band13_55673));
			track1_AR9_60852.Name = "track1_AR9";
			track1_AR9_60852.SetAttrs("width2,ColorBlack");
			// end of track1_AR9
			// start of track2_AR9
			FormulaData track2_AR9_60964 = (IF(A9_50892 == 1, band13_55673, band12_55530));
			track2_AR9_60964.Name = "track2_AR9";
			track2_AR9_60964.SetAttrs("width2,ColorBlack");
			// end of track2_AR9
			// start of FILLRGN_A9bb1_61076
			FormulaData FILLRGN_A9bb1_61076 = FILLRGN(A9_50892 == 1, track1_AR9_60852, track2_AR9_60964);
			FILLRGN_A9bb1_61076.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A9bb1
			// start of FILLRGN_A9br1_61126
			FormulaData FILLRGN_A9br1_61126 = FILLRGN(A9_50892 == 0, track1_AR9_60852, track2_AR9_60964);
			FILLRGN_A9br1_61126.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A9br1
			// start of track1_AR8
			FormulaData track1_AR8_61200 = (IF(A8_50789 == 1, band13_55673, band14_55813));
			track1_AR8_61200.Name = "track1_AR8";
			track1_AR8_61200.SetAttrs("width2,ColorBlack");
			// end of track1_AR8
			// start of track2_AR8
			FormulaData track2_AR8_61312 = (IF(A8_50789 == 1, band14_55813, band13_55673));
			track2_AR8_61312.Name = "track2_AR8";
			track2_AR8_61312.SetAttrs("width2,ColorBlack");
			// end of track2_AR8
			// start of FILLRGN_A8bb1_61424
			FormulaData FILLRGN_A8bb1_61424 = FILLRGN(A8_50789 == 1, track1_AR8_61200, track2_AR8_61312);
			FILLRGN_A8bb1_61424.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A8bb1
			// start of FILLRGN_A8br1_61475
			FormulaData FILLRGN_A8br1_61475 = FILLRGN(A8_50789 == 0, track1_AR8_61200, track2_AR8_61312);
			FILLRGN_A8br1_61475.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A8br1
			// start of track1_AR7
			FormulaData track1_AR7_61549 = (IF(A7_50686 == 1, band14_55813, band15_55956));
			track1_AR7_61549.Name = "track1_AR7";
			track1_AR7_61549.SetAttrs("width2,ColorBlack");
			// end of track1_AR7
			// start of track2_AR7
			FormulaData track2_AR7_61661 = (IF(A7_50686 == 1, band15_55956, band14_55813));
			track2_AR7_61661.Name = "track2_AR7";
			track2_AR7_61661.SetAttrs("width2,ColorBlack");
			// end of track2_AR7
			// start of FILLRGN_A7bb1_61773
			FormulaData FILLRGN_A7bb1_61773 = FILLRGN(A7_50686 == 1, track1_AR7_61549, track2_AR7_61661);
			FILLRGN_A7bb1_61773.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A7bb1
			// start of FILLRGN_A7br1_61823
			FormulaData FILLRGN_A7br1_61823 = FILLRGN(A7_50686 == 0, track1_AR7_61549, track2_AR7_61661);
			FILLRGN_A7br1_61823.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A7br1
			// start of track1_AR6
			FormulaData track1_AR6_61897 = (IF(A6_50583 == 1, band15_55956, band16_56099));
			track1_AR6_61897.Name = "track1_AR6";
			track1_AR6_61897.SetAttrs("width2,ColorBlack");
			// end of track1_AR6
			// start of track2_AR6
			FormulaData track2_AR6_62009 = (IF(A6_50583 == 1, band16_56099, band15_55956));
			track2_AR6_62009.Name = "track2_AR6";
			track2_AR6_62009.SetAttrs("width2,ColorBlack");
			// end of track2_AR6
			// start of FILLRGN_A6bb1_62121
			FormulaData FILLRGN_A6bb1_62121 = FILLRGN(A6_50583 == 1, track1_AR6_61897, track2_AR6_62009);
			FILLRGN_A6bb1_62121.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A6bb1
			// start of FILLRGN_A6br1_62171
			FormulaData FILLRGN_A6br1_62171 = FILLRGN(A6_50583 == 0, track1_AR6_61897, track2_AR6_62009);
			FILLRGN_A6br1_62171.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A6br1
			// start of track1_AR5
			FormulaData track1_AR5_62245 = (IF(A5_50480 == 1, band16_56099, band17_56240));
			track1_AR5_62245.Name = "track1_AR5";
			track1_AR5_62245.SetAttrs("width2,ColorBlack");
			// end of track1_AR5
			// start of track2_AR5
			FormulaData track2_AR5_62357 = (IF(A5_50480 == 1, band17_56240, band16_56099));
			track2_AR5_62357.Name = "track2_AR5";
			track2_AR5_62357.SetAttrs("width2,ColorBlack");
			// end of track2_AR5
			// start of FILLRGN_A5bb1_62469
			FormulaData FILLRGN_A5bb1_62469 = FILLRGN(A5_50480 == 1, track1_AR5_62245, track2_AR5_62357);
			FILLRGN_A5bb1_62469.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A5bb1
			// start of FILLRGN_A5br1_62520
			FormulaData FILLRGN_A5br1_62520 = FILLRGN(A5_50480 == 0, track1_AR5_62245, track2_AR5_62357);
			FILLRGN_A5br1_62520.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A5br1
			// start of track1_AR4
			FormulaData track1_AR4_62594 = (IF(A4_50377 == 1, band17_56240, band18_56381));
			track1_AR4_62594.Name = "track1_AR4";
			track1_AR4_62594.SetAttrs("width2,ColorBlack");
			// end of track1_AR4
			// start of track2_AR4
			FormulaData track2_AR4_62706 = (IF(A4_50377 == 1, band18_56381, band17_56240));
			track2_AR4_62706.Name = "track2_AR4";
			track2_AR4_62706.SetAttrs("width2,ColorBlack");
			// end of track2_AR4
			// start of FILLRGN_A4bb1_62818
			FormulaData FILLRGN_A4bb1_62818 = FILLRGN(A4_50377 == 1, track1_AR4_62594, track2_AR4_62706);
			FILLRGN_A4bb1_62818.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A4bb1
			// start of FILLRGN_A4br1_62868
			FormulaData FILLRGN_A4br1_62868 = FILLRGN(A4_50377 == 0, track1_AR4_62594, track2_AR4_62706);
			FILLRGN_A4br1_62868.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A4br1
			// start of track1_AR3
			FormulaData track1_AR3_62942 = (IF(A3_50274 == 1, band18_56381, band19_56524));
			track1_AR3_62942.Name = "track1_AR3";
			track1_AR3_62942.SetAttrs("width2,ColorBlack");
			// end of track1_AR3
			// start of track2_AR3
			FormulaData track2_AR3_63054 = (IF(A3_50274 == 1, band19_56524, band18_56381));
			track2_AR3_63054.Name = "track2_AR3";
			track2_AR3_63054.SetAttrs("width2,ColorBlack");
			// end of track2_AR3
			// start of FILLRGN_A3bb1_63166
			FormulaData FILLRGN_A3bb1_63166 = FILLRGN(A3_50274 == 1, track1_AR3_62942, track2_AR3_63054);
			FILLRGN_A3bb1_63166.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A3bb1
			// start of FILLRGN_A3br1_63216
			FormulaData FILLRGN_A3br1_63216 = FILLRGN(A3_50274 == 0, track1_AR3_62942, track2_AR3_63054);
			FILLRGN_A3br1_63216.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A3br1
			// start of track1_AR2
			FormulaData track1_AR2_63290 = (IF(A2_50171 == 1, band19_56524, band20_56667));
			track1_AR2_63290.Name = "track1_AR2";
			track1_AR2_63290.SetAttrs("width2,ColorBlack");
			// end of track1_AR2
			// start of track2_AR2
			FormulaData track2_AR2_63402 = (IF(A2_50171 == 1, band20_56667, band19_56524));
			track2_AR2_63402.Name = "track2_AR2";
			track2_AR2_63402.SetAttrs("width2,ColorBlack");
			// end of track2_AR2
			// start of FILLRGN_A2bb1_63514
			FormulaData FILLRGN_A2bb1_63514 = FILLRGN(A2_50171 == 1, track1_AR2_63290, track2_AR2_63402);
			FILLRGN_A2bb1_63514.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A2bb1
			// start of FILLRGN_A2br1_63564
			FormulaData FILLRGN_A2br1_63564 = FILLRGN(A2_50171 == 0, track1_AR2_63290, track2_AR2_63402);
			FILLRGN_A2br1_63564.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A2br1
			// start of track1_AR1
			FormulaData track1_AR1_63638 = (IF(A1_50070 == 1, band20_56667, band21_56812));
			track1_AR1_63638.Name = "track1_AR1";
			track1_AR1_63638.SetAttrs("width2,ColorBlack");
			// end of track1_AR1
			// start of track2_AR1
			FormulaData track2_AR1_63750 = (IF(A1_50070 == 1, band21_56812, band20_56667));
			track2_AR1_63750.Name = "track2_AR1";
			track2_AR1_63750.SetAttrs("width2,ColorBlack");
			// end of track2_AR1
			// start of FILLRGN_A1bb1_63862
			FormulaData FILLRGN_A1bb1_63862 = FILLRGN(A1_50070 == 1, track1_AR1_63638, track2_AR1_63750);
			FILLRGN_A1bb1_63862.SetAttrs("ExtendLR,Brush#FF00FFFF");
			// end of FILLRGN_A1bb1
			// start of FILLRGN_A1br1_63912
			FormulaData FILLRGN_A1br1_63912 = FILLRGN(A1_50070 == 0, track1_AR1_63638, track2_AR1_63750);
			FILLRGN_A1br1_63912.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// end of FILLRGN_A1br1
			// start of track1_AR0
			FormulaData track1_AR0_63986 = (IF(Total_52156 >= REF(Total_52156, 1), band21_56812, band22_56957));
			track1_AR0_63986.Name = "track1_AR0";
			track1_AR0_63986.SetAttrs("width2,ColorBlack");
			// end of track1_AR0
			// start of track2_AR0
			FormulaData track2_AR0_64113 = (IF(Total_52156 >= REF(Total_52156, 1), band22_56957, band21_56812));
			track2_AR0_64113.Name = "track2_AR0";
			track2_AR0_64113.SetAttrs("width2,ColorBlack");
			// end of track2_AR0
			// start of FILLRGN_0bb1_64240
			FormulaData FILLRGN_0bb1_64240 = FILLRGN(Total_52156 >= REF(Total_52156, 1), track1_AR0_63986, track2_AR0_64113);
			FILLRGN_0bb1_64240.SetAttrs("ExtendLR,Brush#FF00FF00");
			// end of FILLRGN_0bb1
			// start of FILLRGN_0br1_64349
			FormulaData FILLRGN_0br1_64349 = FILLRGN(Total_52156 < REF(Total_52156, 1), track1_AR0_63986, track2_AR0_64113);
			FILLRGN_0br1_64349.SetAttrs("ExtendLR,Brush#FF800000");
			// end of FILLRGN_0br1
			SETTEXTVISIBLE(track1_AR1_63638, false);
			SETTEXTVISIBLE(track2_AR1_63750, false);
			SETTEXTVISIBLE(track1_AR2_63290, false);
			SETTEXTVISIBLE(track2_AR2_63402, false);
			SETTEXTVISIBLE(track1_AR3_62942, false);
			SETTEXTVISIBLE(track2_AR3_63054, false);
			SETTEXTVISIBLE(track1_AR4_62594, false);
			SETTEXTVISIBLE(track2_AR4_62706, false);
			SETTEXTVISIBLE(track1_AR5_62245, false);
			SETTEXTVISIBLE(track2_AR5_62357, false);
			SETTEXTVISIBLE(track1_AR6_61897, false);
			SETTEXTVISIBLE(track2_AR6_62009, false);
			SETTEXTVISIBLE(track1_AR7_61549, false);
			SETTEXTVISIBLE(track2_AR7_61661, false);
			SETTEXTVISIBLE(track1_AR8_61200, false);
			SETTEXTVISIBLE(track2_AR8_61312, false);
			SETTEXTVISIBLE(track1_AR9_60852, false);
			SETTEXTVISIBLE(track2_AR9_60964, false);
			SETTEXTVISIBLE(track1_AR10_60498, false);
			SETTEXTVISIBLE(track2_AR10_60612, false);
			SETTEXTVISIBLE(track1_AR11_60144, false);
			SETTEXTVISIBLE(track2_AR11_60258, false);
			SETTEXTVISIBLE(track1_AR12_59793, false);
			SETTEXTVISIBLE(track2_AR12_59906, false);
			SETTEXTVISIBLE(track1_AR13_59444, false);
			SETTEXTVISIBLE(track2_AR13_59557, false);
			SETTEXTVISIBLE(track1_AR14_59098, false);
			SETTEXTVISIBLE(track2_AR14_59210, false);
			SETTEXTVISIBLE(track1_AR15_58752, false);
			SETTEXTVISIBLE(track2_AR15_58864, false);
			SETTEXTVISIBLE(track1_AR16_58406, false);
			SETTEXTVISIBLE(track2_AR16_58518, false);
			SETTEXTVISIBLE(track1_AR17_58060, false);
			SETTEXTVISIBLE(track2_AR17_58172, false);
			SETTEXTVISIBLE(track1_AR18_57714, false);
			SETTEXTVISIBLE(track2_AR18_57826, false);
			SETTEXTVISIBLE(track1_AR19_57361, false);
			SETTEXTVISIBLE(track2_AR19_57475, false);
			SETTEXTVISIBLE(track1_AR20_56997, false);
			SETTEXTVISIBLE(track2_AR20_57109, false);
			SETTEXTVISIBLE(track1_AR0_63986, false);
			SETTEXTVISIBLE(track2_AR0_64113, false);
			// Series are returned from the top band down. Each band is returned as its two tracks
			// followed by its two fills. A, Total, TotalA and the band levels are left out, so
			// they are computed but not drawn.
			return new FormulaPackage(
			new FormulaData[] { 
			track1_AR20_56997, track2_AR20_57109, 
			FILLRGN_A20bb1_57222, FILLRGN_A20br1_57283, 
			track1_AR19_57361, track2_AR19_57475, 
			FILLRGN_A19bb1_57589, FILLRGN_A19br1_57640, 
			track1_AR18_57714, track2_AR18_57826, 
			FILLRGN_A18bb1_57938, FILLRGN_A18br1_57988, 
			track1_AR17_58060, track2_AR17_58172, 
			FILLRGN_A17bb1_58284, FILLRGN_A17br1_58334, 
			track1_AR16_58406, track2_AR16_58518, 
			FILLRGN_A16bb1_58630, FILLRGN_A16br1_58680, 
			track1_AR15_58752, track2_AR15_58864, 
			FILLRGN_A15bb1_58976, FILLRGN_A15br1_59026, 
			track1_AR14_59098, track2_AR14_59210, 
			FILLRGN_A14bb1_59322, FILLRGN_A14br1_59372, 
			track1_AR13_59444, track2_AR13_59557, 
			FILLRGN_A13bb1_59670, FILLRGN_A13br1_59720, 
			track1_AR12_59793, track2_AR12_59906, 
			FILLRGN_A12bb1_60019, FILLRGN_A12br1_60070, 
			track1_AR11_60144, track2_AR11_60258, 
			FILLRGN_A11bb1_60372, FILLRGN_A11br1_60423, 
			track1_AR10_60498, track2_AR10_60612, 
			FILLRGN_A10bb1_60726, FILLRGN_A10br1_60777, 
			track1_AR9_60852, track2_AR9_60964, 
			FILLRGN_A9bb1_61076, FILLRGN_A9br1_61126, 
			track1_AR8_61200, track2_AR8_61312, 
			FILLRGN_A8bb1_61424, FILLRGN_A8br1_61475, 
			track1_AR7_61549, track2_AR7_61661, 
			FILLRGN_A7bb1_61773, FILLRGN_A7br1_61823, 
			track1_AR6_61897, track2_AR6_62009, 
			FILLRGN_A6bb1_62121, FILLRGN_A6br1_62171, 
			track1_AR5_62245, track2_AR5_62357, 
			FILLRGN_A5bb1_62469, FILLRGN_A5br1_62520, 
			track1_AR4_62594, track2_AR4_62706, 
			FILLRGN_A4bb1_62818, FILLRGN_A4br1_62868, 
			track1_AR3_62942, track2_AR3_63054, 
			FILLRGN_A3bb1_63166, FILLRGN_A3br1_63216, 
			track1_AR2_63290, track2_AR2_63402, 
			FILLRGN_A2bb1_63514, FILLRGN_A2br1_63564, 
			track1_AR1_63638, track2_AR1_63750, 
			FILLRGN_A1bb1_63862, FILLRGN_A1br1_63912, 
			track1_AR0_63986, track2_AR0_64113, 
			FILLRGN_0bb1_64240, FILLRGN_0br1_64349
			},""
			);			
		}
		public override string LongName
		{ 
			// The display name of the indicator. It is shorter than the class name.
			get { return "Bands"; }
		}
		public override string Description
		{ 
			get { return ""; }
		}
	}
}

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class HK_Oracle_Bands_RWI_8_Thru_80 : FormulaBase
  {
		public HK_Oracle_Bands_RWI_8_Thru_80() : base()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
      DataProvider = DP;

			/*** BEGIN CODE BLOCK - DO NOT EDIT! ***/

var RWIH5 = RWI_H(4, 8); RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
var RWIL5 = RWI_L(4, 8); RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");

var RWIH10 = RWI_H(8, 16); RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
var RWIL10 = RWI_L(8, 16); RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");

var RWIH15 = RWI_H(12, 24); RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
var RWIL15 = RWI_L(12, 24); RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");

var RWIH20 = RWI_H(16, 32); RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
var RWIL20 = RWI_L(16, 32); RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");

var RWIH25 = RWI_H(20, 40); RWIH25.Name = "RWIH25"; RWIH25.SetAttrs("colorblue");
var RWIL25 = RWI_L(20, 40); RWIL25.Name = "RWIL25"; RWIL25.SetAttrs("colorred");

var RWIH30 = RWI_H(24, 48); RWIH30.Name = "RWIH30"; RWIH30.SetAttrs("colorblue");
var RWIL30 = RWI_L(24, 48); RWIL30.Name = "RWIL30"; RWIL30.SetAttrs("colorred");

var RWIH35 = RWI_H(28, 56); RWIH35.Name = "RWIH35"; RWIH35.SetAttrs("colorblue");
var RWIL35 = RWI_L(28, 56); RWIL35.Name = "RWIL35"; RWIL35.SetAttrs("colorred");

var RWIH40 = RWI_H(32, 64); RWIH40.Name = "RWIH40"; RWIH40.SetAttrs("colorblue");
var RWIL40 = RWI_L(32, 64); RWIL40.Name = "RWIL40"; RWIL40.SetAttrs("colorred");

var RWIH45 = RWI_H(36, 72); RWIH45.Name = "RWIH45"; RWIH45.SetAttrs("colorblue");
var RWIL45 = RWI_L(36, 72); RWIL45.Name = "RWIL45"; RWIL45.SetAttrs("colorred");

var RWIH50 = RWI_H(40, 80); RWIH50.Name = "RWIH50"; RWIH50.SetAttrs("colorblue");
var RWIL50 = RWI_L(40, 80); RWIL50.Name = "RWIL50"; RWIL50.SetAttrs("colorred");

var width = (FormulaData) 11; width.Name = "width";
var lowest = (FormulaData) 0; lowest.Name = "lowest";
var highest = (FormulaData) 110; highest.Name = "highest";

var BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";

var band1 = (highest-BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
var band2 = (band1-BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
var band3 = (band2-BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
var band4 = (band3-BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
var band5 = (band4-BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
var band6 = (band5-BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
var band7 = (band6-BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
var band8 = (band7-BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
var band9 = (band8-BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
var band10 = (band9-BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
var band11 = (band10-BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

var TYP = (HIGH+LOW+CLOSE)/3; TYP.Name = "TYP";

var A5 = IF( RWIH5 >= RWIL5 , 1, 0); A5.Name = "A5";
var A10 = IF( RWIH10 >= RWIL10 , 1, 0); A10.Name = "A10";
var A15 = IF( RWIH15 >= RWIL15 , 1, 0); A15.Name = "A15";
var A20 = IF( RWIH20 >= RWIL20 , 1, 0); A20.Name = "A20";
var A25 = IF( RWIH25 >= RWIL25 , 1, 0); A25.Name = "A25";
var A30 = IF( RWIH30 >= RWIL30 , 1, 0); A30.Name = "A30";
var A35 = IF( RWIH35 >= RWIL35 , 1, 0); A35.Name = "A35";
var A40 = IF( RWIH40 >= RWIL40 , 1, 0); A40.Name = "A40";
var A45 = IF( RWIH45 >= RWIL45 , 1, 0); A45.Name = "A45";
var A50 = IF( RWIH50 >= RWIL50, 1, 0); A50.Name = "A50";

var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

var track1_AR50 = IF( A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
var track2_AR50 = IF( A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
var A50ok = FILLRGN( A50 == 1, track1_AR50, track2_AR50); A50ok.SetAttrs("Brush#70008000");
var A50nok = FILLRGN( A50 == 0, track1_AR50, track2_AR50); A50nok.SetAttrs("Brush#70800000");

var track1_AR45 = IF( A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
var track2_AR45 = IF( A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
var A45ok = FILLRGN( A45 == 1, track1_AR45, track2_AR45); A45ok.SetAttrs("Brush#70008000");
var A45nok = FILLRGN( A45 == 0, track1_AR45, track2_AR45); A45nok.SetAttrs("Brush#70800000");

var track1_AR40 = IF( A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
var track2_AR40 = IF( A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
var A40ok = FILLRGN( A40 == 1, track1_AR40, track2_AR40); A40ok.SetAttrs("Brush#70008000");
var A40nok = FILLRGN( A40 == 0, track1_AR40, track2_AR40); A40nok.SetAttrs("Brush#70800000");

var track1_AR35 = IF( A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
var track2_AR35 = IF( A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
var A35ok = FILLRGN( A35 == 1, track1_AR35, track2_AR35); A35ok.SetAttrs("Brush#70008000");
var A35nok = FILLRGN( A35 == 0, track1_AR35, track2_AR35); A35nok.SetAttrs("Brush#70800000");

var track1_AR30 = IF( A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
var track2_AR30 = IF( A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
var A30ok = FILLRGN( A30 == 1, track1_AR30, track2_AR30); A30ok.SetAttrs("Brush#70008000");
var A30nok = FILLRGN( A30 == 0, track1_AR30, track2_AR30); A30nok.SetAttrs("Brush#70800000");

var track1_AR25 = IF( A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
var track2_AR25 = IF( A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
var A25ok = FILLRGN( A25 == 1, track1_AR25, track2_AR25); A25ok.SetAttrs("Brush#70008000");
var A25nok = FILLRGN( A25 == 0, track1_AR25, track2_AR25); A25nok.SetAttrs("Brush#70800000");

var track1_AR20 = IF( A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 = IF( A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
var A20ok = FILLRGN( A20 == 1, track1_AR20, track2_AR20); A20ok.SetAttrs("Brush#70008000");
var A20nok = FILLRGN( A20 == 0, track1_AR20, track2_AR20); A20nok.SetAttrs("Brush#70800000");

var track1_AR15 = IF( A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF( A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
var A15ok = FILLRGN( A15 == 1, track1_AR15, track2_AR15); A15ok.SetAttrs("Brush#70008000");
var A15nok = FILLRGN( A15 == 0, track1_AR15, track2_AR15); A15nok.SetAttrs("Brush#70800000");

var track1_AR10 = IF( A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF( A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
var A10ok = FILLRGN( A10 == 1, track1_AR10, track2_AR10); A10ok.SetAttrs("Brush#70008000");
var A10nok = FILLRGN( A10 == 0, track1_AR10, track2_AR10); A10nok.SetAttrs("Brush#70800000");

var track1_AR5 = IF( A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF( A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
var A5ok = FILLRGN( A5 == 1, track1_AR5, track2_AR5); A5ok.SetAttrs("Brush#70008000");
var A5nok = FILLRGN( A5 == 0, track1_AR5, track2_AR5); A5nok.SetAttrs("Brush#70800000");

SETTEXTVISIBLE( track1_AR5, false );
SETTEXTVISIBLE( track2_AR5, false );

SETTEXTVISIBLE( track1_AR10, false );
SETTEXTVISIBLE( track2_AR10, false );

SETTEXTVISIBLE( track1_AR15, false );
SETTEXTVISIBLE( track2_AR15, false );

SETTEXTVISIBLE( track1_AR20, false );
SETTEXTVISIBLE( track2_AR20, false );

SETTEXTVISIBLE( track1_AR25, false );
SETTEXTVISIBLE( track2_AR25, false );

SETTEXTVISIBLE( track1_AR30, false );
SETTEXTVISIBLE( track2_AR30, false );

SETTEXTVISIBLE( track1_AR35, false );
SETTEXTVISIBLE( track2_AR35, false );

SETTEXTVISIBLE( track1_AR40, false );
SETTEXTVISIBLE( track2_AR40, false );

SETTEXTVISIBLE( track1_AR45, false );
SETTEXTVISIBLE( track2_AR45, false );

SETTEXTVISIBLE( track1_AR50, false );
SETTEXTVISIBLE( track2_AR50, false );
			/*** END CODE BLOCK - DO NOT EDIT! ***/

			return new FormulaPackage(new FormulaData[] {
					Total
					,TotalA
				
					,track1_AR50
					,track2_AR50
					,A50ok
					,A50nok

					,track1_AR45
					,track2_AR45
					,A45ok
					,A45nok

					,track1_AR40
					,track2_AR40
					,A40ok
					,A40nok

					,track1_AR35
					,track2_AR35
					,A35ok
					,A35nok

					,track1_AR30
					,track2_AR30
					,A30ok
					,A30nok

					,track1_AR25
					,track2_AR25
					,A25ok
					,A25nok

					,track1_AR20
					,track2_AR20
					,A20ok
					,A20nok

					,track1_AR15
					,track2_AR15
					,A15ok
					,A15nok

					,track1_AR10
					,track2_AR10
					,A10ok
					,A10nok

					,track1_AR5
					,track2_AR5
					,A5ok
					,A5nok
				}, "");
		}

    public override string LongName
    {
      get
      {
        return "Bands";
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

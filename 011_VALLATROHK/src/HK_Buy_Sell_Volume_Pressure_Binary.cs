/*
 * Splits each bar's volume into a buying share and a selling share, based on where the open and
 * close sit inside the bar's high–low range. Both shares are smoothed with exponential moving
 * averages at twenty lengths and plotted as a stack of 0/1 strips. For each length, a flag records
 * whether the smoothed buy share is at least the smoothed sell magnitude. One more flag compares
 * the mean of all twenty buy averages with the mean of all twenty sell averages. Run builds every
 * series in one pass and lays out twenty-two fixed levels two units apart. For each flag it draws
 * two lines on a pair of adjacent levels, plus one fill for flag 1 and one for flag 0.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase and uses its IF, EMA, ABS, FILLRGN and SETTEXTVISIBLE helpers,
    /// along with the HIGH, LOW, OPEN, CLOSE and VOLUME series, throughout Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Buy_Sell_Volume_Pressure_Binary : JalveVel.Edge.Scripting.FormulaBase
    {
		/// <summary>
		/// LENGTH1 through LENGTH20 are the EMA periods read in Run. LENGTHn smooths both volume
		/// shares for row ARn, so LENGTH1 feeds the strip just above the total row and LENGTH20
		/// feeds the topmost strip.
		/// </summary>
		public double LENGTH1;
		public double LENGTH2;
		public double LENGTH3;
		public double LENGTH4;
		public double LENGTH5;
		public double LENGTH6;
		public double LENGTH7;
		public double LENGTH8;
		public double LENGTH9;
		public double LENGTH10;
		public double LENGTH11;
		public double LENGTH12;
		public double LENGTH13;
		public double LENGTH14;
		public double LENGTH15;
		public double LENGTH16;
		public double LENGTH17;
		public double LENGTH18;
		public double LENGTH19;
		public double LENGTH20;

		/// <summary>
		/// Registers twenty length parameters, each with a name, a default and a numeric range
		/// given as strings. The defaults climb in steps of three from 3 to 60, so unchanged
		/// settings give averages over 3, 6, 9, ..., 60 bars.
		/// </summary>
		public HK_Buy_Sell_Volume_Pressure_Binary()
        {

			AddParam("Length1", "3", "0", "100", "");
			// Registration follows the text order of the names (Length1, Length10, Length11, ...,
			// Length19, Length2, Length20, Length3, ...), not numeric order. Each default is still
			// three times its own number, e.g. Length10 is 30 and Length2 is 6.
			AddParam("Length10", "30", "0", "100", "");
			// Upper bounds widen with the index: 100 for Length1 to Length10, 200 for Length11 to
			// Length15, and 250 for Length16 to Length20. Every lower bound is 0.
			AddParam("Length11", "33", "0", "200", "");
			AddParam("Length12", "36", "0", "200", "");
			AddParam("Length13", "39", "0", "200", "");
			AddParam("Length14", "42", "0", "200", "");
			AddParam("Length15", "45", "0", "200", "");
			AddParam("Length16", "48", "0", "250", "");
			AddParam("Length17", "51", "0", "250", "");
			AddParam("Length18", "54", "0", "250", "");
			AddParam("Length19", "57", "0", "250", "");
			AddParam("Length2", "6", "0", "100", "");
			AddParam("Length20", "60", "0", "250", "");
			AddParam("Length3", "9", "0", "100", "");
			AddParam("Length4", "12", "0", "100", "");
			AddParam("Length5", "15", "0", "100", "");
			AddParam("Length6", "18", "0", "100", "");
			AddParam("Length7", "21", "0", "100", "");
			AddParam("Length8", "24", "0", "100", "");
			AddParam("Length9", "27", "0", "100", "");
		}

		/// <summary>
		/// Builds the whole indicator as series expressions and returns only the drawable ones. The
		/// data flows one way: volumes feed the EMAs, the EMAs feed the flags and the two means,
		/// the band levels are constants, and each row's tracks and fills need its flag and two
		/// levels. Any reordering must keep a series defined before its first use.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;		
			// The buy share is ((HIGH-OPEN)+(CLOSE-LOW)) / (2*(HIGH-LOW)) of VOLUME. A bar with
			// H=10, L=8, O=9, C=9.5 and V=1000 gives (1+1.5)/4*1000 = 625. A bar with no range
			// (HIGH equal to LOW) takes the first branch instead of dividing by zero, and gets
			// half the volume, 500 here.
			FormulaData _BuyVol=IF(HIGH-LOW==0, VOLUME/2, (HIGH-OPEN+(CLOSE-LOW))/2/(HIGH-LOW)*VOLUME);
			_BuyVol.Name="buyvol";
			// The sell share uses (LOW-OPEN)+(CLOSE-HIGH), which is zero or negative when open and
			// close lie within the bar's range, so this series carries a minus sign. The same bar
			// gives (-1-0.5)/4*1000 = -375. Algebraically, buy minus sell always equals VOLUME on
			// a bar with range (625+375=1000). The flat-bar branch uses VOLUME/-2 to keep the same
			// sign with half the volume.
			FormulaData _SellVol=IF(HIGH-LOW==0, VOLUME/-2, (LOW-OPEN+(CLOSE-HIGH))/2/(HIGH-LOW)*VOLUME);
			_SellVol.Name="sellvol";
			// Each length gets a pair of averages: an EMA of the buy share and an EMA of ABS of
			// the sell share. ABS turns the signed sell share into a magnitude so the two can be
			// compared directly. The letter suffixes a through t match LENGTH1 through LENGTH20 in
			// order.
			FormulaData _BVAa=EMA(_BuyVol,LENGTH1);
			_BVAa.Name="BVAa";
			FormulaData _SVAa=EMA(ABS(_SellVol),LENGTH1);
			_SVAa.Name="SVAa";
			FormulaData _BVAb=EMA(_BuyVol,LENGTH2);
			_BVAb.Name="BVAb";
			FormulaData _SVAb=EMA(ABS(_SellVol),LENGTH2);
			_SVAb.Name="SVAb";
			FormulaData _BVAc=EMA(_BuyVol,LENGTH3);
			_BVAc.Name="BVAc";
			FormulaData _SVAc=EMA(ABS(_SellVol),LENGTH3);
			_SVAc.Name="SVAc";
			FormulaData _BVAd=EMA(_BuyVol,LENGTH4);
			_BVAd.Name="BVAd";
			FormulaData _SVAd=EMA(ABS(_SellVol),LENGTH4);
			_SVAd.Name="SVAd";
			FormulaData _BVAe=EMA(_BuyVol,LENGTH5);
			_BVAe.Name="BVAe";
			FormulaData _SVAe=EMA(ABS(_SellVol),LENGTH5);
			_SVAe.Name="SVAe";
			FormulaData _BVAf=EMA(_BuyVol,LENGTH6);
			_BVAf.Name="BVAf";
			FormulaData _SVAf=EMA(ABS(_SellVol),LENGTH6);
			_SVAf.Name="SVAf";
			FormulaData _BVAg=EMA(_BuyVol,LENGTH7);
			_BVAg.Name="BVAg";
			FormulaData _SVAg=EMA(ABS(_SellVol),LENGTH7);
			_SVAg.Name="SVAg";
			FormulaData _BVAh=EMA(_BuyVol,LENGTH8);
			_BVAh.Name="BVAh";
			FormulaData _SVAh=EMA(ABS(_SellVol),LENGTH8);
			_SVAh.Name="SVAh";
			FormulaData _BVAi=EMA(_BuyVol,LENGTH9);
			_BVAi.Name="BVAi";
			FormulaData _SVAi=EMA(ABS(_SellVol),LENGTH9);
			_SVAi.Name="SVAi";
			FormulaData _BVAj=EMA(_BuyVol,LENGTH10);
			_BVAj.Name="BVAj";
			FormulaData _SVAj=EMA(ABS(_SellVol),LENGTH10);
			_SVAj.Name="SVAj";
			FormulaData _BVAk=EMA(_BuyVol,LENGTH11);
			_BVAk.Name="BVAk";
			FormulaData _SVAk=EMA(ABS(_SellVol),LENGTH11);
			_SVAk.Name="SVAk";
			FormulaData _BVAl=EMA(_BuyVol,LENGTH12);
			_BVAl.Name="BVAl";
			FormulaData _SVAl=EMA(ABS(_SellVol),LENGTH12);
			_SVAl.Name="SVAl";
			FormulaData _BVAm=EMA(_BuyVol,LENGTH13);
			_BVAm.Name="BVAm";
			FormulaData _SVAm=EMA(ABS(_SellVol),LENGTH13);
			_SVAm.Name="SVAm";
			FormulaData _BVAn=EMA(_BuyVol,LENGTH14);
			_BVAn.Name="BVAn";
			FormulaData _SVAn=EMA(ABS(_SellVol),LENGTH14);
			_SVAn.Name="SVAn";
			FormulaData _BVAo=EMA(_BuyVol,LENGTH15);
			_BVAo.Name="BVAo";
			FormulaData _SVAo=EMA(ABS(_SellVol),LENGTH15);
			_SVAo.Name="SVAo";
			FormulaData _BVAp=EMA(_BuyVol,LENGTH16);
			_BVAp.Name="BVAp";
			FormulaData _SVAp=EMA(ABS(_SellVol),LENGTH16);
			_SVAp.Name="SVAp";
			FormulaData _BVAq=EMA(_BuyVol,LENGTH17);
			_BVAq.Name="BVAq";
			FormulaData _SVAq=EMA(ABS(_SellVol),LENGTH17);
			_SVAq.Name="SVAq";
			FormulaData _BVAr=EMA(_BuyVol,LENGTH18);
			_BVAr.Name="BVAr";
			FormulaData _SVAr=EMA(ABS(_SellVol),LENGTH18);
			_SVAr.Name="SVAr";
			FormulaData _BVAs=EMA(_BuyVol,LENGTH19);
			_BVAs.Name="BVAs";
			FormulaData _SVAs=EMA(ABS(_SellVol),LENGTH19);
			_SVAs.Name="SVAs";
			// The last pair uses LENGTH20, default 60, the slowest of the twenty averages.
			FormulaData _BVAt=EMA(_BuyVol,LENGTH20);
			_BVAt.Name="BVAt";
			FormulaData _SVAt=EMA(ABS(_SellVol),LENGTH20);
			_SVAt.Name="SVAt";
			// BT is the plain mean of the twenty buy averages, dividing by the fixed count 20.
			// Adding or removing a length requires changing both this sum and its divisor, and
			// likewise for ST.
			FormulaData _BT=(_BVAa+_BVAb+_BVAc+_BVAd+_BVAe+_BVAf+_BVAg+_BVAh+_BVAi+_BVAj+_BVAk+_BVAl+_BVAm+_BVAn+_BVAo+_BVAp+_BVAq+_BVAr+_BVAs+_BVAt)/20;
			_BT.Name="BT";
			// ST mirrors BT for the sell magnitudes. BT and ST are used only by the total flag,
			// not by any per-length row.
			FormulaData _ST=(_SVAa+_SVAb+_SVAc+_SVAd+_SVAe+_SVAf+_SVAg+_SVAh+_SVAi+_SVAj+_SVAk+_SVAl+_SVAm+_SVAn+_SVAo+_SVAp+_SVAq+_SVAr+_SVAs+_SVAt)/20;
			_ST.Name="ST";
			// Per-length flag: 0 when the buy average is strictly below the sell average,
			// otherwise 1, so an exact tie counts as 1. With averages of 625 and 375, as from the
			// example bar, the flag is 1; with 375 and 625 it is 0.
			FormulaData _BSPa=(IF((_BVAa<_SVAa),0,1));
			_BSPa.Name="BSPa";
			FormulaData _BSPb=(IF((_BVAb<_SVAb),0,1));
			_BSPb.Name="BSPb";
			FormulaData _BSPc=(IF((_BVAc<_SVAc),0,1));
			_BSPc.Name="BSPc";
			FormulaData _BSPd=(IF((_BVAd<_SVAd),0,1));
			_BSPd.Name="BSPd";
			FormulaData _BSPe=(IF((_BVAe<_SVAe),0,1));
			_BSPe.Name="BSPe";
			FormulaData _BSPf=(IF((_BVAf<_SVAf),0,1));
			_BSPf.Name="BSPf";
			FormulaData _BSPg=(IF((_BVAg<_SVAg),0,1));
			_BSPg.Name="BSPg";
			FormulaData _BSPh=(IF((_BVAh<_SVAh),0,1));
			_BSPh.Name="BSPh";
			FormulaData _BSPi=(IF((_BVAi<_SVAi),0,1));
			_BSPi.Name="BSPi";
			FormulaData _BSPj=(IF((_BVAj<_SVAj),0,1));
			_BSPj.Name="BSPj";
			FormulaData _BSPk=(IF((_BVAk<_SVAk),0,1));
			_BSPk.Name="BSPk";
			FormulaData _BSPl=(IF((_BVAl<_SVAl),0,1));
			_BSPl.Name="BSPl";
			FormulaData _BSPm=(IF((_BVAm<_SVAm),0,1));
			_BSPm.Name="BSPm";
			FormulaData _BSPn=(IF((_BVAn<_SVAn),0,1));
			_BSPn.Name="BSPn";
			FormulaData _BSPo=(IF((_BVAo<_SVAo),0,1));
			_BSPo.Name="BSPo";
			FormulaData _BSPp=(IF((_BVAp<_SVAp),0,1));
			_BSPp.Name="BSPp";
			FormulaData _BSPq=(IF((_BVAq<_SVAq),0,1));
			_BSPq.Name="BSPq";
			FormulaData _BSPr=(IF((_BVAr<_SVAr),0,1));
			_BSPr.Name="BSPr";
			FormulaData _BSPs=(IF((_BVAs<_SVAs),0,1));
			_BSPs.Name="BSPs";
			// BSPt is the flag for LENGTH20 and drives the top row, AR20.
			FormulaData _BSPt=(IF((_BVAt<_SVAt),0,1));
			_BSPt.Name="BSPt";
			// BSTotal applies the same tie-goes-to-1 rule to the means BT and ST. It compares
			// summed averages rather than counting per-length flags, so it can differ from the
			// majority of BSPa through BSPt.
			FormulaData _BSTotal=(IF((_BT<_ST),0,1));
			_BSTotal.Name="BSTotal";
			// The layout constants are series built from plain numbers. A span of 42 units from
			// lowest to highest, split into 21 strips, gives BandWidth = 2.
			FormulaData _width=21;
			_width.Name="width";
			FormulaData _lowest=0;
			_lowest.Name="lowest";
			// Changing highest, lowest or width moves every level below, because each band is
			// derived from the one above it.
			FormulaData _highest=42;
			_highest.Name="highest";
			FormulaData _BandWidth=(_highest-_lowest)/_width;
			_BandWidth.Name="BandWidth";
			// Levels step down from highest by BandWidth: band1 = 40, band2 = 38, and in general
			// bandN = 42 - 2N. So band21 = 0 and band22 = -2, and the twenty-two levels bound
			// twenty-one strips, one per flag.
			FormulaData _band1=_highest-_BandWidth;
			_band1.Name="band1";
			FormulaData _band2=_band1-_BandWidth;
			_band2.Name="band2";
			FormulaData _band3=_band2-_BandWidth;
			_band3.Name="band3";
			FormulaData _band4=_band3-_BandWidth;
			_band4.Name="band4";
			FormulaData _band5=_band4-_BandWidth;
			_band5.Name="band5";
			FormulaData _band6=_band5-_BandWidth;
			_band6.Name="band6";
			FormulaData _band7=_band6-_BandWidth;
			_band7.Name="band7";
			FormulaData _band8=_band7-_BandWidth;
			_band8.Name="band8";
			FormulaData _band9=_band8-_BandWidth;
			_band9.Name="band9";
			FormulaData _band10=_band9-_BandWidth;
			_band10.Name="band10";
			FormulaData _band11=_band10-_BandWidth;
			_band11.Name="band11";
			FormulaData _band12=_band11-_BandWidth;
			_band12.Name="band12";
			FormulaData _band13=_band12-_BandWidth;
			_band13.Name="band13";
			FormulaData _band14=_band13-_BandWidth;
			_band14.Name="band14";
			FormulaData _band15=_band14-_BandWidth;
			_band15.Name="band15";
			FormulaData _band16=_band15-_BandWidth;
			_band16.Name="band16";
			FormulaData _band17=_band16-_BandWidth;
			_band17.Name="band17";
			FormulaData _band18=_band17-_BandWidth;
			_band18.Name="band18";
			FormulaData _band19=_band18-_BandWidth;
			_band19.Name="band19";
			FormulaData _band20=_band19-_BandWidth;
			_band20.Name="band20";
			FormulaData _band21=_band20-_BandWidth;
			_band21.Name="band21";
			// band22 lies below lowest and is used only by the total row AR0.
			FormulaData _band22=_band21-_BandWidth;
			_band22.Name="band22";
			// Each row ARn draws two lines on adjacent levels. When its flag is 1, track1 takes
			// the upper level and track2 the lower; when it is 0 they swap. AR20 uses band1 and
			// band2 (40 and 38), the top strip, and is driven by BSPt.
			FormulaData _track1_AR20=IF(_BSPt==1,_band1,_band2);
			_track1_AR20.Name="track1_AR20";
			// Every track line in this method carries the same attribute string,
			// width2,ColorBlack.
			_track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR20=IF(_BSPt==1,_band2,_band1);
			_track2_AR20.Name="track2_AR20";
			_track2_AR20.SetAttrs("width2,ColorBlack");
			// Two fills share the same pair of tracks, with complementary conditions flag==1 and
			// flag==0. Because each flag is produced as 0 or 1, exactly one of the two conditions
			// holds on any bar, and each fill has its own brush.
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR20=FILLRGN((_BSPt==1),_track1_AR20,_track2_AR20);
			__FILLRGN_AR20.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR20_b00=FILLRGN((_BSPt==0),_track1_AR20,_track2_AR20);
			__FILLRGN_AR20_b00.SetAttrs("Brush#FFFF0000");
			// AR19 repeats the pattern one strip lower, with BSPs (LENGTH19) on band2 and band3.
			// Each later row steps down by one level and one letter, ending with AR1 on band20 and
			// band21.
			FormulaData _track1_AR19=IF(_BSPs==1,_band2,_band3);
			_track1_AR19.Name="track1_AR19";
			_track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR19=IF(_BSPs==1,_band3,_band2);
			_track2_AR19.Name="track2_AR19";
			_track2_AR19.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR19=FILLRGN((_BSPs==1),_track1_AR19,_track2_AR19);
			__FILLRGN_AR19.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR19_b01=FILLRGN((_BSPs==0),_track1_AR19,_track2_AR19);
			__FILLRGN_AR19_b01.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR18=IF(_BSPr==1,_band3,_band4);
			_track1_AR18.Name="track1_AR18";
			_track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR18=IF(_BSPr==1,_band4,_band3);
			_track2_AR18.Name="track2_AR18";
			_track2_AR18.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR18=FILLRGN((_BSPr==1),_track1_AR18,_track2_AR18);
			__FILLRGN_AR18.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR18_b02=FILLRGN((_BSPr==0),_track1_AR18,_track2_AR18);
			__FILLRGN_AR18_b02.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR17=IF(_BSPq==1,_band4,_band5);
			_track1_AR17.Name="track1_AR17";
			_track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR17=IF(_BSPq==1,_band5,_band4);
			_track2_AR17.Name="track2_AR17";
			_track2_AR17.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR17=FILLRGN((_BSPq==1),_track1_AR17,_track2_AR17);
			__FILLRGN_AR17.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR17_b03=FILLRGN((_BSPq==0),_track1_AR17,_track2_AR17);
			__FILLRGN_AR17_b03.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR16=IF(_BSPp==1,_band5,_band6);
			_track1_AR16.Name="track1_AR16";
			_track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR16=IF(_BSPp==1,_band6,_band5);
			_track2_AR16.Name="track2_AR16";
			_track2_AR16.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR16=FILLRGN((_BSPp==1),_track1_AR16,_track2_AR16);
			__FILLRGN_AR16.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR16_b04=FILLRGN((_BSPp==0),_track1_AR16,_track2_AR16);
			__FILLRGN_AR16_b04.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR15=IF(_BSPo==1,_band6,_band7);
			_track1_AR15.Name="track1_AR15";
			_track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR15=IF(_BSPo==1,_band7,_band6);
			_track2_AR15.Name="track2_AR15";
			_track2_AR15.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR15=FILLRGN((_BSPo==1),_track1_AR15,_track2_AR15);
			__FILLRGN_AR15.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR15_b05=FILLRGN((_BSPo==0),_track1_AR15,_track2_AR15);
			__FILLRGN_AR15_b05.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR14=IF(_BSPn==1,_band7,_band8);
			_track1_AR14.Name="track1_AR14";
			_track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR14=IF(_BSPn==1,_band8,_band7);
			_track2_AR14.Name="track2_AR14";
			_track2_AR14.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR14=FILLRGN((_BSPn==1),_track1_AR14,_track2_AR14);
			__FILLRGN_AR14.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR14_b06=FILLRGN((_BSPn==0),_track1_AR14,_track2_AR14);
			__FILLRGN_AR14_b06.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR13=IF(_BSPm==1,_band8,_band9);
			_track1_AR13.Name="track1_AR13";
			_track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR13=IF(_BSPm==1,_band9,_band8);
			_track2_AR13.Name="track2_AR13";
			_track2_AR13.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR13=FILLRGN((_BSPm==1),_track1_AR13,_track2_AR13);
			__FILLRGN_AR13.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR13_b07=FILLRGN((_BSPm==0),_track1_AR13,_track2_AR13);
			__FILLRGN_AR13_b07.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR12=IF(_BSPl==1,_band9,_band10);
			_track1_AR12.Name="track1_AR12";
			_track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR12=IF(_BSPl==1,_band10,_band9);
			_track2_AR12.Name="track2_AR12";
			_track2_AR12.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR12=FILLRGN((_BSPl==1),_track1_AR12,_track2_AR12);
			__FILLRGN_AR12.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR12_b08=FILLRGN((_BSPl==0),_track1_AR12,_track2_AR12);
			__FILLRGN_AR12_b08.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR11=IF(_BSPk==1,_band10,_band11);
			_track1_AR11.Name="track1_AR11";
			_track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR11=IF(_BSPk==1,_band11,_band10);
			_track2_AR11.Name="track2_AR11";
			_track2_AR11.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR11=FILLRGN((_BSPk==1),_track1_AR11,_track2_AR11);
			__FILLRGN_AR11.SetAttrs("Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR11_b09=FILLRGN((_BSPk==0),_track1_AR11,_track2_AR11);
			__FILLRGN_AR11_b09.SetAttrs("Brush#FFFF0000");
			FormulaData _track1_AR10=IF(_BSPj==1,_band11,_band12);
			_track1_AR10.Name="track1_AR10";
			_track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR10=IF(_BSPj==1,_band12,_band11);
			_track2_AR10.Name="track2_AR10";
			_track2_AR10.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR10=FILLRGN((_BSPj==1),_track1_AR10,_track2_AR10);
			// From AR10 down to AR1 the fills switch to a second brush pair, so the rows for
			// LENGTH1 to LENGTH10 are drawn with different brushes from those for LENGTH11 to
			// LENGTH20.
			__FILLRGN_AR10.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR10_b010=FILLRGN((_BSPj==0),_track1_AR10,_track2_AR10);
			__FILLRGN_AR10_b010.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR9=IF(_BSPi==1,_band12,_band13);
			_track1_AR9.Name="track1_AR9";
			_track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR9=IF(_BSPi==1,_band13,_band12);
			_track2_AR9.Name="track2_AR9";
			_track2_AR9.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR9=FILLRGN((_BSPi==1),_track1_AR9,_track2_AR9);
			__FILLRGN_AR9.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR9_b011=FILLRGN((_BSPi==0),_track1_AR9,_track2_AR9);
			__FILLRGN_AR9_b011.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR8=IF(_BSPh==1,_band13,_band14);
			_track1_AR8.Name="track1_AR8";
			_track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR8=IF(_BSPh==1,_band14,_band13);
			_track2_AR8.Name="track2_AR8";
			_track2_AR8.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR8=FILLRGN((_BSPh==1),_track1_AR8,_track2_AR8);
			__FILLRGN_AR8.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR8_b012=FILLRGN((_BSPh==0),_track1_AR8,_track2_AR8);
			__FILLRGN_AR8_b012.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR7=IF(_BSPg==1,_band14,_band15);
			_track1_AR7.Name="track1_AR7";
			_track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR7=IF(_BSPg==1,_band15,_band14);
			_track2_AR7.Name="track2_AR7";
			_track2_AR7.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR7=FILLRGN((_BSPg==1),_track1_AR7,_track2_AR7);
			__FILLRGN_AR7.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR7_b013=FILLRGN((_BSPg==0),_track1_AR7,_track2_AR7);
			__FILLRGN_AR7_b013.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR6=IF(_BSPf==1,_band15,_band16);
			_track1_AR6.Name="track1_AR6";
			_track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR6=IF(_BSPf==1,_band16,_band15);
			_track2_AR6.Name="track2_AR6";
			_track2_AR6.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR6=FILLRGN((_BSPf==1),_track1_AR6,_track2_AR6);
			__FILLRGN_AR6.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR6_b014=FILLRGN((_BSPf==0),_track1_AR6,_track2_AR6);
			__FILLRGN_AR6_b014.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR5=IF(_BSPe==1,_band16,_band17);
			_track1_AR5.Name="track1_AR5";
			_track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR5=IF(_BSPe==1,_band17,_band16);
			_track2_AR5.Name="track2_AR5";
			_track2_AR5.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR5=FILLRGN((_BSPe==1),_track1_AR5,_track2_AR5);
			__FILLRGN_AR5.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR5_b015=FILLRGN((_BSPe==0),_track1_AR5,_track2_AR5);
			__FILLRGN_AR5_b015.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR4=IF(_BSPd==1,_band17,_band18);
			_track1_AR4.Name="track1_AR4";
			_track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR4=IF(_BSPd==1,_band18,_band17);
			_track2_AR4.Name="track2_AR4";
			_track2_AR4.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR4=FILLRGN((_BSPd==1),_track1_AR4,_track2_AR4);
			__FILLRGN_AR4.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR4_b016=FILLRGN((_BSPd==0),_track1_AR4,_track2_AR4);
			__FILLRGN_AR4_b016.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR3=IF(_BSPc==1,_band18,_band19);
			_track1_AR3.Name="track1_AR3";
			_track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR3=IF(_BSPc==1,_band19,_band18);
			_track2_AR3.Name="track2_AR3";
			_track2_AR3.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR3=FILLRGN((_BSPc==1),_track1_AR3,_track2_AR3);
			__FILLRGN_AR3.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR3_b017=FILLRGN((_BSPc==0),_track1_AR3,_track2_AR3);
			__FILLRGN_AR3_b017.SetAttrs("Brush#FFFF00FF");
			FormulaData _track1_AR2=IF(_BSPb==1,_band19,_band20);
			_track1_AR2.Name="track1_AR2";
			_track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR2=IF(_BSPb==1,_band20,_band19);
			_track2_AR2.Name="track2_AR2";
			_track2_AR2.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR2=FILLRGN((_BSPb==1),_track1_AR2,_track2_AR2);
			__FILLRGN_AR2.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR2_b018=FILLRGN((_BSPb==0),_track1_AR2,_track2_AR2);
			__FILLRGN_AR2_b018.SetAttrs("Brush#FFFF00FF");
			// AR1 holds the fastest average, BSPa with LENGTH1 (default 3), on band20 and band21,
			// i.e. levels 2 and 0.
			FormulaData _track1_AR1=IF(_BSPa==1,_band20,_band21);
			_track1_AR1.Name="track1_AR1";
			_track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR1=IF(_BSPa==1,_band21,_band20);
			_track2_AR1.Name="track2_AR1";
			_track2_AR1.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR1=FILLRGN((_BSPa==1),_track1_AR1,_track2_AR1);
			__FILLRGN_AR1.SetAttrs("Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR1_b019=FILLRGN((_BSPa==0),_track1_AR1,_track2_AR1);
			__FILLRGN_AR1_b019.SetAttrs("Brush#FFFF00FF");
			// Row AR0 shows BSTotal on the strip below zero, band21 and band22 (0 and -2), and its
			// fills use a third brush pair distinct from both length groups.
			FormulaData _track1_AR0=IF(_BSTotal==1,_band21,_band22);
			_track1_AR0.Name="track1_AR0";
			_track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData _track2_AR0=IF(_BSTotal==1,_band22,_band21);
			_track2_AR0.Name="track2_AR0";
			_track2_AR0.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR0=FILLRGN((_BSTotal==1),_track1_AR0,_track2_AR0);
			__FILLRGN_AR0.SetAttrs("Brush#FF00FF00");
			JalveVel.Edge.Scripting.FormulaData __FILLRGN_AR0_b020=FILLRGN((_BSTotal==0),_track1_AR0,_track2_AR0);
			__FILLRGN_AR0_b020.SetAttrs("Brush#FF800000");
			// Text display is switched off for all forty-two track lines: rows AR1 through AR20,
			// then AR0.
			SETTEXTVISIBLE(_track1_AR1, false);
			SETTEXTVISIBLE(_track2_AR1, false);
			SETTEXTVISIBLE(_track1_AR2, false);
			SETTEXTVISIBLE(_track2_AR2, false);
			SETTEXTVISIBLE(_track1_AR3, false);
			SETTEXTVISIBLE(_track2_AR3, false);
			SETTEXTVISIBLE(_track1_AR4, false);
			SETTEXTVISIBLE(_track2_AR4, false);
			SETTEXTVISIBLE(_track1_AR5, false);
			SETTEXTVISIBLE(_track2_AR5, false);
			SETTEXTVISIBLE(_track1_AR6, false);
			SETTEXTVISIBLE(_track2_AR6, false);
			SETTEXTVISIBLE(_track1_AR7, false);
			SETTEXTVISIBLE(_track2_AR7, false);
			SETTEXTVISIBLE(_track1_AR8, false);
			SETTEXTVISIBLE(_track2_AR8, false);
			SETTEXTVISIBLE(_track1_AR9, false);
			SETTEXTVISIBLE(_track2_AR9, false);
			SETTEXTVISIBLE(_track1_AR10, false);
			SETTEXTVISIBLE(_track2_AR10, false);
			SETTEXTVISIBLE(_track1_AR11, false);
			SETTEXTVISIBLE(_track2_AR11, false);
			SETTEXTVISIBLE(_track1_AR12, false);
			SETTEXTVISIBLE(_track2_AR12, false);
			SETTEXTVISIBLE(_track1_AR13, false);
			SETTEXTVISIBLE(_track2_AR13, false);
			SETTEXTVISIBLE(_track1_AR14, false);
			SETTEXTVISIBLE(_track2_AR14, false);
			SETTEXTVISIBLE(_track1_AR15, false);
			SETTEXTVISIBLE(_track2_AR15, false);
			SETTEXTVISIBLE(_track1_AR16, false);
			SETTEXTVISIBLE(_track2_AR16, false);
			SETTEXTVISIBLE(_track1_AR17, false);
			SETTEXTVISIBLE(_track2_AR17, false);
			SETTEXTVISIBLE(_track1_AR18, false);
			SETTEXTVISIBLE(_track2_AR18, false);
			SETTEXTVISIBLE(_track1_AR19, false);
			SETTEXTVISIBLE(_track2_AR19, false);
			SETTEXTVISIBLE(_track1_AR20, false);
			SETTEXTVISIBLE(_track2_AR20, false);
			SETTEXTVISIBLE(_track1_AR0, false);
			SETTEXTVISIBLE(_track2_AR0, false);
			// Series are returned in row order from AR20 down to AR0, four entries per row
			// (track1, track2, fill for flag 1, fill for flag 0), for 84 in all. The volume
			// shares, EMAs, flags, means and bands are given names but are not returned.
			return new FormulaPackage(new FormulaData[] {_track1_AR20,_track2_AR20,__FILLRGN_AR20,__FILLRGN_AR20_b00,_track1_AR19,_track2_AR19,__FILLRGN_AR19,__FILLRGN_AR19_b01,_track1_AR18,_track2_AR18,__FILLRGN_AR18,__FILLRGN_AR18_b02,_track1_AR17,_track2_AR17,__FILLRGN_AR17,__FILLRGN_AR17_b03,_track1_AR16,_track2_AR16,__FILLRGN_AR16,__FILLRGN_AR16_b04,_track1_AR15,_track2_AR15,__FILLRGN_AR15,__FILLRGN_AR15_b05,_track1_AR14,_track2_AR14,__FILLRGN_AR14,__FILLRGN_AR14_b06,_track1_AR13,_track2_AR13,__FILLRGN_AR13,__FILLRGN_AR13_b07,_track1_AR12,_track2_AR12,__FILLRGN_AR12,__FILLRGN_AR12_b08,_track1_AR11,_track2_AR11,__FILLRGN_AR11,__FILLRGN_AR11_b09,_track1_AR10,_track2_AR10,__FILLRGN_AR10,__FILLRGN_AR10_b010,_track1_AR9,_track2_AR9,__FILLRGN_AR9,__FILLRGN_AR9_b011,_track1_AR8,_track2_AR8,__FILLRGN_AR8,__FILLRGN_AR8_b012,_track1_AR7,_track2_AR7,__FILLRGN_AR7,__FILLRGN_AR7_b013,_track1_AR6,_track2_AR6,__FILLRGN_AR6,__FILLRGN_AR6_b014,_track1_AR5,_track2_AR5,__FILLRGN_AR5,__FILLRGN_AR5_b015,_track1_AR4,_track2_AR4,__FILLRGN_AR4,__FILLRGN_AR4_b016,_track1_AR3,_track2_AR3,__FILLRGN_AR3,__FILLRGN_AR3_b017,_track1_AR2,_track2_AR2,__FILLRGN_AR2,__FILLRGN_AR2_b018,_track1_AR1,_track2_AR1,__FILLRGN_AR1,__FILLRGN_AR1_b019,_track1_AR0,_track2_AR0,__FILLRGN_AR0,__FILLRGN_AR0_b020 }, "");
        
        }

        /// <summary>
        /// Display name reported for this indicator.
        /// </summary>
        public override String LongName { get { return "Binary"; } }
        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override String Description { get { return ""; } }
			
	}
}

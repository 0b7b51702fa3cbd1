/*
 * Estimates how much of each bar's volume is buying and how much is selling from its open, high,
 * low and close. Both estimates are smoothed with exponential averages over twenty periods held in
 * the LENGTH fields. For each period, and for the mean of all twenty, the code turns
 * buy-versus-sell into a 0/1 pressure state. It then marks each change of that state as +1 or -1.
 * Run builds every result as a whole-series expression in dependency order, with no per-bar loop,
 * and returns only the states, their 1 to 4 bar lags and the change signals.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Buy_Sell_Volume_Pressure_Binary_Template : FormulaBase
    {      
        /// <summary>
        /// Twenty exponential-average periods read by Run, paired by position with the letter
        /// suffixes: LENGTH1 drives the series ending in a, LENGTH2 those ending in b, and so on to
        /// LENGTH20 for t. They are declared in text-sort order, not numeric order.
        /// </summary>
        public double  LENGTH1,  LENGTH10,  LENGTH11,  LENGTH12,  LENGTH13, 
        LENGTH14,  LENGTH15,  LENGTH16,  LENGTH17,  LENGTH18,  LENGTH19, 
        LENGTH2,  LENGTH20,  LENGTH3,  LENGTH4,  LENGTH5,  LENGTH6,  LENGTH7, 
        LENGTH8,  LENGTH9 ;
        
        /// <summary>
        /// Declares one parameter per LENGTH field, with names matching those fields. The first
        /// number after each name rises by 3 from Length1 to Length20 (3, 6, … 60). The last number
        /// widens from 100 to 200 at Length11 and to 250 at Length16. Registration follows the same
        /// text-sort order as the field declaration.
        /// </summary>
        public HK_Buy_Sell_Volume_Pressure_Binary_Template() : base()
        {
        AddParam("Length1", "3", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length10", "30", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length11", "33", "0", "200","",FormulaParamType.DEFAULT);
        AddParam("Length12", "36", "0", "200","",FormulaParamType.DEFAULT);
        AddParam("Length13", "39", "0", "200","",FormulaParamType.DEFAULT);
        AddParam("Length14", "42", "0", "200","",FormulaParamType.DEFAULT);
        AddParam("Length15", "45", "0", "200","",FormulaParamType.DEFAULT);
        AddParam("Length16", "48", "0", "250","",FormulaParamType.DEFAULT);
        AddParam("Length17", "51", "0", "250","",FormulaParamType.DEFAULT);
        AddParam("Length18", "54", "0", "250","",FormulaParamType.DEFAULT);
        AddParam("Length19", "57", "0", "250","",FormulaParamType.DEFAULT);
        AddParam("Length2", "6", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length20", "60", "0", "250","",FormulaParamType.DEFAULT);
        AddParam("Length3", "9", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length4", "12", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length5", "15", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length6", "18", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length7", "21", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length8", "24", "0", "100","",FormulaParamType.DEFAULT);
        AddParam("Length9", "27", "0", "100","",FormulaParamType.DEFAULT);
        }

        /// <summary>
        /// Display name returned to the host; the empty Description below means the indicator
        /// carries no descriptive text.
        /// </summary>
        public override string LongName
        {
        get
        {
        return "Template";
        }
        }
        public override string Description
        {
        get
        {
        return "";
        }
        }
        /// <summary>
        /// All series here are built from the bars of the supplied provider, which is stored first.
        /// Each later line depends only on series defined above it, so the order of the blocks
        /// follows their data dependencies.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
        DataProvider = DP;


 // Buy share of the bar is ((high - open) + (close - low)) / 2 divided by the range, times volume,
 // rounded to whole units. Example: open 10, high 12, low 9, close 11 gives (2 + 2) / 2 / 3 =
 // 0.667, so a 900 volume bar yields 600. A bar with high equal to low has no range, so its
 // volume is split evenly.
 FormulaData  buyvol  =  ROUND (IF(HIGH - LOW == 0, VOLUME / 2, ( HIGH - OPEN + (CLOSE - LOW ) ) / ((FormulaData)2)/ ( HIGH - LOW )*VOLUME) ,0);
// Every series is named after its own variable, so each returned series can be matched to the code
// that produced it.
buyvol.Name = "buyvol";
 // Sell share mirrors the buy share but is zero or negative, because low minus open and close
 // minus high are both at most zero on a well-formed bar. With the same bar (open 10, high 12, low
 // 9, close 11) it is (-1 + -1) / 2 / 3 = -0.333, giving -300 of 900. Before rounding, buyvol
 // minus sellvol equals the whole volume, since the two numerators differ by exactly twice the
 // range. A zero-range bar gets minus half the volume.
 FormulaData  sellvol  =  ROUND (IF(HIGH - LOW == 0, VOLUME / -2, ( LOW - OPEN + (CLOSE - HIGH ) ) / ((FormulaData)2)/ ( HIGH - LOW )*VOLUME) ,0);
sellvol.Name = "sellvol";
 // Each period gets one buy average and one sell average, and this pattern repeats through the
 // letters b to t. Without ABS the sell average would be negative, and the comparisons further
 // down would always favour buying.
 FormulaData  BVAa  =  EMA(buyvol,LENGTH1);
BVAa.Name = "BVAa";
 // The sign is dropped before averaging, so for the example bar -300 enters the average as 300.
 FormulaData  SVAa  =  EMA( ABS (sellvol ),LENGTH1);
SVAa.Name = "SVAa";
 FormulaData  BVAb  =  EMA(buyvol,LENGTH2);
BVAb.Name = "BVAb";
 FormulaData  SVAb  =  EMA( ABS (sellvol ),LENGTH2);
SVAb.Name = "SVAb";
 FormulaData  BVAc  =  EMA(buyvol,LENGTH3);
BVAc.Name = "BVAc";
 FormulaData  SVAc  =  EMA( ABS (sellvol ),LENGTH3);
SVAc.Name = "SVAc";
 FormulaData  BVAd  =  EMA(buyvol,LENGTH4);
BVAd.Name = "BVAd";
 FormulaData  SVAd  =  EMA( ABS (sellvol ),LENGTH4);
SVAd.Name = "SVAd";
 FormulaData  BVAe  =  EMA(buyvol,LENGTH5);
BVAe.Name = "BVAe";
 FormulaData  SVAe  =  EMA( ABS (sellvol ),LENGTH5);
SVAe.Name = "SVAe";
 FormulaData  BVAf  =  EMA(buyvol,LENGTH6);
BVAf.Name = "BVAf";
 FormulaData  SVAf  =  EMA( ABS (sellvol ),LENGTH6);
SVAf.Name = "SVAf";
 FormulaData  BVAg  =  EMA(buyvol,LENGTH7);
BVAg.Name = "BVAg";
 FormulaData  SVAg  =  EMA( ABS (sellvol ),LENGTH7);
SVAg.Name = "SVAg";
 FormulaData  BVAh  =  EMA(buyvol,LENGTH8);
BVAh.Name = "BVAh";
 FormulaData  SVAh  =  EMA( ABS (sellvol ),LENGTH8);
SVAh.Name = "SVAh";
 FormulaData  BVAi  =  EMA(buyvol,LENGTH9);
BVAi.Name = "BVAi";
 FormulaData  SVAi  =  EMA( ABS (sellvol ),LENGTH9);
SVAi.Name = "SVAi";
 FormulaData  BVAj  =  EMA(buyvol,LENGTH10);
BVAj.Name = "BVAj";
 FormulaData  SVAj  =  EMA( ABS (sellvol ),LENGTH10);
SVAj.Name = "SVAj";
 FormulaData  BVAk  =  EMA(buyvol,LENGTH11);
BVAk.Name = "BVAk";
 FormulaData  SVAk  =  EMA( ABS (sellvol ),LENGTH11);
SVAk.Name = "SVAk";
 FormulaData  BVAl  =  EMA(buyvol,LENGTH12);
BVAl.Name = "BVAl";
 FormulaData  SVAl  =  EMA( ABS (sellvol ),LENGTH12);
SVAl.Name = "SVAl";
 FormulaData  BVAm  =  EMA(buyvol,LENGTH13);
BVAm.Name = "BVAm";
 FormulaData  SVAm  =  EMA( ABS (sellvol ),LENGTH13);
SVAm.Name = "SVAm";
 FormulaData  BVAn  =  EMA(buyvol,LENGTH14);
BVAn.Name = "BVAn";
 FormulaData  SVAn  =  EMA( ABS (sellvol ),LENGTH14);
SVAn.Name = "SVAn";
 FormulaData  BVAo  =  EMA(buyvol,LENGTH15);
BVAo.Name = "BVAo";
 FormulaData  SVAo  =  EMA( ABS (sellvol ),LENGTH15);
SVAo.Name = "SVAo";
 FormulaData  BVAp  =  EMA(buyvol,LENGTH16);
BVAp.Name = "BVAp";
 FormulaData  SVAp  =  EMA( ABS (sellvol ),LENGTH16);
SVAp.Name = "SVAp";
 FormulaData  BVAq  =  EMA(buyvol,LENGTH17);
BVAq.Name = "BVAq";
 FormulaData  SVAq  =  EMA( ABS (sellvol ),LENGTH17);
SVAq.Name = "SVAq";
 FormulaData  BVAr  =  EMA(buyvol,LENGTH18);
BVAr.Name = "BVAr";
 FormulaData  SVAr  =  EMA( ABS (sellvol ),LENGTH18);
SVAr.Name = "SVAr";
 FormulaData  BVAs  =  EMA(buyvol,LENGTH19);
BVAs.Name = "BVAs";
 FormulaData  SVAs  =  EMA( ABS (sellvol ),LENGTH19);
SVAs.Name = "SVAs";
 FormulaData  BVAt  =  EMA(buyvol,LENGTH20);
BVAt.Name = "BVAt";
 FormulaData  SVAt  =  EMA( ABS (sellvol ),LENGTH20);
SVAt.Name = "SVAt";
 // BT and ST are plain means of the twenty buy and twenty sell averages. The divisor is fixed at
 // 20, so adding or removing a period also requires changing it. Example: if every buy average
 // were 500 and every sell average 400, BT would be 500 and ST 400.
 FormulaData  BT  = (BVAa +BVAb +BVAc +BVAd +BVAe +BVAf +BVAg +BVAh +BVAi +BVAj +BVAk +BVAl +BVAm +BVAn +BVAo +BVAp +BVAq +BVAr +BVAs +BVAt )/((FormulaData)20);
BT.Name = "BT";
 FormulaData  ST  = (SVAa +SVAb +SVAc +SVAd +SVAe +SVAf +SVAg +SVAh +SVAi +SVAj +SVAk +SVAl +SVAm +SVAn +SVAo +SVAp +SVAq +SVAr +SVAs +SVAt )/((FormulaData)20);
ST.Name = "ST";
 // Pressure state for the shortest period: 0 only when the buy average is strictly below the sell
 // average, otherwise 1, so a tie counts as buying. Example: buy 600 against sell 300 gives 1, and
 // buy 300 against sell 300 also gives 1.
 FormulaData  BSPa  =  IF ((BVAa <SVAa ),((FormulaData)0),((FormulaData)1));
BSPa.Name = "BSPa";
 // R1 to R4 are the same state shifted back 1, 2, 3 and 4 bars, so a consumer can see the last
 // five states of this period on a single bar.
 FormulaData  R1BSPa  =  REF (BSPa,1);
R1BSPa.Name = "R1BSPa";
 FormulaData  R2BSPa  =  REF (BSPa,2);
R2BSPa.Name = "R2BSPa";
 FormulaData  R3BSPa  =  REF (BSPa,3);
R3BSPa.Name = "R3BSPa";
 FormulaData  R4BSPa  =  REF (BSPa,4);
R4BSPa.Name = "R4BSPa";
 // Change signal: +1 on the bar where the state turns from 0 to 1, -1 where it turns from 1 to 0,
 // and 0 while it holds. Both conditions in each test must be true together. Example: states 0, 0,
 // 1, 1, 0 on consecutive bars give 0 on the second bar, then 1, 0 and -1. The lagged state is
 // recomputed with REF here rather than reusing R1BSPa, but it is the same one-bar shift.
 FormulaData  Signala  =  IF (BSPa==(FormulaData)1& REF (BSPa,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPa ==(FormulaData)0& REF (BSPa,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signala.Name = "Signala";
 // The same state, lags and signal block repeats for each remaining period b to t, always
 // comparing the buy and sell averages with the same letter.
 FormulaData  BSPb  =  IF ((BVAb <SVAb ),((FormulaData)0),((FormulaData)1));
BSPb.Name = "BSPb";
 FormulaData  R1BSPb  =  REF (BSPb,1);
R1BSPb.Name = "R1BSPb";
 FormulaData  R2BSPb  =  REF (BSPb,2);
R2BSPb.Name = "R2BSPb";
 FormulaData  R3BSPb  =  REF (BSPb,3);
R3BSPb.Name = "R3BSPb";
 FormulaData  R4BSPb  =  REF (BSPb,4);
R4BSPb.Name = "R4BSPb";
 FormulaData  Signalb  =  IF (BSPb==(FormulaData)1& REF (BSPb,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPb ==(FormulaData)0& REF (BSPb,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalb.Name = "Signalb";
 FormulaData  BSPc  =  IF ((BVAc <SVAc ),((FormulaData)0),((FormulaData)1));
BSPc.Name = "BSPc";
 FormulaData  R1BSPc  =  REF (BSPc,1);
R1BSPc.Name = "R1BSPc";
 FormulaData  R2BSPc  =  REF (BSPc,2);
R2BSPc.Name = "R2BSPc";
 FormulaData  R3BSPc  =  REF (BSPc,3);
R3BSPc.Name = "R3BSPc";
 FormulaData  R4BSPc  =  REF (BSPc,4);
R4BSPc.Name = "R4BSPc";
 FormulaData  Signalc  =  IF (BSPc==(FormulaData)1& REF (BSPc,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPc ==(FormulaData)0& REF (BSPc,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalc.Name = "Signalc";
 FormulaData  BSPd  =  IF ((BVAd <SVAd ),((FormulaData)0),((FormulaData)1));
BSPd.Name = "BSPd";
 FormulaData  R1BSPd  =  REF (BSPd,1);
R1BSPd.Name = "R1BSPd";
 FormulaData  R2BSPd  =  REF (BSPd,2);
R2BSPd.Name = "R2BSPd";
 FormulaData  R3BSPd  =  REF (BSPd,3);
R3BSPd.Name = "R3BSPd";
 FormulaData  R4BSPd  =  REF (BSPd,4);
R4BSPd.Name = "R4BSPd";
 FormulaData  Signald  =  IF (BSPd==(FormulaData)1& REF (BSPd,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPd ==(FormulaData)0& REF (BSPd,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signald.Name = "Signald";
 FormulaData  BSPe  =  IF ((BVAe <SVAe ),((FormulaData)0),((FormulaData)1));
BSPe.Name = "BSPe";
 FormulaData  R1BSPe  =  REF (BSPe,1);
R1BSPe.Name = "R1BSPe";
 FormulaData  R2BSPe  =  REF (BSPe,2);
R2BSPe.Name = "R2BSPe";
 FormulaData  R3BSPe  =  REF (BSPe,3);
R3BSPe.Name = "R3BSPe";
 FormulaData  R4BSPe  =  REF (BSPe,4);
R4BSPe.Name = "R4BSPe";
 FormulaData  Signale  =  IF (BSPe==(FormulaData)1& REF (BSPe,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPe ==(FormulaData)0& REF (BSPe,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signale.Name = "Signale";
 FormulaData  BSPf  =  IF ((BVAf <SVAf ),((FormulaData)0),((FormulaData)1));
BSPf.Name = "BSPf";
 FormulaData  R1BSPf  =  REF (BSPf,1);
R1BSPf.Name = "R1BSPf";
 FormulaData  R2BSPf  =  REF (BSPf,2);
R2BSPf.Name = "R2BSPf";
 FormulaData  R3BSPf  =  REF (BSPf,3);
R3BSPf.Name = "R3BSPf";
 FormulaData  R4BSPf  =  REF (BSPf,4);
R4BSPf.Name = "R4BSPf";
 FormulaData  Signalf  =  IF (BSPf==(FormulaData)1& REF (BSPf,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPf ==(FormulaData)0& REF (BSPf,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalf.Name = "Signalf";
 FormulaData  BSPg  =  IF ((BVAg <SVAg ),((FormulaData)0),((FormulaData)1));
BSPg.Name = "BSPg";
 FormulaData  R1BSPg  =  REF (BSPg,1);
R1BSPg.Name = "R1BSPg";
 FormulaData  R2BSPg  =  REF (BSPg,2);
R2BSPg.Name = "R2BSPg";
 FormulaData  R3BSPg  =  REF (BSPg,3);
R3BSPg.Name = "R3BSPg";
 FormulaData  R4BSPg  =  REF (BSPg,4);
R4BSPg.Name = "R4BSPg";
 FormulaData  Signalg  =  IF (BSPg==(FormulaData)1& REF (BSPg,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPg ==(FormulaData)0& REF (BSPg,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalg.Name = "Signalg";
 FormulaData  BSPh  =  IF ((BVAh <SVAh ),((FormulaData)0),((FormulaData)1));
BSPh.Name = "BSPh";
 FormulaData  R1BSPh  =  REF (BSPh,1);
R1BSPh.Name = "R1BSPh";
 FormulaData  R2BSPh  =  REF (BSPh,2);
R2BSPh.Name = "R2BSPh";
 FormulaData  R3BSPh  =  REF (BSPh,3);
R3BSPh.Name = "R3BSPh";
 FormulaData  R4BSPh  =  REF (BSPh,4);
R4BSPh.Name = "R4BSPh";
 FormulaData  Signalh  =  IF (BSPh==(FormulaData)1& REF (BSPh,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPh ==(FormulaData)0& REF (BSPh,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalh.Name = "Signalh";
 FormulaData  BSPi  =  IF ((BVAi <SVAi ),((FormulaData)0),((FormulaData)1));
BSPi.Name = "BSPi";
 FormulaData  R1BSPi  =  REF (BSPi,1);
R1BSPi.Name = "R1BSPi";
 FormulaData  R2BSPi  =  REF (BSPi,2);
R2BSPi.Name = "R2BSPi";
 FormulaData  R3BSPi  =  REF (BSPi,3);
R3BSPi.Name = "R3BSPi";
 FormulaData  R4BSPi  =  REF (BSPi,4);
R4BSPi.Name = "R4BSPi";
 FormulaData  Signali  =  IF (BSPi==(FormulaData)1& REF (BSPi,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPi ==(FormulaData)0& REF (BSPi,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signali.Name = "Signali";
 FormulaData  BSPj  =  IF ((BVAj <SVAj ),((FormulaData)0),((FormulaData)1));
BSPj.Name = "BSPj";
 FormulaData  R1BSPj  =  REF (BSPj,1);
R1BSPj.Name = "R1BSPj";
 FormulaData  R2BSPj  =  REF (BSPj,2);
R2BSPj.Name = "R2BSPj";
 FormulaData  R3BSPj  =  REF (BSPj,3);
R3BSPj.Name = "R3BSPj";
 FormulaData  R4BSPj  =  REF (BSPj,4);
R4BSPj.Name = "R4BSPj";
 FormulaData  Signalj  =  IF (BSPj==(FormulaData)1& REF (BSPj,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPj ==(FormulaData)0& REF (BSPj,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalj.Name = "Signalj";
 FormulaData  BSPk  =  IF ((BVAk <SVAk ),((FormulaData)0),((FormulaData)1));
BSPk.Name = "BSPk";
 FormulaData  R1BSPk  =  REF (BSPk,1);
R1BSPk.Name = "R1BSPk";
 FormulaData  R2BSPk  =  REF (BSPk,2);
R2BSPk.Name = "R2BSPk";
 FormulaData  R3BSPk  =  REF (BSPk,3);
R3BSPk.Name = "R3BSPk";
 FormulaData  R4BSPk  =  REF (BSPk,4);
R4BSPk.Name = "R4BSPk";
 FormulaData  Signalk  =  IF (BSPk==(FormulaData)1& REF (BSPk,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPk ==(FormulaData)0& REF (BSPk,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalk.Name = "Signalk";
 FormulaData  BSPl  =  IF ((BVAl <SVAl ),((FormulaData)0),((FormulaData)1));
BSPl.Name = "BSPl";
 FormulaData  R1BSPl  =  REF (BSPl,1);
R1BSPl.Name = "R1BSPl";
 FormulaData  R2BSPl  =  REF (BSPl,2);
R2BSPl.Name = "R2BSPl";
 FormulaData  R3BSPl  =  REF (BSPl,3);
R3BSPl.Name = "R3BSPl";
 FormulaData  R4BSPl  =  REF (BSPl,4);
R4BSPl.Name = "R4BSPl";
 FormulaData  Signall  =  IF (BSPl==(FormulaData)1& REF (BSPl,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPl ==(FormulaData)0& REF (BSPl,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signall.Name = "Signall";
 FormulaData  BSPm  =  IF ((BVAm <SVAm ),((FormulaData)0),((FormulaData)1));
BSPm.Name = "BSPm";
 FormulaData  R1BSPm  =  REF (BSPm,1);
R1BSPm.Name = "R1BSPm";
 FormulaData  R2BSPm  =  REF (BSPm,2);
R2BSPm.Name = "R2BSPm";
 FormulaData  R3BSPm  =  REF (BSPm,3);
R3BSPm.Name = "R3BSPm";
 FormulaData  R4BSPm  =  REF (BSPm,4);
R4BSPm.Name = "R4BSPm";
 FormulaData  Signalm  =  IF (BSPm==(FormulaData)1& REF (BSPm,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPm ==(FormulaData)0& REF (BSPm,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalm.Name = "Signalm";
 FormulaData  BSPn  =  IF ((BVAn <SVAn ),((FormulaData)0),((FormulaData)1));
BSPn.Name = "BSPn";
 FormulaData  R1BSPn  =  REF (BSPn,1);
R1BSPn.Name = "R1BSPn";
 FormulaData  R2BSPn  =  REF (BSPn,2);
R2BSPn.Name = "R2BSPn";
 FormulaData  R3BSPn  =  REF (BSPn,3);
R3BSPn.Name = "R3BSPn";
 FormulaData  R4BSPn  =  REF (BSPn,4);
R4BSPn.Name = "R4BSPn";
 FormulaData  Signaln  =  IF (BSPn==(FormulaData)1& REF (BSPn,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPn ==(FormulaData)0& REF (BSPn,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signaln.Name = "Signaln";
 FormulaData  BSPo  =  IF ((BVAo <SVAo ),((FormulaData)0),((FormulaData)1));
BSPo.Name = "BSPo";
 FormulaData  R1BSPo  =  REF (BSPo,1);
R1BSPo.Name = "R1BSPo";
 FormulaData  R2BSPo  =  REF (BSPo,2);
R2BSPo.Name = "R2BSPo";
 FormulaData  R3BSPo  =  REF (BSPo,3);
R3BSPo.Name = "R3BSPo";
 FormulaData  R4BSPo  =  REF (BSPo,4);
R4BSPo.Name = "R4BSPo";
 FormulaData  Signalo  =  IF (BSPo==(FormulaData)1& REF (BSPo,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPo ==(FormulaData)0& REF (BSPo,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalo.Name = "Signalo";
 FormulaData  BSPp  =  IF ((BVAp <SVAp ),((FormulaData)0),((FormulaData)1));
BSPp.Name = "BSPp";
 FormulaData  R1BSPp  =  REF (BSPp,1);
R1BSPp.Name = "R1BSPp";
 FormulaData  R2BSPp  =  REF (BSPp,2);
R2BSPp.Name = "R2BSPp";
 FormulaData  R3BSPp  =  REF (BSPp,3);
R3BSPp.Name = "R3BSPp";
 FormulaData  R4BSPp  =  REF (BSPp,4);
R4BSPp.Name = "R4BSPp";
 FormulaData  Signalp  =  IF (BSPp==(FormulaData)1& REF (BSPp,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPp ==(FormulaData)0& REF (BSPp,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalp.Name = "Signalp";
 FormulaData  BSPq  =  IF ((BVAq <SVAq ),((FormulaData)0),((FormulaData)1));
BSPq.Name = "BSPq";
 FormulaData  R1BSPq  =  REF (BSPq,1);
R1BSPq.Name = "R1BSPq";
 FormulaData  R2BSPq  =  REF (BSPq,2);
R2BSPq.Name = "R2BSPq";
 FormulaData  R3BSPq  =  REF (BSPq,3);
R3BSPq.Name = "R3BSPq";
 FormulaData  R4BSPq  =  REF (BSPq,4);
R4BSPq.Name = "R4BSPq";
 FormulaData  Signalq  =  IF (BSPq==(FormulaData)1& REF (BSPq,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPq ==(FormulaData)0& REF (BSPq,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalq.Name = "Signalq";
 FormulaData  BSPr  =  IF ((BVAr <SVAr ),((FormulaData)0),((FormulaData)1));
BSPr.Name = "BSPr";
 FormulaData  R1BSPr  =  REF (BSPr,1);
R1BSPr.Name = "R1BSPr";
 FormulaData  R2BSPr  =  REF (BSPr,2);
R2BSPr.Name = "R2BSPr";
 FormulaData  R3BSPr  =  REF (BSPr,3);
R3BSPr.Name = "R3BSPr";
 FormulaData  R4BSPr  =  REF (BSPr,4);
R4BSPr.Name = "R4BSPr";
 FormulaData  Signalr  =  IF (BSPr==(FormulaData)1& REF (BSPr,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPr ==(FormulaData)0& REF (BSPr,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalr.Name = "Signalr";
 FormulaData  BSPs  =  IF ((BVAs <SVAs ),((FormulaData)0),((FormulaData)1));
BSPs.Name = "BSPs";
 FormulaData  R1BSPs  =  REF (BSPs,1);
R1BSPs.Name = "R1BSPs";
 FormulaData  R2BSPs  =  REF (BSPs,2);
R2BSPs.Name = "R2BSPs";
 FormulaData  R3BSPs  =  REF (BSPs,3);
R3BSPs.Name = "R3BSPs";
 FormulaData  R4BSPs  =  REF (BSPs,4);
R4BSPs.Name = "R4BSPs";
 FormulaData  Signals  =  IF (BSPs==(FormulaData)1& REF (BSPs,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPs ==(FormulaData)0& REF (BSPs,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signals.Name = "Signals";
 FormulaData  BSPt  =  IF ((BVAt <SVAt ),((FormulaData)0),((FormulaData)1));
BSPt.Name = "BSPt";
 FormulaData  R1BSPt  =  REF (BSPt,1);
R1BSPt.Name = "R1BSPt";
 FormulaData  R2BSPt  =  REF (BSPt,2);
R2BSPt.Name = "R2BSPt";
 FormulaData  R3BSPt  =  REF (BSPt,3);
R3BSPt.Name = "R3BSPt";
 FormulaData  R4BSPt  =  REF (BSPt,4);
R4BSPt.Name = "R4BSPt";
 FormulaData  Signalt  =  IF (BSPt==(FormulaData)1& REF (BSPt,1)==(FormulaData)0,((FormulaData)1),  IF ( BSPt ==(FormulaData)0& REF (BSPt,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
Signalt.Name = "Signalt";
 // Overall state compares the mean averages, not the count of individual states, so it can
 // disagree with most of them. Example: 19 periods with buy 100 against sell 101 and one with buy
 // 200 against sell 100 give BT 105 and ST 100.95. BSTotal is then 1 while 19 of the 20 period
 // states are 0.
 FormulaData  BSTotal  =  IF ((BT <ST ),((FormulaData)0),((FormulaData)1));
BSTotal.Name = "BSTotal";
 // Lags of the overall state, built exactly like the per-period lags.
 FormulaData  R1BSTotal  =  REF (BSTotal,1);
R1BSTotal.Name = "R1BSTotal";
 FormulaData  R2BSTotal  =  REF (BSTotal,2);
R2BSTotal.Name = "R2BSTotal";
 FormulaData  R3BSTotal  =  REF (BSTotal,3);
R3BSTotal.Name = "R3BSTotal";
 FormulaData  R4BSTotal  =  REF (BSTotal,4);
R4BSTotal.Name = "R4BSTotal";
 // Turn signal for the overall state, using the same rule as the per-period signals: +1 for a turn
 // to buying, -1 for a turn to selling, 0 otherwise.
 FormulaData  SignalTotal  =  IF (BSTotal==(FormulaData)1& REF (BSTotal,1)==(FormulaData)0,((FormulaData)1),  IF ( BSTotal ==(FormulaData)0& REF (BSTotal,1)== (FormulaData)1,((FormulaData)(-1)),((FormulaData)0)));
SignalTotal.Name = "SignalTotal";



            // Returns 126 series: 21 groups of six (state, lags 1 to 4, signal), in the order a to
            // t and then the overall group. buyvol, sellvol, the forty averages, BT and ST are
            // computed but not returned. Inserting or moving an entry shifts the position of every
            // series after it.
            return new FormulaPackage(new FormulaData[]{BSPa ,R1BSPa ,R2BSPa ,R3BSPa ,R4BSPa ,
       Signala ,BSPb ,R1BSPb ,R2BSPb ,R3BSPb ,R4BSPb ,Signalb ,
       BSPc ,R1BSPc ,R2BSPc ,R3BSPc ,R4BSPc ,Signalc ,BSPd ,
       R1BSPd ,R2BSPd ,R3BSPd ,R4BSPd ,Signald ,BSPe ,R1BSPe ,R2BSPe ,
       R3BSPe ,R4BSPe ,Signale ,BSPf ,R1BSPf ,R2BSPf ,R3BSPf ,
       R4BSPf ,Signalf ,BSPg ,R1BSPg ,R2BSPg ,R3BSPg ,R4BSPg ,
       Signalg ,BSPh ,R1BSPh ,R2BSPh ,R3BSPh ,R4BSPh ,Signalh ,
       BSPi ,R1BSPi ,R2BSPi ,R3BSPi ,R4BSPi ,Signali ,BSPj ,
       R1BSPj ,R2BSPj ,R3BSPj ,R4BSPj ,Signalj ,BSPk ,R1BSPk ,R2BSPk ,
       R3BSPk ,R4BSPk ,Signalk ,BSPl ,R1BSPl ,R2BSPl ,R3BSPl ,
       R4BSPl ,Signall ,BSPm ,R1BSPm ,R2BSPm ,R3BSPm ,R4BSPm ,
       Signalm ,BSPn ,R1BSPn ,R2BSPn ,R3BSPn ,R4BSPn ,Signaln ,
       BSPo ,R1BSPo ,R2BSPo ,R3BSPo ,R4BSPo ,Signalo ,BSPp ,
       R1BSPp ,R2BSPp ,R3BSPp ,R4BSPp ,Signalp ,BSPq ,R1BSPq ,R2BSPq ,
       R3BSPq ,R4BSPq ,Signalq ,BSPr ,R1BSPr ,R2BSPr ,R3BSPr ,
       R4BSPr ,Signalr ,BSPs ,R1BSPs ,R2BSPs ,R3BSPs ,R4BSPs ,
       Signals ,BSPt ,R1BSPt ,R2BSPt ,R3BSPt ,R4BSPt ,Signalt ,
       BSTotal ,R1BSTotal ,R2BSTotal ,R3BSTotal ,R4BSTotal ,SignalTotal },"");



      }
    }
}

/*
 * Collects the sensor database's shared constants in one static class. They are integer resource
 * identifiers for text groups, sensor type codes, scaling type codes and color names. The class
 * holds no state and no methods, so there is no call order, and every member is a compile-time
 * constant. Values within a group are not always contiguous, and file order does not always match
 * numeric order. Code should therefore compare against the named constants rather than iterate
 * over numeric ranges.
 */
namespace SELDAVIK.SensorDatabase
{
    /// <summary>
    /// Because the members are const, their values are copied into any assembly that compiles
    /// against them. A changed number here takes effect elsewhere only after those assemblies are
    /// rebuilt. The compiler also accepts two constants with the same value, so uniqueness within a
    /// group is kept only by hand.
    /// </summary>
    public static class Const
    {
        // Resourcen identifiers für die Textgruppen für "Auflösung"
        public const int IDS_3Leiter = 25;
        /// <summary>
        /// Numeric order does not follow the digit in the name: IDS_2Leiter is 27, after
        /// IDS_3Leiter at 25 and IDS_4Leiter at 26.
        /// </summary>
        public const int IDS_4Leiter = 26;
        public const int IDS_2Leiter = 27;
        public const int IDS_5Leiter = 28;
        public const int IDS_6Leiter = 29;
        /// <summary>
        /// A second block starts at 350. From 362 on there is one identifier for each
        /// name-and-suffix combination.
        /// </summary>
        public const int IDS_VoBr = 350;
        public const int IDS_HaBr = 351;
        public const int IDS_VIERTELBR= 352;
        public const int IDS_DMS_VOLL= 353;
        public const int IDS_DMS_HALB= 354;
        public const int IDS_DMS_VIERTEL= 355;
        public const int IDS_IND_VOLL= 356;
        public const int IDS_IND_HALB= 357;
        public const int IDS_LOW_VOLL= 358;
        public const int IDS_LOW_HALB= 359;
        public const int IDS_HIGH_VOLL= 360;
        public const int IDS_HIGH_HALB		= 361;
        public const int IDS_DMS_VOLL_120= 362;
        public const int IDS_DMS_VOLL_350= 363;
        public const int IDS_DMS_VOLL_700  = 364;
        public const int IDS_DMS_HALB_120  = 365;
        public const int IDS_DMS_HALB_350  = 366;
        public const int IDS_DMS_HALB_700  = 367;
        public const int IDS_4L_VIERTEL_120 = 368;
        public const int IDS_4L_VIERTEL_350 = 369;
        public const int IDS_4L_VIERTEL_700 = 370;
        public const int IDS_3L_VIERTEL_120 = 371;
        public const int IDS_3L_VIERTEL_350 = 372;
        public const int IDS_3L_VIERTEL_700 = 373;
        public const int IDS_3L_VIERTEL_1000 = 374;
        /// <summary>
        /// IDS_3L_VIERTEL_USER at 375 ends the 3L series. The 4L 1000 and USER entries continue at
        /// 376 and 377 rather than beside the other 4L entries at 368 to 370.
        /// </summary>
        public const int IDS_3L_VIERTEL_USER     = 375;
        public const int IDS_4L_VIERTEL_1000   = 376;
        public const int IDS_4L_VIERTEL_USER    = 377;

        // Text group for "LVDT"
        public const int IDS_LVDT = 380;

        // Text group "Electrical"
        public const int IDS_POTI = 385;

        // Text group for "Torque"
        public const int IDS_TORQUE1 = 386;
        /// <summary>
        /// This group skips 389 between IDS_TURNANGLE and IDS_TORQUE2, and no constant here uses
        /// that value.
        /// </summary>
        public const int IDS_SPEED1 = 387;
        public const int IDS_TURNANGLE = 388;

        public const int IDS_TORQUE2 = 390;
        public const int IDS_SPEED2 = 391;
        public const int IDS_TORQUESTATE = 392;
        public const int IDS_POWER = 393;

        public const int IDS_TORQUE_SPEED1 = 394;
        public const int IDS_TORQUE_SPEED2 = 395;
        public const int IDS_TORQUE1_TURNANGLE = 396;
        public const int IDS_ROTORTEMPERATURE = 397;
        public const int IDS_POWER_ROTORTEMPERATURE = 398;
        public const int IDS_TORQUE_SPEEDSTATE = 399;
        public const int IDS_SPEED1_TURNANGLE = 400;


        // Text group for "Voltage/current"
        public const int IDS_DCVo = 420;
        public const int IDS_DCAm = 421;
        public const int IDS_2_TRANSMIT = 422;
        public const int IDS_DC75MV = 425;
        public const int IDS_DC10V = 426;
        public const int IDS_DC20MA = 427;
        public const int IDS_DC2V = 428;
        public const int IDS_DC0V1 = 429;
        public const int IDS_DCUSER = 430;
        public const int IDS_TF = 431;
        

        public const int IDS_DC = 432;
        public const int IDS_DC60V = 433;
        public const int IDS_DC1V = 434;
        public const int IDS_DC4_20MA = 435;
        public const int IDS_DC2000MA = 436;

        // Text group for "Thermo"
        public const int IDS_Thermo = 449;
        public const int IDS_ThmJ = 450;
        public const int IDS_ThmK = 451;
        public const int IDS_ThmT = 452;
        public const int IDS_ThmS = 453;
        public const int IDS_ThmB = 454;
        public const int IDS_ThmE = 455;
        public const int IDS_ThmR = 456;
        public const int IDS_ThmN = 457;
        public const int IDS_ThmC = 458;
        public const int IDS_ThmD = 459;
        public const int IDS_ThmG = 460;
        public const int IDS_ThmL = 461;
        public const int IDS_ThmU = 462;
        public const int IDS_ThmA = 463;

        // Text group for "Ohmic resistor"
        public const int IDS_Resi = 475;
        /// <summary>
        /// These four take 476 to 479 in declaration order, which is not the order of the numbers
        /// in their names.
        /// </summary>
        public const int IDS_500_OHM = 476;
        public const int IDS_5000_OHM = 477;
        public const int IDS_2500_OHM = 478;
        public const int IDS_50_OHM = 479;


        // Text group for "Pt"
        public const int IDS_PT10 = 500;
        public const int IDS_PT100= 501;
        public const int IDS_PT500  = 502;
        public const int IDS_PT1000 = 503;

        // Text group for "internal Thermo"
        public const int IDS_ThmI= 510;

        // Text group for "Frequency"
        public const int IDS_Freq= 520;
        public const int IDS_FuD = 521;
        public const int IDS_2P1F = 522;
        public const int IDS_2P2F = 523;
        public const int IDS_DURATION= 524;
        public const int IDS_Cnt= 525;
        public const int IDS_kCnt  = 526;
        public const int IDS_PWM   = 527;
        public const int IDS_DigIO16 = 528;
        
        public const int IDS_FREQ_2KHZ =530;
        public const int IDS_FREQ_20KHZ =531;
        public const int IDS_FREQ_200KHZ =532;
        public const int IDS_FREQ_1MHz	  =533;
        public const int IDS_FREQ_100kHz =534;
        public const int IDS_FREQ_10kHz	  =535;
        public const int IDS_FREQ_1kHz   = 536;
        public const int IDS_FREQ_2MHZ	 = 537;
        public const int IDS_FREQ_500KHZ = 538;
        public const int IDS_XPWM_PWM = 539;
        public const int IDS_XPWM_PULSEWIDTH = 540;
        public const int IDS_XPWM_PERIOD = 541;
        

        // Text group for "fast Resistor"
        public const int IDS_DTRON_0p1 = 550;
        public const int IDS_DTRON_1p0 = 551;
        public const int IDS_DTRON_10 = 552;

        // Text group for "Time"
        public const int IDS_DELTATRON =  555;
       

        // Text group for "charg amplifier"
        public const int IDS_LADUNG=570;
        public const int IDS_Q_0p1NC=571;
        public const int IDS_Q_1NC=572;
        public const int IDS_Q_10NC=573;
        public const int IDS_Q_100NC=574;

        // Text group for "clock sync"
        public const int IDS_SSI=580;

        // Text group for "sampletime"
        public const int IDS_Time=581;

        /// <summary>
        /// IDS_Pressure takes 582, right after IDS_Time, and has no group comment of its own.
        /// </summary>
        public const int IDS_Pressure =582;

        // Text group for "No amplification"
        public const int IDS_noAP=599;
     
        // text group for simulation mode
        public const int IDS_IND_INCREMENTAL = 590;
        public const int IDS_IND_FREQ = 591;

        // text group for IRIG time code
        public const int IDS_IRIG_BCD = 600;

        // text group for optical strain amplifier mode
        public const int IDS_OPTICAL_STRAIN = 602;
        // text group for optical temperature amplifier mode
        public const int IDS_OPTICAL_TC = 603;
        // text group for CSM ring gear simulation mode
        public const int IDS_CRANKSHAFT_WHEEL_IND_FREQ = 604;
        public const int IDS_CRANKSHAFT_WHEEL_IND_INCREMENTAL = 605;
        public const int IDS_CRANKSHAFT_WHEEL_FREQ = 606;
        public const int IDS_CRANKSHAFT_WHEEL_INCREMENTAL = 607;
        // text group for optical acceleration mode
        public const int IDS_OPTICAL_ACCEL = 608;
        public const int IDS_OPTICAL_GENERIC = 609;
        public const int IDS_OPTICAL_WL = 610;



        // defines for sensortype
        public const int STRAINGAGE_SENS = 1;
        /// <summary>
        /// Sensor type codes run from 1 to 16 without gaps, then skip 17, 19 and 25 to 29, and
        /// CAN_SENS stands apart at 100. Any lookup keyed by them must treat them as sparse keys,
        /// not as a dense 1-based index.
        /// </summary>
        public const int BRIDGE_SENS = 2;
        public const int LVDT_SENS = 3;
        public const int V_SENS = 4;
        public const int CUR_SENS = 5;
        public const int FREQ_SENS = 6;
        public const int TC_SENS = 7;
        public const int RTD_SENS = 8;
        public const int PIEZO_SENS = 9;
        public const int RESISTOR_SENS = 10;
        public const int INDBRIDGE_SENS = 11;
        public const int INCREMENTAL_SENS = 12;
        public const int CHARGE_SENS = 13;
        public const int POTI_SENS = 14;
        public const int PWM_SENS = 15;
        public const int TIME_SENS = 16;
        public const int BCD_SENS = 18; //IRIG-B
        public const int OPTICAL_STRAIN_SENS = 20;
        public const int OPTICAL_TC_SENS = 21;
        public const int OPTICAL_ACCEL_SENS = 22;
        public const int OPTICAL_GENERIC_SENS = 23;
        public const int OPTICAL_WL_SENS = 24;
        public const int SSI_SENS = 30;
        public const int IEPE_SENS = 31;
        public const int PRESSURE_SENS = 32; // SmartCompact
        public const int CAN_SENS = 100;

        // defines for scaling type
        public const int SCALING_STRAINGAGE			= 0;
        /// <summary>
        /// SCALING_TWOPOINT equals SCALING_STRAINGAGE at 0 but differs from SCALING_TWO_POINT at
        /// 32, so the similarly named constants are not interchangeable. A scaling value of 0
        /// cannot tell straingage from twopoint.
        /// </summary>
        public const int SCALING_TWOPOINT			= 0;
        /// <summary>
        /// From here on each value sets exactly one distinct bit (1, 2, 4 up to 512), so a combined
        /// value can be split with a bitwise AND. For example, 4 | 16 gives 20, and 20 &amp;
        /// SCALING_ONE_POLYNOM_CORRECTION gives 16, which is nonzero. The zero entries set no bit
        /// and can be detected only by comparing the whole value with 0.
        /// </summary>
        public const int SCALING_ZEROSPAN			= 1;
        public const int SCALING_LINEAR_TABLE	    = 2;
        public const int SCALING_ONE_POLYNOM		= 4;
        public const int SCALING_LINEAR_TABLE_CORRECTION	= 8;
        public const int SCALING_ONE_POLYNOM_CORRECTION		= 16;
        public const int SCALING_TWO_POINT			= 32;
        public const int SCALING_GAIN				= 64;
        public const int SCALING_OFF				= 128;
        public const int SCALING_INTERNAL			= 256;	// special for internal sensors
        public const int SCALING_MUTIPLE_POLYNOMS	= 512;


        // defines for colors
        public const string BLUE = "blue";
        /// <summary>
        /// The color names are lowercase strings, so an ordinal comparison such as == matches only
        /// that exact spelling, not "Blue" or "BLUE".
        /// </summary>
        public const string BLACK = "black";
        public const string SILVER = "silver";
    }
}

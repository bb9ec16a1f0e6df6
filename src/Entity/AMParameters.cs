/*
 * Holds one shared set of device parameters as public integer fields: a Main group, an Aux group
 * and general settings. Instance creates the object on its first call and returns that same object
 * afterwards.
 */
namespace WinCAB58.Entity
{
    public class AMParameters
    {
        public static AMParameters Instance()
        {
            if (_Instance == null) _Instance = new AMParameters();
            return _Instance;
        }
        private static AMParameters _Instance = null;

        public int _Main_DB = 0;
        public int _Main_Threshold = 0;
        public int _Main_Count = 0;
        public int _Main_Frequency = 0;
        public int _Main_Slope = 0;
        public int _Main_Delay = 0;
        public int _Main_TX = 0;
        public int _Main_SI = 0;
        public int _Main_NR = 0;

        public int _Aux_DB = 0;
        public int _Aux_Threshold = 0;
        public int _Aux_Count = 0;
        public int _Aux_Frequency = 0;
        public int _Aux_Slope = 0;
        public int _Aux_Delay = 0;
        public int _Aux_TX = 0;
        public int _Aux_SI = 0;
        public int _Aux_NR = 0;

        public int _WorkMode = 0;
        public int _WarnningClr = 0;
        public int _PR = 0;
        public int _WarnningSpeed = 0;
        /// <summary>
        /// ShowChart reads this as the starting sync shift; its track bar accepts 0 to 200.
        /// </summary>
        public int _Stxw = 0;
    }
}

/*
 * Keeps the connection's IP, port and device id as process-wide static values. Each property reads
 * and writes the matching public field, so both ways of access see one value.
 */
namespace WinCAB58.Entity
{
    public class ConfigParam
    {
        public static string _IP = "";
        public static int _Prot = 0;
        public static string _DevID = "";

        public static string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        public static int Prot
        {
            get { return _Prot; }
            set { _Prot = value; }
        }

        public static string DevID
        {
            get { return _DevID; }
            set { _DevID = value; }
        }
    }
}

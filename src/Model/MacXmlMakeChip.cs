/*
 * Plain data holder: three public string fields plus two properties whose backing fields start as
 * "DeskToChip" and false, with setters that store values unchanged.
 */
namespace WinCAB58.Model
{
    public class MacXmlMakeChip
    {
        public string companyCode;
        public string ChipID;
        public string DevType;
        private string _businessType = "DeskToChip";
        public string businessType
        {
            get { return _businessType; }
            set
            {
                _businessType = value;
            }
        }
        private bool query = false;
        public bool Query
        {
            get { return query; }
            set
            {
                query = value;
            }
        }


    }
}

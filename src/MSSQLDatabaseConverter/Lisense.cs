/*
 * Nine public string fields for a licence record, with no methods or checks; each field is null
 * until assigned.
 */
namespace MSSQLDatabaseConverter
{
    /// <summary>
    /// The licence read from the registry.
    /// </summary>
    public class Lisense
    {
        public string Product;
        public string Plan;
        public string email_id;
        public string machine_id;
        public string serial_no;
        public string start_date;
        public string expire_date;
        public string STATUS;
        public string signature;
    }
}

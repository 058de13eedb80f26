/*
 * Ten public string fields with no methods or checks; each field is null until assigned.
 */
namespace MSSQLDatabaseConverter
{
    /// <summary>
    /// The product's title, version and addresses.
    /// </summary>
    public class Product
    {
        public string pd_title;
        public string pd_version;
        public string pd_buyurl;
        public string pd_sales;
        public string pd_support;
        public string pd_helpurl;
        public string pd_support_url;
        public string pd_about_url;
        public string pd_contact_url;
        public string pd_demo_url;
    }
}

namespace MSSQLDatabaseConverter.Properties
{
    /// <summary>
    /// A strongly-typed resource class for looking up the strings of Strings.resx.
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("MSSQLDatabaseConverter.Properties.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Berjalan
        {
            get { return ResourceManager.GetString("Berjalan"); }
        }

        internal static string Siap
        {
            get { return ResourceManager.GetString("Siap"); }
        }

        internal static string Importing
        {
            get { return ResourceManager.GetString("Importing"); }
        }

        internal static string Erro_Importing
        {
            get { return ResourceManager.GetString("Erro_Importing"); }
        }

        internal static string Microsoft_SQL_Server
        {
            get { return ResourceManager.GetString("Microsoft_SQL_Server"); }
        }

        internal static string From
        {
            get { return ResourceManager.GetString("From"); }
        }

        internal static string Import_3_For_DEMO
        {
            get { return ResourceManager.GetString("Import_3_For_DEMO"); }
        }
    }
}

// Plain stand-ins for the ADODB and ADOX COM interop assemblies (Microsoft ActiveX Data
// Objects). There is no COM and no Access engine here, so a catalog cannot create a database.
using System;

namespace ADODB
{
    public class Connection
    {
    }
}

namespace ADOX
{
    public class Catalog
    {
        public object Create(string connectString)
        {
            throw new NotSupportedException("No Access database engine is available here: " + connectString);
        }
    }
}

// Stand-in for the licence check's provider and the start-up check beside it. The real
// provider can't be had: this one grants no licence, so LicenseManager.Validate(typeof(Root))
// refuses every start, and Checker.Run refuses as well. No setting or test can pass them.
using System;
using System.ComponentModel;

namespace Licensing
{
    public class AppLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
                throw new LicenseException(type, instance, "No licence for " + type.Name + ".");
            return null;
        }
    }
}

namespace StartupGuard
{
    public static class Checker
    {
        public static void Run()
        {
            throw new LicenseException(typeof(Checker), null, "Startup check refused.");
        }
    }
}

// Stand-in for the old Microsoft.Practices.Unity.Utility namespace (Unity 2.x), written from this project's
// callers: one file imports the namespace and uses nothing from it; Guard is what the stand-ins use.
using System;

namespace Microsoft.Practices.Unity.Utility
{
    public static class Guard
    {
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null) throw new ArgumentNullException(argumentName);
        }
    }
}

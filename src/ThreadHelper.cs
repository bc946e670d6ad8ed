/*
 * Holds process-wide shared state: a static stop flag and one static Thread reference.
 */
using UDSClientAccess;
using System.Runtime.Remoting.Messaging;
using System.Security.Policy;
using System.Threading;
using System.Data.Common;
using static System.Net.WebRequestMethods;

public static class ThreadHelper
{
    public static bool stopFlag = false;
    public static Thread GlobalThread = null;
}

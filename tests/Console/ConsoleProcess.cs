using System;

namespace DallaDex.Tests.Console
{
    // Runs a test body as the console runs: in a process (here an AppDomain) of its own, where the
    // channel its ManagementSessions register is the only one. In the test runner's domain the
    // endpoint tests' channel (tests/Server/Remote.cs, priority 10) would carry every proxy, with
    // its own credentials. A failure comes back as the text of the exception.
    public static class ConsoleProcess
    {
        public static void Run(CrossAppDomainDelegate body)
        {
            AppDomain domain = AppDomain.CreateDomain("console", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(new Call { body = body }.Run);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Serializable]
        class Call
        {
            public CrossAppDomainDelegate body;

            public void Run()
            {
                try { body(); }
                catch (Exception ex) { throw new Exception(ex.ToString()); }
            }
        }
    }
}

using System;
using System.Threading;
using Xunit.Runners;

namespace gpdiag.Tests
{
    /// <summary>
    /// Runs this assembly's tests in this process, one at a time: the class named by the first
    /// argument, or all of them. Exits non-zero when a test fails.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            int failed = 0;
            using (ManualResetEvent finished = new ManualResetEvent(false))
            using (AssemblyRunner runner = AssemblyRunner.WithoutAppDomain(typeof(Program).Assembly.Location))
            {
                runner.OnTestPassed = info => Console.WriteLine("[PASS] " + info.TestDisplayName);
                runner.OnTestFailed = info =>
                {
                    failed++;
                    Console.WriteLine("[FAIL] " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace);
                };
                runner.OnExecutionComplete = info =>
                {
                    Console.WriteLine(info.TotalTests + " tests, " + info.TestsFailed + " failed");
                    finished.Set();
                };
                runner.Start(args.Length > 0 ? args[0] : null, parallel: false);
                finished.WaitOne();
                while (runner.Status != AssemblyRunnerStatus.Idle)
                    Thread.Sleep(100);
            }
            return failed == 0 ? 0 : 1;
        }
    }
}

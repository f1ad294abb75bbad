/*
 * Runs ./start.sh with bash from the nearest directory at or above the test binaries that holds
 * it, then polls BaseAddress once a second until it answers, the script exits, or four minutes
 * pass. Service1Tests takes it as a class fixture, so the service stays up for that class; Dispose
 * sends SIGTERM through kill and kills the process tree if 30 seconds pass.
 */
using System.Diagnostics;

namespace HyperV_Upload.Tests
{
    // Runs ./start.sh, as a user does, until the tests are done.
    public sealed class HostedService : IDisposable
    {
        public const string BaseAddress = "http://127.0.0.1:8080/Service1.svc";
        private readonly Process start;

        public HostedService()
        {
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "start.sh")))
                root = Path.GetDirectoryName(root);
            start = Process.Start(new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = root });
            using var client = new HttpClient();
            for (var deadline = DateTime.UtcNow.AddMinutes(4); DateTime.UtcNow < deadline && !start.HasExited; Thread.Sleep(1000))
            {
                try
                {
                    // Any status below 500, 404 or 405 included, means the host is listening.
                    if ((int)client.GetAsync(BaseAddress).Result.StatusCode < 500)
                        return;
                }
                catch (AggregateException)
                {
                }
            }
            Dispose();
            throw new InvalidOperationException($"./start.sh did not serve {BaseAddress}");
        }

        // start.sh ends what it started on SIGTERM; whatever is left after that is killed.
        public void Dispose()
        {
            Process.Start("kill", start.Id.ToString()).WaitForExit();
            if (!start.WaitForExit(30000))
                start.Kill(entireProcessTree: true);
        }
    }
}

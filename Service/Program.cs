using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

namespace Service
{
    /// <summary>
    /// Self-hosts Service1 at the address given as the first argument, until the process is stopped.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var address = new Uri(args.Length > 0 ? args[0] : "http://localhost:8080/Service1.svc");
            var host = new ServiceHost(typeof(Service1), address);
            host.AddServiceEndpoint(typeof(IService1), new BasicHttpBinding(), "");
            host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });
            host.Open();
            Console.WriteLine("Listening at " + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

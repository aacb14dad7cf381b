/*
 * Hosts the service for the collection's tests. The constructor builds and starts the web app,
 * then exposes its configured access key and its Store so that tests can inspect what arrived.
 * Dispose stops the app.
 */
using System;
using System.Configuration;
using EltazoService;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Eltazo.Tests
{
    /// <summary>
    /// Starts stubs/EltazoService in-process at the test project's EltazoEndpoint, once for every
    /// test of the "service" collection.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly WebApplication _app;

        public StandIn()
        {
            // The trailing slash is trimmed before the setting is passed as --urls, and startup is
            // awaited synchronously before the constructor returns.
            _app = Program.Build(new[] { "--urls", ConfigurationManager.AppSettings["EltazoEndpoint"].TrimEnd('/') });
            _app.StartAsync().GetAwaiter().GetResult();
            AccessKey = _app.Configuration["AccessKey"];
            Store = _app.Services.GetRequiredService<Store>();
        }

        public string AccessKey { get; }
        public Store Store { get; }

        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }

    /// <summary>
    /// This ties the name "service" to StandIn, so xUnit creates one instance for the whole
    /// collection and disposes it at the end.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<StandIn>
    {
    }
}

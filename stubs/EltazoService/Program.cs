// Stands in for the remote coding service that ConfigServer, IoServer and LoggingServer call, which
// can't be had here: a small ASP.NET Core app on loopback that serves only the routes the clients
// use, with its data held in memory (Store). Not the real service.
using System;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace EltazoService
{
    public class Program
    {
        public static void Main(string[] args) => Build(args).Run();

        /// <summary>
        /// Builds the service with its routes; args take --urls as for any ASP.NET Core app.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Services.AddSingleton<Store>();
            var app = builder.Build();
            var store = app.Services.GetRequiredService<Store>();
            var accessKey = app.Configuration["AccessKey"];
            var gate = new SemaphoreSlim(1);

            // Every route needs the access key; requests run one at a time over the in-memory data.
            app.Use(async (context, next) =>
            {
                if (context.Request.Headers["X-Eltazo-Access-Key"] != accessKey)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    await context.Response.WriteAsync("The access key is not valid.");
                    return;
                }
                await gate.WaitAsync();
                try { await next(); }
                finally { gate.Release(); }
            });

            ConfigRoutes.Map(app, store);
            IoRoutes.Map(app, store);
            return app;
        }
    }
}

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using RestDynamoCore.Services;

namespace RestDynamoCore
{
    /// <summary>
    /// Starts the service: one Dynamo runner for every request, started once, and the controllers.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSingleton<IDynamoRunnerService, DynamoRunnerService>();
            builder.Services.AddControllers().AddNewtonsoftJson();

            var app = builder.Build();
            app.Services.GetRequiredService<IDynamoRunnerService>().Init(false);
            app.MapControllers();
            app.Run();
        }
    }
}

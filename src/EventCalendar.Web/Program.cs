using System.Data.Common;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;

// DatabaseConnection asks DbProviderFactories for the provider that DataAccessLayer.ProviderName names.
DbProviderFactories.RegisterFactory("MySqlConnector", MySqlConnectorFactory.Instance);

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorPages();

WebApplication app = builder.Build();
app.MapRazorPages();
app.Run();

using DbContexts;
// Importe l'espace de noms pour accéder aux DbContexts.
using Entity;
// Importe l'espace de noms pour accéder aux entités de la base de données.
using Microsoft.EntityFrameworkCore;
// Importe l'espace de noms pour utiliser Entity Framework Core.
using CalroZo.Services;
using Microsoft.AspNetCore.Authentication.Negotiate;
using Services;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();

// Stand-in for SQL Server where none can run: when ConnectionStrings:Sqlite is given, the same
// dbContext runs on SQLite and its schema is created from the model at start.
var sqlite = builder.Configuration.GetConnectionString("Sqlite");
builder.Services.AddDbContext<dbContext>(options =>
{
    if (sqlite != null)
        options.UseSqlite(sqlite);
    else
        options.UseSqlServer(builder.Configuration.GetConnectionString("DefaultConnection"), b => b.MigrationsAssembly("CalroZo"));
});

builder.Services.AddScoped<IngredientService>();
builder.Services.AddScoped<ManufacturingService>();
builder.Services.AddScoped<FreezbeService>();
builder.Services.AddSingleton<EncryptionService>();

builder.Services.AddAuthentication(NegotiateDefaults.AuthenticationScheme).AddNegotiate();
builder.Services.AddAuthorization();

var app = builder.Build();

if (sqlite != null)
{
    using var scope = app.Services.CreateScope();
    scope.ServiceProvider.GetRequiredService<dbContext>().Database.EnsureCreated();
}

app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();

namespace CalroZo
// Déclare l'espace de noms CalroZo pour organiser le code.
{
    /// <summary>
    /// TemperatureF truncates toward zero: 20 °C gives 32 + 180 / 5 = 68.
    /// </summary>
    public class WeatherForecast
    // Classe pour représenter les prévisions météo.
    {
        /// <summary>
        /// DateOnly holds no time of day or time zone.
        /// </summary>
        public DateOnly Date { get; set; }
        // Propriété pour la date de la prévision météo.

        public int TemperatureC { get; set; }
        // Propriété pour la température en Celsius.

        public int TemperatureF => 32 + TemperatureC * 9 / 5;
        // Propriété pour la température en Fahrenheit, calculée à partir de la température Celsius.

        public string? Summary { get; set; }
        // Propriété pour la description de la météo.
    }
}

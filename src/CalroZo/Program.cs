using DbContexts;
// Importe l'espace de noms pour accéder aux DbContexts.
using Entity;
// Importe l'espace de noms pour accéder aux entités de la base de données.
using Microsoft.EntityFrameworkCore;
// Importe l'espace de noms pour utiliser Entity Framework Core.

namespace CalroZo
// Déclare l'espace de noms CalroZo pour organiser le code.
{
    /// <summary>
    /// TemperatureF truncates toward zero: 20 °C gives 32 + (int)35.997 = 67.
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

        public int TemperatureF => 32 + (int)(TemperatureC / 0.5556);
        // Propriété pour la température en Fahrenheit, calculée à partir de la température Celsius.

        public string? Summary { get; set; }
        // Propriété pour la description de la météo.
    }
}

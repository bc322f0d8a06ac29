/*
 * Checks the Fahrenheit conversion at 20 °C, giving 68, and at -40, where both scales meet.
 */
namespace CalroZo.Tests
{
    public class WeatherForecastTests
    {
        [Theory]
        [InlineData(20, 68)]
        [InlineData(-40, -40)]
        public void TemperatureF_converts_Celsius(int celsius, int fahrenheit)
        {
            Assert.Equal(fahrenheit, new WeatherForecast { TemperatureC = celsius }.TemperatureF);
        }
    }
}

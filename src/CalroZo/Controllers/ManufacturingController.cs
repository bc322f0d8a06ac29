/*
 * Exposes manufacturing records over HTTP, with ManufacturingService doing the data work and
 * EncryptionService wrapping the payloads. GET and POST replies are the service result serialized
 * to JSON and then encrypted. POST and PUT bodies arrive as one encrypted string that is decrypted
 * and then parsed into ManufacturingModel. PUT and DELETE reply with an empty 200.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Services;
using Model;
using CalroZo.Services;
using System.Text.Json;

namespace CalroZo.Controllers
{
    [ApiController]
    [Route("manufacturing")]
    public class ManufacturingController : ControllerBase
    {
        private readonly ILogger<ManufacturingController> _logger;
        private readonly ManufacturingService _manufacturingService;
        private readonly EncryptionService _encryptionService;

        public ManufacturingController(ILogger<ManufacturingController> logger, ManufacturingService manufacturingService, EncryptionService encryptionService)
        {
            _logger = logger;
            _manufacturingService = manufacturingService;
            _encryptionService = encryptionService;
        }

        /// <summary>
        /// The leading slash makes this template absolute; the path is still /manufacturing.
        /// </summary>
        [HttpGet("/manufacturing")]
        public IActionResult GetAllManufacturing()
        {
            var decrypted = JsonSerializer.Serialize(_manufacturingService.getAll());
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpGet("{id_manufacturing}")]
        public IActionResult GetbyManufacturingId(int id_manufacturing)
        {
            // Whatever the service returns is serialized; if it is null, JsonSerializer writes the
            // text null, and that text is then encrypted.
            var decrypted = JsonSerializer.Serialize(_manufacturingService.getById(id_manufacturing));
            var encrypted = _encryptionService.EncryptData(decrypted);

            return Ok(encrypted);
        }

        [HttpPost("/manufacturing")]
        public IActionResult PostManufacturing([FromBody] string encryptedData)
        {
            // Order matters: the body must be decrypted before it can be read as
            // ManufacturingModel JSON, and bad JSON throws JsonException before the service is
            // reached.
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            ManufacturingModel manufacturingModel = JsonSerializer.Deserialize<ManufacturingModel>(decryptedData);
            var decrypted = JsonSerializer.Serialize(_manufacturingService.addManufacturing(manufacturingModel));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpPut("{id_manufacturing}")]
        public IActionResult UpdatebyManufacturingId(int id_manufacturing, [FromBody] string encryptedData)
        {
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            ManufacturingModel manufacturingModel = JsonSerializer.Deserialize<ManufacturingModel>(decryptedData);
            // The route id and the decrypted model are both handed to the service, which decides
            // how they are applied.
            _manufacturingService.UpdateManufacturing(id_manufacturing, manufacturingModel);
            return Ok();
        }

        [HttpDelete("{id_manufacturing}")]
        public IActionResult DeleteManufacturing(int id_manufacturing)
        {
            // Replies 200 without a body once the service call returns.
            _manufacturingService.Delete(id_manufacturing);
            return Ok();
        }
    }
}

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
        private readonly ManufacturingService _manufactoringService;
        private readonly EncryptionService _encryptionService;

        public ManufacturingController(ILogger<ManufacturingController> logger, ManufacturingService manufactoringService, EncryptionService encryptionService)
        {
            _logger = logger;
            _manufactoringService = manufactoringService;
            _encryptionService = encryptionService;
        }

        [HttpGet("/manufacturing")]
        public IActionResult GetAllManufacturing()
        {
            var decripted = JsonSerializer.Serialize(_manufactoringService.getAll());
            var crypted = _encryptionService.EncryptData(decripted);
            return Ok(crypted);
        }

        [HttpGet("{id_manufactoring}")]
        public IActionResult GetbyManufactoringId(int id_manufactoring)
        {
            var decripted = JsonSerializer.Serialize(_manufactoringService.getById(id_manufactoring));
            var crypted = _encryptionService.EncryptData(decripted);

            return Ok(crypted);
        }

        [HttpPost("/manufacturing")]
        public IActionResult PostManufacturing([FromBody] string encryptedData)
        {
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            ManufacturingModel manufacturingModel = JsonSerializer.Deserialize<ManufacturingModel>(decryptedData);
            var decripted = JsonSerializer.Serialize(_manufactoringService.addManufactoring(manufacturingModel));
            var crypted = _encryptionService.EncryptData(decripted);
            return Ok(crypted);
        }

        [HttpPut("{id_manufactoring}")]
        public IActionResult UpdatebyManufacturingId(int id_manufactoring, [FromBody] string encryptedData)
        {
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            ManufacturingModel manufacturingModel = JsonSerializer.Deserialize<ManufacturingModel>(decryptedData);
            _manufactoringService.UpdateManufactoring(id_manufactoring, manufacturingModel);
            return Ok();
        }

        [HttpDelete("{id_manufactoring}")]
        public IActionResult DeleteManufacturing(int id_manufactoring)
        {
            _manufactoringService.Delete(id_manufactoring);
            return Ok();
        }
    }
}

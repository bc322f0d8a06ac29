using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Services;
using System.Text.Json;
using CalroZo.Services;
using Models;

namespace CalroZo.Controllers
{
    [ApiController]
    [Route("ingredient")]
    public class IngredientController : ControllerBase
    {
        private readonly ILogger<IngredientController> _logger;
        private readonly IngredientService _ingredientService;
        private readonly EncryptionService _encryptionService;

        public IngredientController(ILogger<IngredientController> logger, IngredientService ingredientService, EncryptionService encryptionService)
        {
            _logger = logger;
            _ingredientService = ingredientService;
            _encryptionService = encryptionService;
        }

        [HttpGet("/ingredient")]
        public IActionResult GetAllIngredient()
        {
            var decripted = JsonSerializer.Serialize(_ingredientService.getAll());
            var crypted = _encryptionService.EncryptData(decripted);
            return Ok(crypted);
        }

        [HttpGet("{id_ingredient}")]
        public IActionResult GetbyIngredientId(int id_ingredient)
        {
            var decripted = JsonSerializer.Serialize(_ingredientService.getById(id_ingredient));
            var crypted = _encryptionService.EncryptData(decripted);
            return Ok(crypted);
        }

        [HttpPost("/ingredient")]
        public IActionResult PostIngredient([FromBody] string ingredientEncrypted)
        {
            var decryptedData = _encryptionService.DecryptData(ingredientEncrypted);
            IngredientModel ingredientModel = JsonSerializer.Deserialize<IngredientModel>(decryptedData);
            var decripted = JsonSerializer.Serialize(_ingredientService.addIngredient(ingredientModel));
            var crypted = _encryptionService.EncryptData(decripted);
            return Ok(crypted);
        }

        [HttpPut("{id_ingredient}")]
        public IActionResult UpdatebyIngredientId(int id_ingredient, [FromBody] string ingredientEncrypted)
        {
            var decryptedData = _encryptionService.DecryptData(ingredientEncrypted);
            IngredientModel ingredientModel = JsonSerializer.Deserialize<IngredientModel>(decryptedData);
            _ingredientService.UpdateIngredient(id_ingredient, ingredientModel);
            return Ok();
        }

        [HttpDelete("{ingredient_id}")]
        public IActionResult DeleteIngredient(int ingredient_id)
        {
            _ingredientService.Delete(ingredient_id);
            return Ok();
        }
    }
}

/*
 * Provides create, read, update and delete endpoints for ingredients, using the same encrypted
 * exchange as the other controllers. Results are serialized to JSON and encrypted before being
 * returned, and request bodies are encrypted strings that are decrypted and then deserialized into
 * IngredientModel. IngredientService does the data work, and update and delete reply with an empty
 * 200.
 */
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

        /// <summary>
        /// This is an absolute template that resolves to /ingredient, the same path as the
        /// controller prefix.
        /// </summary>
        [HttpGet("/ingredient")]
        public IActionResult GetAllIngredient()
        {
            var decrypted = JsonSerializer.Serialize(_ingredientService.getAll());
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpGet("{id_ingredient}")]
        public IActionResult GetbyIngredientId(int id_ingredient)
        {
            var decrypted = JsonSerializer.Serialize(_ingredientService.getById(id_ingredient));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        /// <summary>
        /// This is also absolute; POST and GET share the /ingredient path and are told apart by
        /// HTTP method.
        /// </summary>
        [HttpPost("/ingredient")]
        public IActionResult PostIngredient([FromBody] string ingredientEncrypted)
        {
            // The body is decrypted before deserializing because the ingredient's JSON only exists
            // after this step; invalid JSON then throws JsonException.
            var decryptedData = _encryptionService.DecryptData(ingredientEncrypted);
            IngredientModel ingredientModel = JsonSerializer.Deserialize<IngredientModel>(decryptedData);
            // Returns the service's result of the add, encrypted, rather than echoing the request.
            var decrypted = JsonSerializer.Serialize(_ingredientService.addIngredient(ingredientModel));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpPut("{id_ingredient}")]
        public IActionResult UpdatebyIngredientId(int id_ingredient, [FromBody] string ingredientEncrypted)
        {
            var decryptedData = _encryptionService.DecryptData(ingredientEncrypted);
            IngredientModel ingredientModel = JsonSerializer.Deserialize<IngredientModel>(decryptedData);
            _ingredientService.UpdateIngredient(id_ingredient, ingredientModel);
            return Ok();
        }

        /// <summary>
        /// The route parameter name differs from the other actions, but the action parameter
        /// matches it, so binding still works.
        /// </summary>
        [HttpDelete("{ingredient_id}")]
        public IActionResult DeleteIngredient(int ingredient_id)
        {
            _ingredientService.Delete(ingredient_id);
            return Ok();
        }
    }
}
